/*
 * Shows a borderless form that displays an image with version and build text drawn over it, and
 * closes on a key press, on a click outside certain spots, or on timer1's tick. Splash_Load sizes
 * the form to the image and sets pixel rectangles for four DefinedRegion spots. Double-clicks on
 * those spots toggle LinkWareApp.Debug, restore the original image, call the main form and close,
 * or open a menu that writes MySettings.UsageLoggingMode. ShowEgg swaps picBox's image between the
 * original and one read from a zip file beside the executable, and timer2 with SetImgOpacity can
 * fade that image in.
 */
using System;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using System.Media;
using ICSharpCode.SharpZipLib.Zip;
using System.Collections.Generic;
using TesterInterfaceBase;
using UsageLogMode = LinkWare.UsageTracker.LoggingMode;


namespace LinkWare
{
	public class SplashDialog : Form
	{
		/// <summary>
		/// When true, Splash_Load leaves the form non-topmost; set it through About before the form
		/// loads.
		/// </summary>
		private bool m_about;
		/// <summary>
		/// True while picBox shows the image loaded by ShowEgg; it suppresses the version overlay
		/// and makes the next single click restore the original image.
		/// </summary>
		private bool m_eggOn;
		/// <summary>
		/// Original image captured in Splash_Load so ShowEgg(false) can put it back.
		/// </summary>
		private Image m_aboutImage;

		/// <summary>
		/// Holds the L, orange-dot and inner-O regions, so a left click inside any of them keeps
		/// the form open; m_regionInnerA is not added and is tested on its own for Ctrl+right
		/// clicks.
		/// </summary>
		private DefinedRegions m_regions;
		private DefinedRegion m_regionL;
		private DefinedRegion m_regionOrangeDot;
		private DefinedRegion m_regionInnerO;
		private DefinedRegion m_regionInnerA;

		private System.Windows.Forms.PictureBox picBox;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Timer timer2;
		private System.ComponentModel.IContainer components;

		public bool About
		{
			get { return m_about; }
			set { m_about = value; }
		}

		/// <summary>
		/// Regions are created here with zero bounds, which contain no point, and get their real
		/// coordinates in Splash_Load.
		/// </summary>
		public SplashDialog()
		{
			m_about = false;
			m_regionL = new DefinedRegion();
			m_regionOrangeDot = new DefinedRegion();
			m_regionInnerO = new DefinedRegion();
			m_regionInnerA = new DefinedRegion();

			m_regions = new DefinedRegions();
			m_regions.AddRegion(m_regionL);
			m_regions.AddRegion(m_regionOrangeDot);
			m_regions.AddRegion(m_regionInnerO);

			InitializeComponent();
		}

		private void Splash_Load(object sender, System.EventArgs e)
		{
			// The form takes the image's pixel size, so picBox (docked Fill) maps image pixels one
			// to one onto the mouse coordinates the regions are tested against.
			int xDiff = picBox.Image.Width;
			int yDiff = picBox.Image.Height;
			this.Width = xDiff;
			this.Height = yDiff;
			m_aboutImage = picBox.Image;

			if (!m_about)
			{
				// Only the plain splash is kept above other windows; the About variant behaves
				// like a normal form.
				TopMost = true;
			}

			// Special regions in the image
			m_regionL.Left = 95;
			// Coordinates are image pixels, and Right and Bottom are exclusive because
			// DefinedRegion builds Rectangle(Left, Top, Right-Left, Bottom-Top); here that is
			// Rectangle(95, 55, 22, 37), so x = 117 falls outside.
			m_regionL.Right = 117;
			m_regionL.Top = 55;
			m_regionL.Bottom = 92;

			m_regionOrangeDot.Left = 313;
			m_regionOrangeDot.Right = 318;
			m_regionOrangeDot.Top = 312;
			m_regionOrangeDot.Bottom = 317;

			m_regionInnerO.Left = 382;
			m_regionInnerO.Right = 391;
			m_regionInnerO.Top = 300;
			m_regionInnerO.Bottom = 309;

			// Only reached by Ctrl+right clicks, which open the usage logging menu.
			m_regionInnerA.Left = 227;
			m_regionInnerA.Right = 237;
			m_regionInnerA.Top = 80;
			m_regionInnerA.Bottom = 87;
		}

