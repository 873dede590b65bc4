using System;
using System.Windows.Forms;
using System.Drawing;

namespace LinkWare
{
	/// <summary>
	/// This class is used to store and retrieve the location and size of the form from the controlling application.  
	/// This allows the application to retain the user's preferred form sizing.
	/// Usage:
	///   1) Call this constructor in a form's ctor.
	///   2) Get and store the initial width and height of the form after InitializeComponent() is called()
	/// </summary>
	///
	public class FormPositionMgr
	{
	    /// <summary>
	    /// A delegate/callback for being able to retrieve window position/size information from the caller
	    /// </summary>
	    public delegate Rectangle GetWindowRect(ref bool maximized);

	    /// <summary>
	    /// A delegate/callback for being able to restore window position/size information to the caller
	    /// </summary>
	    public delegate void SetWindowRect(Rectangle rc, bool maximized);

	    // These hold the get/set for the desired location & size of the form
	    private GetWindowRect m_getFormRectSettings;
	    private SetWindowRect m_setFormRectSettings;

	    // This keeps track of whether the form was maximized when it closed
	    private bool m_maximized;

	    /// <summary>
	    /// If non-null, the size & location of the form will be set at FormLoaded to center it to the specified form.
	    /// This is for tracking the location and size of child forms that sometimes can spawn from multiple contexts
	    /// and can be either modal and non-modal
	    /// </summary>
	    public Form ParentToCenterTo { set { m_parentToCenterTo = value; } }
	    /// <summary>
	    /// This must be set before the form's Load event fires to have any effect.
	    /// </summary>
	    private Form m_parentToCenterTo;

	    // Last known rectangle shape of the form for when the form is closed
	    private Rectangle m_rc;
		private Form m_form;
	    private int m_defaultPctOfScreen;

	    /// <summary>
	    /// Ctor.  This should be called right after InitializeComponent().
	    /// </summary>
	    ///
	    public FormPositionMgr(Form form, GetWindowRect getFormRect, SetWindowRect setFormRect, int defaultPctOfScreen = 0)
		{
			m_form = form;
			m_getFormRectSettings = getFormRect;
			m_setFormRectSettings = setFormRect;

            // If PARAM_DefaultSizePctOfScreen is specified it should be between 20 and 90
	        if (defaultPctOfScreen > 0)
	        {
	            // Values from 1 to 19 become 20 and values above 90 become 90. Zero or a negative
	            // value leaves the default sizing off.
	            if (defaultPctOfScreen < 20)
	                m_defaultPctOfScreen = 20;
	            else if (defaultPctOfScreen > 90)
	                m_defaultPctOfScreen = 90;
	            else
	                m_defaultPctOfScreen = defaultPctOfScreen;
	        }

			// Handlers are wired only when both the form and the getter exist. Without a getter,
			// nothing is restored and FormClosing never saves.
			if (m_form != null && m_getFormRectSettings != null)
			{
				// Get the rect according to the library
				m_rc = m_getFormRectSettings(ref m_maximized);

				// Wire in the event handlers to track the desired location and size of the form
				m_form.Load += FormLoad;
				m_form.SizeChanged += FormSizeChanged;
				m_form.Move += FormMoved;
				m_form.FormClosing += FormClosing;
			}
		}

		/// <summary>
		/// This is called right after the form is loaded to set the form's size & position from what 
		/// the user has preferred in their last session in using this application
		/// </summary>
		///
		public void FormLoad(object sender, EventArgs e)
		{
            // If a parent was specified, then we need to center this child form to the parent form
            if (m_parentToCenterTo != null)
            {
                // A parent to centre on takes precedence over both the saved position and the
                // default-percent sizing.
                CenterToParent();
                return;
            }
            else if (m_form != null && m_getFormRectSettings != null)
			{
				// If the width and height look valid
                bool maximized = false;
				// The rectangle is read again from the getter rather than taken from m_rc. Widths
				// and heights of 100 or less are treated as unset.
				var rc = m_getFormRectSettings(ref maximized);
				if (rc.Width > 100 && rc.Height > 100)
				{
					// Make sure at least 33% of the form is on one of the screens
				    foreach (var screen in Screen.AllScreens)
				    {
				        if (screen != null && rc.IntersectsWith(screen.Bounds))
				        {
				            var intersection = Rectangle.Intersect(rc, screen.Bounds);
				            // The form must have more than 33% of both its width and its height on
				            // the same screen. For example, 200 of 900 pixels (0.22) fails that
				            // screen.
				            if ((float) intersection.Width/(float) rc.Width > .33f &&
				                (float) intersection.Height/(float) rc.Height > .33f)
				            {
				                m_form.Top = rc.Top;
				                m_form.Left = rc.Left;
				                m_form.Width = rc.Width;
				                m_form.Height = rc.Height;
				                // The state is set after the bounds, so a maximized form restores
				                // to the saved rectangle.
				                m_form.WindowState = maximized ? FormWindowState.Maximized : FormWindowState.Normal;
				                return;
				            }
				        }
				    }
					// An off-screen rectangle falls through to the default-percent sizing below.
					// If no percentage was given, the form keeps its designer size.
					m_maximized = false;                // If the window didn't get returned above, then it is off-screen and we should reset to the intial position/size
				}
			}

            // If PARAM_DefaultSizePct was specified, center the form centered upon the screen
            if (m_defaultPctOfScreen > 0 && Screen.PrimaryScreen != null)
            {
                var rcScreen = Screen.PrimaryScreen.Bounds;
                // For example, 50% of a 1920x1080 screen at origin 0,0 gives 960x540, placed at
                // left 480 and top 270.
                var w = m_defaultPctOfScreen / 100f * rcScreen.Width;
                var h = m_defaultPctOfScreen / 100f * rcScreen.Height;
                var left = rcScreen.Left + (rcScreen.Width - w) / 2;
                var top = rcScreen.Top + (rcScreen.Height - h) / 2;
                m_maximized = false;
                m_form.Left = (int)left;
                m_form.Top = (int)top;
                m_form.Width = (int)w;
                m_form.Height = (int)h;
            }
		}

