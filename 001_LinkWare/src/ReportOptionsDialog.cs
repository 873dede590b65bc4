/*
 * Fills the options dialog from MySettings and the Admin table when the form loads, and writes
 * every choice back only in bOK_Click, so cancelling leaves the settings untouched. m_imagePath
 * and m_imageData hold the pending header image; bCustom_Click and bStandard_Click replace them,
 * ImageSet previews them, and bOK_Click commits them to Admin. Admin should be assigned before the
 * dialog is shown, because the Load handler reads the stored bitmap from it and a null Admin
 * simply means no bitmap is loaded or saved. NeedsUpdate lets the caller see whether the header
 * image was changed or reset while the dialog was open.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TextLib;
using DevComponents.DotNetBar;
using LinkWareData;

namespace LinkWare
{
    public partial class ReportOptionsDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Member order matches the order the tabs are added to tabControl1, so a value cast to int
        /// is the tab index used at the end of the Load handler.
        /// </summary>
        public enum Tab { General, Summary, Copper, Fiber };

        /// <summary>
        /// Background colours indexed in step with the entries of comboColor: index 0 is None, then
        /// Blue, Tan, Gray, Green.
        /// </summary>
        private Color[] m_colors;
        /// <summary>
        /// Raw bytes of the pending header image; null or a single byte is treated as "no custom
        /// image" by both ImageSet and bOK_Click.
        /// </summary>
        private byte[] m_imageData;
        private string m_imagePath;
        private AdminTbl m_admin;
        /// <summary>
        /// Set to true only by the custom and standard image buttons; nothing in this class resets
        /// it.
        /// </summary>
        private bool m_needsUpdate;
        private Tab m_defaultTab = Tab.General;

        public AdminTbl Admin
        { 
            get { return m_admin; }
            set { m_admin = value; }
        }

        public bool NeedsUpdate
        {
            get { return m_needsUpdate; }
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so InitializeComponent has run before the
        /// starting tab is recorded.
        /// </summary>
        public ReportOptionsDialog(Tab defaultTab) : this()
        {
            m_defaultTab = defaultTab;
        }
        public ReportOptionsDialog()
        {
            m_needsUpdate = false;
            InitializeComponent();
        }

        /// <summary>
        /// Localizes every caption and copies each stored setting into its control; the final step
        /// switches to the tab chosen in the constructor.
        /// </summary>
        private void ReportOptions_Load(object sender, EventArgs e)
        {
            Text = Txt.REPORT_OPTIONS;

            tabControl1.Tabs[0].Text = Txt.GENERAL;
            tabControl1.Tabs[1].Text = Txt.SUMMARY;
            tabControl1.Tabs[2].Text = Txt.COPPER;
            tabControl1.Tabs[3].Text = Txt.FIBER;

            // images
            gpHeader.Text = Txt.HEADER;
            cbCust.Text = Txt.CUST_ALL;
            bCustom.Text = Txt.CUST_BMAP;
            bStandard.Text = Txt.STD_BMAP;

            lblBackColor.Text = Txt.BACK_COLOR;
            // Both arrays are filled before SelectedIndex is set, because setting it raises
            // comboColor_SelectedIndexChanged, which reads m_colors to paint pbColor.
            m_colors = new Color[5];
            m_colors[0] = RepManager.GetBackgroundColorFromEnum(RepManager.BackgroundColor.None);
            comboColor.Items.Add(Txt.NONETEXT_PNT);
            m_colors[1] = RepManager.GetBackgroundColorFromEnum(RepManager.BackgroundColor.Blue);
            comboColor.Items.Add(Txt.COLOR_BLUE);
            m_colors[2] = RepManager.GetBackgroundColorFromEnum(RepManager.BackgroundColor.Tan);
            comboColor.Items.Add(Txt.COLOR_TAN);
            m_colors[3] = RepManager.GetBackgroundColorFromEnum(RepManager.BackgroundColor.Gray);
            comboColor.Items.Add(Txt.COLOR_GREY);
            m_colors[4] = RepManager.GetBackgroundColorFromEnum(RepManager.BackgroundColor.Green);
            comboColor.Items.Add(Txt.COLOR_GREEN);
            var color = RepManager.GetColorEnum();
            comboColor.SelectedIndex = (int)color;

            m_imagePath = MySettings.CustomFile;
            // With no Admin table the image data stays null and ImageSet shows the built-in report
            // image.
            m_imageData = Admin?.GetBitmap();
            ImageSet();
            cbCust.Checked = MySettings.UseCustOnAll;

            // footer
            gpFooter.Text = Txt.FOOTER;
            cbShow606.Text = Txt.FOOTER_606;
            cbShow606.Checked = MySettings.Show606Info;

            // text header
            gpTextHeader.Text = Txt.TEXTRPT_HDR;
            rbCompany.Text = Txt.ENTER_COMP_NAME;
            rbDefault.Text = Txt.USE_DEFAULT;
            // Exactly one radio button is checked; either change raises rbCompany_CheckedChanged,
            // and the explicit Enabled assignment below still covers the case where no event
            // fires.
            if(MySettings.UseCustText)
            {
                rbCompany.Checked = true;
            }
            else
            {
                rbDefault.Checked = true;
            }
            tbCompany.Text = MySettings.CustCoText;
            tbCompany.Enabled = rbCompany.Checked;

            // summary tab
            bOK.Text = Txt.OK;
            bCancel.Text = Txt.CANCEL;
            gpSummary.Text = Txt.SUM_ITEMS;
            cbAutoSum.Text = Txt.AUTO_SUM;
            cbAutoSum.Checked = MySettings.AutoSummary;
            cbTotLen.Text = Txt.TOT_LEN;
            cbTotLen.Checked = MySettings.SumTotalLen;
            cbTotRecs.Text = Txt.TOT_REP;
            cbTotRecs.Checked = MySettings.SumTotalReps;
            cbTotPass.Text = Txt.TOT_P_F;
            cbTotPass.Checked = MySettings.SumTotalPassFail;
            cbShowPassStar.Text = Txt.SUM_STAR;
            cbShowPassStar.Checked = MySettings.SumShowPassStar;
            cbExpandedSummary.Text = Txt.EXPANDED_SUM_RPT;
            cbExpandedSummary.Checked = MySettings.ExpandedSummary;

            int type = MySettings.CopperReportType;
            // Stored values outside 0–2 fall back to 0, which selects graphical reports.
            if (type < 0 || type > 2) type = 0;
            var tType = (RepManager.CopperReportType)type;
            rbGraphicalReports.Text = Txt.GRAPH_RPTS;
            rbMiniReports.Text = Txt.MINI_RPTS;
            rbTextReports.Text = Txt.TEXT_REPORTS;
            if ((int)tType == 0) rbGraphicalReports.Checked = true;
            else if (tType == RepManager.CopperReportType.Miniature) rbMiniReports.Checked = true;
            else rbTextReports.Checked = true;
            gpPlotSelection.Text = Txt.PLOT_SELECTION;
            lblSelectPlots.Text = Txt.PLOT_SEL_DESC;

            lblRow1.Text = Txt.ROW + "1:";
            lblRow2.Text = Txt.ROW + "2:";
            lblRow3.Text = Txt.ROW + "3:";
            lblRow4.Text = Txt.ROW + "4:";
            lblRow5.Text = Txt.ROW + "5:";
            // Row 1 lists every plot including value 0, while rows 2–5 skip value 0, so in those
            // four combos the item index is the plot value minus one; the NUM member is left out
            // of all five lists.
            foreach (RepManager.CopperPlotTypes plot in Enum.GetValues(typeof(RepManager.CopperPlotTypes)))
            {
                if (plot == RepManager.CopperPlotTypes.NUM) continue;

                string s = RepManager.GetCopperPlotName(plot);
                comboRow1.Items.Add(s);
                if ((int)plot == 0) continue;
                comboRow2.Items.Add(s);
                comboRow3.Items.Add(s);
                comboRow4.Items.Add(s);
                comboRow5.Items.Add(s);
            }
            // Upper bound for stored row values; anything above it or below the list's first value
            // resets the combo to its first item.
            int num = 7;
            type = MySettings.CopperRow1;
            comboRow1.SelectedIndex = (type < 0 || type > num) ? 0 : type;
            type = MySettings.CopperRow2;
            // Example: a stored CopperRow2 of 3 selects index 2, and bOK_Click writes back 2 + 1 =
            // 3; a stored 0 selects index 0, which is saved as 1.
            comboRow2.SelectedIndex = (type < 1 || type > num) ? 0 : type - 1;
            type = MySettings.CopperRow3;
            comboRow3.SelectedIndex = (type < 1 || type > num) ? 0 : type - 1;
            type = MySettings.CopperRow4;
            comboRow4.SelectedIndex = (type < 1 || type > num) ? 0 : type - 1;
            type = MySettings.CopperRow5;
            comboRow5.SelectedIndex = (type < 1 || type > num) ? 0 : type - 1;

            cbCopperNegAxis.Text = Txt.PLOT_NEG_AXIS;
            cbCopperNegAxis.Checked = MySettings.CopperNegAxis;
            cbCopperEnhancedWiremap.Text = Txt.PRT_MAP;
            cbCopperEnhancedWiremap.Checked = MySettings.CopperEnhancedWiremap;
            cbCopperNetTest.Text = Txt.PRINT_DTX_NETWORK_TEST;
            cbCopperNetTest.Checked = MySettings.CopperNetTest;
            cbCopperCalDate.Text = Txt.PRINT_CALDATE;
            cbCopperCalDate.Checked = MySettings.CopperCalDate;
            // The checkbox is hidden but its stored value is still loaded here and written back on
            // OK.
            cbCopperCalDate.Visible = false;

            rbFiberGraphical.Text = Txt.GRAPH_RPTS;
            cbShowEndImages.Text = Txt.SHOW_END_IMG;
            cbShowEndImages.Checked = MySettings.FiberShowImages;
            cbFullOtdrs.Text = Txt.PRT_FULL_PG_OTDR;
            cbFullOtdrs.Checked = MySettings.FiberFullPageOTDR;
            cbEventMap.Text = Txt.SHOW_EVENT_MAP;
            cbEventMap.Checked = MySettings.OtdrReportEventMap;

            gpGradedImages.Text = Txt.GRADED_FIBER_IMAGES;
            // Set directly because assigning Checked = false to an unchecked box raises no
            // CheckedChanged, so cbShowEndImages_CheckedChanged would not run.
            gpGradedImages.Visible = MySettings.FiberShowImages;
            cbShowDefects.Text = Txt.HIGHLIGHT_DEFECTS;
            cbShowDefects.Checked = MySettings.ShowImageDefectsOnReport;
            cbShowRings.Text = Txt.SHOW_RINGS;
            cbShowRings.Checked = MySettings.ShowImageRingsOnReport;
            cbShowGrid.Text = Txt.MGRID;
            cbShowGrid.Checked = MySettings.ShowImageGridOnReport;
            // Same reason as above: the grid option is shown only when rings are enabled, and the
            // event may not fire during load.
            cbShowGrid.Visible = MySettings.ShowImageRingsOnReport;

            rbFiberText.Text = Txt.TEXT_REPORTS;
            if (MySettings.FiberReportGraphical) rbFiberGraphical.Checked = true;
            else rbFiberText.Checked = true;
            cbFiberCalDate.Text = Txt.PRINT_CALDATE;
            cbFiberCalDate.Checked = MySettings.FiberCalDate;
            cbFiberCalDate.Visible = false;
            cbFiberNetTest.Text = Txt.PRINT_DTX_NETWORK_TEST;
            cbFiberNetTest.Checked = MySettings.FiberNetTest;
            cbFiberHideLaunch.Text = Txt.HIDE_LAUNCH_CHMAP;
            cbFiberHideLaunch.Checked = MySettings.FiberHideLaunchCMap;

            // Relies on Tab's member order matching the tab order.
            tabControl1.SelectedTabIndex = (int)m_defaultTab;
        }

        //***********************************************************************
        private void bOK_Click(object sender, EventArgs e)
        {
            // Indexes of 5 or more fall back to 0, keeping the value inside the five entries of
            // m_colors.
            int type = (comboColor.SelectedIndex < 5) ? comboColor.SelectedIndex : 0;
            // A usage event is logged only when the colour actually changes.
            if (MySettings.ReportColor != type) UsageTracker.Log("lwpc.options.reportBackgroundColor", "");
            MySettings.ReportColor = type;
            MySettings.CustomFile = m_imagePath;
            // A usable image is stored in Admin; otherwise any stored bitmap is cleared, which
            // also happens after ImageSet rejected a bad file.
            if (m_imageData != null && m_imageData.Length > 1)
            {
                Admin?.SetBitmap(m_imageData);
            }
            else
            {
                Admin?.ClearBitmap();
            }
            MySettings.UseCustOnAll = cbCust.Checked;

            MySettings.Show606Info = cbShow606.Checked;

            MySettings.UseCustText = rbCompany.Checked;
            MySettings.CustCoText = tbCompany.Text;

            MySettings.AutoSummary = cbAutoSum.Checked;
            MySettings.SumTotalLen = cbTotLen.Checked;
            MySettings.SumTotalReps = cbTotRecs.Checked;
            MySettings.SumTotalPassFail = cbTotPass.Checked;
            MySettings.SumShowPassStar = cbShowPassStar.Checked;
            MySettings.ExpandedSummary = cbExpandedSummary.Checked;

            // Graphical is the default when neither of the other radio buttons is checked.
            RepManager.CopperReportType tType = RepManager.CopperReportType.Graphical;
            if(rbMiniReports.Checked) tType = RepManager.CopperReportType.Miniature;
            else if(rbTextReports.Checked) tType = RepManager.CopperReportType.Textual;

            MySettings.CopperRow1 = comboRow1.SelectedIndex;
            // Adds back the one skipped by rows 2–5, turning the item index into the plot value.
            MySettings.CopperRow2 = comboRow2.SelectedIndex + 1;
            MySettings.CopperRow3 = comboRow3.SelectedIndex + 1;
            MySettings.CopperRow4 = comboRow4.SelectedIndex + 1;
            MySettings.CopperRow5 = comboRow5.SelectedIndex + 1;
            MySettings.CopperReportType = (int)tType;
            MySettings.CopperNegAxis = cbCopperNegAxis.Checked;
            MySettings.CopperEnhancedWiremap = cbCopperEnhancedWiremap.Checked;
            MySettings.CopperNetTest = cbCopperNetTest.Checked;
            MySettings.CopperCalDate = cbCopperCalDate.Checked;

            MySettings.FiberReportGraphical = rbFiberGraphical.Checked;
            MySettings.FiberFullPageOTDR = cbFullOtdrs.Checked;
            MySettings.FiberCalDate = cbFiberCalDate.Checked;
            MySettings.FiberShowImages = cbShowEndImages.Checked;
            MySettings.ShowImageDefectsOnReport = cbShowDefects.Checked;
            MySettings.ShowImageRingsOnReport = cbShowRings.Checked;
            MySettings.ShowImageGridOnReport = cbShowGrid.Checked;
            MySettings.FiberNetTest = cbFiberNetTest.Checked;
            MySettings.FiberHideLaunchCMap = cbFiberHideLaunch.Checked;
            MySettings.OtdrReportEventMap = cbEventMap.Checked;
        }

        //***********************************************************************
        private void comboColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same clamping as in bOK_Click so the preview swatch and the saved colour agree.
            int type = (comboColor.SelectedIndex < 5) ? comboColor.SelectedIndex : 0;
            pbColor.BackColor = m_colors[type];
        }

        /// <summary>
        /// Lets the user pick an image file, reads its whole contents into m_imageData and
        /// remembers its folder for the next time the file dialog opens.
        /// </summary>
        private void bCustom_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = MySettings.CustomPath;
            dlg.Filter = "Bitmap files (*.bmp)|*.bmp|JPEG files (*.jpg)|*.jpg|GIF files (*.gif)|*.gif|PNG files (*.png)|*.png|All files (*.*)|*.*";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                MySettings.CustomPath = Path.GetDirectoryName(dlg.FileName);
                m_imagePath = dlg.FileName;
                FileStream fs = new FileStream(m_imagePath, FileMode.Open, FileAccess.Read);
                m_imageData = new byte[fs.Length];
                fs.Read(m_imageData, 0, (int)fs.Length);
                fs.Close();
                fs.Dispose();
				m_needsUpdate = true;
                UsageTracker.Log("lwpc.options.reportCustomBitmap", "");
			}
            dlg.Dispose();
            // Runs even when the file dialog was cancelled, simply redrawing the current image.
            ImageSet();
        }

        /// <summary>
        /// Drops the custom image and unticks "use custom for all" so the built-in header is used;
        /// Admin is only cleared once OK is pressed.
        /// </summary>
        private void bStandard_Click(object sender, EventArgs e)
        {
            m_imagePath = "";
            m_imageData = null;
			m_needsUpdate = true;
            cbCust.Checked = false;
            ImageSet();
        }

        /// <summary>
        /// Previews m_imageData in pbImage, falling back to the built-in report image when there is
        /// no data or it cannot be decoded.
        /// </summary>
        private void ImageSet()
        {
            if (m_imageData != null && m_imageData.Length > 1)
            {
                try
                {
                    MemoryStream ms = new MemoryStream(m_imageData);
                    Bitmap bm = new Bitmap(ms);
                    // A copy is displayed so the source bitmap and its memory stream can be
                    // disposed, since a GDI+ bitmap built from a stream needs that stream kept
                    // open.
                    pbImage.Image = new Bitmap(bm);
                    bm.Dispose();
                    ms.Dispose();
                }
                catch
                {
                    // On a decode failure the pending image is discarded, so a later OK clears the
                    // stored bitmap instead of saving unreadable bytes.
                    MessageBox.Show(Txt.BAD_BMP);
                    m_imageData = null;
                    m_imagePath = "";
                    pbImage.Image = Properties.Resources.lw_pc_report;
                }
            }
            else
            {
                pbImage.Image = Properties.Resources.lw_pc_report;
            }
            pbImage.Invalidate();
        }

        /// <summary>
        /// Wired to both the company and default radio buttons; the text box is editable only while
        /// a custom company name is selected.
        /// </summary>
        private void rbCompany_CheckedChanged(object sender, EventArgs e)
        {
            tbCompany.Enabled = rbCompany.Checked;
        }

        private void ReportTypeChanged(object sender, EventArgs e)
        {
            // Row plot selection applies only to graphical copper reports.
            gpPlotSelection.Enabled = rbGraphicalReports.Checked;
        }

        private void FiberReportTypeChanged(object sender, EventArgs e)
        {
            // Image and full-page options apply only to graphical fiber reports.
            cbShowEndImages.Enabled = rbFiberGraphical.Checked;
            cbFullOtdrs.Enabled = rbFiberGraphical.Checked;
        }

        private void ReportOptionsDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            LwHelp.ShowTopic(LwHelpTopic.ReportOptions);
        }

        private void cbShowEndImages_CheckedChanged(object sender, EventArgs e)
        {
            // The graded-image options are shown only while fiber images are enabled.
            gpGradedImages.Visible = cbShowEndImages.Checked;
        }

        private void cbShowRings_CheckedChanged(object sender, EventArgs e)
        {
            // The grid option is shown only while rings are drawn; its checked state is still
            // saved when hidden.
            cbShowGrid.Visible = cbShowRings.Checked;
        }
    }
}
