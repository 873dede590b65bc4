/*
 * Shows one fiber end-face test image in a resizable dialog, with an ImageEmbellishmentDrawer
 * owned by the form drawing rings, a grid and defect highlights over it. The constructor hands the
 * test to the drawer, UpdateImageKey names the image, Load fills in captions and picks ring
 * settings, and ClientSizeChanged rescales the bitmap and lines up the scroll bars and option
 * panels beside it. When the test has no valid center, the user places it by clicking or with the
 * scroll bars. The chosen RingSettings go into a static dictionary that every instance shares,
 * keyed by image key. The m_loading flag mutes handlers while the code itself sets control values.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
	/// <summary>
	/// Implements ICleanableDetailDialog through Cleanup; every handler below works on the single
	/// drawer and test given to the constructor.
	/// </summary>
	public class EndImageForm : Form, ICleanableDetailDialog
	{
        //The center determination and scale rings typically just apply to the result that launched
        // the dialog.  Since the user can switch between results and the same result type is
        // common, we'd like to store center data to apply to same result types in the future.
        // At least until the focus of app process specific results is changed.
        //-----
        // For scale options: We could use one dictionary to store both scale option and center, but
        // with their different behaviors and the fact that into the future we should be tracking
        // scale option separately, anyway, I think it's more logical to track center separately,
        // as below.
        //-----
        // Because we're storing these separately and because current structure is not set up for
        // having the two properties in the same place, saving and restorring user settings
        // already on exit and opening, we're running this within run time.  If app close or open
        // changes on view, results and such, we would need to come back and modify to store and
        // restore these persistent structures for new sessions.
		private static Dictionary<string, RingSettings> m_ringSettingDict = new Dictionary<string, RingSettings>();
		/// <summary>
		/// Shared by all instances, like the dictionary above: holds the key whose settings Load
		/// last picked, so an image with no entry yet starts from a clone of them. Load overwrites
		/// it with the current key even when that key is empty, which ends any cloning chain.
		/// </summary>
		private static string m_lastImageKey = "";
		
        /// <summary>
        /// Static lookup for callers outside the dialog; returns null for an empty key or a key
        /// Load has never stored, and otherwise returns the stored instance itself, not a copy.
        /// </summary>
        public static RingSettings FindRingSettings(string imageKey)
        {
		    if(!string.IsNullOrEmpty(imageKey) && m_ringSettingDict.ContainsKey(imageKey))
		    {//We've been storing by test ID and shot (reflective where applicable) unique ID for each.
		        return m_ringSettingDict[imageKey];
		    }
		    return null;
        }
        
        #region DesignerMembers
		private PanelEx panelEx1;
		private PictureBox pictureBox1;
        private VScrollBar vScrollBar1;
        private HScrollBar hScrollBar1;
		private Label labelStatus;
		private GroupPanel gp1;
        private Label lblSize4;
        private Label lblSize3;
        private Label lblSize2;
        private Label lblSize1;
        private RadioButton rbSM;
        private RadioButton rbMM;
        private RadioButton radioButton400;
        private RadioButton radioButton250;
        private GroupPanel gp2;
		private CheckBox cbGrid;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem mCopy;
        private CheckBox checkBoxShowDefects;
        private Label labelLimit;
        private CheckBox checkBoxShowRings;
        private Label labelWarning;
        #endregion

		/// <summary>
		/// Holds the render size, scaled center, magnification and display flags. Every drawing and
		/// center change goes through it, and Paint and the handlers use it without a null check,
		/// so they depend on Cleanup not having run yet.
		/// </summary>
		ImageEmbellishmentDrawer m_ringsAndDefects = null;
		private TesterInterfaceBase.FiberImageTest m_test = null;

		//To support multiple dialog instances (like thumbnails), each instance stores its image key,
		// so CoreDatabase.ImageChangeEvent changes apply to the right dialog.
		private string m_imageKey = "";
		//This flag (when true) prevents event handlers from unintentionally reacting.
        private bool m_loading;

        /// <summary>
        /// The drawer is built from the current MySettings flags before InitializeComponent,
        /// because designer setup can raise events whose handlers reach the drawer. A null test is
        /// allowed, and Load then shows the no-image state.
        /// </summary>
        public EndImageForm(FiberImageTest test)
        {
            m_ringsAndDefects = new ImageEmbellishmentDrawer(
                MySettings.ShowImageRingsOnDetail,
                MySettings.ShowImageGridOnDetail,
                MySettings.ShowImageDefectsOnDetail
                );
            m_ringsAndDefects.ImageTest = test;
            m_test = test;

            InitializeComponent();
        }

        /// <summary>
        /// Disposes the drawer only when Cleanup has not already done so; Cleanup nulls the field,
        /// which makes this a no-op.
        /// </summary>
        ~EndImageForm()
        {
            if (m_ringsAndDefects != null)
            {
                m_ringsAndDefects.Dispose();
                m_ringsAndDefects = null;
            }
        }
        
        /// <summary>
        /// Releases the drawer and the scaled bitmap shown in the picture box. It leaves the test's
        /// own image alone, because ClientSizeChanged only ever puts copies of it in the picture
        /// box.
        /// </summary>
        public void Cleanup()
        {
            if(m_ringsAndDefects != null)
            {
                m_ringsAndDefects.Dispose();
                m_ringsAndDefects = null;
            }
            if(pictureBox1.Image != null)
            {
                pictureBox1.Image.Dispose();
                pictureBox1.Image = null;
            }
        }

        /// <summary>
        /// Runs once on show: null-test handling, captions, status text, ring settings choice,
        /// control states and then the vertical layout. UpdateImageKey has to be called before
        /// this, or m_imageKey is empty and nothing gets stored or reused.
        /// </summary>
        private void EndImageForm_Load(object sender, EventArgs e)
        {
            // With no test, every option is hidden and the key is cleared, and the method returns
            // before m_loading is ever set.
            if(m_test == null)
            {
                labelStatus.Text = Txt.NO_IMAGE;
                labelLimit.Text = labelWarning.Text = "";
                gp1.Visible = false;
                gp2.Visible = false;
                checkBoxShowDefects.Visible = false;
                vScrollBar1.Visible = false;
                hScrollBar1.Visible = false;
                m_imageKey = "";
                return;
            }

            // Stays true until the end of Load, so the Checked changes below don't write back to
            // MySettings or the drawer, except for the rings checkbox handler, which ignores the
            // flag for everything but invalidation.
            m_loading = true;

            gp1.Text = Txt.SCALE_RINGS;
            checkBoxShowRings.Text = Txt.SHOW_RINGS;
            rbMM.Text = Txt.MULTIMODE;
            rbSM.Text = Txt.SINGLEMODE;
            cbGrid.Text = Txt.MGRID;
            gp2.Text = Txt.MAGNIFICATION;
            radioButton250.Text = Txt.MAGNIFICATION_250X;
            radioButton400.Text = Txt.MAGNIFICATION_400X;
            checkBoxShowDefects.Text = Txt.HIGHLIGHT_DEFECTS;

            // Any status that isn't set and valid is shown as not graded, while the colour still
            // comes from the raw status.
            ResultStatus status = m_test.Status;
            labelStatus.Text = EnumMapper.IsSetAndValid(
                status) ? EnumString.Text(status) : Txt.NOT_GRADED;
			
			labelStatus.ForeColor = StatusColor.RedBlueBlack(status);
            string limitName = m_test.LimitName;
            labelLimit.Text = limitName ?? "";
            labelLimit.Visible = !string.IsNullOrEmpty(limitName);
            string warning = EnumString.Text(m_test.Warning);
            labelWarning.Text = warning;
            labelWarning.Visible = !string.IsNullOrEmpty(warning);
            
            // Stays null when the test has a valid center. That leaves both mode radio buttons
            // unchecked and the drawer's user ring settings untouched.
            RingSettings settings = null;
            if(!m_test.ValidCenter)
            {//(continued below) auto center detection not attempted or failed and we can store and track it.
            //Other test results always either provide valid center or not on any dialog opening.
                if(!string.IsNullOrEmpty(m_imageKey) && m_ringSettingDict.ContainsKey(m_imageKey))
                {//We've been storing by test ID and shot (reflective where applicable) unique ID for each.
                    // Reuses the very instance stored for this key, so changes made to it through
                    // the drawer carry over to the next opening.
                    settings = m_ringSettingDict[m_imageKey];
                }
                else
                {
                    // Cloning gives this key its own object, so later edits don't leak back into
                    // the last image's entry.
                    if(!string.IsNullOrEmpty(m_lastImageKey)
                        && m_ringSettingDict.ContainsKey(m_lastImageKey))
                    {//Clone the last since this didn't have one.
                        var lastSettings = m_ringSettingDict[m_lastImageKey];
                        if(lastSettings != null)
                        {
                            settings = lastSettings.Clone();
                        }
                    }
                    if(settings == null)
                    {//No last setting exists, either.
                        // The default center is the image midpoint, using integer division; a 640
                        // by 481 image gives (320, 240).
                        settings = new RingSettings(new Point(
                            m_test.ImagePixelsWidth / 2, m_test.ImagePixelsHeight / 2),
                            true, true);
                    }
                    //Remember whichver is now valid center among these.  Will be used to store new member
                    // existence in dictionary, as well.
                    if(!string.IsNullOrEmpty(m_imageKey))
                    {//We've been storing by test ID and shot (reflective where applicable) unique ID for each.
                        // Stored before the next opening, so reopening this image takes the first
                        // branch above.
                        m_ringSettingDict[m_imageKey] = settings;
                    }
                }
                m_lastImageKey = m_imageKey;//And this is a new one.

                // Hands the drawer the same object the dictionary holds.
                m_ringsAndDefects.UserRingSettings = settings;
            }

            // Assigning Checked raises CheckedChanged only when the value actually changes, so
            // OnShowRingsChange is called directly to update visibility either way.
            this.checkBoxShowRings.Checked = MySettings.ShowImageRingsOnDetail;
            this.OnShowRingsChange();

            // Setting either radio button here doesn't touch the drawer, because m_loading mutes
            // their handlers.
            if(settings != null)
            {
                if(settings.Multimode)
                {
                    rbMM.Checked = true;
                }
                else
                {
                    rbSM.Checked = true;
                }
            }

            // Without test rings, fixed default sizes are shown. lblSize4 reads rbSM.Checked, so
            // it has to come after the radio buttons are set; with a null settings object neither
            // is checked, which gives 65 µm.
            lblSize1.Text = m_test.HasRings ? m_test.ContactText : "250 µm";
            lblSize2.Text = m_test.HasRings ? m_test.AdhesiveText : "135 µm";
            lblSize3.Text = m_test.HasRings ? m_test.CladdingText : "110 µm";
            lblSize4.Text = m_test.HasCoreRing ? m_test.CoreText : (rbSM.Checked ? "25 µm" : "65 µm");

            this.cbGrid.Checked = MySettings.ShowImageGridOnDetail;
            // Only tests with defects offer the highlight option; its stored preference is applied
            // only in that case.
            if(m_test.DefectCount > 0)
            {
                checkBoxShowDefects.Visible = true;
                this.checkBoxShowDefects.Checked = MySettings.ShowImageDefectsOnDetail;
            }
            else
            {
                checkBoxShowDefects.Visible = false;
            }
            // The magnification radio button is chosen from the drawer's current state, not from a
            // saved setting.
            if(!m_test.Show400Scale)
            {
                gp2.Visible = false;
            }
            else
            {
                if(m_ringsAndDefects.Magnification400)
                {
                    this.radioButton400.Checked = true;
                }
                else
                {
                    this.radioButton250.Checked = true;
                }
            }

            // Slides the panels up by the height of each empty label. With both the limit (16 px)
            // and the warning (39 px) empty, gp1, the defects checkbox and gp2 move up 55 px.
            int heightOffset = 0;//We'll keep group panel bottoms a bit above scrollbar controls.
            if(labelLimit.Text == "")
            {
                heightOffset = labelLimit.Height;
            }
            if(labelWarning.Text == "")
            {
                heightOffset += labelWarning.Height;
            }
            if(heightOffset > 0)
            {
                gp1.Location = new Point(gp1.Left, gp1.Top - heightOffset);
                checkBoxShowDefects.Location = new Point(checkBoxShowDefects.Left,
                    checkBoxShowDefects.Top - heightOffset);
                gp2.Location = new Point(gp2.Left, gp2.Top - heightOffset);
            }
            // Tests that have rings hide the mode radio buttons in OnShowRingsChange, so gp1
            // shrinks by those two rows plus a 3 px gap, and its contents move up by the same
            // amount.
            if(m_test.HasRings)
            {//Groups are made smaller and smarter here since the rings setup manages itself.
                heightOffset = rbMM.Height + 3 + rbSM.Height;
                gp1.Size = new Size(gp1.Width, gp1.Height - heightOffset);
                lblSize1.Location = new Point(lblSize1.Left, lblSize1.Top - heightOffset);
                lblSize2.Location = new Point(lblSize2.Left, lblSize2.Top - heightOffset);
                lblSize3.Location = new Point(lblSize3.Left, lblSize3.Top - heightOffset);
                lblSize4.Location = new Point(lblSize4.Left, lblSize4.Top - heightOffset);
                cbGrid.Location = new Point(cbGrid.Left, cbGrid.Top - heightOffset);
                checkBoxShowDefects.Location = new Point(checkBoxShowDefects.Left, 
                    checkBoxShowDefects.Top - heightOffset);
            }
            // The hidden defects checkbox leaves a gap, which gp2 closes by moving up by the
            // checkbox height.
            if(!checkBoxShowDefects.Visible)
            {
                gp2.Location = new Point(gp2.Left, 
                    gp2.Top - this.checkBoxShowDefects.Height);
            }

            if(m_test.ValidCenter)
            {//Auto center detection succeeded.
                vScrollBar1.Visible = false;
                hScrollBar1.Visible = false;
            }
            else
            {//User gets to enter the center manually (and it would be tracked as above).
                // Each scroll bar runs from 1 to the picture size in pixels, so its value is a
                // position in picture coordinates, which the drawer takes as a scaled center.
                vScrollBar1.Minimum = 1;
                vScrollBar1.Maximum = pictureBox1.Height;
                vScrollBar1.SmallChange = 1;
                vScrollBar1.LargeChange = 20;

                hScrollBar1.Minimum = 1;
                hScrollBar1.Maximum = pictureBox1.Width;
                hScrollBar1.SmallChange = 1;
                hScrollBar1.LargeChange = 20;

                Point scaled = m_ringsAndDefects.ScaledCenter;
                // Values of zero or less are clamped to Minimum (1), because Value outside the
                // range throws.
                hScrollBar1.Value = (scaled.X > 0) ? scaled.X : 1;
                vScrollBar1.Value = (scaled.Y > 0) ? scaled.Y : 1;
            }

            m_loading = false;
        }

        /// <summary>
        /// Builds the key used for the shared ring settings. Reflectance tests get "|2" appended,
        /// so they never share an entry with the plain key.
        /// </summary>
        public void UpdateImageKey(string imageKey)
        {
            //Unattributed to the tester (and that we know of), end images on EFS connectorized tests have headers
            // and can reflect.  We need this hack to unify the thumbnail and dialog for display purposes and
            // corresponding change events.
            if(m_test != null && m_test.TestType == TestID.Reflectance)
            {
                imageKey += "|2";
            }
            m_imageKey = imageKey;
        }

		/// <summary>
		/// Only the annotations are drawn here; the scaled bitmap itself is painted by the picture
		/// box.
		/// </summary>
		private void pictureBox1_Paint(object sender, PaintEventArgs e)
		{
            m_ringsAndDefects.Draw(e.Graphics);
		}
		
		/// <summary>
		/// Refits the picture to the free panel space while keeping the image aspect ratio,
		/// replaces the bitmap with a copy at that size, tells the drawer the new size and
		/// re-aligns the scroll bars and option column. Below 400 by 250 the layout is left as it
		/// is.
		/// </summary>
		private void EndImageForm_ClientSizeChanged(object sender, EventArgs e)
		{
		    if(m_test == null || panelEx1.Height < 250 || panelEx1.Width < 400)
		    {//No picture or space is not presented by the design very usefully (and we'd prefer to avoid crashes).
		        return;
		    }
		
		    Rectangle displayRect = panelEx1.ClientRectangle;
		    
		    // A zero image height would divide by zero here, so the test is taken to report real
		    // pixel sizes.
		    float aspectRatio = (float)m_test.ImagePixelsWidth / (float)m_test.ImagePixelsHeight;
		
            Size renderSize = Size.Empty;
            Image image = m_test.Image;
            const int OPTIONS_MARGIN = 10;//Space between image and user options panel.
            const int SCROLL_SPACE = 10;//Space right of user options to get the panel side to edge.
            int imageLeft = pictureBox1.Left;
            int imageTop = pictureBox1.Top;
            // The bottom gap below the picture is set equal to its top gap.
            int imageBottomSpace = imageTop;
		    // The width subtracts the left margin, vertical scroll bar, option margin, option
		    // panel width and right gap. With a 717 px panel and designer sizes that is 717 - 16 -
		    // 17 - 10 - 211 - 10 = 453.
		    renderSize.Width = displayRect.Width - imageLeft - vScrollBar1.Width - OPTIONS_MARGIN
                - gp1.Width - SCROLL_SPACE;
		    renderSize.Height = displayRect.Height - imageTop - hScrollBar1.Size.Height 
                    - imageBottomSpace;
		
		    // If the space is 453 by 339 and the image is 640 by 480 (1.333), the difference is
		    // about 0.003, which is wider than the image, so the width becomes (int)(339 * 1.333 +
		    // 0.5) = 452. Differences within 0.001 leave both sides as they are.
		    float ratio = (float)(renderSize.Width) / (float)(renderSize.Height) - aspectRatio;
		    if(ratio > 0.001)
		    {
		        renderSize.Width = (int)(renderSize.Height * aspectRatio + 0.5f);
		    } else if(ratio < -0.001)
		    {
		        renderSize.Height = (int)(renderSize.Width / aspectRatio + 0.5f);
		    }
		    
		    pictureBox1.Size = renderSize;
            
		    // The old bitmap is disposed only after the new one is assigned, so the picture box
		    // never holds a disposed image. If creating the bitmap throws, the old image stays in
		    // place.
		    try
		    {
                Image prevImage = pictureBox1.Image;
		        Bitmap bmp = new Bitmap(image, renderSize);
		        pictureBox1.Image = bmp;
                if(prevImage != null)
                {
                    prevImage.Dispose();
                }
		    } catch
		    {
		    }
            
            // Must come before ScaledCenter is read, because the scaled center depends on the
            // render size.
            m_ringsAndDefects.RenderSize = renderSize;
            Point scaled = m_ringsAndDefects.ScaledCenter;

            this.m_loading = true;//Prevents scroll bar event handling that may have been set on the test image (instead  of annotation) center.
              //We may have updated center above, which takes out all annotations but the former.  We already know what we want that center to be while
              // we're here, so we can avoid the call and render repeat.
            hScrollBar1.Location = new Point(pictureBox1.Location.X, 
                    pictureBox1.Location.Y + pictureBox1.Height);
            hScrollBar1.Width = pictureBox1.Width;
            hScrollBar1.Maximum = pictureBox1.Width;
            // Value is set only when it lies strictly inside the new range; otherwise the scroll
            // bar keeps its old value.
            if(scaled.X > 0 && scaled.X < hScrollBar1.Maximum)
            {
                hScrollBar1.Value = scaled.X;
            }

            vScrollBar1.Location = new Point(pictureBox1.Location.X + pictureBox1.Width,
                    pictureBox1.Location.Y);
            vScrollBar1.Height = pictureBox1.Height;
            vScrollBar1.Maximum = pictureBox1.Height;
            if(scaled.Y > 0 && scaled.Y < vScrollBar1.Maximum)
            {
                vScrollBar1.Value = scaled.Y;
            }

            this.m_loading = false;

		    const int PLACE_BUFF = 10;
            //Keep all the labels, checkboxes etc. horizontally inline as we move anything.
		    int x = vScrollBar1.Location.X + vScrollBar1.Width + PLACE_BUFF;
		    labelStatus.Location = new Point(x, labelStatus.Top);
            labelLimit.Location = new Point(x, labelLimit.Top);
            labelWarning.Location = new Point(x, labelWarning.Top);
		    gp1.Location = new Point(x, gp1.Top);
            checkBoxShowDefects.Location = new Point(x, checkBoxShowDefects.Top);
		    gp2.Location = new Point(x, gp2.Top);
		}
		
		/// <summary>
		/// Handles Click rather than CheckedChanged, so setting Checked from code in Load doesn't
		/// change the drawer.
		/// </summary>
		private void radioButton250_Click(object sender, EventArgs e)
		{
		    if(!m_loading)
		    {
		        m_ringsAndDefects.Magnification400 = !this.radioButton250.Checked;
		        pictureBox1.Invalidate();
		    }
		}
				
		private void radioButton400_Click(object sender, EventArgs e)
		{
		    if(!m_loading)
		    {
		        m_ringsAndDefects.Magnification400 = this.radioButton400.Checked;
		        pictureBox1.Invalidate();
		    }
		}

		/// <summary>
		/// Sends only the Y coordinate to the drawer; both scroll bars carry picture-pixel
		/// coordinates.
		/// </summary>
		private void vScrollBar1_ValueChanged(object sender, EventArgs e)
		{
		    if(!m_loading)
		    {
				m_ringsAndDefects.UpdateScaledCenterY(vScrollBar1.Value);
		        pictureBox1.Invalidate();
		    }
		}
				
		private void hScrollBar1_ValueChanged(object sender, EventArgs e)
		{
		    if(!m_loading)
		    {
				m_ringsAndDefects.UpdateScaledCenterX(hScrollBar1.Value);
		        pictureBox1.Invalidate();
		    }
		}
		
		/// <summary>
		/// Also wired to MouseMove, so holding the left button while dragging keeps moving the
		/// center. Tests with a valid center ignore it.
		/// </summary>
		private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
		{
            if(m_test != null && m_test.ValidCenter)
            {//This test type always provides good (or no) center on dialog entry.
                return;
            }
		    // Keeps points within 1 to width - 1 and 1 to height - 1. That keeps them at least
		    // Minimum and below the Maximum set to the picture size, so assigning them to the
		    // scroll bars below can't go out of range.
		    Rectangle bounds = new Rectangle(1, 1, 
					pictureBox1.Width - 1, pictureBox1.Height - 1);
		    
		    if(e.Button == MouseButtons.Left && bounds.Contains(e.Location))
		    {
                // Scroll bar handlers are muted here so the center is sent once as a full point
                // instead of as two separate X and Y updates.
                m_loading = true;//Prevents scroll bar event handling that may have been set on the test image (instead  of annotation) center.
                  //We'll update the image annotation center below with the same information, anyway, which is more efficient.
		        vScrollBar1.Value = e.Y;
		        hScrollBar1.Value = e.X;
                m_loading = false;
                
                m_ringsAndDefects.UpdateScaledCenter(e.Location);
		        pictureBox1.Invalidate();
		    }
		}
       
		/// <summary>
		/// Saved to MySettings as soon as it changes, so later dialogs open with the same grid
		/// choice.
		/// </summary>
		private void cbGrid_CheckedChanged(object sender, EventArgs e)
		{
		    if(!m_loading)
		    {
		        MySettings.ShowImageGridOnDetail = cbGrid.Checked;
				m_ringsAndDefects.ShowGrid = MySettings.ShowImageGridOnDetail;
                pictureBox1.Invalidate();
		    }
		}

        /// <summary>
        /// Copies the scaled picture with its annotations drawn on, not the full-size test image.
        /// With no picture it does nothing.
        /// </summary>
        private void mCopy_Click(object sender, System.EventArgs e)
        {
            if(pictureBox1.Image == null)
            {
                return;
            }
            // Drawing goes onto a new bitmap, which leaves the picture box image without
            // annotations baked in.
            Image image = new Bitmap(pictureBox1.Image);
            Graphics g = Graphics.FromImage(image);
			m_ringsAndDefects.Draw(g);

            // Hack to display busy cursor for about 0.5 second
            this.Cursor = Cursors.WaitCursor;
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            // The clipboard receives the annotated copy only after the wait loop above has
            // finished pumping messages.
            Clipboard.SetImage(image);
            this.Cursor = Cursors.Default;
        }

        private void checkBoxShowDefects_CheckedChanged(object sender, EventArgs e)
        {
		    if(!m_loading)
		    {
				MySettings.ShowImageDefectsOnDetail = checkBoxShowDefects.Checked;
				m_ringsAndDefects.ShowDefects = MySettings.ShowImageDefectsOnDetail;
                pictureBox1.Invalidate();
		    }
        }

        /// <summary>
        /// Unlike the other handlers, this writes MySettings and the drawer even while m_loading is
        /// true, so the assignment in Load is applied too; only the repaint is skipped.
        /// </summary>
        private void checkBoxShowRings_CheckedChanged(object sender, EventArgs e)
        {
			MySettings.ShowImageRingsOnDetail = checkBoxShowRings.Checked;
			m_ringsAndDefects.ShowRings = MySettings.ShowImageRingsOnDetail;
            this.OnShowRingsChange();
		    if(!m_loading)
		    {
                pictureBox1.Invalidate();
		    }
        }

        /// <summary>
        /// Sets which controls are visible from the saved ring preference. The defects checkbox
        /// depends only on the defect count, and gp2 also needs Show400Scale.
        /// </summary>
        private void OnShowRingsChange()
        {
            bool show = MySettings.ShowImageRingsOnDetail;
            // Mode choice is offered only when rings are shown and the test supplies no rings of
            // its own; a null test counts as having none.
            rbMM.Visible = rbSM.Visible = show && (m_test == null || !m_test.HasRings);
            lblSize1.Visible = show;
            lblSize2.Visible = show;
            lblSize3.Visible = show;
            lblSize4.Visible = show;
            cbGrid.Visible = show;
            checkBoxShowDefects.Visible = (m_test != null && m_test.DefectCount > 0);
            gp2.Visible = show && m_test != null && m_test.Show400Scale;
			// The manual-center scroll bars appear only when rings are shown and the center was
			// not found automatically.
			hScrollBar1.Visible = show && (m_test == null || !m_test.ValidCenter);
			vScrollBar1.Visible = show && (m_test == null || !m_test.ValidCenter);
        }

        /// <summary>
        /// Both buttons sit in gp1, and this one also unchecks rbSM explicitly. That raises rbSM's
        /// handler, which reaches the same Multimode value and label text.
        /// </summary>
        private void rbMM_CheckedChanged(object sender, EventArgs e)
        {
            if(!m_loading)
            {
                m_ringsAndDefects.Multimode = rbMM.Checked;
                lblSize4.Text = rbMM.Checked ? "65 µm" : "25 µm";
                if(rbMM.Checked)
                {
                    rbSM.Checked = false;
                }
                this.Invalidate();
                pictureBox1.Invalidate();
            }
        }

        /// <summary>
        /// Mirrors rbMM: checking singlemode clears multimode, and lblSize4 then shows 25 µm, or 65
        /// µm once multimode is selected.
        /// </summary>
        private void rbSM_CheckedChanged(object sender, EventArgs e)
        {
            if(!m_loading)
            {
                m_ringsAndDefects.Multimode = !rbSM.Checked;
                if(rbSM.Checked)
                {
                    rbMM.Checked = false;
                }
                lblSize4.Text = rbMM.Checked ? "65 µm" : "25 µm";
                this.Invalidate();
                pictureBox1.Invalidate();
            }
        }

        #region Designer Code
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
 
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Components holds the context menu; the drawer and bitmap are released through
            // Cleanup instead.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelWarning = new System.Windows.Forms.Label();
            this.checkBoxShowDefects = new System.Windows.Forms.CheckBox();
            this.labelLimit = new System.Windows.Forms.Label();
            this.gp2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioButton400 = new System.Windows.Forms.RadioButton();
            this.radioButton250 = new System.Windows.Forms.RadioButton();
            this.labelStatus = new System.Windows.Forms.Label();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.gp1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxShowRings = new System.Windows.Forms.CheckBox();
            this.cbGrid = new System.Windows.Forms.CheckBox();
            this.lblSize4 = new System.Windows.Forms.Label();
            this.lblSize3 = new System.Windows.Forms.Label();
            this.lblSize2 = new System.Windows.Forms.Label();
            this.lblSize1 = new System.Windows.Forms.Label();
            this.rbSM = new System.Windows.Forms.RadioButton();
            this.rbMM = new System.Windows.Forms.RadioButton();
            this.panelEx1.SuspendLayout();
            this.gp2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.gp1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.labelWarning);
            this.panelEx1.Controls.Add(this.checkBoxShowDefects);
            this.panelEx1.Controls.Add(this.labelLimit);
            this.panelEx1.Controls.Add(this.gp2);
            this.panelEx1.Controls.Add(this.labelStatus);
            this.panelEx1.Controls.Add(this.vScrollBar1);
            this.panelEx1.Controls.Add(this.hScrollBar1);
            this.panelEx1.Controls.Add(this.pictureBox1);
            this.panelEx1.Controls.Add(this.gp1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(717, 385);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // labelWarning
            // 
            this.labelWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWarning.ForeColor = System.Drawing.Color.Red;
            this.labelWarning.Location = new System.Drawing.Point(365, 51);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(202, 39);
            this.labelWarning.TabIndex = 16;
            this.labelWarning.Text = "Warning: <not set>";
            // 
            // checkBoxShowDefects
            // 
            this.checkBoxShowDefects.AutoSize = true;
            this.checkBoxShowDefects.Location = new System.Drawing.Point(361, 280);
            this.checkBoxShowDefects.Name = "checkBoxShowDefects";
            this.checkBoxShowDefects.Size = new System.Drawing.Size(107, 17);
            this.checkBoxShowDefects.TabIndex = 15;
            this.checkBoxShowDefects.Text = "Highlight Defects";
            this.checkBoxShowDefects.UseVisualStyleBackColor = true;
            this.checkBoxShowDefects.CheckedChanged += new System.EventHandler(this.checkBoxShowDefects_CheckedChanged);
            // 
            // labelLimit
            // 
            this.labelLimit.AutoSize = true;
            this.labelLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLimit.Location = new System.Drawing.Point(365, 33);
            this.labelLimit.Name = "labelLimit";
            this.labelLimit.Size = new System.Drawing.Size(75, 16);
            this.labelLimit.TabIndex = 14;
            this.labelLimit.Text = "Limit Name";
            // 
            // gp2
            // 
            this.gp2.CanvasColor = System.Drawing.SystemColors.Control;
            this.gp2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gp2.Controls.Add(this.radioButton400);
            this.gp2.Controls.Add(this.radioButton250);
            this.gp2.Location = new System.Drawing.Point(356, 304);
            this.gp2.Name = "gp2";
            this.gp2.Size = new System.Drawing.Size(211, 65);
            // 
            // 
            // 
            this.gp2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gp2.Style.BackColorGradientAngle = 90;
            this.gp2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gp2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp2.Style.BorderBottomWidth = 1;
            this.gp2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gp2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp2.Style.BorderLeftWidth = 1;
            this.gp2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp2.Style.BorderRightWidth = 1;
            this.gp2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp2.Style.BorderTopWidth = 1;
            this.gp2.Style.Class = "";
            this.gp2.Style.CornerDiameter = 4;
            this.gp2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gp2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gp2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            // 
            // 
            // 
            this.gp2.StyleMouseDown.Class = "";
            this.gp2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gp2.StyleMouseOver.Class = "";
            this.gp2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gp2.TabIndex = 13;
            this.gp2.Text = "magnifcation";
            // 
            // radioButton400
            // 
            this.radioButton400.AutoSize = true;
            this.radioButton400.Location = new System.Drawing.Point(14, 22);
            this.radioButton400.Name = "radioButton400";
            this.radioButton400.Size = new System.Drawing.Size(116, 17);
            this.radioButton400.TabIndex = 4;
            this.radioButton400.TabStop = true;
            this.radioButton400.Text = "400X Magnification";
            this.radioButton400.UseVisualStyleBackColor = true;
            this.radioButton400.Click += new System.EventHandler(this.radioButton400_Click);
            // 
            // radioButton250
            // 
            this.radioButton250.AutoSize = true;
            this.radioButton250.Location = new System.Drawing.Point(14, 6);
            this.radioButton250.Name = "radioButton250";
            this.radioButton250.Size = new System.Drawing.Size(116, 17);
            this.radioButton250.TabIndex = 3;
            this.radioButton250.TabStop = true;
            this.radioButton250.Text = "250X Magnification";
            this.radioButton250.UseVisualStyleBackColor = true;
            this.radioButton250.Click += new System.EventHandler(this.radioButton250_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStatus.Location = new System.Drawing.Point(364, 13);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(62, 20);
            this.labelStatus.TabIndex = 6;
            this.labelStatus.Text = "Status";
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Location = new System.Drawing.Point(299, 16);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 279);
            this.vScrollBar1.TabIndex = 5;
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Location = new System.Drawing.Point(16, 299);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(276, 14);
            this.hScrollBar1.TabIndex = 4;
            this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.pictureBox1.Location = new System.Drawing.Point(16, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(280, 280);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseClick);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mCopy});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(101, 26);
            // 
            // mCopy
            // 
            this.mCopy.Name = "mCopy";
            this.mCopy.Size = new System.Drawing.Size(100, 22);
            this.mCopy.Text = "copy";
            this.mCopy.Click += new System.EventHandler(this.mCopy_Click);
            // 
            // gp1
            // 
            this.gp1.CanvasColor = System.Drawing.SystemColors.Control;
            this.gp1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gp1.Controls.Add(this.checkBoxShowRings);
            this.gp1.Controls.Add(this.cbGrid);
            this.gp1.Controls.Add(this.lblSize4);
            this.gp1.Controls.Add(this.lblSize3);
            this.gp1.Controls.Add(this.lblSize2);
            this.gp1.Controls.Add(this.lblSize1);
            this.gp1.Controls.Add(this.rbSM);
            this.gp1.Controls.Add(this.rbMM);
            this.gp1.Location = new System.Drawing.Point(356, 95);
            this.gp1.Name = "gp1";
            this.gp1.Size = new System.Drawing.Size(211, 177);
            // 
            // 
            // 
            this.gp1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gp1.Style.BackColorGradientAngle = 90;
            this.gp1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gp1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp1.Style.BorderBottomWidth = 1;
            this.gp1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gp1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp1.Style.BorderLeftWidth = 1;
            this.gp1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp1.Style.BorderRightWidth = 1;
            this.gp1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp1.Style.BorderTopWidth = 1;
            this.gp1.Style.Class = "";
            this.gp1.Style.CornerDiameter = 4;
            this.gp1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gp1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gp1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            // 
            // 
            // 
            this.gp1.StyleMouseDown.Class = "";
            this.gp1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gp1.StyleMouseOver.Class = "";
            this.gp1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gp1.TabIndex = 1;
            this.gp1.Text = "scale rings";
            // 
            // checkBoxShowRings
            // 
            this.checkBoxShowRings.AutoSize = true;
            this.checkBoxShowRings.Location = new System.Drawing.Point(14, 3);
            this.checkBoxShowRings.Name = "checkBoxShowRings";
            this.checkBoxShowRings.Size = new System.Drawing.Size(83, 17);
            this.checkBoxShowRings.TabIndex = 14;
            this.checkBoxShowRings.Text = "Show Rings";
            this.checkBoxShowRings.UseVisualStyleBackColor = true;
            this.checkBoxShowRings.CheckedChanged += new System.EventHandler(this.checkBoxShowRings_CheckedChanged);
            // 
            // cbGrid
            // 
            this.cbGrid.AutoSize = true;
            this.cbGrid.Location = new System.Drawing.Point(15, 134);
            this.cbGrid.Name = "cbGrid";
            this.cbGrid.Size = new System.Drawing.Size(43, 17);
            this.cbGrid.TabIndex = 13;
            this.cbGrid.Text = "grid";
            this.cbGrid.UseVisualStyleBackColor = true;
            this.cbGrid.CheckedChanged += new System.EventHandler(this.cbGrid_CheckedChanged);
            // 
            // lblSize4
            // 
            this.lblSize4.BackColor = System.Drawing.Color.DarkGray;
            this.lblSize4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSize4.ForeColor = System.Drawing.Color.Yellow;
            this.lblSize4.Location = new System.Drawing.Point(50, 114);
            this.lblSize4.Name = "lblSize4";
            this.lblSize4.Size = new System.Drawing.Size(60, 16);
            this.lblSize4.TabIndex = 12;
            this.lblSize4.Text = "size4";
            this.lblSize4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblSize3
            // 
            this.lblSize3.BackColor = System.Drawing.Color.DarkGray;
            this.lblSize3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSize3.ForeColor = System.Drawing.Color.Chartreuse;
            this.lblSize3.Location = new System.Drawing.Point(50, 95);
            this.lblSize3.Name = "lblSize3";
            this.lblSize3.Size = new System.Drawing.Size(60, 16);
            this.lblSize3.TabIndex = 11;
            this.lblSize3.Text = "size3";
            this.lblSize3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblSize2
            // 
            this.lblSize2.BackColor = System.Drawing.Color.DarkGray;
            this.lblSize2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSize2.ForeColor = System.Drawing.Color.Chartreuse;
            this.lblSize2.Location = new System.Drawing.Point(50, 76);
            this.lblSize2.Name = "lblSize2";
            this.lblSize2.Size = new System.Drawing.Size(60, 16);
            this.lblSize2.TabIndex = 10;
            this.lblSize2.Text = "size2";
            this.lblSize2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblSize1
            // 
            this.lblSize1.BackColor = System.Drawing.Color.DarkGray;
            this.lblSize1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSize1.ForeColor = System.Drawing.Color.Blue;
            this.lblSize1.Location = new System.Drawing.Point(50, 57);
            this.lblSize1.Name = "lblSize1";
            this.lblSize1.Size = new System.Drawing.Size(60, 16);
            this.lblSize1.TabIndex = 9;
            this.lblSize1.Text = "size1";
            this.lblSize1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // rbSM
            // 
            this.rbSM.AutoSize = true;
            this.rbSM.Location = new System.Drawing.Point(35, 35);
            this.rbSM.Name = "rbSM";
            this.rbSM.Size = new System.Drawing.Size(78, 17);
            this.rbSM.TabIndex = 2;
            this.rbSM.TabStop = true;
            this.rbSM.Text = "singlemode";
            this.rbSM.UseVisualStyleBackColor = true;
            this.rbSM.CheckedChanged += new System.EventHandler(this.rbSM_CheckedChanged);
            // 
            // rbMM
            // 
            this.rbMM.AutoSize = true;
            this.rbMM.BackColor = System.Drawing.Color.Transparent;
            this.rbMM.Location = new System.Drawing.Point(35, 18);
            this.rbMM.Name = "rbMM";
            this.rbMM.Size = new System.Drawing.Size(72, 17);
            this.rbMM.TabIndex = 1;
            this.rbMM.TabStop = true;
            this.rbMM.Text = "multimode";
            this.rbMM.UseVisualStyleBackColor = false;
            this.rbMM.CheckedChanged += new System.EventHandler(this.rbMM_CheckedChanged);
            // 
            // EndImageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 385);
            this.Controls.Add(this.panelEx1);
            this.Name = "EndImageForm";
            this.Text = "EndImage";
            this.Load += new System.EventHandler(this.EndImageForm_Load);
            this.ClientSizeChanged += new System.EventHandler(this.EndImageForm_ClientSizeChanged);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.gp2.ResumeLayout(false);
            this.gp2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.gp1.ResumeLayout(false);
            this.gp1.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
        #endregion
	}
}
