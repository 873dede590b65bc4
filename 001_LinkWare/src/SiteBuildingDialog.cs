/*
 * A modal dialog for editing one Tbl606 record that belongs to a site or building node in a tree.
 * The caller sets Node and T606 before showing it. Load positions the table on the record whose
 * key is the node's Tag, then fills the localized labels and the text boxes from that record's
 * columns. For sites it hides the three tmgb fields. OK writes every box back between Edit and
 * Update, Cancel writes nothing, and Help opens a topic chosen by the same site test.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using LinkWareData;
using TextLib;
using DevComponents.AdvTree;
using SQLiteSpace;

namespace LinkWare {
	public class SiteBuildingDialog : System.Windows.Forms.Form {

		private DevComponents.DotNetBar.Controls.GroupPanel gpProp;
      private System.Windows.Forms.Label lblLocation;
      private System.Windows.Forms.TextBox tbLocation;
      private System.Windows.Forms.Label lblNotes;
      private System.Windows.Forms.Label lblId;
      private System.Windows.Forms.TextBox tbNotes;
      private System.Windows.Forms.TextBox tbId;
      private DevComponents.DotNetBar.ButtonX bOK;
      private DevComponents.DotNetBar.ButtonX bCancel;
      private System.Windows.Forms.Label lblAccess;
      private System.Windows.Forms.TextBox tbAccess;
      private System.Windows.Forms.Label lblContact;
      private System.Windows.Forms.TextBox tbContact;
      private System.Windows.Forms.Label lblTmgbInfo;
      private System.Windows.Forms.TextBox tbTmgbInfo;
      private System.Windows.Forms.Label lblTmgbLoc;
      private System.Windows.Forms.TextBox tbTmgbLoc;
      private System.Windows.Forms.Label lblTmgbId;
      private System.Windows.Forms.TextBox tbTmgbId;
	   private System.ComponentModel.IContainer components;

      /// <summary>
      /// The caller sets both fields through the write-only properties below, and Load requires
      /// both to be non-null.
      /// </summary>
      private Node m_node;
      private Tbl606 m_606; // building or site .

      public Node Node { set { m_node = value; } }
      public Tbl606 T606 { set { m_606 = value; } }

		public SiteBuildingDialog() {
			InitializeComponent();
		}

      private void SiteBuilding_Load(object sender, System.EventArgs e) {

         // If either input is missing, the form closes before it can show.
         if (m_node == null || m_606 == null) {
            Close();
            return;
         }

         // Tag must hold a boxed int, or the unboxing cast throws. This call sets the current
         // record that bOK_Click later edits.
         m_606.FindNode((int) m_node.Tag);

         lblId.Text = Txt.ID;
         lblNotes.Text = Txt.NOTES;
         lblLocation.Text = Txt.LOCATION;
         lblContact.Text = Txt.CONTACT;
         lblAccess.Text = Txt.ACCESS_HOURS;
         lblTmgbId.Text = Txt.TMGB_ID_2;
         lblTmgbLoc.Text = Txt.TMGB_LOCATION;
         lblTmgbInfo.Text = Txt.TMGB_INFO;

         tbId.Text = m_606.name;
         // MaxLength only limits typed input. Text assigned above is not truncated, so longer
         // stored values still appear in full.
         tbId.MaxLength = 50;
         tbNotes.Text = m_606.notes;
         tbNotes.MaxLength = 512;
         tbLocation.Text = m_606.field1;
         tbLocation.MaxLength = 512;
         tbContact.Text = m_606.field2;
         tbContact.MaxLength = 50;
         tbAccess.Text = m_606.field3;
         tbAccess.MaxLength = 50;
         tbTmgbId.Text = m_606.field4;
         tbTmgbId.MaxLength = 50;
         tbTmgbLoc.Text = m_606.field5;
         tbTmgbLoc.MaxLength = 50;
         tbTmgbInfo.Text = m_606.field6;
         tbTmgbInfo.MaxLength = 50;

         // Image indexes carry an offset of 3. Index 10 (10 - 3 = 7) marks a site, and every other
         // index falls to the building case.
         switch (m_node.ImageIndex - 3) {

            case 7: // site

               Text = Txt.SITE_PROP;
               // The hidden boxes still hold their loaded values, so OK writes field4 to field6
               // back unchanged.
               lblTmgbId.Visible = tbTmgbId.Visible = false;
               lblTmgbLoc.Visible = tbTmgbLoc.Visible = false;
               lblTmgbInfo.Visible = tbTmgbInfo.Visible = false;
               break;

            default: // building 
               Text = Txt.BLD_PROP;
               break;
         }

         bOK.Text = Txt.OK;
         bCancel.Text = Txt.CANCEL;
      }

      /// <summary>
      /// bOK's DialogResult is OK, so the form closes after this runs. All assignments must sit
      /// between Edit and Update.
      /// </summary>
      private void bOK_Click(object sender, EventArgs e) {

         m_606.Edit();
         m_606.name = tbId.Text;
         m_606.notes = tbNotes.Text;
         m_606.field1 = tbLocation.Text;
         m_606.field2 = tbContact.Text;
         m_606.field3 = tbAccess.Text;
         m_606.field4 = tbTmgbId.Text;
         m_606.field5 = tbTmgbLoc.Text;
         m_606.field6 = tbTmgbInfo.Text;
         m_606.Update();
      }

      private void SiteBuildingDialog_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent) {
         // This uses the same offset-3 site test as Load.
         LwHelp.ShowTopic(m_node.ImageIndex - 3 == 7 ?
            LwHelpTopic.SiteProp :
            LwHelpTopic.BuildingProp);
      }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
         if ( disposing && components != null ) {
            components.Dispose();
         }
         base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
         this.gpProp = new DevComponents.DotNetBar.Controls.GroupPanel();
         this.lblTmgbInfo = new System.Windows.Forms.Label();
         this.tbTmgbInfo = new System.Windows.Forms.TextBox();
         this.lblTmgbLoc = new System.Windows.Forms.Label();
         this.tbTmgbLoc = new System.Windows.Forms.TextBox();
         this.lblTmgbId = new System.Windows.Forms.Label();
         this.lblAccess = new System.Windows.Forms.Label();
         this.tbTmgbId = new System.Windows.Forms.TextBox();
         this.tbAccess = new System.Windows.Forms.TextBox();
         this.lblContact = new System.Windows.Forms.Label();
         this.tbContact = new System.Windows.Forms.TextBox();
         this.lblLocation = new System.Windows.Forms.Label();
         this.tbLocation = new System.Windows.Forms.TextBox();
         this.lblNotes = new System.Windows.Forms.Label();
         this.lblId = new System.Windows.Forms.Label();
         this.tbNotes = new System.Windows.Forms.TextBox();
         this.tbId = new System.Windows.Forms.TextBox();
         this.bOK = new DevComponents.DotNetBar.ButtonX();
         this.bCancel = new DevComponents.DotNetBar.ButtonX();
         this.gpProp.SuspendLayout();
         this.SuspendLayout();
         // 
         // gpProp
         // 
         this.gpProp.CanvasColor = System.Drawing.SystemColors.Control;
         this.gpProp.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.gpProp.Controls.Add(this.lblTmgbInfo);
         this.gpProp.Controls.Add(this.tbTmgbInfo);
         this.gpProp.Controls.Add(this.lblTmgbLoc);
         this.gpProp.Controls.Add(this.tbTmgbLoc);
         this.gpProp.Controls.Add(this.lblTmgbId);
         this.gpProp.Controls.Add(this.lblAccess);
         this.gpProp.Controls.Add(this.tbTmgbId);
         this.gpProp.Controls.Add(this.tbAccess);
         this.gpProp.Controls.Add(this.lblContact);
         this.gpProp.Controls.Add(this.tbContact);
         this.gpProp.Controls.Add(this.lblLocation);
         this.gpProp.Controls.Add(this.tbLocation);
         this.gpProp.Controls.Add(this.lblNotes);
         this.gpProp.Controls.Add(this.lblId);
         this.gpProp.Controls.Add(this.tbNotes);
         this.gpProp.Controls.Add(this.tbId);
         this.gpProp.Location = new System.Drawing.Point(7, 9);
         this.gpProp.Margin = new System.Windows.Forms.Padding(2);
         this.gpProp.Name = "gpProp";
         this.gpProp.Size = new System.Drawing.Size(403, 346);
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
         this.gpProp.StyleMouseDown.Class = "";
         this.gpProp.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.gpProp.StyleMouseOver.Class = "";
         this.gpProp.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.gpProp.TabIndex = 0;
         // 
         // lblTmgbInfo
         // 
         this.lblTmgbInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblTmgbInfo.BackColor = System.Drawing.Color.Transparent;
         this.lblTmgbInfo.Location = new System.Drawing.Point(-1, 212);
         this.lblTmgbInfo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
         this.lblTmgbInfo.Name = "lblTmgbInfo";
         this.lblTmgbInfo.Size = new System.Drawing.Size(135, 14);
         this.lblTmgbInfo.TabIndex = 14;
         this.lblTmgbInfo.Text = "tmgb info";
         this.lblTmgbInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // tbTmgbInfo
         // 
         this.tbTmgbInfo.Location = new System.Drawing.Point(134, 208);
         this.tbTmgbInfo.Margin = new System.Windows.Forms.Padding(2);
         this.tbTmgbInfo.Name = "tbTmgbInfo";
         this.tbTmgbInfo.Size = new System.Drawing.Size(255, 20);
         this.tbTmgbInfo.TabIndex = 6;
         // 
         // lblTmgbLoc
         // 
         this.lblTmgbLoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblTmgbLoc.BackColor = System.Drawing.Color.Transparent;
         this.lblTmgbLoc.Location = new System.Drawing.Point(-1, 188);
         this.lblTmgbLoc.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
         this.lblTmgbLoc.Name = "lblTmgbLoc";
         this.lblTmgbLoc.Size = new System.Drawing.Size(135, 14);
         this.lblTmgbLoc.TabIndex = 13;
         this.lblTmgbLoc.Text = "tmgb loc";
         this.lblTmgbLoc.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // tbTmgbLoc
         // 
         this.tbTmgbLoc.Location = new System.Drawing.Point(134, 185);
         this.tbTmgbLoc.Margin = new System.Windows.Forms.Padding(2);
         this.tbTmgbLoc.Name = "tbTmgbLoc";
         this.tbTmgbLoc.Size = new System.Drawing.Size(255, 20);
         this.tbTmgbLoc.TabIndex = 5;
         // 
         // lblTmgbId
         // 
         this.lblTmgbId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblTmgbId.BackColor = System.Drawing.Color.Transparent;
         this.lblTmgbId.Location = new System.Drawing.Point(-1, 164);
         this.lblTmgbId.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
         this.lblTmgbId.Name = "lblTmgbId";
         this.lblTmgbId.Size = new System.Drawing.Size(135, 14);
         this.lblTmgbId.TabIndex = 12;
         this.lblTmgbId.Text = "tmgb id";
         this.lblTmgbId.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // lblAccess
         // 
         this.lblAccess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblAccess.BackColor = System.Drawing.Color.Transparent;
         this.lblAccess.Location = new System.Drawing.Point(-1, 143);
         this.lblAccess.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
         this.lblAccess.Name = "lblAccess";
         this.lblAccess.Size = new System.Drawing.Size(135, 14);
         this.lblAccess.TabIndex = 11;
         this.lblAccess.Text = "access";
         this.lblAccess.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // tbTmgbId
         // 
         this.tbTmgbId.Location = new System.Drawing.Point(134, 162);
         this.tbTmgbId.Margin = new System.Windows.Forms.Padding(2);
         this.tbTmgbId.Name = "tbTmgbId";
         this.tbTmgbId.Size = new System.Drawing.Size(255, 20);
         this.tbTmgbId.TabIndex = 4;
         // 
         // tbAccess
         // 
         this.tbAccess.Location = new System.Drawing.Point(134, 140);
         this.tbAccess.Margin = new System.Windows.Forms.Padding(2);
         this.tbAccess.Name = "tbAccess";
         this.tbAccess.Size = new System.Drawing.Size(255, 20);
         this.tbAccess.TabIndex = 3;
         // 
         // lblContact
         // 
         this.lblContact.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblContact.BackColor = System.Drawing.Color.Transparent;
         this.lblContact.Location = new System.Drawing.Point(-1, 119);
         this.lblContact.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
         this.lblContact.Name = "lblContact";
         this.lblContact.Size = new System.Drawing.Size(135, 14);
         this.lblContact.TabIndex = 10;
         this.lblContact.Text = "contact";
         this.lblContact.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // tbContact
         // 
         this.tbContact.Location = new System.Drawing.Point(134, 116);
         this.tbContact.Margin = new System.Windows.Forms.Padding(2);
         this.tbContact.Name = "tbContact";
         this.tbContact.Size = new System.Drawing.Size(255, 20);
         this.tbContact.TabIndex = 2;
         // 
         // lblLocation
         // 
         this.lblLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblLocation.BackColor = System.Drawing.Color.Transparent;
         this.lblLocation.Location = new System.Drawing.Point(-1, 40);
         this.lblLocation.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
         this.lblLocation.Name = "lblLocation";
         this.lblLocation.Size = new System.Drawing.Size(135, 14);
         this.lblLocation.TabIndex = 9;
         this.lblLocation.Text = "location";
         this.lblLocation.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // tbLocation
         // 
         this.tbLocation.Location = new System.Drawing.Point(134, 37);
         this.tbLocation.Margin = new System.Windows.Forms.Padding(2);
         this.tbLocation.Multiline = true;
         this.tbLocation.Name = "tbLocation";
         this.tbLocation.ScrollBars = System.Windows.Forms.ScrollBars.Both;
         this.tbLocation.Size = new System.Drawing.Size(255, 73);
         this.tbLocation.TabIndex = 1;
         this.tbLocation.WordWrap = false;
         // 
         // lblNotes
         // 
         this.lblNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblNotes.BackColor = System.Drawing.Color.Transparent;
         this.lblNotes.Location = new System.Drawing.Point(-1, 234);
         this.lblNotes.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
         this.lblNotes.Name = "lblNotes";
         this.lblNotes.Size = new System.Drawing.Size(135, 14);
         this.lblNotes.TabIndex = 15;
         this.lblNotes.Text = "notes";
         this.lblNotes.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // lblId
         // 
         this.lblId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblId.BackColor = System.Drawing.Color.Transparent;
         this.lblId.Location = new System.Drawing.Point(-1, 18);
         this.lblId.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
         this.lblId.Name = "lblId";
         this.lblId.Size = new System.Drawing.Size(135, 14);
         this.lblId.TabIndex = 8;
         this.lblId.Text = "id";
         this.lblId.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // tbNotes
         // 
         this.tbNotes.Location = new System.Drawing.Point(134, 231);
         this.tbNotes.Margin = new System.Windows.Forms.Padding(2);
         this.tbNotes.Multiline = true;
         this.tbNotes.Name = "tbNotes";
         this.tbNotes.ScrollBars = System.Windows.Forms.ScrollBars.Both;
         this.tbNotes.Size = new System.Drawing.Size(255, 106);
         this.tbNotes.TabIndex = 7;
         this.tbNotes.WordWrap = false;
         // 
         // tbId
         // 
         this.tbId.Location = new System.Drawing.Point(134, 15);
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
         this.bOK.Location = new System.Drawing.Point(88, 361);
         this.bOK.Margin = new System.Windows.Forms.Padding(2);
         this.bOK.Name = "bOK";
         this.bOK.Size = new System.Drawing.Size(86, 24);
         this.bOK.TabIndex = 0;
         this.bOK.Text = "ok";
         this.bOK.Click += new System.EventHandler(this.bOK_Click);
         // 
         // bCancel
         // 
         this.bCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
         this.bCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
         this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.bCancel.Location = new System.Drawing.Point(242, 361);
         this.bCancel.Margin = new System.Windows.Forms.Padding(2);
         this.bCancel.Name = "bCancel";
         this.bCancel.Size = new System.Drawing.Size(86, 24);
         this.bCancel.TabIndex = 1;
         this.bCancel.Text = "cancel";
         // 
         // SiteBuildingDialog
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(417, 391);
         this.Controls.Add(this.gpProp);
         this.Controls.Add(this.bOK);
         this.Controls.Add(this.bCancel);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Margin = new System.Windows.Forms.Padding(2);
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "SiteBuildingDialog";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "SiteBuilding";
         this.Load += new System.EventHandler(this.SiteBuilding_Load);
         this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SiteBuildingDialog_HelpRequested);
         this.gpProp.ResumeLayout(false);
         this.gpProp.PerformLayout();
         this.ResumeLayout(false);

		}
		#endregion
	}
}
