/*
 * Lets the user edit up to four chained sort levels held in a SortRecs object, with one combo box
 * and one pair of ascending/descending radios per level. Sort_Load loads the saved settings, binds
 * the designer controls into m_sortGroup and fills each level from SortItems. After that, the
 * combo and radio handlers write every change straight into SortItems. Choosing a column on one
 * level resets all later levels and enables only the next one, whose list leaves out columns
 * already taken. OK calls SaveSort.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TextLib;

namespace LinkWare
{
	public class SortOptionsDialog : Form
	{
		/// <summary>
		/// Groups the controls of one sort level so that handlers can reach them by level index.
		/// </summary>
		private struct SortGroup
		{
			public Control gp;
			public ComboBox cb;
			public RadioButton rbAsc;
			public RadioButton rbDesc;
		}

		private SortRecs m_sort;

		/// <summary>
		/// Stays false until Sort_Load finishes, so SelChanged and DirChanged ignore the change
		/// events that LoadGroup raises when it sets the radios and the SelectedIndex.
		/// </summary>
		private bool m_init;

		/// <summary>
		/// Index 0 to 3 is the sort level. The constructor creates four empty entries, and
		/// Sort_Load fills them.
		/// </summary>
		private SortGroup[] m_sortGroup;
		private IContainer components;
		private DevComponents.DotNetBar.Controls.GroupPanel gp1;
		private RadioButton rbDesc1;
		private RadioButton rbAsc1;
		private ComboBox cb1;
		private DevComponents.DotNetBar.ButtonX bOK;
		private DevComponents.DotNetBar.ButtonX bCancel;
		private RadioButton rbDesc2;
		private DevComponents.DotNetBar.Controls.GroupPanel gp2;
		private RadioButton rbAsc2;
		private ComboBox cb2;
		private RadioButton rbDesc3;
		private DevComponents.DotNetBar.Controls.GroupPanel gp3;
		private RadioButton rbAsc3;
		private ComboBox cb3;
		private RadioButton rbDesc4;
		private DevComponents.DotNetBar.Controls.GroupPanel gp4;
		private RadioButton rbAsc4;
		private ComboBox cb4;

		public SortRecs SortRecs
		{
			get
			{
				return m_sort;
			}
			set
			{
				m_sort = value;
			}
		}

		public SortOptionsDialog()
		{
			m_init = false;
			InitializeComponent();
			m_sortGroup = new SortGroup[4];
		}

		public void LoadSort()
		{
			SortRecs.LoadSort();
		}

		private void Sort_Load(object sender, EventArgs e)
		{
			LoadSort();
			m_sortGroup[0].gp = this.gp1;
			m_sortGroup[0].cb = this.cb1;
			m_sortGroup[0].rbAsc = this.rbAsc1;
			m_sortGroup[0].rbDesc = this.rbDesc1;
			m_sortGroup[1].gp = this.gp2;
			m_sortGroup[1].cb = this.cb2;
			m_sortGroup[1].rbAsc = this.rbAsc2;
			m_sortGroup[1].rbDesc = this.rbDesc2;
			m_sortGroup[2].gp = this.gp3;
			m_sortGroup[2].cb = this.cb3;
			m_sortGroup[2].rbAsc = this.rbAsc3;
			m_sortGroup[2].rbDesc = this.rbDesc3;
			m_sortGroup[3].gp = this.gp4;
			m_sortGroup[3].cb = this.cb4;
			m_sortGroup[3].rbAsc = this.rbAsc4;
			m_sortGroup[3].rbDesc = this.rbDesc4;
			Text = Txt.TB_SORT;
			this.gp1.Text = Txt.FIELD_ONE;
			this.gp2.Text = Txt.FIELD_TWO;
			this.gp3.Text = Txt.FIELD_THREE;
			this.gp4.Text = Txt.FIELD_FOUR;
			this.bOK.Text = Txt.OK;
			this.bCancel.Text = Txt.CANCEL;
			rbAsc4.Text = (rbAsc3.Text = (rbAsc2.Text = (rbAsc1.Text = Txt.ASCEND)));
			rbDesc4.Text = (rbDesc3.Text = (rbDesc2.Text = (rbDesc1.Text = Txt.DESCEND)));
			// Loads each level up to and including the first one whose type is None. For example,
			// items [A, B, None, None] load groups 0, 1 and 2, and group 3 stays disabled as set
			// in the designer.
			for (var i = 0; i < SortRecs.SortItems.Length; i++)
			{
				LoadGroup(i);
				if (SortRecs.SortItems[i].type == SortRecs.HeaderType.None)
				{
					break;
				}
			}
			m_init = true;
		}

		/// <summary>
		/// Cancel has no handler and never calls SaveSort, but the edits that SelChanged and
		/// DirChanged already made to SortItems stay in memory.
		/// </summary>
		private void bOK_Click(object sender, EventArgs e)
		{
			SaveSort();
		}

		public void SaveSort()
		{
			SortRecs.SaveSort();
		}

		/// <summary>
		/// Returns early if SortItems has more entries than there are groups.
		/// </summary>
		private void LoadGroup(int group)
		{
			if (group >= m_sortGroup.Length)
			{
				return;
			}
			m_sortGroup[group].gp.Enabled = true;
			if (SortRecs.SortItems[group].order == SortRecs.SortOrder.Descending)
			{
				m_sortGroup[group].rbDesc.Checked = (true);
			}
			else
			{
				m_sortGroup[group].rbAsc.Checked = (true);
			}
			var count = 0;
			// Lists None plus every type not used by an earlier level, and count tracks the combo
			// index of each added entry. If level 0 is A, level 1 lists None and every type except
			// A, and its current type is selected.
			foreach (var _hType in Enum.GetValues(typeof(SortRecs.HeaderType)))
			{
				var found = false;
				for (var j = 0; j < group; j++)
				{
					if ((SortRecs.HeaderType)_hType == SortRecs.SortItems[j].type) { found = true; }
				}
				if ((SortRecs.HeaderType)_hType == SortRecs.HeaderType.None || !found)
				{
					m_sortGroup[group].cb.Items.Add(SortRecs.GetSortColumnName((SortRecs.HeaderType)_hType));
					if (SortRecs.SortItems[group].type == (SortRecs.HeaderType)_hType)
					{
						m_sortGroup[group].cb.SelectedIndex = (count);
					}
					count++;
				}
			}
		}

		/// <summary>
		/// Unlike LoadGroup, this excludes types used by any level. SelChanged has already reset
		/// the later levels, so in practice only the levels up to the calling group are excluded.
		/// </summary>
		private void LoadCombo(ref ComboBox combo)
		{
			combo.Items.Clear();
			foreach (var _hType in Enum.GetValues(typeof(SortRecs.HeaderType)))
			{
				var found = false;
				SortRecs.SortItem[] sortItems = SortRecs.SortItems;
				for (var j = 0; j < sortItems.Length; j++)
				{
					var sortItem = sortItems[j];
					if ((SortRecs.HeaderType)_hType != SortRecs.HeaderType.None && sortItem.type == (SortRecs.HeaderType)_hType)
					{
						found = true;
						break;
					}
				}
				if (!found)
				{
					combo.Items.Add(SortRecs.GetSortColumnName((SortRecs.HeaderType)_hType));
				}
			}
			// Setting the index raises SelectedIndexChanged for that combo, so SelChanged runs for
			// the next level as well.
			combo.SelectedIndex = (0);
		}

		private void SelChanged(int group)
		{
			if (!m_init || group >= m_sortGroup.Length)
			{
				return;
			}
			// Runs before the new selection is read, so a change at any level discards every level
			// below it.
			for (var i = group + 1; i < m_sortGroup.Length; i++)
			{
				SortRecs.SortItems[i].type = SortRecs.HeaderType.None;
				SortRecs.SortItems[i].order = SortRecs.SortOrder.None;
				if (i > group)
				{
					m_sortGroup[i].cb.Items.Clear();
					m_sortGroup[i].gp.Enabled = false;
				}
			}
			var sel = m_sortGroup[group].cb.SelectedIndex;
			// The code takes index 0 as clearing this level. Because the later levels were reset
			// above, they stay cleared.
			if (sel == 0)
			{
				SortRecs.SortItems[group].type = SortRecs.HeaderType.None;
				SortRecs.SortItems[group].order = SortRecs.SortOrder.None;
				return;
			}
			// Maps the displayed text back to a HeaderType, so the names from GetSortColumnName
			// must round-trip through GetHeaderTypeFromName.
			var name = (string)m_sortGroup[group].cb.Items[sel];
			var htype = GetHeaderTypeFromName(name);
			SortRecs.SortItems[group].type = htype;
			SortRecs.SortItems[group].order = (m_sortGroup[group].rbAsc.Checked) ? SortRecs.SortOrder.Ascending : 
				SortRecs.SortOrder.Descending;
			if (group >= m_sortGroup.Length - 1)
			{
				return;
			}
			m_sortGroup[group + 1].gp.Enabled = true;
			LoadCombo(ref m_sortGroup[group + 1].cb);
			// Checking Ascending may raise DirChanged for the new level, which then records
			// Ascending for it.
			m_sortGroup[group + 1].rbAsc.Checked = true;
		}

		public SortRecs.HeaderType GetHeaderTypeFromName(string name)
		{
			return SortRecs.GetHeaderTypeFromName(name);
		}

		private void cb1_SelectedIndexChanged(object sender, EventArgs e)
		{
			SelChanged(0);
		}

		private void cb2_SelectedIndexChanged(object sender, EventArgs e)
		{
			SelChanged(1);
		}

		private void cb3_SelectedIndexChanged(object sender, EventArgs e)
		{
			SelChanged(2);
		}

		private void cb4_SelectedIndexChanged(object sender, EventArgs e)
		{
			SelChanged(3);
		}

		/// <summary>
		/// A switch raises CheckedChanged on both radios, and both calls store the same value.
		/// </summary>
		private void DirChanged(int group)
		{
			if (m_init && group < m_sortGroup.Length)
			{
				SortRecs.SortItems[group].order = (m_sortGroup[group].rbAsc.Checked) ? SortRecs.SortOrder.Ascending :
					SortRecs.SortOrder.Descending;
			}
		}

		private void rbAsc1_CheckedChanged(object sender, EventArgs e)
		{
			DirChanged(0);
		}

		private void rbDesc1_CheckedChanged(object sender, EventArgs e)
		{
			DirChanged(0);
		}

		private void rbAsc2_CheckedChanged(object sender, EventArgs e)
		{
			DirChanged(1);
		}

		private void rbDesc2_CheckedChanged(object sender, EventArgs e)
		{
			DirChanged(1);
		}

		private void rbAsc3_CheckedChanged(object sender, EventArgs e)
		{
			DirChanged(2);
		}

		private void rbDesc3_CheckedChanged(object sender, EventArgs e)
		{
			DirChanged(2);
		}

		private void rbAsc4_CheckedChanged(object sender, EventArgs e)
		{
			DirChanged(3);
		}

		private void rbDesc4_CheckedChanged(object sender, EventArgs e)
		{
			DirChanged(3);
		}

		private void SortOptionsDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			LwHelp.ShowTopic(LwHelpTopic.SortOptions);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// gp2 to gp4 start disabled. The radios and combos are wired to the per-level handlers,
		/// and OK and Cancel carry DialogResult values that close the dialog.
		/// </summary>
		private void InitializeComponent()
		{
			this.gp1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.rbDesc1 = new System.Windows.Forms.RadioButton();
			this.rbAsc1 = new System.Windows.Forms.RadioButton();
			this.cb1 = new System.Windows.Forms.ComboBox();
			this.bOK = new DevComponents.DotNetBar.ButtonX();
			this.bCancel = new DevComponents.DotNetBar.ButtonX();
			this.rbDesc2 = new System.Windows.Forms.RadioButton();
			this.gp2 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.rbAsc2 = new System.Windows.Forms.RadioButton();
			this.cb2 = new System.Windows.Forms.ComboBox();
			this.rbDesc3 = new System.Windows.Forms.RadioButton();
			this.gp3 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.rbAsc3 = new System.Windows.Forms.RadioButton();
			this.cb3 = new System.Windows.Forms.ComboBox();
			this.rbDesc4 = new System.Windows.Forms.RadioButton();
			this.gp4 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.rbAsc4 = new System.Windows.Forms.RadioButton();
			this.cb4 = new System.Windows.Forms.ComboBox();
			this.gp1.SuspendLayout();
			this.gp2.SuspendLayout();
			this.gp3.SuspendLayout();
			this.gp4.SuspendLayout();
			this.SuspendLayout();
			// 
			// gp1
			// 
			this.gp1.CanvasColor = System.Drawing.SystemColors.Control;
			this.gp1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.gp1.Controls.Add(this.rbDesc1);
			this.gp1.Controls.Add(this.rbAsc1);
			this.gp1.Controls.Add(this.cb1);
			this.gp1.Location = new System.Drawing.Point(5, 10);
			this.gp1.Margin = new System.Windows.Forms.Padding(2);
			this.gp1.Name = "gp1";
			this.gp1.Size = new System.Drawing.Size(275, 62);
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
			this.gp1.StyleMouseDown.Class = "";
			this.gp1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gp1.StyleMouseOver.Class = "";
			this.gp1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gp1.TabIndex = 0;
			this.gp1.Text = "field1";
			// 
			// rbDesc1
			// 
			this.rbDesc1.AutoSize = true;
			this.rbDesc1.BackColor = System.Drawing.Color.Transparent;
			this.rbDesc1.Location = new System.Drawing.Point(161, 19);
			this.rbDesc1.Margin = new System.Windows.Forms.Padding(2);
			this.rbDesc1.Name = "rbDesc1";
			this.rbDesc1.Size = new System.Drawing.Size(80, 17);
			this.rbDesc1.TabIndex = 2;
			this.rbDesc1.TabStop = true;
			this.rbDesc1.Text = "descending";
			this.rbDesc1.UseVisualStyleBackColor = false;
			this.rbDesc1.CheckedChanged += new System.EventHandler(this.rbDesc1_CheckedChanged);
			// 
			// rbAsc1
			// 
			this.rbAsc1.AutoSize = true;
			this.rbAsc1.BackColor = System.Drawing.Color.Transparent;
			this.rbAsc1.Location = new System.Drawing.Point(161, 1);
			this.rbAsc1.Margin = new System.Windows.Forms.Padding(2);
			this.rbAsc1.Name = "rbAsc1";
			this.rbAsc1.Size = new System.Drawing.Size(74, 17);
			this.rbAsc1.TabIndex = 1;
			this.rbAsc1.TabStop = true;
			this.rbAsc1.Text = "ascending";
			this.rbAsc1.UseVisualStyleBackColor = false;
			this.rbAsc1.CheckedChanged += new System.EventHandler(this.rbAsc1_CheckedChanged);
			// 
			// cb1
			// 
			this.cb1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb1.FormattingEnabled = true;
			this.cb1.Location = new System.Drawing.Point(9, 8);
			this.cb1.Margin = new System.Windows.Forms.Padding(2);
			this.cb1.Name = "cb1";
			this.cb1.Size = new System.Drawing.Size(134, 21);
			this.cb1.TabIndex = 0;
			this.cb1.SelectedIndexChanged += new System.EventHandler(this.cb1_SelectedIndexChanged);
			// 
			// bOK
			// 
			this.bOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bOK.Location = new System.Drawing.Point(26, 281);
			this.bOK.Margin = new System.Windows.Forms.Padding(2);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(84, 24);
			this.bOK.TabIndex = 1;
			this.bOK.Text = "ok";
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// bCancel
			// 
			this.bCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(169, 281);
			this.bCancel.Margin = new System.Windows.Forms.Padding(2);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(84, 24);
			this.bCancel.TabIndex = 2;
			this.bCancel.Text = "cancel";
			// 
			// rbDesc2
			// 
			this.rbDesc2.AutoSize = true;
			this.rbDesc2.BackColor = System.Drawing.Color.Transparent;
			this.rbDesc2.Location = new System.Drawing.Point(161, 19);
			this.rbDesc2.Margin = new System.Windows.Forms.Padding(2);
			this.rbDesc2.Name = "rbDesc2";
			this.rbDesc2.Size = new System.Drawing.Size(80, 17);
			this.rbDesc2.TabIndex = 2;
			this.rbDesc2.TabStop = true;
			this.rbDesc2.Text = "descending";
			this.rbDesc2.UseVisualStyleBackColor = false;
			this.rbDesc2.CheckedChanged += new System.EventHandler(this.rbDesc2_CheckedChanged);
			// 
			// gp2
			// 
			this.gp2.CanvasColor = System.Drawing.SystemColors.Control;
			this.gp2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.gp2.Controls.Add(this.rbDesc2);
			this.gp2.Controls.Add(this.rbAsc2);
			this.gp2.Controls.Add(this.cb2);
			this.gp2.Enabled = false;
			this.gp2.Location = new System.Drawing.Point(5, 76);
			this.gp2.Margin = new System.Windows.Forms.Padding(2);
			this.gp2.Name = "gp2";
			this.gp2.Size = new System.Drawing.Size(275, 62);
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
			this.gp2.StyleMouseDown.Class = "";
			this.gp2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gp2.StyleMouseOver.Class = "";
			this.gp2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gp2.TabIndex = 3;
			this.gp2.Text = "field2";
			// 
			// rbAsc2
			// 
			this.rbAsc2.AutoSize = true;
			this.rbAsc2.BackColor = System.Drawing.Color.Transparent;
			this.rbAsc2.Location = new System.Drawing.Point(161, 1);
			this.rbAsc2.Margin = new System.Windows.Forms.Padding(2);
			this.rbAsc2.Name = "rbAsc2";
			this.rbAsc2.Size = new System.Drawing.Size(74, 17);
			this.rbAsc2.TabIndex = 1;
			this.rbAsc2.TabStop = true;
			this.rbAsc2.Text = "ascending";
			this.rbAsc2.UseVisualStyleBackColor = false;
			this.rbAsc2.CheckedChanged += new System.EventHandler(this.rbAsc2_CheckedChanged);
			// 
			// cb2
			// 
			this.cb2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb2.FormattingEnabled = true;
			this.cb2.Location = new System.Drawing.Point(9, 8);
			this.cb2.Margin = new System.Windows.Forms.Padding(2);
			this.cb2.Name = "cb2";
			this.cb2.Size = new System.Drawing.Size(134, 21);
			this.cb2.TabIndex = 0;
			this.cb2.SelectedIndexChanged += new System.EventHandler(this.cb2_SelectedIndexChanged);
			// 
			// rbDesc3
			// 
			this.rbDesc3.AutoSize = true;
			this.rbDesc3.BackColor = System.Drawing.Color.Transparent;
			this.rbDesc3.Location = new System.Drawing.Point(161, 19);
			this.rbDesc3.Margin = new System.Windows.Forms.Padding(2);
			this.rbDesc3.Name = "rbDesc3";
			this.rbDesc3.Size = new System.Drawing.Size(80, 17);
			this.rbDesc3.TabIndex = 2;
			this.rbDesc3.TabStop = true;
			this.rbDesc3.Text = "descending";
			this.rbDesc3.UseVisualStyleBackColor = false;
			this.rbDesc3.CheckedChanged += new System.EventHandler(this.rbDesc3_CheckedChanged);
			// 
			// gp3
			// 
			this.gp3.CanvasColor = System.Drawing.SystemColors.Control;
			this.gp3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.gp3.Controls.Add(this.rbDesc3);
			this.gp3.Controls.Add(this.rbAsc3);
			this.gp3.Controls.Add(this.cb3);
			this.gp3.Enabled = false;
			this.gp3.Location = new System.Drawing.Point(5, 144);
			this.gp3.Margin = new System.Windows.Forms.Padding(2);
			this.gp3.Name = "gp3";
			this.gp3.Size = new System.Drawing.Size(275, 62);
			this.gp3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gp3.Style.BackColorGradientAngle = 90;
			this.gp3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gp3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gp3.Style.BorderBottomWidth = 1;
			this.gp3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gp3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gp3.Style.BorderLeftWidth = 1;
			this.gp3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gp3.Style.BorderRightWidth = 1;
			this.gp3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gp3.Style.BorderTopWidth = 1;
			this.gp3.Style.Class = "";
			this.gp3.Style.CornerDiameter = 4;
			this.gp3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gp3.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gp3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gp3.StyleMouseDown.Class = "";
			this.gp3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gp3.StyleMouseOver.Class = "";
			this.gp3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gp3.TabIndex = 4;
			this.gp3.Text = "field3";
			// 
			// rbAsc3
			// 
			this.rbAsc3.AutoSize = true;
			this.rbAsc3.BackColor = System.Drawing.Color.Transparent;
			this.rbAsc3.Location = new System.Drawing.Point(161, 1);
			this.rbAsc3.Margin = new System.Windows.Forms.Padding(2);
			this.rbAsc3.Name = "rbAsc3";
			this.rbAsc3.Size = new System.Drawing.Size(74, 17);
			this.rbAsc3.TabIndex = 1;
			this.rbAsc3.TabStop = true;
			this.rbAsc3.Text = "ascending";
			this.rbAsc3.UseVisualStyleBackColor = false;
			this.rbAsc3.CheckedChanged += new System.EventHandler(this.rbAsc3_CheckedChanged);
			// 
			// cb3
			// 
			this.cb3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb3.FormattingEnabled = true;
			this.cb3.Location = new System.Drawing.Point(9, 8);
			this.cb3.Margin = new System.Windows.Forms.Padding(2);
			this.cb3.Name = "cb3";
			this.cb3.Size = new System.Drawing.Size(134, 21);
			this.cb3.TabIndex = 0;
			this.cb3.SelectedIndexChanged += new System.EventHandler(this.cb3_SelectedIndexChanged);
			// 
			// rbDesc4
			// 
			this.rbDesc4.AutoSize = true;
			this.rbDesc4.BackColor = System.Drawing.Color.Transparent;
			this.rbDesc4.Location = new System.Drawing.Point(161, 19);
			this.rbDesc4.Margin = new System.Windows.Forms.Padding(2);
			this.rbDesc4.Name = "rbDesc4";
			this.rbDesc4.Size = new System.Drawing.Size(80, 17);
			this.rbDesc4.TabIndex = 2;
			this.rbDesc4.TabStop = true;
			this.rbDesc4.Text = "descending";
			this.rbDesc4.UseVisualStyleBackColor = false;
			this.rbDesc4.CheckedChanged += new System.EventHandler(this.rbDesc4_CheckedChanged);
			// 
			// gp4
			// 
			this.gp4.CanvasColor = System.Drawing.SystemColors.Control;
			this.gp4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.gp4.Controls.Add(this.rbDesc4);
			this.gp4.Controls.Add(this.rbAsc4);
			this.gp4.Controls.Add(this.cb4);
			this.gp4.Enabled = false;
			this.gp4.Location = new System.Drawing.Point(5, 210);
			this.gp4.Margin = new System.Windows.Forms.Padding(2);
			this.gp4.Name = "gp4";
			this.gp4.Size = new System.Drawing.Size(275, 62);
			this.gp4.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gp4.Style.BackColorGradientAngle = 90;
			this.gp4.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gp4.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gp4.Style.BorderBottomWidth = 1;
			this.gp4.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gp4.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gp4.Style.BorderLeftWidth = 1;
			this.gp4.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gp4.Style.BorderRightWidth = 1;
			this.gp4.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gp4.Style.BorderTopWidth = 1;
			this.gp4.Style.Class = "";
			this.gp4.Style.CornerDiameter = 4;
			this.gp4.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gp4.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gp4.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gp4.StyleMouseDown.Class = "";
			this.gp4.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gp4.StyleMouseOver.Class = "";
			this.gp4.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gp4.TabIndex = 5;
			this.gp4.Text = "field4";
			// 
			// rbAsc4
			// 
			this.rbAsc4.AutoSize = true;
			this.rbAsc4.BackColor = System.Drawing.Color.Transparent;
			this.rbAsc4.Location = new System.Drawing.Point(161, 1);
			this.rbAsc4.Margin = new System.Windows.Forms.Padding(2);
			this.rbAsc4.Name = "rbAsc4";
			this.rbAsc4.Size = new System.Drawing.Size(74, 17);
			this.rbAsc4.TabIndex = 1;
			this.rbAsc4.TabStop = true;
			this.rbAsc4.Text = "ascending";
			this.rbAsc4.UseVisualStyleBackColor = false;
			this.rbAsc4.CheckedChanged += new System.EventHandler(this.rbAsc4_CheckedChanged);
			// 
			// cb4
			// 
			this.cb4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb4.FormattingEnabled = true;
			this.cb4.Location = new System.Drawing.Point(9, 8);
			this.cb4.Margin = new System.Windows.Forms.Padding(2);
			this.cb4.Name = "cb4";
			this.cb4.Size = new System.Drawing.Size(134, 21);
			this.cb4.TabIndex = 0;
			this.cb4.SelectedIndexChanged += new System.EventHandler(this.cb4_SelectedIndexChanged);
			// 
			// SortOptionsDialog
			// 
			this.AcceptButton = this.bOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(285, 314);
			this.Controls.Add(this.gp4);
			this.Controls.Add(this.gp3);
			this.Controls.Add(this.gp2);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.gp1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SortOptionsDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "sort";
			this.Load += new System.EventHandler(this.Sort_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SortOptionsDialog_HelpRequested);
			this.gp1.ResumeLayout(false);
			this.gp1.PerformLayout();
			this.gp2.ResumeLayout(false);
			this.gp2.PerformLayout();
			this.gp3.ResumeLayout(false);
			this.gp3.PerformLayout();
			this.gp4.ResumeLayout(false);
			this.gp4.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
