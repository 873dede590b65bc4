/*
 * A dialog for picking the serial port (COM1 to COM8) and speed used to reach a tester, and for
 * trying a connection to one of five tester kinds. On load it reads MySettings, clamps each stored
 * value into range and shows it in the controls. GetPort and GetSpeed turn the controls back into
 * enum values; OK writes them to MySettings and Test passes them to TesterManager.SerialPortTest.
 * The tester choice is saved as soon as Test is clicked, while port and speed are saved only by
 * OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using TextLib;
using LinkWareData;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;

namespace LinkWare
{
	public class SerialPortDialog : System.Windows.Forms.Form
	{
		private IContainer components;
		private RadioButton rbSlow;
		private RadioButton rbMedium;
		private RadioButton rbFast;
		private System.Windows.Forms.ComboBox cbPort;
		private DevComponents.DotNetBar.Controls.GroupPanel gpSpeed;
		private DevComponents.DotNetBar.Controls.GroupPanel gpPort;
		private DevComponents.DotNetBar.ButtonX bTest;
		private DevComponents.DotNetBar.ButtonX bOK;
		private DevComponents.DotNetBar.ButtonX bCancel;
		private System.Windows.Forms.ComboBox cbTest;
		private DevComponents.DotNetBar.Controls.GroupPanel gpTest;
		/// <summary>
		/// The cbTest item order follows this array, and the stored SerialPortTest value is an
		/// index into it, so reordering changes which tester a saved value selects.
		/// </summary>
		private static ResultPlatform[] m_testers = new ResultPlatform[]{ResultPlatform.Dtx, ResultPlatform.OptiFiber, ResultPlatform.DspGranite, ResultPlatform.OmniScanner, ResultPlatform.Certifiber};

		public SerialPortDialog()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		private void SerialPort_Load(object sender, System.EventArgs e)
		{
			Text = Txt.SER_OPTIONS;
			gpSpeed.Text = Txt.CON_SPEED;
			gpPort.Text = Txt.PORT;
			rbFast.Text = Txt.FAST;
			rbMedium.Text = Txt.MEDIUM;
			rbSlow.Text = Txt.SLOW;
			bTest.Text = Txt.TEST_CONNECTION;
			bOK.Text = Txt.OK;
			bCancel.Text = Txt.CANCEL;

			//Fill combobox with available serial ports
			for (int i = 1; i <= 8; i++)
				cbPort.Items.Add("COM"+i.ToString());
			//Set selected serial port
			int port = (int)MySettings.SerialPort;
			// A stored value outside 1..8 falls back to COM1. The list index is the port minus
			// one, so a stored 3 selects "COM3" at index 2.
			if (port<1 || port>8)
				port = 1;
			cbPort.SelectedIndex = port - 1;


			//Set selected serial speed
			int spd = (int)MySettings.SerialSpeed;
			// A stored speed outside 0..2 becomes 0. Any value that is neither fast nor medium
			// checks rbSlow.
			if (spd<0 || spd>2)
				spd = 0;
			SerialSpeed connspeed = (SerialSpeed)spd;
			if (connspeed == SerialSpeed.fast)
				rbFast.Checked = true;
			else if (connspeed == SerialSpeed.medium)
				rbMedium.Checked = true;
			else 
				rbSlow.Checked = true;

			//Fill combobox with analyzers
			foreach (ResultPlatform analyzer in m_testers)
			{
				string txt = analyzer.Text();
				cbTest.Items.Add(txt);
			}
			int ana = (int)MySettings.SerialPortTest;
			// An index outside the list falls back to the first tester.
			if (ana<0 || ana>=cbTest.Items.Count)
				ana = 0;
			cbTest.SelectedIndex = ana;
		}

		private void SerialPort_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			LwHelp.ShowTopic( LwHelpTopic.SerialPort );
		}

		//Returns selected serial speed
		private TesterInterfaceBase.Communication.SerialSpeed GetSpeed()
		{
			if (rbFast.Checked)
				return SerialSpeed.fast;
			if (rbMedium.Checked)
				return SerialSpeed.medium;
			else 
				return SerialSpeed.slow;
		}

		//Returns selected serial port
		private TesterInterfaceBase.Communication.SerialPort GetPort()
		{
			// SelectedIndex is -1 when nothing is selected, which gives 0 here and is then turned
			// into port 1.
			int port = cbPort.SelectedIndex + 1;
			if (port<1 || port>8)
				port = 1;
			return (TesterInterfaceBase.Communication.SerialPort)port;		
		}

		/// <summary>
		/// bOK carries DialogResult.OK, so the form closes after this handler has stored the
		/// values. Cancel stores nothing.
		/// </summary>
		private void bOK_Click(object sender, System.EventArgs e)
		{
			//Store choice in global settings
			MySettings.SerialPort = (int)GetPort();
			//Store choice in global settings
			MySettings.SerialSpeed = (int)GetSpeed();
		}

		//Test button was clicked
		private void bTest_Click(object sender, System.EventArgs e)
		{
			// This index is used directly on m_testers below, relying on the one-to-one order set
			// up in Load.
			int tag = cbTest.SelectedIndex;
			//Store choice in global settings
			MySettings.SerialPortTest = tag;

			//Show pre-connection warning only if it is defined
			PreConnWarn w = TesterManager.GetPreConnWarn(m_testers[tag]);
			// The message box blocks until it is dismissed, so the warning is seen before the
			// connection attempt starts.
			if (w != PreConnWarn.None)
			{
				string txt = w.Text();
				if (!string.IsNullOrEmpty(txt))
					MyMessageBox.Show(txt, LinkWareApp.Name, 
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			
			//Try to make connection
			if (TesterManager.SerialPortTest(m_testers[tag], GetPort(), GetSpeed()))
				MyMessageBox.Show(Txt.SUCCESS);
			else
				MyMessageBox.Show(Txt.FAILED_CONNECT);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Load replaces these placeholder texts with the strings from Txt.
		/// </summary>
		private void InitializeComponent()
		{
			this.rbSlow = new System.Windows.Forms.RadioButton();
			this.rbMedium = new System.Windows.Forms.RadioButton();
			this.rbFast = new System.Windows.Forms.RadioButton();
			this.cbPort = new System.Windows.Forms.ComboBox();
			this.gpSpeed = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.gpPort = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.bTest = new DevComponents.DotNetBar.ButtonX();
			this.bOK = new DevComponents.DotNetBar.ButtonX();
			this.bCancel = new DevComponents.DotNetBar.ButtonX();
			this.cbTest = new System.Windows.Forms.ComboBox();
			this.gpTest = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.gpSpeed.SuspendLayout();
			this.gpPort.SuspendLayout();
			this.gpTest.SuspendLayout();
			this.SuspendLayout();
			// rbSlow
			this.rbSlow.AutoSize = true;
			this.rbSlow.BackColor = System.Drawing.Color.Transparent;
			this.rbSlow.Location = new System.Drawing.Point(23, 49);
			this.rbSlow.Margin = new System.Windows.Forms.Padding(2);
			this.rbSlow.Name = "rbSlow";
			this.rbSlow.Size = new System.Drawing.Size(46, 17);
			this.rbSlow.TabIndex = 2;
			this.rbSlow.TabStop = true;
			this.rbSlow.Text = "slow";
			this.rbSlow.UseVisualStyleBackColor = false;
			// rbMedium
			this.rbMedium.AutoSize = true;
			this.rbMedium.BackColor = System.Drawing.Color.Transparent;
			this.rbMedium.Location = new System.Drawing.Point(23, 27);
			this.rbMedium.Margin = new System.Windows.Forms.Padding(2);
			this.rbMedium.Name = "rbMedium";
			this.rbMedium.Size = new System.Drawing.Size(61, 17);
			this.rbMedium.TabIndex = 1;
			this.rbMedium.TabStop = true;
			this.rbMedium.Text = "medium";
			this.rbMedium.UseVisualStyleBackColor = false;
			// rbFast
			this.rbFast.AutoSize = true;
			this.rbFast.BackColor = System.Drawing.Color.Transparent;
			this.rbFast.Location = new System.Drawing.Point(23, 5);
			this.rbFast.Margin = new System.Windows.Forms.Padding(2);
			this.rbFast.Name = "rbFast";
			this.rbFast.Size = new System.Drawing.Size(42, 17);
			this.rbFast.TabIndex = 0;
			this.rbFast.TabStop = true;
			this.rbFast.Text = "fast";
			this.rbFast.UseVisualStyleBackColor = false;
			// cbPort
			this.cbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPort.FormattingEnabled = true;
			this.cbPort.Location = new System.Drawing.Point(34, 8);
			this.cbPort.Margin = new System.Windows.Forms.Padding(2);
			this.cbPort.Name = "cbPort";
			this.cbPort.Size = new System.Drawing.Size(180, 21);
			this.cbPort.TabIndex = 0;
			this.gpSpeed.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpSpeed.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpSpeed.Controls.Add(this.rbSlow);
			this.gpSpeed.Controls.Add(this.rbMedium);
			this.gpSpeed.Controls.Add(this.rbFast);
			this.gpSpeed.Location = new System.Drawing.Point(9, 7);
			this.gpSpeed.Margin = new System.Windows.Forms.Padding(2);
			this.gpSpeed.Name = "gpSpeed";
			this.gpSpeed.Size = new System.Drawing.Size(261, 94);
			this.gpSpeed.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpSpeed.Style.BackColorGradientAngle = 90;
			this.gpSpeed.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpSpeed.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSpeed.Style.BorderBottomWidth = 1;
			this.gpSpeed.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpSpeed.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSpeed.Style.BorderLeftWidth = 1;
			this.gpSpeed.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSpeed.Style.BorderRightWidth = 1;
			this.gpSpeed.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSpeed.Style.BorderTopWidth = 1;
			this.gpSpeed.Style.Class = "";
			this.gpSpeed.Style.CornerDiameter = 4;
			this.gpSpeed.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpSpeed.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpSpeed.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpSpeed.StyleMouseDown.Class = "";
			this.gpSpeed.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpSpeed.StyleMouseOver.Class = "";
			this.gpSpeed.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpSpeed.TabIndex = 5;
			this.gpSpeed.Text = "connection speed";
			this.gpPort.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpPort.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpPort.Controls.Add(this.cbPort);
			this.gpPort.Location = new System.Drawing.Point(9, 108);
			this.gpPort.Margin = new System.Windows.Forms.Padding(2);
			this.gpPort.Name = "gpPort";
			this.gpPort.Size = new System.Drawing.Size(261, 57);
			this.gpPort.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpPort.Style.BackColorGradientAngle = 90;
			this.gpPort.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpPort.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpPort.Style.BorderBottomWidth = 1;
			this.gpPort.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpPort.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpPort.Style.BorderLeftWidth = 1;
			this.gpPort.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpPort.Style.BorderRightWidth = 1;
			this.gpPort.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpPort.Style.BorderTopWidth = 1;
			this.gpPort.Style.Class = "";
			this.gpPort.Style.CornerDiameter = 4;
			this.gpPort.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpPort.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpPort.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpPort.StyleMouseDown.Class = "";
			this.gpPort.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpPort.StyleMouseOver.Class = "";
			this.gpPort.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpPort.TabIndex = 6;
			this.gpPort.Text = "serial port";
			// bTest
			this.bTest.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bTest.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
			this.bTest.Location = new System.Drawing.Point(34, 5);
			this.bTest.Margin = new System.Windows.Forms.Padding(2);
			this.bTest.Name = "bTest";
			this.bTest.Size = new System.Drawing.Size(180, 24);
			this.bTest.TabIndex = 7;
			this.bTest.Text = "test";
			this.bTest.Click += new System.EventHandler(this.bTest_Click);
			// bOK
			this.bOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
			this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bOK.Location = new System.Drawing.Point(17, 254);
			this.bOK.Margin = new System.Windows.Forms.Padding(2);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(86, 24);
			this.bOK.TabIndex = 8;
			this.bOK.Text = "ok";
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// bCancel
			this.bCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(173, 254);
			this.bCancel.Margin = new System.Windows.Forms.Padding(2);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(86, 24);
			this.bCancel.TabIndex = 9;
			this.bCancel.Text = "cancel";
			// cbTest
			this.cbTest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTest.FormattingEnabled = true;
			this.cbTest.Location = new System.Drawing.Point(34, 38);
			this.cbTest.Margin = new System.Windows.Forms.Padding(2);
			this.cbTest.Name = "cbTest";
			this.cbTest.Size = new System.Drawing.Size(180, 21);
			this.cbTest.TabIndex = 0;
			this.gpTest.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpTest.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpTest.Controls.Add(this.cbTest);
			this.gpTest.Controls.Add(this.bTest);
			this.gpTest.Location = new System.Drawing.Point(9, 172);
			this.gpTest.Margin = new System.Windows.Forms.Padding(2);
			this.gpTest.Name = "gpTest";
			this.gpTest.Size = new System.Drawing.Size(261, 72);
			this.gpTest.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpTest.Style.BackColorGradientAngle = 90;
			this.gpTest.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpTest.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpTest.Style.BorderBottomWidth = 1;
			this.gpTest.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpTest.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpTest.Style.BorderLeftWidth = 1;
			this.gpTest.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpTest.Style.BorderRightWidth = 1;
			this.gpTest.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpTest.Style.BorderTopWidth = 1;
			this.gpTest.Style.Class = "";
			this.gpTest.Style.CornerDiameter = 4;
			this.gpTest.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpTest.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpTest.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpTest.StyleMouseDown.Class = "";
			this.gpTest.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpTest.StyleMouseOver.Class = "";
			this.gpTest.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpTest.TabIndex = 10;
			// SerialPortDialog
			this.AcceptButton = this.bOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(278, 284);
			this.Controls.Add(this.gpTest);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.gpPort);
			this.Controls.Add(this.gpSpeed);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SerialPortDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SerialPort";
			this.Load += new System.EventHandler(this.SerialPort_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SerialPort_HelpRequested);
			this.gpSpeed.ResumeLayout(false);
			this.gpSpeed.PerformLayout();
			this.gpPort.ResumeLayout(false);
			this.gpTest.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
