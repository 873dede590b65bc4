/*
 * Shows and edits one room record held in a Tbl606 table. The caller sets Node and T606, then
 * shows the dialog. On load, the table is looked up by the node's Tag and the name, notes and
 * field1 to field10 columns fill the text boxes, with labels taken from TextLib. Pressing OK
 * writes every box back into the same record; Cancel writes nothing.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.AdvTree;

using SQLiteSpace;
using LinkWareData;
using Svg;
using Svg.Transforms;

namespace LinkWare
{
	/// <summary>
	/// room properties dialog.
	/// </summary>
	public partial class RoomDialog : Form
	{
		Node m_node;
		Tbl606 m_606;
		private Label lblFirestopInfo;
		private TextBox tbFirestopInfo;
		private Label lblFirestopId;
		private TextBox tbFirestopId;
		private Label lblType;
		private TextBox tbType;
		private Label lblRoomNum;
		private TextBox tbRoomNum;

		/// <summary>
		/// Write-only setters; both must be assigned before the dialog is shown, because Room_Load
		/// reads them.
		/// </summary>
		public Node Node { set { m_node = value; } }
		public Tbl606 T606	{ set { m_606 = value; } }

		public RoomDialog()
		{
			//
			// required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// load data.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Room_Load(object sender, EventArgs e)
		{
			// If either is missing, the dialog closes at once without reading the table, so
			// bOK_Click cannot run against a null table.
			if(m_node == null || m_606 == null)
			{
				Close();
				return;
			}

			// The cast throws unless Tag holds a boxed int.
			m_606.FindNode((int)m_node.Tag);
			
			lblId.Text = TextLib.Txt.ID;
			lblNotes.Text = TextLib.Txt.NOTES;
			lblKeyCard.Text = TextLib.Txt.ACCESS_CARD;
			lblContact.Text = TextLib.Txt.CONTACT;
			lblAccess.Text = TextLib.Txt.ACCESS_HOURS;
			lblEnviroInfo.Text = TextLib.Txt.ENVIRO_INFO;
			lblTgbId.Text = TextLib.Txt.TGB_ID_2;
			lblTgbInfo.Text = TextLib.Txt.TGB_INFO;
			lblRoomNum.Text = TextLib.Txt.ROOM_NUM;
			lblType.Text = TextLib.Txt.TYPE;
			lblFirestopId.Text = TextLib.Txt.FIRESTOP_ID;
			lblFirestopInfo.Text = TextLib.Txt.FIRESTOP_INFO;
			
			// Each box pairs with one column, and bOK_Click must use the same pairing. MaxLength
			// is set after Text, and it limits only what is typed afterwards, so a longer stored
			// value stays whole.
			tbId.Text = m_606.name;
			tbId.MaxLength = 50;
			tbNotes.Text = m_606.notes;
			tbNotes.MaxLength = 512;
			tbKeyCard.Text = m_606.field1;
			tbKeyCard.MaxLength = 50;
			tbContact.Text = m_606.field2;
			tbContact.MaxLength = 50;
			tbAccess.Text = m_606.field3;
			tbAccess.MaxLength = 50;
			tbEnviroInfo.Text = m_606.field4;
			tbEnviroInfo.MaxLength = 50;
			tbTgbId.Text = m_606.field5;
			tbTgbId.MaxLength = 50;
			tbTgbInfo.Text = m_606.field6;
			tbTgbInfo.MaxLength = 50;
			tbRoomNum.Text = m_606.field7;
			tbRoomNum.MaxLength = 50;
			tbType.Text = m_606.field8;
			tbType.MaxLength = 50;
			tbFirestopId.Text = m_606.field9;
			tbFirestopId.MaxLength = 50;
			tbFirestopInfo.Text = m_606.field10;
			tbFirestopInfo.MaxLength = 50;

			Text = TextLib.Txt.ROOM_PROP;
			bOK.Text = TextLib.Txt.OK;
			bCancel.Text = TextLib.Txt.CANCEL;
		}

		/// <summary>
		/// update data.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void bOK_Click(object sender, System.EventArgs e)
		{
			// Edit comes before the column assignments and Update after them.
			m_606.Edit();
			m_606.name = tbId.Text;
			m_606.notes = tbNotes.Text;
			m_606.field1 = tbKeyCard.Text;
			m_606.field2 = tbContact.Text;
			m_606.field3 = tbAccess.Text;
			m_606.field4 = tbEnviroInfo.Text;
			m_606.field5 = tbTgbId.Text;
			m_606.field6 = tbTgbInfo.Text;
			m_606.field7 = tbRoomNum.Text;
			m_606.field8 = tbType.Text;
			m_606.field9 = tbFirestopId.Text;
			m_606.field10 = tbFirestopInfo.Text;
			m_606.Update();
		}

		private void RoomDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			LwHelp.ShowTopic(LwHelpTopic.RoomProp);
		}

	}
}
