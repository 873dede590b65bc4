/*
 * Shows one fiber end-face image result: the status, limit and warning labels, an image tab that
 * draws rings, a grid and defects over a scaled picture, and a defects tab with scratch and defect
 * counts per zone. Load fills the controls from the test and from user settings, SizeChanged fits
 * a square picture and rescaled bitmap into the panel, and Paint draws the overlays at the
 * matching scale. For document-only tests, ring settings are kept per image key in a static
 * dictionary shared by every instance, and a left click or drag moves the zone center. Tab
 * selection is shared with other forms through the sync object and a static index. UpdateImageKey
 * has to run before Load for the key lookup to take effect.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TesterInterfaceBase;

namespace LinkWare
{
    public partial class EndImageMPOSingleForm : Form, ICleanableDetailDialog
    {
        /// <summary>
        /// Static, so the tab last chosen in any instance is the one Load selects in the next form
        /// opened.
        /// </summary>
        private static int s_selectedTabIndex = 0;
        /// <summary>
        /// One shared set of overlay drawing tools, used by every instance in Paint.
        /// </summary>
        private static FiberImageOverlayDrawingTools s_fiberDrawingTools = FiberImageOverlayDrawingTools.ForDisplay(false);
        private FiberMpoImageSingle m_singleImageTest;
        private FiberImageDefectDrawingTools m_defectDrawingTools;
        /// <summary>
        /// Stays null when the constructor gets no sync object; tab changes are then not passed to
        /// other forms.
        /// </summary>
        private EndImageMPOFormSync m_tabSelectSync;
        /// <summary>
        /// Static map from image key to ring settings, shared across all instances. Only Load adds
        /// entries, and only for document-only tests with a non-empty key.
        /// </summary>
        private static Dictionary<string, RingSettings> m_ringSettingDict = new Dictionary<string, RingSettings>();
        private string m_imageKey;
        /// <summary>
        /// Key of the last document-only image loaded; a new image without its own entry starts
        /// from that image's settings.
        /// </summary>
        private static string m_lastImageKey = "";
        /// <summary>
        /// True while Load runs, so the radio and mouse handlers ignore changes made by setting
        /// controls in code.
        /// </summary>
        private bool m_loading;

        /// <summary>
        /// Returns null for a null or empty key, or for a key Load never stored. The radio handlers
        /// use this to write the mode back to the shared entry.
        /// </summary>
        public static RingSettings FindRingSettings(string imageKey)
        {
            if (string.IsNullOrEmpty(imageKey) || !m_ringSettingDict.ContainsKey(imageKey))
            {
                return null;
            }
            return m_ringSettingDict[imageKey];
        }

        public EndImageMPOSingleForm(FiberMpoImageSingle singleImageTest, EndImageMPOFormSync tabSelectSync)
        {
            InitializeComponent();
            m_singleImageTest = singleImageTest;
            if (tabSelectSync != null)
            {
                this.m_tabSelectSync = tabSelectSync;
                m_tabSelectSync.ImageOrDefectTabChanged += OnTabControlSelectChangedInDifferentForm;
            }
        }

        private void EndImageMPOSingleForm_Load(object sender, EventArgs e)
        {
            m_loading = true;

            Localize();
            labelStatusOverall.Text = EnumString.Text(m_singleImageTest.Status);
            labelStatusOverall.ForeColor = StatusColor.RedBlueGreenBlack(m_singleImageTest.Status);
            labelLimit.Text = m_singleImageTest.LimitName;
            labelWarning.Text = EnumString.Text(this.m_singleImageTest.Warning);
            // The checkboxes start unchecked, so a stored true raises CheckedChanged and runs the
            // handler, which saves the same value back and refreshes the picture.
            checkBoxShowDefects.Checked = MySettings.ShowImageDefectsOnDetail;
            checkBoxShowRings.Checked = MySettings.ShowImageRingsOnDetail;
            cbGrid.Checked = MySettings.ShowImageGridOnDetail;
            RingSettings ringSettings = null;
            // For document-only tests, the ring settings come from this key's entry if there is
            // one, else from the last image's entry, else from new defaults.
            if (m_singleImageTest.DocumentOnly)
            {
                if (!string.IsNullOrEmpty(m_imageKey) && m_ringSettingDict.ContainsKey(m_imageKey))
                {
                    ringSettings = m_ringSettingDict[m_imageKey];
                }
                else
                {
                    if (!string.IsNullOrEmpty(m_lastImageKey) && m_ringSettingDict.ContainsKey(m_lastImageKey))
                    {
                        RingSettings lastOne = m_ringSettingDict[m_lastImageKey];
                        if (lastOne != null)
                        {
                            ringSettings = lastOne.Clone();
                        }
                    }
                    if (ringSettings == null)
                    {
                        // The default is centered on the image. For example, a 640x480 image gives
                        // (320, 240), and integer division makes a width of 641 give 320 too.
                        ringSettings = new RingSettings(new Point(m_singleImageTest.ImageSize.Width / 2, m_singleImageTest.ImageSize.Height / 2), true, true);
                    }
                    if (!string.IsNullOrEmpty(m_imageKey))
                    {
                        // With an empty key nothing is stored, so FindRingSettings returns null
                        // and later radio changes are not remembered.
                        m_ringSettingDict[m_imageKey] = ringSettings;
                    }
                }
                // This is updated even when the key is empty, and the next form then has no
                // previous settings to start from.
                m_lastImageKey = m_imageKey;
                // Removes the Defects tab. Localize has already named TabPages[1], so it must run
                // before this line.
                tabControl1.TabPages.RemoveAt(1);
                checkBoxShowDefects.Visible = false;
            }
            if (ringSettings != null)
            {
                // m_loading is still true, so the radio handlers return early; the core diameter
                // is set directly here instead, 65 for multimode and 25 otherwise.
                rbMM.Checked = ringSettings.Multimode;
                rbSM.Checked = !rbMM.Checked;
                m_singleImageTest.Overlays.ZoneRings.CoreRing.DiameterMicrons = rbMM.Checked ? 65 : 25;
            }
            labelCore.Text = m_singleImageTest.Overlays.ZoneRings.CoreRing.ToString();
            labelCladding.Text = m_singleImageTest.Overlays.ZoneRings.CladdingRing.ToString();
            labelAdhesive.Text = m_singleImageTest.Overlays.ZoneRings.AdhesiveRing.ToString();
            labelContact.Text = m_singleImageTest.Overlays.ZoneRings.ContactRing.ToString();
            // Alpha 100 of 255 makes the green and red fills semi-transparent.
            var passingFillColor = Color.FromArgb(100, 0, 255, 0);
            var failingFillColor = Color.FromArgb(100, 255, 0, 0);
            m_defectDrawingTools = new FiberImageDefectDrawingTools();
            m_defectDrawingTools.PassingColor = passingFillColor;
            m_defectDrawingTools.PassingBrush = new SolidBrush(passingFillColor);
            m_defectDrawingTools.PassingPen = new Pen(m_defectDrawingTools.PassingBrush, 6);
            m_defectDrawingTools.FailingColor = failingFillColor;
            m_defectDrawingTools.FailingBrush = new SolidBrush(failingFillColor);
            m_defectDrawingTools.FailingPen = new Pen(m_defectDrawingTools.FailingBrush, 6);
            // Restores the tab shared across instances. If the index changes, SelectedIndexChanged
            // also informs the sync object.
            tabControl1.SelectedIndex = s_selectedTabIndex;
            LoadDefectTable(this.m_singleImageTest);
            this.panelDefects.Visible = this.m_singleImageTest != null && !this.m_singleImageTest.DocumentOnly;
            // When the rings are not document-only, the radio button rows are collapsed. With both
            // buttons 17 high, dy = 17 + 3 + 17 = 37, so the group shrinks from 175 to 138 and the
            // contact label moves from 57 to 20.
            if (!m_singleImageTest.Overlays.ZoneRings.DocumentOnly)
            {
                int dy = rbMM.Height + 3 + rbSM.Height;
                gp1.Size = new Size(gp1.Width,
                                                    gp1.Height - dy);
                labelCore.Location = new Point(labelCore.Left, labelCore.Top - dy);
                labelCladding.Location = new Point(labelCladding.Left, labelCladding.Top - dy);
                labelAdhesive.Location = new Point(labelAdhesive.Left, labelAdhesive.Top - dy);
                labelContact.Location = new Point(labelContact.Left, labelContact.Top - dy);
                cbGrid.Location = new Point(cbGrid.Left, cbGrid.Top - dy);
                checkBoxShowDefects.Location = new Point(checkBoxShowDefects.Left, checkBoxShowDefects.Top - dy);
            }

            // Cleared last, so only user actions after loading reach the handlers.
            m_loading = false;
        }

        /// <summary>
        /// Load reads m_imageKey, so this must be called before the form is shown.
        /// </summary>
        public void UpdateImageKey(string imageKey)
        {
            m_imageKey = imageKey;
        }

        private void EndImageMPOSingleForm_SizeChanged(object sender, EventArgs e)
        {
            // Panels under 400x250 are left as they are, and so is a form without a test.
            if (this.m_singleImageTest == null || this.panelEx1.Height < 250 || this.panelEx1.Width < 400)
            {
                return;
            }
            int edgeMargin = 10;
            // For example, a panel height of 415 with the tab control at top 59 and a margin of 10
            // gives a height of 346.
            int tabControlHeight = panelEx1.Height - tabControl1.Top - edgeMargin;
            int tabControlWidth = panelEx1.Width - 2 * edgeMargin;
            tabControl1.Size = new Size(tabControlWidth, tabControlHeight);

            Image oldImage = this.m_singleImageTest.Image;
            const int imageTop = 10;
            const int imageBottom = 10;
            const int imageLeft = 10;
            const int imageRight = 10;
            int checkBoxWidth = gp1.Width + 20;
            const int gap = 10;
            // The picture box is kept square at the smaller of the free width and height. For a
            // 679x310 panel and a 211-wide group: w = 679 - 10 - 231 = 438, h = 290, so side = 290
            // and the group starts at x = 10 + 290 + 10 = 310.
            int w = panelImage.Width - imageRight - checkBoxWidth;
            int h = panelImage.Height - imageTop - imageBottom;
            int side = h < w ? h : w;
            Size imageSize = new Size(side, side);
            Point imageTopLeft = new Point(imageLeft, imageTop);
            this.pictureBoxSingleFiber.Size = imageSize;
            this.pictureBoxSingleFiber.Location = imageTopLeft;
            int gx = pictureBoxSingleFiber.Right + gap;
            gp1.Left = gx;
            checkBoxShowDefects.Left = gx;
            try
            {
                // Builds a rescaled copy of the test image and disposes of the bitmap it replaces.
                // An exception leaves the previous bitmap in place.
                Image newImage = new Bitmap(oldImage, imageSize);
                var oldBixmap = this.pictureBoxSingleFiber.Image;
                this.pictureBoxSingleFiber.Image = newImage;
                if (oldBixmap != null)
                {
                    oldBixmap.Dispose();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Overlays are scaled by the smaller of the two axis ratios to match the stretched bitmap.
        /// For example, a 290x290 box and a 640x480 image give 0.453 (width) and 0.604 (height), so
        /// 0.453 is used. A zero image dimension skips drawing, and the grid is drawn only while
        /// rings are shown.
        /// </summary>
        private void PictureBoxSingleFiber_Paint(object sender, PaintEventArgs e)
        {
            if (m_singleImageTest != null)
            {
                var imgSize = m_singleImageTest.ImageSize;
                if (imgSize.Height != 0 && imgSize.Width != 0)
                {
                    bool showRings = checkBoxShowRings.Checked;
                    bool showGrid = showRings && cbGrid.Checked;
                    bool showDefects = checkBoxShowDefects.Checked;
                    float imageScaleH = pictureBoxSingleFiber.Height / (float)imgSize.Height;
                    float imageScaleW = pictureBoxSingleFiber.Width / (float)imgSize.Width;
                    float imageScale = imageScaleW < imageScaleH ? imageScaleW : imageScaleH;
                    m_singleImageTest.Overlays.Draw(e.Graphics, s_fiberDrawingTools, imageScale, showRings, showGrid,
                                                                    showDefects);
                }
            }
        }

        private void CheckBoxShowRings_CheckedChanged(object sender, EventArgs e)
        {
            MySettings.ShowImageRingsOnDetail = checkBoxShowRings.Checked;
            bool showRings = MySettings.ShowImageRingsOnDetail;
            // The multimode and singlemode choice is offered only for document-only tests, or when
            // there is no test.
            bool showSMorMM = showRings && (m_singleImageTest == null || m_singleImageTest.DocumentOnly);
            rbMM.Visible =
            rbSM.Visible = showSMorMM;
            pictureBoxSingleFiber.Invalidate();
            ShowZoneLabelsAndGridCheckbox();
        }

        private void CbGrid_CheckedChanged(object sender, EventArgs e)
        {
            MySettings.ShowImageGridOnDetail = cbGrid.Checked;
            pictureBoxSingleFiber.Invalidate();
        }

        private void CheckBoxShowDefects_CheckedChanged(object sender, EventArgs e)
        {
            MySettings.ShowImageDefectsOnDetail = checkBoxShowDefects.Checked;
            pictureBoxSingleFiber.Invalidate();
        }

        private void TabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saved in the static field so the next form opens on the same tab. This form is
            // passed as the source, so its own handler ignores the echo.
            s_selectedTabIndex = tabControl1.SelectedIndex;
            if (m_tabSelectSync != null)
            {
                this.m_tabSelectSync.OnImageOrDefectTabChanged(tabControl1.SelectedIndex, this);
            }
        }

        /// <summary>
        /// Indexes both tab pages, so it must run before Load removes the second one.
        /// </summary>
        private void Localize()
        {
            gp1.Text = TextLib.Txt.SCALE_RINGS;     // "Scale rings";
            checkBoxShowRings.Text = TextLib.Txt.SHOW_RINGS;     // "Show rings";
            cbGrid.Text = TextLib.Txt.MGRID;     // "grid";
            checkBoxShowDefects.Text = TextLib.Txt.HIGHLIGHT_DEFECTS;     //"Highlight defects";
            rbMM.Text = TextLib.Txt.MULTIMODE;     // "multimode";
            rbSM.Text = TextLib.Txt.SINGLEMODE;     // "singlemode";
            tabControl1.TabPages[0].Text = TextLib.Txt.MIMAGE;    // "Image";
            tabControl1.TabPages[1].Text = TextLib.Txt.DEFECTS;    // "Defects";
            labelZone.Text = TextLib.Txt.ZONE;     // "Zone";
            labelScratches.Text = TextLib.Txt.SCRATCHES;     // "Scratches";
            labelDefects.Text = TextLib.Txt.DEFECTS;     // "Defects";
        }

        /// <summary>
        /// Disposes of the displayed bitmap that SizeChanged created, and clears the reference so
        /// it is not used after disposal.
        /// </summary>
        public void Cleanup()
        {
            if (pictureBoxSingleFiber.Image != null)
            {
                pictureBoxSingleFiber.Image.Dispose();
                pictureBoxSingleFiber.Image = null;
            }
        }

        private void ShowZoneLabelsAndGridCheckbox()
        {
            labelContact.Visible = checkBoxShowRings.Checked;
            labelAdhesive.Visible = checkBoxShowRings.Checked;
            labelCladding.Visible = checkBoxShowRings.Checked;
            labelCore.Visible = checkBoxShowRings.Checked;
            cbGrid.Visible = checkBoxShowRings.Checked;
        }

        /// <summary>
        /// Zones map to rows: A is Core, B is Cladding, C is Adhesive and D is Contact. Each row
        /// gets one Scratch list and one Glob list; a null test leaves every label blank.
        /// </summary>
        private void LoadDefectTable(ISingleFiberImageTest singleFiberMPO)
        {
            // Scratches
            List<Label> scratchLabelsZoneA = new List<Label>() { labelZoneAScratches1, labelZoneAScratches2, labelZoneAScratches3 };
            List<FiberImageDefectCount> defectCounts = singleFiberMPO != null ? singleFiberMPO.DefectCounts(TesterInterfaceBase.Zone.Core, DefectType.Scratch) : null;
            LoadDefectTableForZoneAndDefectType(defectCounts, scratchLabelsZoneA);
            List<Label> defectLabelsZoneA = new List<Label>() { labelZoneADefects1, labelZoneADefects2, labelZoneADefects3 };
            defectCounts = singleFiberMPO != null ? singleFiberMPO.DefectCounts(TesterInterfaceBase.Zone.Core, DefectType.Glob) : null;
            LoadDefectTableForZoneAndDefectType(defectCounts, defectLabelsZoneA);
            List<Label> scratchLabelsZoneB = new List<Label>() { labelZoneBScratches1, labelZoneBScratches2, labelZoneBScratches3 };
            defectCounts = singleFiberMPO != null ? singleFiberMPO.DefectCounts(TesterInterfaceBase.Zone.Cladding, DefectType.Scratch) : null;
            LoadDefectTableForZoneAndDefectType(defectCounts, scratchLabelsZoneB);
            List<Label> defectLabelsZoneB = new List<Label>() { labelZoneBDefects1, labelZoneBDefects2, labelZoneBDefects3 };
            defectCounts = singleFiberMPO != null ? singleFiberMPO.DefectCounts(TesterInterfaceBase.Zone.Cladding, DefectType.Glob) : null;
            LoadDefectTableForZoneAndDefectType(defectCounts, defectLabelsZoneB);
            List<Label> scratchLabelsZoneC = new List<Label>() { labelZoneCScratches1, labelZoneCScratches2, labelZoneCScratches3 };
            defectCounts = singleFiberMPO != null ? singleFiberMPO.DefectCounts(TesterInterfaceBase.Zone.Adhesive, DefectType.Scratch) : null;
            LoadDefectTableForZoneAndDefectType(defectCounts, scratchLabelsZoneC);
            List<Label> defectLabelsZoneC = new List<Label>() { labelZoneCDefects1, labelZoneCDefects2, labelZoneCDefects3 };
            defectCounts = singleFiberMPO != null ? singleFiberMPO.DefectCounts(TesterInterfaceBase.Zone.Adhesive, DefectType.Glob) : null;
            LoadDefectTableForZoneAndDefectType(defectCounts, defectLabelsZoneC);
            List<Label> scratchLabelsZoneD = new List<Label>() { labelZoneDScratches1, labelZoneDScratches2, labelZoneDScratches3 };
            defectCounts = singleFiberMPO != null ? singleFiberMPO.DefectCounts(TesterInterfaceBase.Zone.Contact, DefectType.Scratch) : null;
            LoadDefectTableForZoneAndDefectType(defectCounts, scratchLabelsZoneD);
            List<Label> defectLabelsZoneD = new List<Label>() { labelZoneDDefects1, labelZoneDDefects2, labelZoneDDefects3 };
            defectCounts = singleFiberMPO != null ? singleFiberMPO.DefectCounts(TesterInterfaceBase.Zone.Contact, DefectType.Glob) : null;
            LoadDefectTableForZoneAndDefectType(defectCounts, defectLabelsZoneD);
        }

        /// <summary>
        /// Label i shows count i. Any labels beyond the available counts are cleared, counts beyond
        /// the three labels are not shown, and failing counts are shown in red.
        /// </summary>
        private void LoadDefectTableForZoneAndDefectType(List<FiberImageDefectCount> defectCounts, List<Label> labels)
        {
            for (int row = 0; row < labels.Count; ++row)
            {
                if (defectCounts != null && row < defectCounts.Count)
                {
                    labels[row].Text = DataString.Text(defectCounts[row]);
                    labels[row].ForeColor = defectCounts[row].Failing ? Color.Red : Color.Black;
                }
                else
                {
                    labels[row].Text = "";
                }
            }
        }

        private void OnTabControlSelectChangedInDifferentForm(int tabIndex, Form form)
        {
            // Skips events this form raised itself, so only other forms follow its tab choice.
            if (form != this)
            {
                tabControl1.SelectedIndex = tabIndex;
            }
        }

        /// <summary>
        /// Setting rbSM here raises RbSM_CheckedChanged, which sets rbMM to the value it already
        /// has. Both handlers end with the two buttons opposite and the shared entry updated.
        /// </summary>
        private void RbMM_CheckedChanged(object sender, EventArgs e)
        {
            if (m_loading)
            {
                return;
            }
            // The chosen mode is written back to the dictionary entry for this key, so reopening
            // the same image restores it.
            var ringSettings = FindRingSettings(m_imageKey);
            if (ringSettings != null)
            {
                ringSettings.Multimode = rbMM.Checked;
            }
            rbSM.Checked = !rbMM.Checked;
            m_singleImageTest.Overlays.ZoneRings.CoreRing.DiameterMicrons = rbMM.Checked ? 65 : 25;
            labelCore.Text = m_singleImageTest.Overlays.ZoneRings.CoreRing.ToString();
            this.Invalidate();
            pictureBoxSingleFiber.Invalidate();
            ShowZoneLabelsAndGridCheckbox();
        }

        private void RbSM_CheckedChanged(object sender, EventArgs e)
        {
            if (m_loading)
            {
                return;
            }
            var ringSettings = FindRingSettings(m_imageKey);
            if (ringSettings != null)
            {
                ringSettings.Multimode = !rbSM.Checked;
            }
            rbMM.Checked = !rbSM.Checked;
            m_singleImageTest.Overlays.ZoneRings.CoreRing.DiameterMicrons = rbMM.Checked ? 65 : 25;
            labelCore.Text = m_singleImageTest.Overlays.ZoneRings.CoreRing.ToString();
            this.Invalidate();
            pictureBoxSingleFiber.Invalidate();
            ShowZoneLabelsAndGridCheckbox();
        }

        /// <summary>
        /// Also attached to MouseMove, so dragging with the left button held keeps moving the
        /// center.
        /// </summary>
        private void PictureBoxSingleFiber_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_loading)
            {
                return;
            }
            // Tests that are not document-only keep their zone center fixed.
            if (m_singleImageTest != null && !m_singleImageTest.DocumentOnly)
            {
                return;
            }
            // The rectangle starts at (1,1), so clicks on the top and left edge pixels are
            // ignored.
            Rectangle moveRect = new Rectangle(1, 1, pictureBoxSingleFiber.Width - 1, pictureBoxSingleFiber.Height - 1);
            if (e.Button == MouseButtons.Left && moveRect.Contains(e.Location))
            {
                float zh = pictureBoxSingleFiber.Height / (float)m_singleImageTest.ImageSize.Height;
                float zw = pictureBoxSingleFiber.Width / (float)m_singleImageTest.ImageSize.Width;
                float zoom = zw < zh ? zw : zh;
                if (zoom != 0)
                {
                    // Converts box coordinates to image pixels. For example, with a zoom of 0.453,
                    // a click at (145, 100) becomes (320, 220). The rings and grid then share that
                    // center.
                    Point pt = new Point((int)(e.Location.X / zoom), (int)(e.Location.Y / zoom));
                    m_singleImageTest.Overlays.ZoneRings.UpdateZoneCenter(pt);
                    m_singleImageTest.Overlays.Grid.CenterPixels = pt;
                }
                pictureBoxSingleFiber.Invalidate();
            }
        }
    }
}