		private void pictureBox1_Paint(object sender, PaintEventArgs e)
		{
			// The version and build text belongs to the original image and is skipped while the
			// alternate image is shown.
			if (!m_eggOn)
			{
				Assembly executingAssembly = Assembly.GetExecutingAssembly();
				FileInfo fileInfo = new FileInfo(executingAssembly != null ? executingAssembly.Location : "");
				DateTime bringUpDateTime = fileInfo.LastWriteTime;

				Font fontBold12 = new Font("Arial", 12, FontStyle.Bold);
				string versionString = TextLib.Txt.VERSION + ": " + Application.ProductVersion;
				float xPos = 103;
				float yPos = 125;
				// The measured width positions the build string to the right of the version
				// string.
				SizeF versionSize = e.Graphics.MeasureString(versionString, fontBold12);
				StringFormat topFormat = new StringFormat();
				// With a point origin, far line alignment places the text above the point, so yPos
				// = 125 is the bottom edge of the line.
				topFormat.LineAlignment = StringAlignment.Far;

				e.Graphics.DrawString(versionString, fontBold12, Brushes.White, xPos, yPos, topFormat);
				Font fontRegular9 = new Font("Arial", 9, FontStyle.Regular);
				if (LinkWareApp.Debug)
				{
					e.Graphics.DrawString("Debug", fontRegular9, Brushes.White, 20, 250);
				}
				// The build text starts 80 pixels past the end of the version text, that is at 103
				// + width + 80.
				xPos += versionSize.Width + (80);

				string buildString = LinkWareApp.Build();
				// Drawn with the smaller font and 4 pixels higher than the version string.
				e.Graphics.DrawString(buildString, fontRegular9, Brushes.White, xPos, yPos - 4, topFormat);
				// Fonts are created on every paint, so they are disposed here to release GDI
				// handles each time.
				fontBold12.Dispose();
				fontRegular9.Dispose();
			}
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// The timer is stopped before closing so a queued tick cannot call Close again.
			timer1.Enabled = false;
			Close();
		}

		private void Splash_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Any character key dismisses the form.
			Close();
		}

		private void picBox_MouseClick(object sender, MouseEventArgs e)
		{
			// While the alternate image is shown, a click only restores the original image and
			// never closes the form.
			if (m_eggOn)
			{
				ShowEgg(false);
				return;
			}
			if (e.Button == MouseButtons.Left)
			{
				// MouseClick fires on the first click of a double-click, so clicks inside a region
				// must not close the form, or MouseDoubleClick could never run.
				if (m_regions.Contains(e))
					return;
			}
			else if (e.Button == MouseButtons.Right)
			{
				if (Control.ModifierKeys == Keys.Control)
				{
					// Ctrl+right clicks on the inner-A spot are kept for the usage logging
					// double-click.
					if (m_regionInnerA.Contains(e))
						return;
				}
			}
			// Any other click, including middle and other buttons, closes the form.
			Close();
		}

