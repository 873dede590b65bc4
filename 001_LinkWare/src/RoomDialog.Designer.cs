using System.Windows.Forms;

namespace LinkWare
{
	partial class RoomDialog : Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tbTgbInfo = new System.Windows.Forms.TextBox();
			this.gpProp = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.lblFirestopInfo = new System.Windows.Forms.Label();
			this.tbFirestopInfo = new System.Windows.Forms.TextBox();
			this.lblFirestopId = new System.Windows.Forms.Label();
			this.tbFirestopId = new System.Windows.Forms.TextBox();
			this.lblType = new System.Windows.Forms.Label();
			this.tbType = new System.Windows.Forms.TextBox();
			this.lblRoomNum = new System.Windows.Forms.Label();
			this.tbRoomNum = new System.Windows.Forms.TextBox();
			this.lblKeyCard = new System.Windows.Forms.Label();
			this.tbKeyCard = new System.Windows.Forms.TextBox();
			this.lblTgbInfo = new System.Windows.Forms.Label();
			this.lblTgbId = new System.Windows.Forms.Label();
			this.tbTgbId = new System.Windows.Forms.TextBox();
			this.lblEnviroInfo = new System.Windows.Forms.Label();
			this.lblAccess = new System.Windows.Forms.Label();
			this.tbEnviroInfo = new System.Windows.Forms.TextBox();
			this.tbAccess = new System.Windows.Forms.TextBox();
			this.lblContact = new System.Windows.Forms.Label();
			this.tbContact = new System.Windows.Forms.TextBox();
			this.lblNotes = new System.Windows.Forms.Label();
			this.lblId = new System.Windows.Forms.Label();
			this.tbNotes = new System.Windows.Forms.TextBox();
			this.tbId = new System.Windows.Forms.TextBox();
			this.bOK = new DevComponents.DotNetBar.ButtonX();
			this.bCancel = new DevComponents.DotNetBar.ButtonX();
			this.gpProp.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbTgbInfo
			// 
			this.tbTgbInfo.Location = new System.Drawing.Point(167, 150);
			this.tbTgbInfo.Margin = new System.Windows.Forms.Padding(2);
			this.tbTgbInfo.Name = "tbTgbInfo";
			this.tbTgbInfo.Size = new System.Drawing.Size(255, 20);
			this.tbTgbInfo.TabIndex = 6;
			// 
			// gpProp
			// 
			this.gpProp.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpProp.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpProp.Controls.Add(this.lblFirestopInfo);
			this.gpProp.Controls.Add(this.tbFirestopInfo);
			this.gpProp.Controls.Add(this.lblFirestopId);
			this.gpProp.Controls.Add(this.tbFirestopId);
			this.gpProp.Controls.Add(this.lblType);
			this.gpProp.Controls.Add(this.tbType);
			this.gpProp.Controls.Add(this.lblRoomNum);
			this.gpProp.Controls.Add(this.tbRoomNum);
			this.gpProp.Controls.Add(this.lblKeyCard);
			this.gpProp.Controls.Add(this.tbKeyCard);
			this.gpProp.Controls.Add(this.lblTgbInfo);
			this.gpProp.Controls.Add(this.tbTgbInfo);
			this.gpProp.Controls.Add(this.lblTgbId);
			this.gpProp.Controls.Add(this.tbTgbId);
			this.gpProp.Controls.Add(this.lblEnviroInfo);
			this.gpProp.Controls.Add(this.lblAccess);
			this.gpProp.Controls.Add(this.tbEnviroInfo);
			this.gpProp.Controls.Add(this.tbAccess);
			this.gpProp.Controls.Add(this.lblContact);
			this.gpProp.Controls.Add(this.tbContact);
			this.gpProp.Controls.Add(this.lblNotes);
			this.gpProp.Controls.Add(this.lblId);
			this.gpProp.Controls.Add(this.tbNotes);
			this.gpProp.Controls.Add(this.tbId);
			this.gpProp.Location = new System.Drawing.Point(7, 9);
			this.gpProp.Margin = new System.Windows.Forms.Padding(2);
			this.gpProp.Name = "gpProp";
			this.gpProp.Size = new System.Drawing.Size(432, 380);
			// 
			// 
			// 
			this.gpProp.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpProp.Style.BackColorGradientAngle = 90;
			this.gpProp.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpProp.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpProp.Style.BorderBottomWidth = 1;
			this.gpProp.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpProp.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpProp.Style.BorderLeftWidth = 1;
			this.gpProp.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpProp.Style.BorderRightWidth = 1;
			this.gpProp.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpProp.Style.BorderTopWidth = 1;
			this.gpProp.Style.Class = "";
			this.gpProp.Style.CornerDiameter = 4;
			this.gpProp.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpProp.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpProp.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpProp.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.gpProp.StyleMouseDown.Class = "";
			this.gpProp.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.gpProp.StyleMouseOver.Class = "";
			this.gpProp.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpProp.TabIndex = 0;
			// 
			// lblFirestopInfo
			// 
			this.lblFirestopInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblFirestopInfo.BackColor = System.Drawing.Color.Transparent;
			this.lblFirestopInfo.Location = new System.Drawing.Point(7, 246);
			this.lblFirestopInfo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblFirestopInfo.Name = "lblFirestopInfo";
			this.lblFirestopInfo.Size = new System.Drawing.Size(158, 14);
			this.lblFirestopInfo.TabIndex = 30;
			this.lblFirestopInfo.Text = "firestop info";
			this.lblFirestopInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tbFirestopInfo
			// 
			this.tbFirestopInfo.Location = new System.Drawing.Point(167, 242);
			this.tbFirestopInfo.Margin = new System.Windows.Forms.Padding(2);
			this.tbFirestopInfo.Name = "tbFirestopInfo";
			this.tbFirestopInfo.Size = new System.Drawing.Size(255, 20);
			this.tbFirestopInfo.TabIndex = 10;
			// 
			// lblFirestopId
			// 
			this.lblFirestopId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblFirestopId.BackColor = System.Drawing.Color.Transparent;
			this.lblFirestopId.Location = new System.Drawing.Point(7, 223);
			this.lblFirestopId.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblFirestopId.Name = "lblFirestopId";
			this.lblFirestopId.Size = new System.Drawing.Size(158, 14);
			this.lblFirestopId.TabIndex = 28;
			this.lblFirestopId.Text = "firestop id";
			this.lblFirestopId.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tbFirestopId
			// 
			this.tbFirestopId.Location = new System.Drawing.Point(167, 219);
			this.tbFirestopId.Margin = new System.Windows.Forms.Padding(2);
			this.tbFirestopId.Name = "tbFirestopId";
			this.tbFirestopId.Size = new System.Drawing.Size(255, 20);
			this.tbFirestopId.TabIndex = 9;
			// 
			// lblType
			// 
			this.lblType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblType.BackColor = System.Drawing.Color.Transparent;
			this.lblType.Location = new System.Drawing.Point(7, 201);
			this.lblType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(158, 14);
			this.lblType.TabIndex = 26;
			this.lblType.Text = "type";
			this.lblType.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tbType
			// 
			this.tbType.Location = new System.Drawing.Point(167, 196);
			this.tbType.Margin = new System.Windows.Forms.Padding(2);
			this.tbType.Name = "tbType";
			this.tbType.Size = new System.Drawing.Size(255, 20);
			this.tbType.TabIndex = 8;
			// 
			// lblRoomNum
			// 
			this.lblRoomNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblRoomNum.BackColor = System.Drawing.Color.Transparent;
			this.lblRoomNum.Location = new System.Drawing.Point(7, 177);
			this.lblRoomNum.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblRoomNum.Name = "lblRoomNum";
			this.lblRoomNum.Size = new System.Drawing.Size(158, 14);
			this.lblRoomNum.TabIndex = 24;
			this.lblRoomNum.Text = "room #";
			this.lblRoomNum.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tbRoomNum
			// 
			this.tbRoomNum.Location = new System.Drawing.Point(167, 173);
			this.tbRoomNum.Margin = new System.Windows.Forms.Padding(2);
			this.tbRoomNum.Name = "tbRoomNum";
			this.tbRoomNum.Size = new System.Drawing.Size(255, 20);
			this.tbRoomNum.TabIndex = 7;
			// 
			// lblKeyCard
			// 
			this.lblKeyCard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblKeyCard.BackColor = System.Drawing.Color.Transparent;
			this.lblKeyCard.Location = new System.Drawing.Point(7, 41);
			this.lblKeyCard.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblKeyCard.Name = "lblKeyCard";
			this.lblKeyCard.Size = new System.Drawing.Size(158, 14);
			this.lblKeyCard.TabIndex = 22;
			this.lblKeyCard.Text = "key card";
			this.lblKeyCard.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tbKeyCard
			// 
			this.tbKeyCard.Location = new System.Drawing.Point(167, 36);
			this.tbKeyCard.Margin = new System.Windows.Forms.Padding(2);
			this.tbKeyCard.Name = "tbKeyCard";
			this.tbKeyCard.Size = new System.Drawing.Size(255, 20);
			this.tbKeyCard.TabIndex = 1;
			// 
			// lblTgbInfo
			// 
			this.lblTgbInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTgbInfo.BackColor = System.Drawing.Color.Transparent;
			this.lblTgbInfo.Location = new System.Drawing.Point(7, 154);
			this.lblTgbInfo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblTgbInfo.Name = "lblTgbInfo";
			this.lblTgbInfo.Size = new System.Drawing.Size(158, 14);
			this.lblTgbInfo.TabIndex = 20;
			this.lblTgbInfo.Text = "tgb info";
			this.lblTgbInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblTgbId
			// 
			this.lblTgbId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTgbId.BackColor = System.Drawing.Color.Transparent;
			this.lblTgbId.Location = new System.Drawing.Point(7, 129);
			this.lblTgbId.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblTgbId.Name = "lblTgbId";
			this.lblTgbId.Size = new System.Drawing.Size(158, 14);
			this.lblTgbId.TabIndex = 18;
			this.lblTgbId.Text = "tgb id";
			this.lblTgbId.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tbTgbId
			// 
			this.tbTgbId.Location = new System.Drawing.Point(167, 127);
			this.tbTgbId.Margin = new System.Windows.Forms.Padding(2);
			this.tbTgbId.Name = "tbTgbId";
			this.tbTgbId.Size = new System.Drawing.Size(255, 20);
			this.tbTgbId.TabIndex = 5;
			// 
			// lblEnviroInfo
			// 
			this.lblEnviroInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblEnviroInfo.BackColor = System.Drawing.Color.Transparent;
			this.lblEnviroInfo.Location = new System.Drawing.Point(7, 107);
			this.lblEnviroInfo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblEnviroInfo.Name = "lblEnviroInfo";
			this.lblEnviroInfo.Size = new System.Drawing.Size(158, 14);
			this.lblEnviroInfo.TabIndex = 16;
			this.lblEnviroInfo.Text = "enviro info";
			this.lblEnviroInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblAccess
			// 
			this.lblAccess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblAccess.BackColor = System.Drawing.Color.Transparent;
			this.lblAccess.Location = new System.Drawing.Point(7, 84);
			this.lblAccess.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblAccess.Name = "lblAccess";
			this.lblAccess.Size = new System.Drawing.Size(158, 14);
			this.lblAccess.TabIndex = 9;
			this.lblAccess.Text = "access";
			this.lblAccess.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tbEnviroInfo
			// 
			this.tbEnviroInfo.Location = new System.Drawing.Point(167, 104);
			this.tbEnviroInfo.Margin = new System.Windows.Forms.Padding(2);
			this.tbEnviroInfo.Name = "tbEnviroInfo";
			this.tbEnviroInfo.Size = new System.Drawing.Size(255, 20);
			this.tbEnviroInfo.TabIndex = 4;
			// 
			// tbAccess
			// 
			this.tbAccess.Location = new System.Drawing.Point(167, 82);
			this.tbAccess.Margin = new System.Windows.Forms.Padding(2);
			this.tbAccess.Name = "tbAccess";
			this.tbAccess.Size = new System.Drawing.Size(255, 20);
			this.tbAccess.TabIndex = 3;
			// 
			// lblContact
			// 
			this.lblContact.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblContact.BackColor = System.Drawing.Color.Transparent;
			this.lblContact.Location = new System.Drawing.Point(7, 63);
			this.lblContact.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblContact.Name = "lblContact";
			this.lblContact.Size = new System.Drawing.Size(158, 14);
			this.lblContact.TabIndex = 7;
			this.lblContact.Text = "contact";
			this.lblContact.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tbContact
			// 
			this.tbContact.Location = new System.Drawing.Point(167, 59);
			this.tbContact.Margin = new System.Windows.Forms.Padding(2);
			this.tbContact.Name = "tbContact";
			this.tbContact.Size = new System.Drawing.Size(255, 20);
			this.tbContact.TabIndex = 2;
			// 
			// lblNotes
			// 
			this.lblNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblNotes.BackColor = System.Drawing.Color.Transparent;
			this.lblNotes.Location = new System.Drawing.Point(7, 266);
			this.lblNotes.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblNotes.Name = "lblNotes";
			this.lblNotes.Size = new System.Drawing.Size(158, 14);
			this.lblNotes.TabIndex = 3;
			this.lblNotes.Text = "notes";
			this.lblNotes.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblId
			// 
			this.lblId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblId.BackColor = System.Drawing.Color.Transparent;
			this.lblId.Location = new System.Drawing.Point(7, 17);
			this.lblId.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblId.Name = "lblId";
			this.lblId.Size = new System.Drawing.Size(158, 14);
			this.lblId.TabIndex = 2;
			this.lblId.Text = "id";
			this.lblId.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tbNotes
			// 
			this.tbNotes.Location = new System.Drawing.Point(167, 264);
			this.tbNotes.Margin = new System.Windows.Forms.Padding(2);
			this.tbNotes.Multiline = true;
			this.tbNotes.Name = "tbNotes";
			this.tbNotes.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbNotes.Size = new System.Drawing.Size(255, 106);
			this.tbNotes.TabIndex = 11;
			this.tbNotes.WordWrap = false;
			// 
			// tbId
			// 
			this.tbId.Location = new System.Drawing.Point(167, 13);
			this.tbId.Margin = new System.Windows.Forms.Padding(2);
			this.tbId.Name = "tbId";
			this.tbId.Size = new System.Drawing.Size(255, 20);
			this.tbId.TabIndex = 0;
			// 
			// bOK
			// 
			this.bOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bOK.Location = new System.Drawing.Point(100, 395);
			this.bOK.Margin = new System.Windows.Forms.Padding(2);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(86, 24);
			this.bOK.TabIndex = 1;
			this.bOK.Text = "ok";
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// bCancel
			// 
			this.bCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(254, 395);
			this.bCancel.Margin = new System.Windows.Forms.Padding(2);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(86, 24);
			this.bCancel.TabIndex = 2;
			this.bCancel.Text = "cancel";
			// 
			// RoomDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(446, 425);
			this.Controls.Add(this.gpProp);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.bCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RoomDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Room";
			this.Load += new System.EventHandler(this.Room_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.RoomDialog_HelpRequested);
			this.gpProp.ResumeLayout(false);
			this.gpProp.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private TextBox tbTgbInfo;
		private DevComponents.DotNetBar.Controls.GroupPanel gpProp;
		private Label lblTgbInfo;
		private Label lblTgbId;
		private TextBox tbTgbId;
		private Label lblEnviroInfo;
		private Label lblAccess;
		private TextBox tbEnviroInfo;
		private TextBox tbAccess;
		private Label lblContact;
		private TextBox tbContact;
		private Label lblNotes;
		private Label lblId;
		private TextBox tbNotes;
		private TextBox tbId;
		private DevComponents.DotNetBar.ButtonX bOK;
		private DevComponents.DotNetBar.ButtonX bCancel;
		private Label lblKeyCard;
		private TextBox tbKeyCard;
	}
}
