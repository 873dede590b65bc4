using System.ComponentModel;
using System.Windows.Forms;
using LinkWare.Properties;

namespace LinkWare
{
	partial class RecordDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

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
			this.lblServiceRec = new System.Windows.Forms.Label();
			this.tbServiceRec = new System.Windows.Forms.TextBox();
			this.lblUser = new System.Windows.Forms.Label();
			this.tbUser = new System.Windows.Forms.TextBox();
			this.lblPathway = new System.Windows.Forms.Label();
			this.tbPathway = new System.Windows.Forms.TextBox();
			this.lblLinks = new System.Windows.Forms.Label();
			this.tbLinks = new System.Windows.Forms.TextBox();
			this.lblOperator = new System.Windows.Forms.Label();
			this.tbOperator = new System.Windows.Forms.TextBox();
			this.lblFaceplateConfig = new System.Windows.Forms.Label();
			this.tbFaceplateConfig = new System.Windows.Forms.TextBox();
			this.lblOutletId = new System.Windows.Forms.Label();
			this.tbOutletId = new System.Windows.Forms.TextBox();
			this.lblOutletType = new System.Windows.Forms.Label();
			this.lblOutletLocation = new System.Windows.Forms.Label();
			this.tbOutletType = new System.Windows.Forms.TextBox();
			this.tbOutletLocation = new System.Windows.Forms.TextBox();
			this.lblCableType = new System.Windows.Forms.Label();
			this.tbCableType = new System.Windows.Forms.TextBox();
			this.lblNotes = new System.Windows.Forms.Label();
			this.lblId = new System.Windows.Forms.Label();
			this.tbNotes = new System.Windows.Forms.TextBox();
			this.gpProp = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.tbLength = new System.Windows.Forms.TextBox();
			this.lblLength = new System.Windows.Forms.Label();
			this.lblFiberEnd2 = new System.Windows.Forms.Label();
			this.tbFiberEnd2 = new System.Windows.Forms.TextBox();
			this.lblFiberEnd1 = new System.Windows.Forms.Label();
			this.tbFiberEnd1 = new System.Windows.Forms.TextBox();
			this.rbBackbone = new System.Windows.Forms.RadioButton();
			this.rbHorz = new System.Windows.Forms.RadioButton();
			this.tbId = new System.Windows.Forms.TextBox();
			this.bOK = new DevComponents.DotNetBar.ButtonX();
			this.bCancel = new DevComponents.DotNetBar.ButtonX();
			this.bReplace = new DevComponents.DotNetBar.ButtonX();
			this.bFindNext = new DevComponents.DotNetBar.ButtonX();
			this.groupBoxNavigate = new System.Windows.Forms.GroupBox();
			this.btnSaveAndNext = new System.Windows.Forms.Button();
			this.btnSaveAndPrevious = new System.Windows.Forms.Button();
			this.gpProp.SuspendLayout();
			this.groupBoxNavigate.SuspendLayout();
			this.SuspendLayout();
			//
			// lblServiceRec
			//
			this.lblServiceRec.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblServiceRec.BackColor = System.Drawing.Color.Transparent;
			this.lblServiceRec.Location = new System.Drawing.Point(18, 284);
			this.lblServiceRec.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblServiceRec.Name = "lblServiceRec";
			this.lblServiceRec.Size = new System.Drawing.Size(149, 14);
			this.lblServiceRec.TabIndex = 30;
			this.lblServiceRec.Text = "service record";
			this.lblServiceRec.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// tbServiceRec
			//
			this.tbServiceRec.Location = new System.Drawing.Point(169, 280);
			this.tbServiceRec.Margin = new System.Windows.Forms.Padding(2);
			this.tbServiceRec.Name = "tbServiceRec";
			this.tbServiceRec.Size = new System.Drawing.Size(255, 20);
			this.tbServiceRec.TabIndex = 10;
			this.tbServiceRec.TextChanged += new System.EventHandler(this.tbServiceRec_TextChanged);
			//
			// lblUser
			//
			this.lblUser.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblUser.BackColor = System.Drawing.Color.Transparent;
			this.lblUser.Location = new System.Drawing.Point(18, 261);
			this.lblUser.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(149, 14);
			this.lblUser.TabIndex = 28;
			this.lblUser.Text = "user name";
			this.lblUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// tbUser
			//
			this.tbUser.Location = new System.Drawing.Point(169, 257);
			this.tbUser.Margin = new System.Windows.Forms.Padding(2);
			this.tbUser.Name = "tbUser";
			this.tbUser.Size = new System.Drawing.Size(255, 20);
			this.tbUser.TabIndex = 9;
			this.tbUser.TextChanged += new System.EventHandler(this.tbUser_TextChanged);
			//
			// lblPathway
			//
			this.lblPathway.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblPathway.BackColor = System.Drawing.Color.Transparent;
			this.lblPathway.Location = new System.Drawing.Point(18, 238);
			this.lblPathway.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblPathway.Name = "lblPathway";
			this.lblPathway.Size = new System.Drawing.Size(149, 14);
			this.lblPathway.TabIndex = 26;
			this.lblPathway.Text = "pathway to outlet";
			this.lblPathway.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// tbPathway
			//
			this.tbPathway.Location = new System.Drawing.Point(169, 234);
			this.tbPathway.Margin = new System.Windows.Forms.Padding(2);
			this.tbPathway.Name = "tbPathway";
			this.tbPathway.Size = new System.Drawing.Size(255, 20);
			this.tbPathway.TabIndex = 8;
			this.tbPathway.TextChanged += new System.EventHandler(this.tbPathway_TextChanged);
			//
			// lblLinks
			//
			this.lblLinks.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblLinks.BackColor = System.Drawing.Color.Transparent;
			this.lblLinks.Location = new System.Drawing.Point(18, 215);
			this.lblLinks.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblLinks.Name = "lblLinks";
			this.lblLinks.Size = new System.Drawing.Size(149, 14);
			this.lblLinks.TabIndex = 24;
			this.lblLinks.Text = "links at outlet";
			this.lblLinks.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// tbLinks
			//
			this.tbLinks.Location = new System.Drawing.Point(169, 211);
			this.tbLinks.Margin = new System.Windows.Forms.Padding(2);
			this.tbLinks.Name = "tbLinks";
			this.tbLinks.Size = new System.Drawing.Size(255, 20);
			this.tbLinks.TabIndex = 7;
			this.tbLinks.TextChanged += new System.EventHandler(this.tbLinks_TextChanged);
			//
			// lblOperator
			//
			this.lblOperator.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblOperator.BackColor = System.Drawing.Color.Transparent;
			this.lblOperator.Location = new System.Drawing.Point(18, 54);
			this.lblOperator.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblOperator.Name = "lblOperator";
			this.lblOperator.Size = new System.Drawing.Size(149, 14);
			this.lblOperator.TabIndex = 22;
			this.lblOperator.Text = "operator";
			this.lblOperator.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// tbOperator
			//
			this.tbOperator.Location = new System.Drawing.Point(169, 50);
			this.tbOperator.Margin = new System.Windows.Forms.Padding(2);
			this.tbOperator.Name = "tbOperator";
			this.tbOperator.Size = new System.Drawing.Size(255, 20);
			this.tbOperator.TabIndex = 1;
			this.tbOperator.TextChanged += new System.EventHandler(this.tbOperator_TextChanged);
			//
			// lblFaceplateConfig
			//
			this.lblFaceplateConfig.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblFaceplateConfig.BackColor = System.Drawing.Color.Transparent;
			this.lblFaceplateConfig.Location = new System.Drawing.Point(18, 192);
			this.lblFaceplateConfig.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblFaceplateConfig.Name = "lblFaceplateConfig";
			this.lblFaceplateConfig.Size = new System.Drawing.Size(149, 14);
			this.lblFaceplateConfig.TabIndex = 20;
			this.lblFaceplateConfig.Text = "faceplate configuration";
			this.lblFaceplateConfig.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// tbFaceplateConfig
			//
			this.tbFaceplateConfig.Location = new System.Drawing.Point(169, 188);
			this.tbFaceplateConfig.Margin = new System.Windows.Forms.Padding(2);
			this.tbFaceplateConfig.Name = "tbFaceplateConfig";
			this.tbFaceplateConfig.Size = new System.Drawing.Size(255, 20);
			this.tbFaceplateConfig.TabIndex = 6;
			this.tbFaceplateConfig.TextChanged += new System.EventHandler(this.tbFaceplateConfig_TextChanged);
			//
			// lblOutletId
			//
			this.lblOutletId.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblOutletId.BackColor = System.Drawing.Color.Transparent;
			this.lblOutletId.Location = new System.Drawing.Point(18, 169);
			this.lblOutletId.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblOutletId.Name = "lblOutletId";
			this.lblOutletId.Size = new System.Drawing.Size(149, 14);
			this.lblOutletId.TabIndex = 18;
			this.lblOutletId.Text = "outlet id";
			this.lblOutletId.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// tbOutletId
			//
			this.tbOutletId.Location = new System.Drawing.Point(169, 165);
			this.tbOutletId.Margin = new System.Windows.Forms.Padding(2);
			this.tbOutletId.Name = "tbOutletId";
			this.tbOutletId.Size = new System.Drawing.Size(255, 20);
			this.tbOutletId.TabIndex = 5;
			this.tbOutletId.TextChanged += new System.EventHandler(this.tbOutletId_TextChanged);
			//
			// lblOutletType
			//
			this.lblOutletType.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblOutletType.BackColor = System.Drawing.Color.Transparent;
			this.lblOutletType.Location = new System.Drawing.Point(18, 146);
			this.lblOutletType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblOutletType.Name = "lblOutletType";
			this.lblOutletType.Size = new System.Drawing.Size(149, 16);
			this.lblOutletType.TabIndex = 16;
			this.lblOutletType.Text = "outlet type";
			this.lblOutletType.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// lblOutletLocation
			//
			this.lblOutletLocation.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblOutletLocation.BackColor = System.Drawing.Color.Transparent;
			this.lblOutletLocation.Location = new System.Drawing.Point(18, 123);
			this.lblOutletLocation.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblOutletLocation.Name = "lblOutletLocation";
			this.lblOutletLocation.Size = new System.Drawing.Size(149, 14);
			this.lblOutletLocation.TabIndex = 9;
			this.lblOutletLocation.Text = "outlet location";
			this.lblOutletLocation.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// tbOutletType
			//
			this.tbOutletType.Location = new System.Drawing.Point(169, 142);
			this.tbOutletType.Margin = new System.Windows.Forms.Padding(2);
			this.tbOutletType.Name = "tbOutletType";
			this.tbOutletType.Size = new System.Drawing.Size(255, 20);
			this.tbOutletType.TabIndex = 4;
			this.tbOutletType.TextChanged += new System.EventHandler(this.tbOutletType_TextChanged);
			//
			// tbOutletLocation
			//
			this.tbOutletLocation.Location = new System.Drawing.Point(169, 119);
			this.tbOutletLocation.Margin = new System.Windows.Forms.Padding(2);
			this.tbOutletLocation.Name = "tbOutletLocation";
			this.tbOutletLocation.Size = new System.Drawing.Size(255, 20);
			this.tbOutletLocation.TabIndex = 3;
			this.tbOutletLocation.TextChanged += new System.EventHandler(this.tbOutletLocation_TextChanged);
			//
			// lblCableType
			//
			this.lblCableType.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblCableType.BackColor = System.Drawing.Color.Transparent;
			this.lblCableType.Location = new System.Drawing.Point(18, 77);
			this.lblCableType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblCableType.Name = "lblCableType";
			this.lblCableType.Size = new System.Drawing.Size(149, 14);
			this.lblCableType.TabIndex = 7;
			this.lblCableType.Text = "cable type";
			this.lblCableType.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// tbCableType
			//
			this.tbCableType.Location = new System.Drawing.Point(169, 73);
			this.tbCableType.Margin = new System.Windows.Forms.Padding(2);
			this.tbCableType.Name = "tbCableType";
			this.tbCableType.Size = new System.Drawing.Size(255, 20);
			this.tbCableType.TabIndex = 2;
			this.tbCableType.TextChanged += new System.EventHandler(this.tbCableType_TextChanged);
			//
			// lblNotes
			//
			this.lblNotes.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblNotes.BackColor = System.Drawing.Color.Transparent;
			this.lblNotes.Location = new System.Drawing.Point(6, 344);
			this.lblNotes.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblNotes.Name = "lblNotes";
			this.lblNotes.Size = new System.Drawing.Size(149, 14);
			this.lblNotes.TabIndex = 3;
			this.lblNotes.Text = "notes";
			this.lblNotes.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// lblId
			//
			this.lblId.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblId.BackColor = System.Drawing.Color.Transparent;
			this.lblId.Location = new System.Drawing.Point(18, 31);
			this.lblId.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblId.Name = "lblId";
			this.lblId.Size = new System.Drawing.Size(149, 14);
			this.lblId.TabIndex = 2;
			this.lblId.Text = "id";
			this.lblId.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// tbNotes
			//
			this.tbNotes.Location = new System.Drawing.Point(169, 349);
			this.tbNotes.Margin = new System.Windows.Forms.Padding(2);
			this.tbNotes.Multiline = true;
			this.tbNotes.Name = "tbNotes";
			this.tbNotes.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbNotes.Size = new System.Drawing.Size(255, 84);
			this.tbNotes.TabIndex = 13;
			this.tbNotes.WordWrap = false;
			this.tbNotes.TextChanged += new System.EventHandler(this.tbNotes_TextChanged);
			//
			// gpProp
			//
			this.gpProp.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpProp.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpProp.Controls.Add(this.tbLength);
			this.gpProp.Controls.Add(this.lblLength);
			this.gpProp.Controls.Add(this.lblFiberEnd2);
			this.gpProp.Controls.Add(this.tbFiberEnd2);
			this.gpProp.Controls.Add(this.lblFiberEnd1);
			this.gpProp.Controls.Add(this.tbFiberEnd1);
			this.gpProp.Controls.Add(this.rbBackbone);
			this.gpProp.Controls.Add(this.rbHorz);
			this.gpProp.Controls.Add(this.lblServiceRec);
			this.gpProp.Controls.Add(this.tbServiceRec);
			this.gpProp.Controls.Add(this.lblUser);
			this.gpProp.Controls.Add(this.tbUser);
			this.gpProp.Controls.Add(this.lblPathway);
			this.gpProp.Controls.Add(this.tbPathway);
			this.gpProp.Controls.Add(this.lblLinks);
			this.gpProp.Controls.Add(this.tbLinks);
			this.gpProp.Controls.Add(this.lblOperator);
			this.gpProp.Controls.Add(this.tbOperator);
			this.gpProp.Controls.Add(this.lblFaceplateConfig);
			this.gpProp.Controls.Add(this.tbFaceplateConfig);
			this.gpProp.Controls.Add(this.lblOutletId);
			this.gpProp.Controls.Add(this.tbOutletId);
			this.gpProp.Controls.Add(this.lblOutletType);
			this.gpProp.Controls.Add(this.lblOutletLocation);
			this.gpProp.Controls.Add(this.tbOutletType);
			this.gpProp.Controls.Add(this.tbOutletLocation);
			this.gpProp.Controls.Add(this.lblCableType);
			this.gpProp.Controls.Add(this.tbCableType);
			this.gpProp.Controls.Add(this.lblNotes);
			this.gpProp.Controls.Add(this.lblId);
			this.gpProp.Controls.Add(this.tbNotes);
			this.gpProp.Controls.Add(this.tbId);
			this.gpProp.Location = new System.Drawing.Point(7, 7);
			this.gpProp.Margin = new System.Windows.Forms.Padding(2);
			this.gpProp.Name = "gpProp";
			this.gpProp.Size = new System.Drawing.Size(437, 448);
			// 
			// 
			// 
			this.gpProp.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
			this.gpProp.Style.BackColorGradientAngle = 90;
			this.gpProp.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
			this.gpProp.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpProp.Style.BorderBottomWidth = 1;
			this.gpProp.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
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
			this.gpProp.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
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
			this.gpProp.TabIndex = 1;
			//
			// tbLength
			//
			this.tbLength.Location = new System.Drawing.Point(169, 96);
			this.tbLength.Margin = new System.Windows.Forms.Padding(2);
			this.tbLength.Name = "tbLength";
			this.tbLength.Size = new System.Drawing.Size(255, 20);
			this.tbLength.TabIndex = 38;
			this.tbLength.TextChanged += new System.EventHandler(this.tbLength_TextChanged);
			//
			// lblLength
			//
			this.lblLength.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblLength.BackColor = System.Drawing.Color.Transparent;
			this.lblLength.Location = new System.Drawing.Point(18, 101);
			this.lblLength.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblLength.Name = "lblLength";
			this.lblLength.Size = new System.Drawing.Size(149, 14);
			this.lblLength.TabIndex = 37;
			this.lblLength.Text = "length (m)";
			this.lblLength.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// lblFiberEnd2
			//
			this.lblFiberEnd2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblFiberEnd2.BackColor = System.Drawing.Color.Transparent;
			this.lblFiberEnd2.Location = new System.Drawing.Point(18, 330);
			this.lblFiberEnd2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblFiberEnd2.Name = "lblFiberEnd2";
			this.lblFiberEnd2.Size = new System.Drawing.Size(149, 14);
			this.lblFiberEnd2.TabIndex = 36;
			this.lblFiberEnd2.Text = "fiber end2";
			this.lblFiberEnd2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// tbFiberEnd2
			//
			this.tbFiberEnd2.Location = new System.Drawing.Point(169, 326);
			this.tbFiberEnd2.Margin = new System.Windows.Forms.Padding(2);
			this.tbFiberEnd2.Name = "tbFiberEnd2";
			this.tbFiberEnd2.Size = new System.Drawing.Size(255, 20);
			this.tbFiberEnd2.TabIndex = 12;
			this.tbFiberEnd2.TextChanged += new System.EventHandler(this.tbFiberEnd2_TextChanged);
			//
			// lblFiberEnd1
			//
			this.lblFiberEnd1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblFiberEnd1.BackColor = System.Drawing.Color.Transparent;
			this.lblFiberEnd1.Location = new System.Drawing.Point(18, 307);
			this.lblFiberEnd1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblFiberEnd1.Name = "lblFiberEnd1";
			this.lblFiberEnd1.Size = new System.Drawing.Size(149, 14);
			this.lblFiberEnd1.TabIndex = 35;
			this.lblFiberEnd1.Text = "fiber end1";
			this.lblFiberEnd1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// tbFiberEnd1
			//
			this.tbFiberEnd1.Location = new System.Drawing.Point(169, 303);
			this.tbFiberEnd1.Margin = new System.Windows.Forms.Padding(2);
			this.tbFiberEnd1.Name = "tbFiberEnd1";
			this.tbFiberEnd1.Size = new System.Drawing.Size(255, 20);
			this.tbFiberEnd1.TabIndex = 11;
			this.tbFiberEnd1.TextChanged += new System.EventHandler(this.tbFiberEnd1_TextChanged);
			//
			// rbBackbone
			//
			this.rbBackbone.AutoSize = true;
			this.rbBackbone.BackColor = System.Drawing.Color.Transparent;
			this.rbBackbone.Location = new System.Drawing.Point(224, 2);
			this.rbBackbone.Margin = new System.Windows.Forms.Padding(2);
			this.rbBackbone.Name = "rbBackbone";
			this.rbBackbone.Size = new System.Drawing.Size(77, 17);
			this.rbBackbone.TabIndex = 15;
			this.rbBackbone.TabStop = true;
			this.rbBackbone.Text = "vertical rec";
			this.rbBackbone.UseVisualStyleBackColor = false;
			this.rbBackbone.CheckedChanged += new System.EventHandler(this.RecTypeChanged);
			//
			// rbHorz
			//
			this.rbHorz.AutoSize = true;
			this.rbHorz.BackColor = System.Drawing.Color.Transparent;
			this.rbHorz.Location = new System.Drawing.Point(9, 2);
			this.rbHorz.Margin = new System.Windows.Forms.Padding(2);
			this.rbHorz.Name = "rbHorz";
			this.rbHorz.Size = new System.Drawing.Size(88, 17);
			this.rbHorz.TabIndex = 14;
			this.rbHorz.TabStop = true;
			this.rbHorz.Text = "horizontal rec";
			this.rbHorz.UseVisualStyleBackColor = false;
			this.rbHorz.CheckedChanged += new System.EventHandler(this.RecTypeChanged);
			//
			// tbId
			//
			this.tbId.Location = new System.Drawing.Point(169, 27);
			this.tbId.Margin = new System.Windows.Forms.Padding(2);
			this.tbId.Name = "tbId";
			this.tbId.Size = new System.Drawing.Size(255, 20);
			this.tbId.TabIndex = 0;
			this.tbId.TextChanged += new System.EventHandler(this.tbId_TextChanged);
			//
			// bOK
			//
			this.bOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bOK.Location = new System.Drawing.Point(458, 95);
			this.bOK.Margin = new System.Windows.Forms.Padding(2);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(140, 24);
			this.bOK.TabIndex = 0;
			this.bOK.Text = "ok";
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			//
			// bCancel
			//
			this.bCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(458, 126);
			this.bCancel.Margin = new System.Windows.Forms.Padding(2);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(140, 24);
			this.bCancel.TabIndex = 1;
			this.bCancel.Text = "cancel";
			this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
			//
			// bReplace
			//
			this.bReplace.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bReplace.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.bReplace.Location = new System.Drawing.Point(458, 65);
			this.bReplace.Name = "bReplace";
			this.bReplace.Size = new System.Drawing.Size(140, 23);
			this.bReplace.TabIndex = 3;
			this.bReplace.Text = "replace";
			this.bReplace.Click += new System.EventHandler(this.bReplace_Click);
			//
			// bFindNext
			//
			this.bFindNext.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bFindNext.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.bFindNext.Location = new System.Drawing.Point(458, 35);
			this.bFindNext.Name = "bFindNext";
			this.bFindNext.Size = new System.Drawing.Size(140, 23);
			this.bFindNext.TabIndex = 2;
			this.bFindNext.Text = "find next";
			this.bFindNext.Click += new System.EventHandler(this.bFindNext_Click);
			//
			// groupBoxNavigate
			//
			this.groupBoxNavigate.Controls.Add(this.btnSaveAndNext);
			this.groupBoxNavigate.Controls.Add(this.btnSaveAndPrevious);
			this.groupBoxNavigate.Location = new System.Drawing.Point(449, 175);
			this.groupBoxNavigate.Name = "groupBoxNavigate";
			this.groupBoxNavigate.Size = new System.Drawing.Size(187, 77);
			this.groupBoxNavigate.TabIndex = 4;
			this.groupBoxNavigate.TabStop = false;
			this.groupBoxNavigate.Text = "Update and Advance";
			//
			// btnSaveAndNext
			//
			this.btnSaveAndNext.BackgroundImage = LinkWare.Properties.Resources.next_enabled;
			this.btnSaveAndNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.btnSaveAndNext.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSaveAndNext.ImageIndex = 0;
			this.btnSaveAndNext.Location = new System.Drawing.Point(78, 23);
			this.btnSaveAndNext.Name = "btnSaveAndNext";
			this.btnSaveAndNext.Size = new System.Drawing.Size(45, 45);
			this.btnSaveAndNext.TabIndex = 5;
			this.btnSaveAndNext.UseVisualStyleBackColor = true;
			this.btnSaveAndNext.Click += new System.EventHandler(this.btnSaveAndNext_Click);
			//
			// btnSaveAndPrevious
			//
			this.btnSaveAndPrevious.BackgroundImage = LinkWare.Properties.Resources.previous_enabled;
			this.btnSaveAndPrevious.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.btnSaveAndPrevious.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSaveAndPrevious.ImageIndex = 0;
			this.btnSaveAndPrevious.Location = new System.Drawing.Point(26, 23);
			this.btnSaveAndPrevious.Name = "btnSaveAndPrevious";
			this.btnSaveAndPrevious.Size = new System.Drawing.Size(45, 45);
			this.btnSaveAndPrevious.TabIndex = 0;
			this.btnSaveAndPrevious.UseVisualStyleBackColor = true;
			this.btnSaveAndPrevious.Click += new System.EventHandler(this.btnSaveAndPrevious_Click);
			//
			// RecordDialog
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(648, 467);
			this.Controls.Add(this.groupBoxNavigate);
			this.Controls.Add(this.bFindNext);
			this.Controls.Add(this.bReplace);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.gpProp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RecordDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Record";
			this.Load += new System.EventHandler(this.Record_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.RecordDialog_HelpRequested);
			this.gpProp.ResumeLayout(false);
			this.gpProp.PerformLayout();
			this.groupBoxNavigate.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private Label lblServiceRec;
		private TextBox tbServiceRec;
		private Label lblUser;
		private TextBox tbUser;
		private Label lblPathway;
		private TextBox tbPathway;
		private Label lblLinks;
		private TextBox tbLinks;
		private Label lblOperator;
		private TextBox tbOperator;
		private Label lblFaceplateConfig;
		private TextBox tbFaceplateConfig;
		private Label lblOutletId;
		private TextBox tbOutletId;
		private Label lblOutletType;
		private Label lblOutletLocation;
		private TextBox tbOutletType;
		private TextBox tbOutletLocation;
		private Label lblCableType;
		private TextBox tbCableType;
		private Label lblNotes;
		private Label lblId;
		private TextBox tbNotes;
		private DevComponents.DotNetBar.Controls.GroupPanel gpProp;
		private TextBox tbId;
		private DevComponents.DotNetBar.ButtonX bOK;
		private DevComponents.DotNetBar.ButtonX bCancel;
		private RadioButton rbBackbone;
		private RadioButton rbHorz;
		private DevComponents.DotNetBar.ButtonX bReplace;
		private DevComponents.DotNetBar.ButtonX bFindNext;
		private Label lblFiberEnd2;
		private TextBox tbFiberEnd2;
		private Label lblFiberEnd1;
		private TextBox tbFiberEnd1;
		private TextBox tbLength;
		private Label lblLength;
		private GroupBox groupBoxNavigate;
		private Button btnSaveAndPrevious;
		private Button btnSaveAndNext;
	}
}