		private void picBox_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				if (m_regionL.Contains(e))
				{
					// Only Ctrl+double-click flips the debug flag; the repaint makes the "Debug"
					// label appear or disappear, and without Ctrl it just redraws.
					if (Control.ModifierKeys == Keys.Control)
						LinkWareApp.Debug = !LinkWareApp.Debug;
					picBox.Invalidate();
				}
				else if (m_regionOrangeDot.Contains(e))
				{
					// Called with false, so this goes to ShowEgg's restore branch.
					ShowEgg(false);
				}
				else if (m_regionInnerO.Contains(e))
				{
					LinkWareApp.MF.PutVersivInVncMode();
					// Closes after the main form call returns.
					Close();
				}
			}
			else if (e.Button == MouseButtons.Right)
			{
				if (m_regionInnerA.Contains(e))
				{
					if (Control.ModifierKeys == Keys.Control)
					{
						// The menu opens 10 pixels past the region's bottom-right corner, at
						// picBox point (247, 97).
						DisplayUsageLogModeMenu(new Point(m_regionInnerA.Right + 10, m_regionInnerA.Bottom + 10));
					}
				}
			}
		}

		/// <summary>
		/// Builds a new menu each time, checking the item that matches the stored mode, so the
		/// check marks always come from MySettings and CheckOnClick only affects this open menu.
		/// </summary>
		private void DisplayUsageLogModeMenu(Point pt)
		{
			ToolStripMenuItem itemProdUsageLogging = new ToolStripMenuItem("Production Usage Logging", null, new EventHandler(OnProdUsageLogging));
			itemProdUsageLogging.CheckOnClick = true;
			itemProdUsageLogging.Checked = (MySettings.UsageLoggingMode == (int)UsageLogMode.Prod);

			ToolStripMenuItem itemDevUsageLogging = new ToolStripMenuItem("Dev Usage Logging", null, new EventHandler(OnDevUsageLogging));
			itemDevUsageLogging.CheckOnClick = true;
			itemDevUsageLogging.Checked = (MySettings.UsageLoggingMode == (int)UsageLogMode.Dev);

			ToolStripMenuItem itemLocalUsageLogging = new ToolStripMenuItem("Local Usage Logging", null, new EventHandler(OnLocalUsageLogging));
			itemLocalUsageLogging.CheckOnClick = true;
			itemLocalUsageLogging.Checked = (MySettings.UsageLoggingMode == (int)UsageLogMode.Local);

			ToolStripMenuItem itemDisabledUsageLogging = new ToolStripMenuItem("Disabled Usage Logging", null, new EventHandler(OnDisabledUsageLogging));
			itemDisabledUsageLogging.CheckOnClick = true;
			itemDisabledUsageLogging.Checked = (MySettings.UsageLoggingMode == (int)UsageLogMode.Disabled);

			ContextMenuStrip cms = new ContextMenuStrip();
			cms.Items.AddRange(new ToolStripItem[] { itemProdUsageLogging, itemDevUsageLogging, itemLocalUsageLogging, itemDisabledUsageLogging });
			cms.Show(picBox, pt);
		}

		private void OnProdUsageLogging(object sender, EventArgs e)
		{
			// The setting is written and UsageTracker told only when the mode actually changes;
			// choosing the current mode does nothing. The other three handlers follow the same
			// pattern.
			if (MySettings.UsageLoggingMode != (int)UsageLogMode.Prod)
			{
				MySettings.UsageLoggingMode = (int)UsageLogMode.Prod;
				UsageTracker.OnLogModeSettingChanged();
			}
		}

		private void OnDevUsageLogging(object sender, EventArgs e)
		{
			if (MySettings.UsageLoggingMode != (int)UsageLogMode.Dev)
			{
				MySettings.UsageLoggingMode = (int)UsageLogMode.Dev;
				UsageTracker.OnLogModeSettingChanged();
			}
		}

		private void OnDisabledUsageLogging(object sender, EventArgs e)
		{
			if (MySettings.UsageLoggingMode != (int)UsageLogMode.Disabled)
			{
				MySettings.UsageLoggingMode = (int)UsageLogMode.Disabled;
				UsageTracker.OnLogModeSettingChanged();
			}
		}

		private void OnLocalUsageLogging(object sender, EventArgs e)
		{
			if (MySettings.UsageLoggingMode != (int)UsageLogMode.Local)
			{
				MySettings.UsageLoggingMode = (int)UsageLogMode.Local;
				UsageTracker.OnLogModeSettingChanged();
			}
		}

		/// <summary>
		/// Loads and shows the alternate image only when show is true and it is not already shown;
		/// any other call restores the original image, stops the fade timer and clears m_eggOn.
		/// </summary>
		private void ShowEgg(bool show)
		{
			if (!m_eggOn & show)
			{
				// Looks beside the executable; if the file is missing, nothing changes and m_eggOn
				// stays false.
				string filename = Path.GetDirectoryName(Application.ExecutablePath) + @"\kona.piz";
				if (File.Exists(filename))
				{
					Byte[] imageBuffer = null;
					Byte[] wavBuffer = null;
					ZipFile z = new ICSharpCode.SharpZipLib.Zip.ZipFile(filename);
					// Every entry is checked; if a name occurs twice, the later entry's data
					// replaces the earlier buffer.
					for (int i = 0; i < z.Count; i++)
					{
						if (z[i].Name == "kona.jpg")
						{
							Stream stream = z.GetInputStream(z[i]);
							// Entries whose reported size is zero or below leave their buffer
							// null, so no image is shown or no sound is played.
							int length = (int)z[i].Size;
							if (stream != null)
							{
								if (length > 0)
								{
									imageBuffer = new Byte[length];
									stream.Read(imageBuffer, 0, length);
								}
								stream.Close();
								stream.Dispose();
							}
						}
						if (z[i].Name == "kona.wav")
						{
							Stream stream = z.GetInputStream(z[i]);
							int length = (int)z[i].Size;
							if (stream != null)
							{
								if (length > 0)
								{
									wavBuffer = new Byte[length];
									stream.Read(wavBuffer, 0, length);
								}
								stream.Close();
								stream.Dispose();
							}
						}
					}
					// The zip is closed once both buffers are filled; nothing later reads from it.
					z.Close();
					if ((imageBuffer != null) && (imageBuffer.Length > 0))
					{
						// The decoded image is cached in m_eggImage and reused on later calls.
						if (m_eggImage == null)
						{
							// The stream stays open for the lifetime of the image, as GDI+ reads from it later.
							MemoryStream mem = new System.IO.MemoryStream(imageBuffer);
							m_eggImage = System.Drawing.Image.FromStream(mem);
						}
						if (m_eggFade)
						{
							// When fading, the image starts fully transparent and timer2 raises
							// its opacity.
							picBox.Image = SetImgOpacity(m_eggImage, 0);
						}
						else
						{
							picBox.Image = m_eggImage;
						}
						// Form and picture box are resized to the new image and re-centered, since
						// it may differ in size from the original.
						this.Width = picBox.Width = m_eggImage.Width;
						this.Height = picBox.Height = m_eggImage.Height;
						CenterToScreen();
						this.Invalidate();
						if ((wavBuffer != null) && (wavBuffer.Length > 0))
						{
							System.Media.SoundPlayer se = new System.Media.SoundPlayer(new System.IO.MemoryStream(wavBuffer));
							// SoundPlayer.Play plays asynchronously, so the image shows while the
							// sound runs.
							se.Play();
						}
						m_eggOn = true;
						// The fade restarts from 0 percent each time the image is shown.
						m_eggTimer = 0;
						timer2.Interval = 100;
						if (m_eggFade)
							timer2.Enabled = true;
					}
				}
			}
			else
			{
				timer2.Enabled = false;
				picBox.Image = m_aboutImage;
				this.Width = picBox.Width = m_aboutImage.Width;
				this.Height = picBox.Height = m_aboutImage.Height;
				CenterToScreen();
				this.Invalidate();
				m_eggOn = false;
			}
		}

		/// <summary>
		/// Current fade opacity in percent, raised by 2 per timer2 tick up to 100.
		/// </summary>
		private int m_eggTimer;
		private System.Drawing.Image m_eggImage;
		/// <summary>
		/// Selects between fading the image in and showing it at once; read only in ShowEgg.
		/// </summary>
		private bool m_eggFade;
		/// <summary>
		/// Returns a new Bitmap that the caller owns, drawing imgPic with its alpha scaled by
		/// imgOpac percent; for example, 50 sets Matrix33 to 0.5 so each pixel keeps half its
		/// alpha, and 0 gives a fully transparent copy.
		/// </summary>
		static public Image SetImgOpacity(Image imgPic, float imgOpac)
		{
			Bitmap bmpPic = new Bitmap(imgPic.Width, imgPic.Height);
			Graphics gfxPic = Graphics.FromImage(bmpPic);
			//create a color matrix object  
			System.Drawing.Imaging.ColorMatrix cmxPic = new System.Drawing.Imaging.ColorMatrix();
			cmxPic.Matrix33 = imgOpac / 100.0f;
			System.Drawing.Imaging.ImageAttributes iaPic = new System.Drawing.Imaging.ImageAttributes();
			//set the color(opacity) of the image  
			iaPic.SetColorMatrix(cmxPic, System.Drawing.Imaging.ColorMatrixFlag.Default,
				System.Drawing.Imaging.ColorAdjustType.Bitmap);
			System.Drawing.Rectangle rctPic = new System.Drawing.Rectangle(0, 0, bmpPic.Width, bmpPic.Height);
			gfxPic.DrawImage(imgPic, rctPic, 0, 0,
				imgPic.Width, imgPic.Height,
				GraphicsUnit.Pixel, iaPic);
			// Only the Graphics is disposed here; the returned bitmap stays alive and is later
			// disposed by timer2_Tick when replaced.
			gfxPic.Dispose();

			return bmpPic;
		}

		private void timer2_Tick(object sender, EventArgs e)
		{
			if (m_eggOn)
			{
				// The timer is paused while the next frame is built, so a slow redraw cannot queue
				// overlapping ticks.
				timer2.Enabled = false;
				m_eggTimer += 2;
				if (picBox.Image != null)
					picBox.Image.Dispose();
				picBox.Image = SetImgOpacity(m_eggImage, (float)m_eggTimer);
				this.Invalidate();
				// Ticks continue until 100 percent, so at a 100 ms interval the fade takes 50
				// ticks, about 5 seconds.
				timer2.Enabled = (m_eggTimer < 100);
			}
		}

		/// <summary>
		/// Disposing components also disposes timer1 and timer2, which InitializeComponent
		/// registered with that container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Wingw generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashDialog));
			this.picBox = new System.Windows.Forms.PictureBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.BackColor = System.Drawing.Color.Transparent;
			this.picBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picBox.Image = ((System.Drawing.Image)(resources.GetObject("picBox.Image")));
			this.picBox.InitialImage = null;
			this.picBox.Location = new System.Drawing.Point(0, 0);
			this.picBox.Margin = new System.Windows.Forms.Padding(2);
			this.picBox.Name = "picBox";
			this.picBox.Size = new System.Drawing.Size(449, 342);
			this.picBox.TabIndex = 0;
			this.picBox.TabStop = false;
			this.picBox.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			this.picBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picBox_MouseClick);
			this.picBox.MouseDoubleClick += picBox_MouseDoubleClick;
			// 
			// timer1
			// 
			this.timer1.Interval = 3000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// timer2
			// 
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
			// 
			// SplashDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(449, 342);
			this.ControlBox = false;
			this.Controls.Add(this.picBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "SplashDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Splash";
			this.TransparencyKey = System.Drawing.Color.Teal;
			this.Load += new System.EventHandler(this.Splash_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Splash_KeyPress);
			((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}

	/// <summary>
	/// Hit-tests a point against a list of regions and reports a hit when any one region contains
	/// it.
	/// </summary>
	public class DefinedRegions
	{
		private List<DefinedRegion> m_regions;

		public DefinedRegions()
		{
			m_regions = new List<DefinedRegion>(4);
		}

		public void AddRegion(DefinedRegion region)
		{
			// Null regions are ignored, so Contains never has to check for null.
			if (region != null)
				m_regions.Add(region);
		}

		public bool Contains(MouseEventArgs e)
		{
			Point testPt = new Point(e.X, e.Y);
			return Contains(testPt);
		}

		/// <summary>
		/// Returns at the first containing region; an empty list always yields false.
		/// </summary>
		public bool Contains(Point p)
		{
			foreach (DefinedRegion region in m_regions)
			{
				if (region.Contains(p))
				{
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>
	/// Axis-aligned rectangle in client pixels; until its bounds are set, all four are zero and it
	/// contains no point.
	/// </summary>
	public class DefinedRegion
	{
		int m_left;
		int m_right;
		int m_top;
		int m_bottom;

		public DefinedRegion()
		{
		}

		public int Left
		{
			get { return m_left; }
			set { m_left = value; }
		}

		public int Right
		{
			get { return m_right; }
			set { m_right = value; }
		}

		public int Top
		{
			get { return m_top; }
			set { m_top = value; }
		}

		public int Bottom
		{
			get { return m_bottom; }
			set { m_bottom = value; }
		}

		public bool Contains(Point p)
		{
			// Width and height are Right-Left and Bottom-Top, so Right and Bottom themselves lie
			// outside; if Right is not greater than Left, the rectangle has no area and no point
			// matches.
			Rectangle r = new Rectangle(m_left, m_top, m_right - m_left, m_bottom - m_top);
			return r.Contains(p);
		}
		/// <summary>
		/// Tests the mouse position, which is relative to the control that raised the event.
		/// </summary>
		public bool Contains(MouseEventArgs e)
		{
			Point testPt = new Point(e.X, e.Y);
			return Contains(testPt);
		}
	}
}
