using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using LinkWare.Properties;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
    /// <summary>
    /// Form the display detailed fiber-by-fiber results for an MPO image test.
    /// </summary>
    public partial class EndImageMPOForm : Form, ICleanableDetailDialog
    {
        /// <summary>
        /// Static, so the split ratio is shared by every instance for the life of the process.
        /// Example: a 447 px right pane gives a bottom pane of (int)(447 * 0.68 + 0.5) = 304 px.
        /// </summary>
        private static float s_bottomPaneHeightRatio = 0.68f;               // Bottom pane height in proportion to right pane height
        /// <summary>
        /// Static, so a newly opened form starts on the tab last chosen in any instance.
        /// </summary>
        private static int s_selectedTabIndex = 0;                          // Remember the selected tab index
        /// <summary>
        /// Static drawing tools are shared by all instances, and Cleanup does not touch them.
        /// </summary>
        private static FiberMpoImageOverlayDrawingTools s_mpoDrawingTools =
                FiberMpoImageOverlayDrawingTools.ForDisplay();              // Drawing tools for MPO view
        private static FiberImageOverlayDrawingTools s_fiberDrawingTools =
                FiberImageOverlayDrawingTools.ForDisplay(true);             // Drawing tools for fiber-by-fiber view

        private FiberMpoImageTest m_test;                                   // The selected MPO image test
        /// <summary>
        /// Null when no row is selected or when the test has no data for the selected fiber.
        /// </summary>
        private FiberMpoImageSingle m_selectedFiber;                        // The selected fiber
        private int m_selectedFiberIndex;         // Selected fiber index
        private FiberImageDefectDrawingTools m_defectDrawingTools;          // Drawing tools for defect overlays
        /// <summary>
        /// Written in PictureBoxComposite_Paint and read by the mouse-click hit-test.
        /// </summary>
        private float m_compositeImageScale;                                // (Used to translate mouse hit-tests)
        private FiberImageTextDrawingTools m_fontsFiberNumber;      // Font for drawing fiber number
        private EndImageMPOFormSync m_tabSelectSync;                // Synchronize selected tab with EndImageForm

        /// <summary>
        /// Constructor from MPO image test
        /// </summary>
        /// <param name="test">MPO image test</param>
        /// <param name="tabSelectSync">Sync to synchronize tab selected with EndImageForm </param>
        public EndImageMPOForm(FiberMpoImageTest test, EndImageMPOFormSync tabSelectSync)
        {
            InitializeComponent();
            m_test = test;
            // -1 means no fiber selected, matching what the selection handler passes when the grid
            // has no selected row.
            m_selectedFiberIndex = -1;

            if (tabSelectSync != null)
            {
                m_tabSelectSync = tabSelectSync;
                m_tabSelectSync.ImageOrDefectTabChanged += OnTabControlSelectChangedInDifferentForm;
            }
        }


        #region ICleanableDetailDialog interface

        /// <summary>
        /// No images has been saved.
        /// Safe to dispose of them.
        /// </summary>
        public void Cleanup()
        {
            // Each image is set to null after disposal so later layout and paint code never
            // touches a disposed bitmap.
            if (pictureBoxComposite.Image != null)
            {
                pictureBoxComposite.Image.Dispose();
                pictureBoxComposite.Image = null;
            }
            if (pictureBoxSingleFiber.Image != null)
            {
                pictureBoxSingleFiber.Image.Dispose();
                pictureBoxSingleFiber.Image = null;
            }
        }

        #endregion


        #region Events

        /// <summary>
        /// Initial form setup.
        /// </summary>
        private void EndImageMPOForm_Load(object sender, EventArgs e)
        {
            labelStatus.Text = "";
            // Hidden until a tested fiber is selected; SelectFiberToDisplay shows them again.
            gp1.Visible = false;
            checkBoxShowDefects.Visible = false;

            //  Overall composite image pane
            labelStatusOverall.Text = @EnumString.Text(m_test.Status);
            labelStatusOverall.ForeColor = StatusColor.RedBlueGreenBlack(m_test.Status);
            labelLimit.Text = m_test.LimitName;
            labelEndType.Text = @DataString.Text(m_test.Config);
            labelWarning.Text = EnumString.Text(m_test.Warning);

            m_fontsFiberNumber = new FiberImageTextDrawingTools(
                    new Font("Arial", 6f), new Font("Arial", 12f),  new Font("Arial", 16f),
                    Brushes.White);

            // Localize indexes TabPages[1], so it must run before the defects tab may be removed
            // below.
            Localize();
            FillFiberList();
            LayoutTopPane();
            if (dataGridViewXFibers.Rows.Count > 0)
            {
                // Selecting the row raises SelectionChanged, which runs SelectFiberToDisplay(0).
                // That sets m_selectedFiber, which the document-only check and the checkbox
                // handlers below read, so this must stay ahead of them.
                dataGridViewXFibers.Rows[0].Selected = true;
            }

            // From memory
            checkBoxShowDefects.Checked = MySettings.ShowImageDefectsOnDetail;
            // Set only after a fiber is selected, because CheckBoxShowRings_CheckedChanged
            // updates the ring labels through ShowZoneLabelsAndGridCheckbox only when
            // m_selectedFiber is set. The handlers fire only when the stored value differs from
            // the designer default of false.
            checkBoxShowRings.Checked = MySettings.ShowImageRingsOnDetail;
            cbGrid.Checked = MySettings.ShowImageGridOnDetail;

            // Alpha 100 of 255 makes the overlay roughly 39% opaque.
            Color passingDefectColor = Color.FromArgb(100, 0, 255, 0);      // Semi-transparent green
            Color failingDefectColor = Color.FromArgb(100, 255, 0, 0);      // Semi-transparent red
            m_defectDrawingTools = new FiberImageDefectDrawingTools();
            m_defectDrawingTools.PassingColor = passingDefectColor;
            m_defectDrawingTools.PassingBrush = new SolidBrush(passingDefectColor);
            m_defectDrawingTools.PassingPen = new Pen(m_defectDrawingTools.PassingBrush, 6);
            m_defectDrawingTools.FailingColor = failingDefectColor;
            m_defectDrawingTools.FailingBrush = new SolidBrush(failingDefectColor);
            m_defectDrawingTools.FailingPen = new Pen(m_defectDrawingTools.FailingBrush, 6);

            //  Hide defect pane when the MPO test was from a doc file
            if(m_selectedFiber != null && m_selectedFiber.DocumentOnly)
            {
                // Only the first fiber's DocumentOnly flag decides whether the defects tab is
                // removed. After removal, index 1 no longer exists.
                tabControlFiberDetail.TabPages.RemoveAt(1);
                checkBoxShowDefects.Visible = false;
            }

            // If the restored index differs from the current one, this raises
            // SelectedIndexChanged, which also records the index and notifies the companion form.
            tabControlFiberDetail.SelectedIndex = s_selectedTabIndex;
        }

        /// <summary>
        /// Translate hard-wired strings
        /// </summary>
        private void Localize()
        {
            //  Right pane
            gp1.Text = Txt.SCALE_RINGS;
            checkBoxShowRings.Text = Txt.SHOW_RINGS;
            cbGrid.Text = Txt.MGRID;
            checkBoxShowDefects.Text = Txt.HIGHLIGHT_DEFECTS;

            //  "Detail" pane
            dataGridViewXFibers.Columns[0].HeaderText = Txt.FIBER;
            dataGridViewXFibers.Columns[1].HeaderText = Txt.STATUS;

            //  Image pane
            tabControlFiberDetail.TabPages[0].Text = Txt.MIMAGE;
            tabControlFiberDetail.TabPages[1].Text = Txt.DEFECTS;
            labelZone.Text = Txt.ZONE;
            labelScratches.Text = Txt.SCRATCHES;
            labelDefects.Text = Txt.DEFECTS;
        }

        /// <summary>
        /// Fill the list of fiber names and statuses.
        /// The first fiber is automatically selected.
        /// </summary>
        private void FillFiberList()
        {
            Color detailStatusColor;
            string statusText = "";
            for (int fiberIndex = 0; fiberIndex < m_test.FiberCount; fiberIndex++)
            {
                FiberMpoImageSingle singleFiberMPO = m_test.GetFiber(fiberIndex);
                if (singleFiberMPO != null)
                {
                    if (singleFiberMPO.Status != ResultStatus.NotSet)
                    {
                        detailStatusColor = StatusColor.RedBlueGreenBlack(singleFiberMPO.Status);
                        statusText = EnumString.Text(singleFiberMPO.Status, false);
                    }
                    else
                    {
                        detailStatusColor = singleFiberMPO.DocumentOnly ? FiberMpoImageTest.DOCUMENT_ONLY_COLOR : FiberMpoImageTest.UNTESTED_COLOR;
                        statusText = singleFiberMPO.DocumentOnly ? "Document Only" : Txt.UNTESTED;
                    }
                }
                else
                {
                    detailStatusColor = FiberMpoImageTest.UNTESTED_COLOR;
                    statusText = Txt.UNTESTED;
                }
                // Rows are added in fiber order to an empty grid, so a row index always equals its
                // fiber index. The selection handler and the composite hit-test both rely on this.
                // The number shown to the user is 1-based.
                int rowIndex = dataGridViewXFibers.Rows.Add(new string[] {(fiberIndex + 1).ToString(), statusText});
                dataGridViewXFibers.Rows[rowIndex].DefaultCellStyle.ForeColor = detailStatusColor;
            }
        }

        /// <summary>
        /// Select the fiber to display in the "detail" display.
        /// </summary>
        /// <param name="fiberIndex">Fiber index of the fiber to display</param>
        private void SelectFiberToDisplay(int fiberIndex)
        {
            m_selectedFiber = m_test.GetFiber(fiberIndex);
            m_selectedFiberIndex = fiberIndex;
            // The composite overlays read this index, so the composite is invalidated below after
            // a fiber change.
            m_test.Overlays.SelectedFiberIndex = fiberIndex;
            if(m_selectedFiber != null)
            {
                DisplayFiberImage(m_selectedFiber.Image);

                gp1.Visible = true;
                lblSize1.Text = m_selectedFiber.Overlays.ZoneRings.CoreRing.ToString();
                lblSize2.Text = m_selectedFiber.Overlays.ZoneRings.CladdingRing.ToString();
                lblSize3.Text = m_selectedFiber.Overlays.ZoneRings.AdhesiveRing.ToString();
                lblSize4.Text = m_selectedFiber.Overlays.ZoneRings.ContactRing.ToString();
                ShowZoneLabelsAndGridCheckbox();

                labelFiberNum.Text = string.Format("{0} {1}", Txt.FIBER, (fiberIndex + 1).ToString());
                // Document-only fibers count as untested here, so they show no status colour or
                // defect counts.
                if (m_selectedFiber.Tested && !m_selectedFiber.DocumentOnly)
                {
                    labelStatus.Text = EnumString.Text(m_selectedFiber.Status);
                    labelStatus.ForeColor = StatusColor.RedBlueGreenBlack(m_selectedFiber.Status);
                    tabControlFiberDetail.Visible = true;
                    // The highlight toggle is offered only when the fiber has at least one defect.
                    checkBoxShowDefects.Visible = m_selectedFiber.Overlays.Defects.Count > 0;
                    UpdateDefectTable(m_selectedFiber);
                }
                else
                {
                    labelStatus.Text = m_selectedFiber.DocumentOnly ? "Document Only" : Txt.UNTESTED;
                    labelStatus.ForeColor = m_selectedFiber.DocumentOnly ? FiberMpoImageTest.DOCUMENT_ONLY_COLOR : FiberMpoImageTest.UNTESTED_COLOR;
                    gp1.Visible = false;
                    checkBoxShowDefects.Visible = false;
                    ClearDefectTable();
                }
                pictureBoxComposite.Invalidate();
            }
            else
            {
                // With no fiber data, the whole detail tab control is hidden.
                DisplayFiberImage(null);
                labelFiberNum.Text = Txt.NO_IMAGE;
                labelStatus.Text = "";
                labelLimit.Text = "";
                tabControlFiberDetail.Visible = false;
            }
        }

        #region Checkbox event handlers

        /// <summary>
        /// User selected/deselected zone rings for display in the single fiber view.
        /// </summary>
        private void ShowZoneLabelsAndGridCheckbox()
        {
            // A ring label shows only when rings are enabled and that ring's own Show flag is set.
            // m_selectedFiber must be non-null here.
            lblSize1.Visible = checkBoxShowRings.Checked && m_selectedFiber.Overlays.ZoneRings.CoreRing.Show;
            lblSize2.Visible = checkBoxShowRings.Checked && m_selectedFiber.Overlays.ZoneRings.CladdingRing.Show;
            lblSize3.Visible = checkBoxShowRings.Checked && m_selectedFiber.Overlays.ZoneRings.AdhesiveRing.Show;
            lblSize4.Visible = checkBoxShowRings.Checked && m_selectedFiber.Overlays.ZoneRings.ContactRing.Show;
            // The grid option is meaningless without rings, so it is hidden with them.
            cbGrid.Visible = checkBoxShowRings.Checked;
        }

        /// <summary>
        /// Update defect grid for selected fiber
        /// </summary>
        /// <param name="singleFiberMPO">Selected fiber</param>
        private void UpdateDefectTable(FiberMpoImageSingle singleFiberMPO)
        {
            //  Zone A (core scratches)
            List<Label> zoneALabelsForScratches = new List<Label>() {labelZoneAScratches1, labelZoneAScratches2, labelZoneAScratches3};
            // A null fiber yields null counts, which blanks every label in the row.
            List<FiberImageDefectCount> coreScratches = singleFiberMPO?.CoreScratchCounts;
            UpdateDefectTableForZoneAndDefectType(coreScratches, zoneALabelsForScratches);

            //  Zone A (core defects)
            List<Label> zoneALabelsForDefects = new List<Label>() {labelZoneADefects1, labelZoneADefects2, labelZoneADefects3};
            List<FiberImageDefectCount> coreDefects = singleFiberMPO?.CoreGlobCounts;
            UpdateDefectTableForZoneAndDefectType(coreDefects, zoneALabelsForDefects);

            //  Zone B (cladding scratches)
            List<Label> zoneBLabelsForScratches = new List<Label>() {labelZoneBScratches1, labelZoneBScratches2, labelZoneBScratches3};
            List<FiberImageDefectCount> cladScratches = singleFiberMPO?.CladdingScratchCounts;
            UpdateDefectTableForZoneAndDefectType(cladScratches, zoneBLabelsForScratches);

            //  Zone B (cladding defects)
            List<Label> zoneBLabelsForDefects = new List<Label>() {labelZoneBDefects1, labelZoneBDefects2, labelZoneBDefects3};
            List<FiberImageDefectCount> cladDefects = singleFiberMPO?.CladdingGlobCounts;
            UpdateDefectTableForZoneAndDefectType(cladDefects, zoneBLabelsForDefects);
        }

        /// <summary>
        /// Set all defect counts to empty strings (used for "Document Only")
        /// </summary>
        private void ClearDefectTable()
        {
            UpdateDefectTable(null);
        }

        /// <summary>
        /// Update one row of MPO defects.
        /// </summary>
        /// <param name="defectCounts">Defect counts for this set of labels</param>
        /// <param name="labels">Labels to be updated</param>
        private void UpdateDefectTableForZoneAndDefectType(List<FiberImageDefectCount> defectCounts, List<Label> labels)
        {
            for (int index = 0; index < labels.Count; index++)
            {
                // Only the first three counts are shown. Missing entries leave their labels blank.
                if (defectCounts != null && index < defectCounts.Count)
                {
                    labels[index].Text = @DataString.Text(defectCounts[index]);
                    // Failing counts are red and all others black. A blanked label keeps its
                    // previous colour, but its text is empty.
                    labels[index].ForeColor = defectCounts[index].Failing ? Color.Red : Color.Black;
                }
                else
                {
                    labels[index].Text = "";
                }
            }
        }
        #endregion


        /// <summary>
        /// User changed form size: update layout.
        /// </summary>
        private void EndImageMPOForm_SizeChanged(object sender, EventArgs e)
        {
            //  Fix panel widths
            LayoutLeftPane();
            //  Adjust panel heights while keeping bottom-to-right height ratio constant
            panelBottom.Height = (int)(panelRight.Height * s_bottomPaneHeightRatio + 0.5f);
            LayoutRightPanes();
        }

        /// <summary>
        /// User resized the panel: layout the bottom pane.
        /// </summary>
        private void PanelBottom_SizeChanged(object sender, EventArgs e)
        {
            LayoutRightPanes();
        }

        /// <summary>
        /// User resized the fiber list pane: layout the panel.
        /// </summary>
        private void PanelLeft_SizeChanged(object sender, EventArgs e)
        {
            // Fix panel widths
            LayoutLeftPane();
            LayoutRightPanes();
        }

        /// <summary>
        /// User resized the bottom panel: layout the image panel.
        /// </summary>
        private void PanelImage_SizeChanged(object sender, EventArgs e)
        {
            LayoutBottomPane();
        }

        /// <summary>
        /// User resized the pane: update remembered bottom-to-right ratio.
        /// </summary>
        private void ExpandableSplitterTopBottom_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Updated only when the user drags the splitter, so later form resizes keep the same
            // proportion. Example: 300 / 450 gives 0.667.
            s_bottomPaneHeightRatio = (float)panelBottom.Height / (float)panelRight.Height;
        }

        #endregion


        /// <summary>
        /// User resized one of the two right panes: update layout for both panes.
        /// </summary>
        private void LayoutRightPanes()
        {
            LayoutTopPane();
            LayoutBottomPane();
        }

        /// <summary>
        /// Display single fiber image.
        /// </summary>
        /// <param name="fiberImage">Image to display</param>
        private void DisplayFiberImage(Image fiberImage)
        {
            Image toDispose = pictureBoxSingleFiber.Image;
            if (fiberImage != null)
            {
                //  Get an image sized for the image pane
                Image displayImage = new Bitmap(fiberImage, pictureBoxSingleFiber.Size);
                // The new bitmap is assigned before the old one is disposed, so the picture box
                // never holds a disposed image. The bitmap is stretched to the box size, and
                // LayoutBottomPane keeps that box square.
                pictureBoxSingleFiber.Image = displayImage;
                if (toDispose != null)
                    toDispose.Dispose();
            }
            else
            {
                if (toDispose != null)
                    toDispose.Dispose();

                pictureBoxSingleFiber.Image = null;
            }

        }

        /// <summary>
        /// User selected another fiber - changes which image and what status text to display in the panes.
        /// </summary>
        private void DataGridViewXFibers_SelectionChanged(object sender, EventArgs e)
        {
            // When this first form is loaded, there may not be an initial selection
            int fiberIndex = dataGridViewXFibers.SelectedRows.Count > 0 ? dataGridViewXFibers.SelectedRows[0].Index : -1;
            // With no selected row, -1 is passed and handled like a missing fiber.
            SelectFiberToDisplay(fiberIndex);
        }

        /// <summary>
        /// Set top-left fiber list width
        /// </summary>
        private void LayoutLeftPane()
        {
            // 10 px margin on each side, clamped to 150–300. Example: a 206 px panel gives 186.
            int fiberListWidth = panelLeft.Width - 10 - 10;
            if (fiberListWidth > 300)
                fiberListWidth = 300;
            if (fiberListWidth < 150)
                fiberListWidth = 150;
            int fiberListHeight = panelLeft.Height - 10 - 10;

            dataGridViewXFibers.Location = new Point(10, 10);
            dataGridViewXFibers.Size = new Size(fiberListWidth, fiberListHeight);
            dataGridViewXFibers.Columns[0].Width = 50;
            // The first column is fixed at 50 px. Example: for a 186 px list, the status column
            // gets 186 - 50 - 25 = 111.
            dataGridViewXFibers.Columns[1].Width = fiberListWidth - 50 - 25;
        }

        /// <summary>
        /// Layout the top pane: Fit the composite image and labels into available space
        /// </summary>
        private void LayoutTopPane()
        {
            Size minCompositeImageSize = new Size(60, 20);
            int gapBetweenImageAndLabels = 10;                              // Gap between the composite image and the labels
            int borderSize = 10;                                            // Pixels left empty around the edges of the panel

            //  Original image will be scaled from its original size to fit the panel
            Image originalCompositeImage = m_test.CompositeImage;
            if (originalCompositeImage == null)
            {
                return;
            }
            // Height over width. Example: an image 400 wide and 200 high gives 0.5.
            float aspectRatio = (float) originalCompositeImage.Height / (float) originalCompositeImage.Width;

            //  Panel size = full pane - splitter - border
            int scaledCompositeImageHeight = panelRight.Height - panelBottom.Height - expandableSplitterTopBottom.Height - 2 * borderSize;

            //  Start with image fully height in the panel, see if both fit from left to right
            int scaledCompositeImageWidth = (int)(scaledCompositeImageHeight / aspectRatio);
            // Below 60 x 20 px, nothing is laid out and the previous image and positions stay.
            if (scaledCompositeImageHeight < minCompositeImageSize.Height || scaledCompositeImageWidth < minCompositeImageSize.Width)
            {
                return;
            }

            int maxTopLabelWidth = labelLimit.Width > labelStatusOverall.Width ? labelLimit.Width : labelStatusOverall.Width;
            if (labelEndType.Width > maxTopLabelWidth)
            {
                maxTopLabelWidth = labelEndType.Width;
            }
            //  If warning is not empty include it in the maximum label size calculation
            if (m_test.Warning != FiberImageTest.WarningType.NotSet && labelWarning.Width > maxTopLabelWidth)
            {
                maxTopLabelWidth = labelWarning.Width;
            }

            // Example: 505 - 20 - 138 - 20 = 327 px left for the image. If the full-height width
            // exceeds this, the width is capped and the height is recomputed from the aspect
            // ratio.
            int availablePanelWidth = panelRight.Width - (2 * borderSize) - maxTopLabelWidth - (2 * gapBetweenImageAndLabels);
            if (scaledCompositeImageWidth > availablePanelWidth)
            {
                scaledCompositeImageWidth = availablePanelWidth;
                scaledCompositeImageHeight = (int)(availablePanelWidth * aspectRatio);
            }

            //  Rescale the image max the space available for it in the panel
            try
            {
                Size scaledCompositeImageSize = new Size(scaledCompositeImageWidth, scaledCompositeImageHeight);
                pictureBoxComposite.Size = scaledCompositeImageSize;
                // The constructor throws for a zero or negative size. The catch then leaves the
                // previous image in place, although the box has already been resized.
                Image scaledCompositeImage = new Bitmap(originalCompositeImage, scaledCompositeImageSize);

                Image toDispose = pictureBoxComposite.Image;
                pictureBoxComposite.Image = scaledCompositeImage;
                if (toDispose != null)
                    toDispose.Dispose();

                //  Keep everything left-right equally spaced
                int horizontalLeft = pictureBoxComposite.Right + gapBetweenImageAndLabels;
                labelStatusOverall.Left = horizontalLeft;
                labelLimit.Left = horizontalLeft;
                labelEndType.Left = horizontalLeft;
                labelWarning.Left = horizontalLeft;
            }
            catch
            {
                //  Sometimes bitmap constructor hiccups, nothing to do but wait for panel refresh
            }
        }

        /// <summary>
        /// Layout bottom pane: the image with zone rings, a few buttons
        /// </summary>
        private void LayoutBottomPane()
        {
            // Skipped when no fiber is selected or the pane is under 400 x 250 px, so the last
            // layout stays.
            if (m_selectedFiber == null || panelBottom.Height < 250 || panelBottom.Width < 400)
            {
                return;
            }

            // Size tab control
            int gap = 10;
            // Three 10 px gaps surround the fiber number label and the tab control.
            int availableHeight = panelBottom.Height - labelFiberNum.Height - (3 * gap);
            int availableWidth = panelBottom.Width - (2 * gap);
            tabControlFiberDetail.Size = new Size(availableWidth, availableHeight);

            //  Original image will be scaled from its original size to fit the panel
            Image originalFiberImage = m_selectedFiber.Image;

            int verticalBottommMargin = 10;
            int verticalTopMargin = 10;
            int horizontalLeftMargin = 10;

            // Some difficult guessing required to find endface image panel width. Note that this also
            // affects where the labels go (immediate to the right)
            int imgRingLabelGroupWidth = gp1.Width + 20;
            // The ring group panel sits to the right of the image, plus 20 px. Example: 460 - 10 -
            // 231 = 219 px wide and 203 - 20 = 183 px high, so the square side is 183.
            int availablePanelWidth = panelImage.Width - horizontalLeftMargin - imgRingLabelGroupWidth;
            int availablePanelHeight = panelImage.Height - verticalBottommMargin - verticalTopMargin;

            // Fit to the smallest panel space to make a square bitmap
            int scaledFiberImageSize = availablePanelHeight < availablePanelWidth ? availablePanelHeight : availablePanelWidth;

            var scaledFiberImagesize = new Size(scaledFiberImageSize, scaledFiberImageSize);
            pictureBoxSingleFiber.Size = scaledFiberImagesize;

            int scaledRingLabelGroupLeft = pictureBoxSingleFiber.Right + 10;
            gp1.Left = scaledRingLabelGroupLeft;
            // The defect toggle lines up under the ring group, just right of the image.
            checkBoxShowDefects.Left = scaledRingLabelGroupLeft;

            try
            {
                // A null fiber image or a non-positive size makes this throw. The catch keeps the
                // current image.
                Image scaledFiberImage = new Bitmap(originalFiberImage, scaledFiberImagesize);

                Image toDispose = pictureBoxSingleFiber.Image;
                pictureBoxSingleFiber.Image = scaledFiberImage;
                if (toDispose != null)
                    toDispose.Dispose();
            }
            catch
            {
                //  Sometimes bitmap constructor hiccups, nothing to do but wait for panel refresh
            }
        }

        /// <summary>
        /// Overlay composite image with zone containers and scratch/defect counts.
        /// </summary>
        private void PictureBoxComposite_Paint(object sender, PaintEventArgs e)
        {
            // The scale is computed during paint so that it matches the size actually drawn. It
            // stays 0 until the first paint, and mouse hit-tests use this value. Example: a box
            // 103 px high over a 206 px high image gives 0.5.
            if(m_test != null && pictureBoxComposite.Height > 0 && pictureBoxComposite.Width > 0 && pictureBoxComposite.Image != null && e.Graphics != null)
            {
                //  Need this to fix mouse clicks
                m_compositeImageScale = (float)pictureBoxComposite.Height / (float)m_test.CompositeImage.Height;

                //  Draw all the overlaid stuff scaled to the currently display size
                //  Warning: do not call refresh (even indirectly) or it results in an infinite loop
                m_test.Overlays.Draw(e.Graphics, s_mpoDrawingTools, m_compositeImageScale);
            }
        }

        /// <summary>
        /// Overlay one-fiber image with zone container and scratch/defect counts.
        /// </summary>
        private void PictureBoxSingleFiber_Paint(object sender, PaintEventArgs e)
        {
            // The height check keeps the scale division below from dividing by zero. Untested
            // fibers get no overlays.
            if(m_selectedFiber != null && m_selectedFiber.ImageSize.Height != 0 && m_selectedFiber.Tested)
            {
                bool showZoneRings = checkBoxShowRings.Checked;
                // The grid is drawn only while rings are shown, matching cbGrid being hidden when
                // rings are off.
                bool showGridLabel = showZoneRings && cbGrid.Checked;
                bool showDefects = checkBoxShowDefects.Checked;

                //  Draw all the(possibly) scaled zone rings
                //  Warning: do not call refresh (even indirectly) or it results in an infinite loop
                float scale = (float)pictureBoxSingleFiber.Height / (float)m_selectedFiber.ImageSize.Height;
                // Example: a 183 px box over a 480 px high image gives a scale of about 0.38.
                m_selectedFiber.Overlays.Draw(e.Graphics, s_fiberDrawingTools, scale, showZoneRings, showGridLabel, showDefects);
            }
        }

        /// <summary>
        /// User checked/unchecked one of the zone rings.
        /// Remember it, then update the single fiber image.
        /// </summary>
        private void CheckBoxShowRings_CheckedChanged(object sender, EventArgs e)
        {
            MySettings.ShowImageRingsOnDetail = checkBoxShowRings.Checked;
            // The picture box is repainted so the ring change shows at once; the labels are then
            // updated to match.
            pictureBoxSingleFiber.Invalidate();
            if (m_selectedFiber != null)
            {
                ShowZoneLabelsAndGridCheckbox();
            }
        }

        /// <summary>
        /// User checked/unchecked the show-detect rings button.
        /// Remember it, then update the single fiber image.
        /// </summary>
        private void CheckBoxShowDefects_CheckedChanged(object sender, EventArgs e)
        {
            MySettings.ShowImageDefectsOnDetail = checkBoxShowDefects.Checked;
            pictureBoxSingleFiber.Invalidate();
        }

        /// <summary>
        /// User checked/unchecked the Grid checkbox.
        /// Remember it, then update the single fiber image.
        /// </summary>
        private void CbGrid_CheckedChanged(object sender, EventArgs e)
        {
            MySettings.ShowImageGridOnDetail = cbGrid.Checked;
            pictureBoxSingleFiber.Invalidate();
        }

        /// <summary>
        /// Hit-test composite image and select the fiber (if any) that was hit.
        /// </summary>
        private void PictureBoxComposite_MouseClick(object sender, MouseEventArgs e)
        {
            // Returns -1 for a miss. Otherwise the hit index doubles as the row index, and
            // selecting that row runs SelectFiberToDisplay through SelectionChanged.
            int fiberHit = m_test.HitTest(e.Location, m_compositeImageScale);
            if (fiberHit != -1)
            {
                dataGridViewXFibers.Rows[fiberHit].Selected = true;
            }
        }

        /// <summary>
        /// Remember the selected tab index and call EndImageForm
        /// </summary>
        private void TabControlFiberDetail_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Recorded statically so the next form opens on the same tab. Passing this lets each
            // receiver ignore its own broadcast.
            s_selectedTabIndex = tabControlFiberDetail.SelectedIndex;
            m_tabSelectSync?.OnImageOrDefectTabChanged(tabControlFiberDetail.SelectedIndex, this);
        }

        /// <summary>
        /// Sync the tab index with the other form (the EndImageForm)
        /// </summary>
        /// <param name="tabIndex">Tab Index</param>
        /// <param name="form">Source Form of the call</param>
        private void OnTabControlSelectChangedInDifferentForm(int tabIndex, Form form)
        {
            if (form != this)
            {
                // Setting the index raises SelectedIndexChanged here, which broadcasts again with
                // this form as the source. The echo stops because the other forms already show
                // that index, so their setters raise no further change.
                tabControlFiberDetail.SelectedIndex = tabIndex;
            }
        }
    }
}