        /// <summary>
        /// Centers this form on the parent form
        /// </summary>
        private void CenterToParent()
	    {
	        if (m_parentToCenterTo == null && m_getFormRectSettings != null)
	            return;     // the size and location of this form doesn't apply to the parent

            // Set the size of this child form
	        bool maximized = false;
	        Rectangle rc = m_getFormRectSettings(ref maximized);
	        if (rc.Width > 100 && rc.Height > 100)
	        {
	            m_form.Width = rc.Width;
	            m_form.Height = rc.Height;
	        }

            // Initially set this form's location to be centered Form the parent
            m_form.Left = m_parentToCenterTo.Left + (m_parentToCenterTo.Width - m_form.Width) / 2;
            m_form.Top = m_parentToCenterTo.Top + (m_parentToCenterTo.Height - m_form.Height) / 2;

            // If the parent is maximized, then shrink the size to something smaller because in Windows10 there are
            // apparently some properties (or even menus/stacks that I can't find in the Visual editor) that seem to 
            // drag this form to the top of the screen
            Rectangle rcParent = new Rectangle(m_parentToCenterTo.Location, m_parentToCenterTo.Size);
            // rcParent only picks the screen used for clamping below. A maximized parent's
            // rectangle is inset by 20% per side first. For example, a width of 1920 gives an
            // inset of 384 and a width of 1152.
            if (m_parentToCenterTo.WindowState == FormWindowState.Maximized)
            {
                var dimChangeX = (int)(rcParent.Width * .2f);
                var dimChangeY = (int)(rcParent.Height * .2f);
                rcParent.X += dimChangeX;
                rcParent.Y += dimChangeY;
                rcParent.Width -= 2 * dimChangeX;
                rcParent.Height -= 2 * dimChangeY;
            }

            // If any part of the resulting form is offscreen, shift it back onscreen
            foreach (var screen in Screen.AllScreens)
	        {
	            // Only the first screen that overlaps the parent is used. The form is shifted back
	            // onto it, never resized.
	            if (rcParent.IntersectsWith(screen.Bounds))
	            {
	                var rcScreen = screen.Bounds;
	                if (m_form.Left < rcScreen.Left)
	                    m_form.Left = rcScreen.Left;
	                else if (m_form.Right > rcScreen.Right)
	                    m_form.Left = rcScreen.Right - m_form.Width;
	                if (m_form.Top < rcScreen.Top)
	                    m_form.Top = rcScreen.Top;
	                else if (m_form.Bottom > rcScreen.Bottom)
	                    m_form.Top = rcScreen.Bottom - m_form.Height - 10;
                    // The break always runs, including when no edge needed shifting.
                    break;
                }
	        }

	        // Set the initial state of the child form to the last known state
	        m_form.WindowState = maximized ? FormWindowState.Maximized : FormWindowState.Normal;
	    }

		/// <summary>
		/// If the form is sized (and not maximized), update the last-known size rectangle.
		/// If the form is maximized, set the last-known max flag
		/// </summary>
		///
		public void FormSizeChanged(object sender, EventArgs e)
	    {
	        if (m_form != null)
	        {
	            // While maximized, m_rc keeps the last normal bounds, so the saved rectangle is
	            // the un-maximized one.
	            if (m_form.WindowState == FormWindowState.Maximized)
	                m_maximized = true;         // remember the maximization setting
	            else if (m_form.WindowState == FormWindowState.Normal)
	            {
	                m_rc.X = m_form.Left;       // get the most-recent location and size
	                m_rc.Y = m_form.Top;
	                m_rc.Width = m_form.Width;
	                m_rc.Height = m_form.Height;
	                m_maximized = false;
	            }
	        }
	    }

		/// <summary>
		/// As the location changes, store its last known location
		/// Note: It might be that Windows drags the form off the main display, but this is probably corrected by the 
		/// Windows OS itself based upon the next session's restored settings so that the form is probably moved back.
		/// We once had this form get displaced 'to the right' like 8k pixels and it was nec. to kill it thru the TaskMgr,
		/// but this might also have been because this form resides on Monitor #2
		/// </summary>
		///
		public void FormMoved(object sender, EventArgs e)
		{
            // Track the last-known location only while the window is neither maximized nor minimized
            if (m_form != null && m_form.WindowState == FormWindowState.Normal)
            {
				// Only the location is tracked here; the size is updated in FormSizeChanged.
				m_rc.X = m_form.Left;
				m_rc.Y = m_form.Top;
			}

		}

        /// <summary>
        /// Right before the form is actually closed, save its shape to the user's settings
        /// </summary>
        ///
        public void FormClosing(object sender, FormClosingEventArgs e)
	    {
	        if (m_form != null && m_setFormRectSettings != null)
	        {
	            // m_rc starts as the rectangle read in the constructor. If no size or move event
	            // fired, the stored values are written back unchanged.
	            m_setFormRectSettings(m_rc, m_maximized);

                // Save the settings.  This should probably do here the moment the form is shown, but if the crash occurs before that, the settings would be lost upon crashing
	            MySettings.Write();
	        }
	    }
	}
}
