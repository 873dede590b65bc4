/*
 * A print preview form that puts a CoolPrintPreviewControl under a toolbar for printing, zooming
 * and moving between pages. Pages are produced on demand. Navigation asks the preview to generate
 * one or two more pages, then calls HasMorePagesDelegate to set _haveLastPage, which decides
 * whether Next can go past the pages generated so far. Document can be set before or after the
 * form is shown. OnShown hands it to the preview and restores the zoom saved in MySettings, and
 * closing the form saves the zoom back. The print button does not print; it sets Printing and
 * closes the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using TextLib;
using DevComponents.DotNetBar;
using System.ComponentModel;

//Page 0 is the first page

namespace LinkWare
{
    internal class CoolPrintPreviewDialog : Form
    #region Declarations
    {
        /// <summary>
        /// Its BeginPrint event is hooked and unhooked only by the Document setter.
        /// </summary>
        private PrintDocument _doc;         //document to preview and print
        
        //true if reached first or last page
        private bool _haveLastPage;

        /// <summary>
        /// Set true only by bPrint_Click and reset to false in Load, so after the form closes,
        /// Printing tells a close through the print button apart from any other close.
        /// </summary>
        private bool m_printing;

        /// <summary>
        /// Called right after the preview generates a page; true means more pages remain. When it
        /// is null, OnShown, the Document setter and the two-page paths leave _haveLastPage false,
        /// while bNext_Click sets it true.
        /// </summary>
        public HasMorePages HasMorePagesDelegate;

		public delegate bool HasMorePages();

        private IContainer components;
        private CoolPrintPreviewControl _preview;
        private Bar bar1;
        private ButtonItem bPrint;
        private ImageList imageList1;
        private ButtonItem bZoom;
        private ButtonItem mActual;
        private ButtonItem bFirst;
        private ButtonItem bPrevious;
        private TextBoxItem tbStart;
        private LabelItem lblPageCount;
        private ButtonItem bNext;
        private ButtonItem bLast;
        private ButtonItem bClose;
        private ButtonItem mFullPage;
        private ButtonItem mFullWidth;
        private ButtonItem mTwoPage;
        private ButtonItem mZ500;
        private ButtonItem mZ200;
        private ButtonItem mZ150;
        private ButtonItem mZ100;
        private ButtonItem mZ75;
        private ButtonItem mZ50;
        private LabelItem lblPage;

        public bool Printing
        {
            get { return m_printing; }
        }
        #endregion

        #region Constructor/dispose/init
        public CoolPrintPreviewDialog() : this(null)
        {
        }

        /// <summary>
        /// The parent only supplies the initial size; the designer sets StartPosition to
        /// CenterParent.
        /// </summary>
        public CoolPrintPreviewDialog(Control parentForm)
        {
            this.InitializeComponent();

            if (parentForm != null)
            {
                this.Size = parentForm.Size;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Publics
        public PrintDocument Document
        {
            get
            {
                return _doc;
            }
            // The handler is removed from the old document before the new one is hooked, so a
            // replaced document no longer changes bClose. If the form is already visible, OnShown
            // will not run again, so the preview, the last-page flag and the buttons are refreshed
            // here.
            set
            {
                if (_doc != null)
                    _doc.BeginPrint -= _doc_BeginPrint;

                _doc = value;

                if (_doc != null)
                    _doc.BeginPrint += _doc_BeginPrint;
                
                if (this.Visible)
                {
                    _preview.Document = this.Document; 
                    _haveLastPage = HasMorePagesDelegate != null ? !HasMorePagesDelegate() : false;
                    SetButtonLogic();
                }
            }
        }
        #endregion
        #region Private Implementation

        /// <summary>
        /// The document is given to the preview here rather than in the constructor, so a Document
        /// set between construction and Show takes effect. _haveLastPage is computed before
        /// LoadZoomSettings because its two-page branch reads it.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            _preview.Document = Document;
            _haveLastPage = HasMorePagesDelegate != null ? !HasMorePagesDelegate() : false;
            SetButtonLogic();
            LoadZoomSettings();
        }

        /// <summary>
        /// base.OnFormClosing raises FormClosing, which runs CoolPrintPreviewDialog_FormClosing
        /// first. Rendering is cancelled only if no handler cancelled the close, but the print
        /// controller is cleaned up either way.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (_preview.IsRendering && !e.Cancel)
            {
                _preview.Cancel();
            }
            _preview.CleanupPrintController();
        }
        
        //uses Page Setup dialog to change printer settings, and refresh preview
        private void _btnPageSetup_Click(object sender, EventArgs e)
        {
            using (PageSetupDialog dlg = new PageSetupDialog())
            {
                dlg.Document = this.Document;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    _preview.RefreshPreview();
                }
            }
        }
        
        //process key presses in the startpage text box
        private void tbStart_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            // Character 13 is Enter, which commits the typed page number.
            if (ch == (char)13)
            {
                CommitPageNumber();
                e.Handled = true;
            }
            else if (ch > ' ' && !char.IsDigit(ch))
            {
                // Characters at or below space, such as Backspace, pass through; any other
                // non-digit is swallowed, so only digits reach the box.
                e.Handled = true;
            }
        }
        /// <summary>
        /// This fires on each edit, so typing "12" first jumps to page 1 and then to page 12.
        /// </summary>
        void tbStart_InputTextChanged(object sender)
        {
            CommitPageNumber();
        }

        //read start page number from textbox and display that page
        private void CommitPageNumber()
        {
            int page;
            // The text is one-based and StartPage is zero-based: "3" gives StartPage 2. Empty or
            // unparsable text leaves the page unchanged.
            if (int.TryParse(tbStart.Text, out page))
                _preview.StartPage = page - 1;
        }

        //update the start page text box, and set button enabled states, when preview control has just changed the current page
        private void _preview_StartPageChanged(object sender, EventArgs e)
        {
            int current = _preview.StartPage + 1;
            tbStart.Text = current.ToString();
            SetButtonLogic();
        }

        //update last page label and button enabled states, when preview control has just computed a new page
        private void _preview_PageCountChanged(object sender, EventArgs e)
        {
            // Update and DoEvents let the form repaint and handle pending messages before the
            // button states are recalculated.
            this.Update();
            Application.DoEvents();
            SetButtonLogic();
        }

        //update enabled state of all the nav buttons based on current page and reachedLastPage flag
        private void SetButtonLogic()
        {
            bFirst.Enabled = _preview.StartPage > 0;
            bPrevious.Enabled = _preview.StartPage > 0;
            // On the last generated page, Next stays enabled while _haveLastPage is false, because
            // clicking it can generate another page. Last only reaches pages that already exist.
            // Example: PageCount 3, StartPage 2, _haveLastPage false gives Next enabled and Last
            // disabled.
            bNext.Enabled = !_haveLastPage || _preview.StartPage < _preview.PageCount - 1;
            bLast.Enabled = _preview.StartPage < _preview.PageCount - 1;
        }

        //show info about begin and end render a print job    
        private void _doc_BeginPrint(object sender, PrintEventArgs e)
        {
            bClose.Text = Txt.MCLOSE;
        }
        /// <summary>
        /// Attached in Load to the preview's EndPreview event, not to the document's EndPrint.
        /// </summary>
        private void _doc_EndPrint(object sender, EventArgs e)
        {
        }

        private void CoolPrintPreviewDialog_Load(object sender, EventArgs e)
        {
            this._preview.BackColor = Color.FromArgb(194, 217, 247);
            // Offsets the preview by the height of the toolbar docked above it.
            this._preview.TopMargin = bar1.Height;
            this.Text = Txt.MPRINT_PREVIEW;
            bClose.Text = Txt.MCLOSE;
            bZoom.Text = Txt.MZOOM;
            bPrint.Tooltip = Txt.MPRINT;
            bFirst.Tooltip = Txt.MFIRST;
            bPrevious.Tooltip = Txt.MPREVIOUS;
            bNext.Tooltip = Txt.MNEXT;
            bLast.Tooltip = Txt.MLAST;
            mActual.Text = Txt.ACTUAL_SIZE;
            mFullPage.Text = Txt.FULL_PAGE;
            mFullWidth.Text = Txt.FULL_WIDTH ;
            mTwoPage.Text = Txt.MTWO_PAGE;
            tbStart.TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            lblPage.TextAlignment = System.Drawing.StringAlignment.Far;
            // The leading spaces pad the label away from the preceding button.
            lblPage.Text = "     " + Txt.PAGE + ":";
            lblPageCount.Text = "";
            m_printing = false;
            this._preview.EndPreview += new EventHandler(_doc_EndPrint);
        }

        private void bPrint_Click(object sender, EventArgs e)
        {
            m_printing = true;
            this.Close();
        }

        private void mActual_Click(object sender, EventArgs e)
        {
            this._preview.ZoomMode = ZoomMode.ActualSize;
        }

        private void mFullPage_Click(object sender, EventArgs e)
        {
            this._preview.ZoomMode = ZoomMode.FullPage;
        }

        private void mFullWidth_Click(object sender, EventArgs e)
        {
            this._preview.ZoomMode = ZoomMode.PageWidth;
        }

        private void mTwoPage_Click(object sender, EventArgs e)
        {
            // On the last generated page, with more pages possible, one more page is generated
            // first so the pair has a second page. Example: PageCount 1, StartPage 0 generates
            // page 1.
            if (!_haveLastPage && _preview.StartPage == _preview.PageCount - 1)
            {
                _preview.GenerateNextPage();
                _haveLastPage = HasMorePagesDelegate != null ? !HasMorePagesDelegate() : false;
            }
            this._preview.ZoomMode = ZoomMode.TwoPages;
        }

        private void mZ500_Click(object sender, EventArgs e)
        {
            this._preview.Zoom = 5.00;
        }

        private void mZ200_Click(object sender, EventArgs e)
        {
            this._preview.Zoom = 2.00;
        }

        private void mZ150_Click(object sender, EventArgs e)
        {
            this._preview.Zoom = 1.50;
        }

        private void mZ100_Click(object sender, EventArgs e)
        {
            this._preview.Zoom = 1.00;
        }

        private void mZ75_Click(object sender, EventArgs e)
        {
            this._preview.Zoom = 0.75;
        }

        private void mZ50_Click(object sender, EventArgs e)
        {
            this._preview.Zoom = 0.50;
        }

        private void LoadZoomSettings()
        {
            int t = MySettings.PreviewZoomMode;
            // The mode is stored as an int; a value that is not a ZoomMode member falls back to
            // PageWidth. Nothing changes if the preview is already in the stored mode.
            ZoomMode mode = Enum.IsDefined(typeof(ZoomMode), t) ? (ZoomMode)t : ZoomMode.PageWidth;
            if (mode != _preview.ZoomMode)
            {
                if (mode == ZoomMode.Custom)
                {
                    // Custom zoom is stored as a percentage: 150 gives 1.5, and a stored 0 becomes
                    // 1.0.
                    double z = (double)MySettings.PreviewZoom / 100d;
                    if (z == 0.0) z = 1.0;
                    _preview.Zoom = z;
                }
                else if (mode == ZoomMode.TwoPages && !_haveLastPage && _preview.StartPage == _preview.PageCount - 1)
                {
                    _preview.GenerateNextPage();
                    _haveLastPage = HasMorePagesDelegate != null ? !HasMorePagesDelegate() : false;
                    _preview.ZoomMode = mode;
                }
                else
                {
                    _preview.ZoomMode = mode;
                }
            }
        }

        private void SaveZoomSettings()
        {
            MySettings.PreviewZoomMode = (int)_preview.ZoomMode;
            // The cast truncates the percentage: a zoom of 0.755 is stored as 75.
            MySettings.PreviewZoom = (int)(_preview.Zoom * 100d);
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Navigation button click handlers
        private void CoolPrintPreviewDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs from base.OnFormClosing before the close-cancel check there, so the zoom is
            // saved even if another handler cancels the close.
            this.SaveZoomSettings();
            this._preview.OnEndPreview(e);
        }
        
        //move to first page
        private void bFirst_Click(object sender, EventArgs e)
        {
            this._preview.StartPage = 0;
        }

        //move to previous page
        private void bPrevious_Click(object sender, EventArgs e)
        {
            this._preview.StartPage--;
        }

        //move to next page
        private void bNext_Click(object sender, EventArgs e)
        {
            // if one-page then 1 is the page's Num requested, if two-page then 2 
            bool twoPage = (this._preview.ZoomMode == ZoomMode.TwoPages);

            //if  three conditions are met:
            // if we are on the 'last' page already (ie last page already generated) 
            // AND a *two-page* setting is in effect
            // AND if the current page and its friend are in the lead edge, then generate one more (ie three total)
            int buffer = 0;
            // buffer is how many pages to generate so the view after StartPage++ has its page or
            // pair. Example: PageCount 4 in two-page mode gives buffer 2 at StartPage 3 (pages 4
            // and 5) and buffer 1 at StartPage 2 (page 4). In one-page mode at StartPage 3, buffer
            // is 1.
            if (this._preview.StartPage == this._preview.PageCount - 1)
            {
                buffer = twoPage ? 2 : 1;
            }
            else if (this._preview.StartPage == this._preview.PageCount - 2 & twoPage)
            {
                buffer = 1;
            }
           
            int i = 0;
            // The loop stops early once the delegate reports no more pages, so fewer than buffer
            // pages may be added. i then counts the pages actually generated.
            for (; i < buffer && !_haveLastPage; i++)
            { //generate next page 
                _preview.GenerateNextPage();
                //see if the page was last page
                _haveLastPage = HasMorePagesDelegate != null ? !HasMorePagesDelegate() : true;
            }
            //if last page to generate then put the last page label in otherwise not
            if (i > 0 && _haveLastPage) lblPageCount.Text = string.Format(" / {0}", _preview.PageCount);

            // StartPage moves only after generation, so the target page already exists.
            this._preview.StartPage++;
        }

        //move to last page
        private void bLast_Click(object sender, EventArgs e)
        {
            // This is the last page generated so far, which is the document's end only once
            // _haveLastPage is true.
            this._preview.StartPage = this._preview.PageCount - 1;
        }
        #endregion

        private void bZoom_Click(object sender, EventArgs e)
        {
            // Clicking the Zoom button itself toggles between Custom and PageWidth; its dropdown
            // items choose a specific mode or percentage.
            this._preview.ZoomMode = this._preview.ZoomMode == ZoomMode.Custom ? ZoomMode.PageWidth : ZoomMode.Custom;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the toolbar, the zoom submenu and the preview control, and wires their handlers.
        /// Several captions set here are replaced with Txt strings in the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CoolPrintPreviewDialog));
            this.bar1 = new Bar();
            this.imageList1 = new ImageList(this.components);
            this.bPrint = new ButtonItem();
            this.bZoom = new ButtonItem();
            this.mActual = new ButtonItem();
            this.mFullPage = new ButtonItem();
            this.mFullWidth = new ButtonItem();
            this.mTwoPage = new ButtonItem();
            this.mZ500 = new ButtonItem();
            this.mZ200 = new ButtonItem();
            this.mZ150 = new ButtonItem();
            this.mZ100 = new ButtonItem();
            this.mZ75 = new ButtonItem();
            this.mZ50 = new ButtonItem();
            this.bFirst = new ButtonItem();
            this.bPrevious = new ButtonItem();
            this.bNext = new ButtonItem();
            this.bLast = new ButtonItem();
            this.lblPage = new LabelItem();
            this.tbStart = new TextBoxItem();
            this.lblPageCount = new LabelItem();
            this.bClose = new ButtonItem();
            this._preview = new CoolPrintPreviewControl();
            ((ISupportInitialize)this.bar1).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.AccessibleRole = AccessibleRole.ToolBar;
            this.bar1.CanAutoHide = false;
            this.bar1.CanDockBottom = false;
            this.bar1.CanDockLeft = false;
            this.bar1.CanDockRight = false;
            this.bar1.CanDockTab = false;
            this.bar1.CanReorderTabs = false;
            this.bar1.CanUndock = false;
            this.bar1.Dock = DockStyle.Top;
            this.bar1.FadeEffect = true;
            this.bar1.Images = this.imageList1;
            this.bar1.Items.AddRange(new BaseItem[] {
                this.bPrint,
                this.bZoom,
                this.bFirst,
                this.bPrevious,
                this.bNext,
                this.bLast,
                this.lblPage,
                this.tbStart,
                this.lblPageCount,
                this.bClose});
            this.bar1.Location = new Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new Size(503, 29);
            this.bar1.Stretch = true;
            this.bar1.Style = eDotNetBarStyle.Office2007;
            this.bar1.TabIndex = 2;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Silver;
            this.imageList1.Images.SetKeyName(0, "print.bmp");
            this.imageList1.Images.SetKeyName(1, "search.bmp");
            this.imageList1.Images.SetKeyName(2, "first.bmp");
            this.imageList1.Images.SetKeyName(3, "previous.bmp");
            this.imageList1.Images.SetKeyName(4, "next.bmp");
            this.imageList1.Images.SetKeyName(5, "last.bmp");
            this.imageList1.Images.SetKeyName(6, "cancel.bmp");
            this.imageList1.Images.SetKeyName(7, "actual.bmp");
            this.imageList1.Images.SetKeyName(8, "fullpage.bmp");
            this.imageList1.Images.SetKeyName(9, "fullwidth.bmp");
            this.imageList1.Images.SetKeyName(10, "twopage.bmp");
            // 
            // bPrint
            // 
            this.bPrint.ImageIndex = 0;
            this.bPrint.Name = "bPrint";
            this.bPrint.Text = "print";
            this.bPrint.Click += new EventHandler(this.bPrint_Click);
            // 
            // bZoom
            // 
            this.bZoom.BeginGroup = true;
            this.bZoom.ButtonStyle = eButtonStyle.ImageAndText;
            this.bZoom.ImageIndex = 1;
            this.bZoom.Name = "bZoom";
            this.bZoom.SubItems.AddRange(new BaseItem[] {
                this.mActual,
                this.mFullPage,
                this.mFullWidth,
                this.mTwoPage,
                this.mZ500,
                this.mZ200,
                this.mZ150,
                this.mZ100,
                this.mZ75,
                this.mZ50});
            this.bZoom.Text = "zoom";
            this.bZoom.Click += new EventHandler(this.bZoom_Click);
            // 
            // mActual
            // 
            this.mActual.ImageIndex = 7;
            this.mActual.Name = "mActual";
            this.mActual.Text = "actual size";
            this.mActual.Click += new EventHandler(this.mActual_Click);
            // 
            // mFullPage
            // 
            this.mFullPage.ImageIndex = 8;
            this.mFullPage.Name = "mFullPage";
            this.mFullPage.Text = "full page";
            this.mFullPage.Click += new EventHandler(this.mFullPage_Click);
            // 
            // mFullWidth
            // 
            this.mFullWidth.ImageIndex = 9;
            this.mFullWidth.Name = "mFullWidth";
            this.mFullWidth.Text = "full width";
            this.mFullWidth.Click += new EventHandler(this.mFullWidth_Click);
            // 
            // mTwoPage
            // 
            this.mTwoPage.ImageIndex = 10;
            this.mTwoPage.Name = "mTwoPage";
            this.mTwoPage.Text = "two pages";
            this.mTwoPage.Click += new EventHandler(this.mTwoPage_Click);
            // 
            // mZ500
            // 
            this.mZ500.BeginGroup = true;
            this.mZ500.Name = "mZ500";
            this.mZ500.Text = "500%";
            this.mZ500.Click += new EventHandler(this.mZ500_Click);
            // 
            // mZ200
            // 
            this.mZ200.Name = "mZ200";
            this.mZ200.Text = "200%";
            this.mZ200.Click += new EventHandler(this.mZ200_Click);
            // 
            // mZ150
            // 
            this.mZ150.Name = "mZ150";
            this.mZ150.Text = "150%";
            this.mZ150.Click += new EventHandler(this.mZ150_Click);
            // 
            // mZ100
            // 
            this.mZ100.Name = "mZ100";
            this.mZ100.Text = "100%";
            this.mZ100.Click += new EventHandler(this.mZ100_Click);
            // 
            // mZ75
            // 
            this.mZ75.Name = "mZ75";
            this.mZ75.Text = "75%";
            this.mZ75.Click += new EventHandler(this.mZ75_Click);
            // 
            // mZ50
            // 
            this.mZ50.Name = "mZ50";
            this.mZ50.Text = "50%";
            this.mZ50.Click += new EventHandler(this.mZ50_Click);
            // 
            // bFirst
            // 
            this.bFirst.BeginGroup = true;
            this.bFirst.ImageIndex = 2;
            this.bFirst.Name = "bFirst";
            this.bFirst.Text = "first";
            this.bFirst.Click += new EventHandler(this.bFirst_Click);
            // 
            // bPrevious
            // 
            this.bPrevious.ImageIndex = 3;
            this.bPrevious.Name = "bPrevious";
            this.bPrevious.Text = "previous";
            this.bPrevious.Click += new EventHandler(this.bPrevious_Click);
            // 
            // bNext
            // 
            this.bNext.ImageIndex = 4;
            this.bNext.Name = "bNext";
            this.bNext.Text = "next";
            this.bNext.Click += new EventHandler(this.bNext_Click);
            // 
            // bLast
            // 
            this.bLast.ImageIndex = 5;
            this.bLast.Name = "bLast";
            this.bLast.Text = "last";
            this.bLast.Click += new EventHandler(this.bLast_Click);
            // 
            // lblPage
            // 
            this.lblPage.BeginGroup = true;
            this.lblPage.Name = "lblPage";
            this.lblPage.Text = "page:";
            // 
            // tbStart
            // 
            this.tbStart.MaxLength = 8;
            this.tbStart.Name = "tbStart";
            this.tbStart.TextBoxWidth = 40;
            this.tbStart.WatermarkColor = SystemColors.GrayText;
            this.tbStart.InputTextChanged += new TextBoxItem.TextChangedEventHandler(this.tbStart_InputTextChanged);
            this.tbStart.KeyPress += new KeyPressEventHandler(this.tbStart_KeyPress);
            // 
            // lblPageCount
            // 
            this.lblPageCount.Name = "lblPageCount";
            this.lblPageCount.Text = "pg";
            this.lblPageCount.Width = 50;
            // 
            // bClose
            // 
            this.bClose.BeginGroup = true;
            this.bClose.ButtonStyle = eButtonStyle.ImageAndText;
            this.bClose.ImageIndex = 6;
            this.bClose.Name = "bClose";
            this.bClose.Text = "close";
            this.bClose.Click += new EventHandler(this.bClose_Click);
            // 
            // _preview
            // 
            this._preview.AutoScroll = true;
            this._preview.Dock = DockStyle.Fill;
            this._preview.Document = null;
            this._preview.Location = new Point(0, 0);
            this._preview.Name = "_preview";
            this._preview.Size = new Size(503, 348);
            this._preview.TabIndex = 1;
            this._preview.StartPageChanged += new EventHandler(this._preview_StartPageChanged);
            this._preview.PageCountChanged += new EventHandler(this._preview_PageCountChanged);
            // 
            // CoolPrintPreviewDialog
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(503, 348);
            this.Controls.Add(this.bar1);
            this.Controls.Add(this._preview);
            this.Name = "CoolPrintPreviewDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "print preview";
            this.FormClosing += new FormClosingEventHandler(this.CoolPrintPreviewDialog_FormClosing);
            this.Load += new EventHandler(this.CoolPrintPreviewDialog_Load);
            ((ISupportInitialize)this.bar1).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
