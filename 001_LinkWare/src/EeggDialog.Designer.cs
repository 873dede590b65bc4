namespace LinkWare
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using ICSharpCode.SharpZipLib.Zip;

    /// <summary>
    /// This form is for displaying names for an Easter Egg.
    /// </summary>
    public partial class EeggDialog : Form
    {
        /// <summary>
        /// This is the font to use for drawing.
        /// </summary>
        private Font m_font;

        /// <summary>
        /// This is the height of the name font - which should be the height of all the fonts.
        /// </summary>
        private int m_fontHeight;

        /// <summary>
        /// This is the list of names to scroll - except for Mantis testers, the first one
        /// is the one that is centered.
        /// </summary>
        private List<string> m_names;

        /// <summary>
        /// This is the image that contains the players to scroll up the screen.
        /// </summary>
        private Bitmap m_bitmap;

        /// <summary>
        /// This is the top of the bitmap source image to display.
        /// </summary>
        private int m_bitmapTop;

        /// <summary>
        /// This is the height of the bitmap.
        /// </summary>
        private int m_bitmapHeight;

        /// <summary>
        /// This is the full path to the theme song for Mantis testers.
        /// </summary>
        private string m_tempThemePath;

        /// <summary>
        /// This constructor simply initializes the elements.
        /// </summary>
        public EeggDialog()
        {
            InitializeComponent();
        }

        #region WIN32 Media Player Control

        /// <summary>
        /// This interacts with the Windows media control driver to help play the theme song.
        /// </summary>
        [DllImport("winmm.dll", EntryPoint = "mciSendString")]
        private static extern long mciSendString(
            string strCommand,
            StringBuilder strReturn,
            int iReturnLength,
            IntPtr hwndCallback);
        #endregion
        #region Private Functions
        #region FindMiddle
        /// <summary>
        /// This look to see if this name has two last names and if so, this returns the width to the last name second object.
        /// </summary>
        private int FindMiddle(string name, Graphics gr, Font font)
        {
            // Look for the first space.
            int idx = name.IndexOf(" ");

            if (idx > 0)
            {
                string strToMeasure = name.Substring(0, idx+2);
                int middle = (int)(gr.MeasureString(strToMeasure, font).Width + 0.5);
                return middle;
            }

            return 0;
        }
        #endregion
        #region SinOffset
        private int SinOffset(int degrees) {
            return ((int)(Math.Sin(Math.PI * degrees / 180 * 1) * 40));
        }
        #endregion
        #region SetNames
        private void SetNames(Graphics gr)
        {
            m_names = new List<string>();
            m_names.Add("Team Member01");
            m_names.Add("Team Member02");
            m_names.Add("Team Member03");
            m_names.Add("Team Member04");
            m_names.Add("Team Member05");
            m_names.Add("Team Member06");
            m_names.Add("Team Member07");
            m_names.Add("Team Member08");
            m_names.Add("Team Member09");
            m_names.Add("Team Member10");
            m_names.Add("Team Member11");
            m_names.Add("Team Member12");
            m_names.Add("Team Member13");
            m_names.Add("Team Member14"); 
            m_names.Add("Team Member15");
            m_names.Add("Team Member16");
            m_names.Add("Team Member17");
            m_names.Add("Team Member18");
            m_names.Add("Team Member19");
            m_names.Add("Team Member20");
            m_names.Add("Team Member21");
            m_names.Add("Team Member22");
            m_names.Add("Team Member23");
            m_names.Add("Team Member24");
            m_names.Add("Team Member25");
            m_names.Add("Team Member26");
            m_names.Add("Team Member27");
            m_names.Add("Team Member28");
            m_names.Add("Team Member29");
            m_names.Add("Team Member30");
            m_names.Add("Team Member31");
            m_names.Add("Team Member32");
            m_names.Add("Team Member33");
            m_names.Add("Team Member34");
            m_names.Add("Team Member35");
            m_names.Add("Team Member36");
            m_names.Add("Team Member37");
            m_names.Add("Team Member38");
            m_names.Add("Team Member39");
            m_names.Add("Team Member40");
            m_names.Add("Team Member41");
            m_names.Add("Team Member42");
            m_names.Add("Team Member43");
            m_names.Add("Team Member44");
            m_names.Add("Team Member45");
            m_names.Add("Team Member46");
            m_names.Add("Team Member47");
            m_names.Add("Team Member48");
            m_names.Add("Team Member49");
            m_names.Add("Team Member50"); 
            m_names.Add("Team Member51");

            int degreesOffset = 18;
            int centeredX = this.Width / 2;
            int linesToStart = 15;
            Bitmap FmTesterBitmap = Properties.Resources.valtevik_black;
            m_bitmapHeight = m_fontHeight * (m_names.Count + linesToStart);
            m_bitmapHeight += FmTesterBitmap.Height + 100;

            m_bitmap = new Bitmap(this.Width, m_bitmapHeight, PixelFormat.Format32bppRgb);

            Graphics bitmapGraph = Graphics.FromImage(m_bitmap);
            bitmapGraph.Clear(Color.Black);

            // We need a header for the Mantis Testers.
            int props = m_fontHeight * linesToStart;
            
            bitmapGraph.DrawString("Mantis Team:", m_font, Brushes.White, centeredX - 60, props);
            props += m_fontHeight;
            bitmapGraph.DrawLine(Pens.Yellow, 50, props, this.Width - 50, props);

            // Draw each name onto the bitmap.
            for (int idx = 0; idx < m_names.Count; idx++)
            {
                // This lets us space out the first and last names - do not use for the Fmtesters.
                string os = m_names[idx].Replace(" ", "   ");
                int middle = FindMiddle(m_names[idx], gr, m_font);

                int degrees = degreesOffset * idx;

                int xValue = (centeredX - middle + SinOffset(degrees));

                props += m_fontHeight;
                bitmapGraph.DrawString(os, m_font, Brushes.White, xValue, props);
            }

            props += m_fontHeight * 2;
            bitmapGraph.DrawImage(FmTesterBitmap, (this.Width / 2) - (FmTesterBitmap.Width/2), props);
        }
        #endregion
        #endregion

        #region Event Functions
        #region EeggForm Load
        /// <summary>
        /// This is the load event.
        /// </summary>
        private void EeggDialog_Load(object sender, EventArgs e)
        {
            // Get the main font to use.
            m_font = new Font("Arial", 14.0f, FontStyle.Regular, GraphicsUnit.Point);

            // Set the color of the fonts to use.
            Graphics gr = this.CreateGraphics();
            SizeF size = gr.MeasureString("X", m_font);

            // The font height is our starting reference point.
            m_fontHeight = (int)size.Height + 2;

            SetNames(gr);

            // The form background color shoudl be black.
            this.BackColor = Color.Black;

            // Get the theme song information.
            string eggPath = Path.GetDirectoryName(Application.ExecutablePath) + @"\kona.piz";

            try
            {
                if (File.Exists(eggPath))
                {
                    byte[] byteArray = null;
                    ZipFile zipFile = new ZipFile(eggPath);

                    for (int i = 0; i < zipFile.Count; i++)
                    {
                        if (zipFile[i].Name == "theme")
                        {
                            // Create the MP3 format song for copying out - then the Media player will
                            // copy out the data properly for us.
                            Stream stream = zipFile.GetInputStream(zipFile[i]);
                            int actualSize = (int)zipFile[i].Size;
                            if (stream != null)
                            {
                                if (actualSize > 0)
                                {
                                    byteArray = new byte[actualSize];
                                    stream.Read(byteArray, 0, actualSize);
                                }

                                stream.Close();
                                stream.Dispose();
                            }
                        }
                    }

                    if (byteArray != null && byteArray.Length > 0)
                    {
                        m_tempThemePath = Path.GetTempPath() + "theme.mp3";

                        if (File.Exists(m_tempThemePath))
                        {
                            File.Delete(m_tempThemePath);
                        }

                        FileStream fs = new FileStream(m_tempThemePath, FileMode.Create, FileAccess.Write);
                        fs.Write(byteArray, 0, byteArray.Length);
                        fs.Close();
                    }

                    zipFile.Close();

                    // Prepare the media player to play the theme song.
                    if (!string.IsNullOrEmpty(m_tempThemePath) && File.Exists(m_tempThemePath))
                    {
                        mciSendString("open \"" + m_tempThemePath + "\" type mpegvideo alias MediaFile",
                                      null, 0, IntPtr.Zero);
                    }
                }
            }

            catch
            {
                // Don't care about exceptions.
            }

            // Pull a scroll time.
            timer1.Interval = 20;
            timer1.Start();
        }
        #endregion

        #region EeggForm MouseDown
        /// <summary>
        /// This is the mouse down event.
        /// </summary>
        private void EeggDialog_MouseClick(object sender, MouseEventArgs e)
        {
            Close();
        }
        #endregion

        #region EeggForm Scroll Timer
        /// <summary>
        /// This is the scroll timer function.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // See if need to play the theme song.  Make it infinite.
            if (m_bitmapTop > m_bitmapHeight)
            {
                m_bitmapTop = 0;
            }

            if (m_bitmapTop == 50 && !string.IsNullOrEmpty(m_tempThemePath))
            {
                mciSendString("stop MediaFile", null, 0, IntPtr.Zero);
                mciSendString("seek MediaFile to start", null, 0, IntPtr.Zero);
                mciSendString("play MediaFile", null, 0, IntPtr.Zero);
            }

            m_bitmapTop++;
            this.Invalidate();
        }
        #endregion

        #region Paint
        /// <summary>
        /// This is the paint event.
        /// </summary>
        private void EeggDialog_Paint(object sender, PaintEventArgs e)
        {
            if (m_bitmap == null)
            {
                return;
            }

            Rectangle source = new Rectangle(0, m_bitmapTop, this.Width, this.Height);
            Rectangle dest = new Rectangle(0, 0, this.Width, this.Height);
            e.Graphics.DrawImage(m_bitmap, dest, source, GraphicsUnit.Pixel);
        }
        #endregion

        #region Form Closing
        private void EeggDialog_FormClosing(object sender, FormClosingEventArgs e) {
            if (!string.IsNullOrEmpty(m_tempThemePath) && File.Exists(m_tempThemePath) ) {
                mciSendString("close MediaFile", null, 0, IntPtr.Zero);
                File.Delete(m_tempThemePath);
                m_tempThemePath = null;
            }
        }
        #endregion
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// This is the scroll timer.
        /// </summary>
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // EeggDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(575, 373);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EeggDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "EeggDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EeggDialog_FormClosing);
            this.Load += new System.EventHandler(this.EeggDialog_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.EeggDialog_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.EeggDialog_MouseClick);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
