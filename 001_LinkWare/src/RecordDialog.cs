/*
 * Shows one record's properties in an editable form, or, in replace mode, as a read-only view that
 * steps through find matches. The caller sets RecTable, ResBrief, the find settings and,
 * optionally, both navigate delegates before the form loads. Record_Load fills the boxes through
 * SetFields and switches between edit and replace mode. In edit mode every text change re-runs
 * FieldsModified to enable OK, and OK or the navigate buttons write the boxes back through
 * SaveChanges. In replace mode FindNext and Replace walk the FindFuncs matches, and the outcome is
 * exposed through Modified, ReplaceAll, Canceled, FindAgain and FindPos.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using LinkWareData;
using TesterInterfaceBase;

namespace LinkWare
{
	public partial class RecordDialog : Form
	{
		/// <summary>
		/// Returns the brief for the row moved to. Only m_resultBrief is replaced afterwards;
		/// SetFields keeps reading m_rec, so the new row's values must be reachable through that
		/// same RecTbl.
		/// </summary>
		public delegate ResultBrief NavigateDelegate();
		/// <summary>
		/// Must be set before the form loads; only SetFields checks it for null, while
		/// FieldsModified, SaveChanges and UpdateNavigateButtons read it directly.
		/// </summary>
		private RecTbl m_rec;
		/// <summary>
		/// May be null; it decides whether the fiber end and length rows appear, and supplies
		/// fallback values when operator or cable type is left blank.
		/// </summary>
		private ResultBrief m_resultBrief;
		private string m_findText;
		private string m_replaceText;
		private FindFuncs.FindType m_findType;
		private bool m_replaceDialog;
		private bool m_findAgain;
		/// <summary>
		/// Character offset of the current match inside the box chosen by m_findType; starts at 0.
		/// </summary>
		private int m_findPos;
		/// <summary>
		/// Set true once a save or a replace has written to the record, even if the dialog is later
		/// cancelled.
		/// </summary>
		private bool m_modified;
		private bool m_replaceAll;
		private bool m_canceled;
		/// <summary>
		/// Once any navigation has saved, this stays true for the life of the dialog, keeping OK
		/// enabled after each later move.
		/// </summary>
		private bool m_savedAndNavigated;
		public NavigateDelegate NavigatePrev;
		public NavigateDelegate NavigateNext;

		public RecTbl RecTable
		{
			set { m_rec = value; }
		}

		public ResultBrief ResBrief
		{
			set { m_resultBrief = value; }
		}

		public string FindText
		{
			set { m_findText = value; }
		}

		public string ReplaceText
		{
			set { m_replaceText = value; }
		}

		public FindFuncs.FindType FindType
		{
			get { return m_findType; }
			set { m_findType = value; }
		}

		public bool ReplaceDialog
		{
			get { return m_replaceDialog; }
			set { m_replaceDialog = value; }
		}

		public bool FindAgain
		{
			get { return m_findAgain; }
			set { m_findAgain = value; }
		}

		public int FindPos
		{
			get { return m_findPos; }
			set { m_findPos = value; }
		}

		public bool Modified
		{
			get { return m_modified; }
		}

		public bool ReplaceAll
		{
			get { return m_replaceAll; }
		}

		public bool Canceled
		{
			get { return m_canceled; }
		}

		public RecordDialog()
		{
			m_findPos = 0;
			m_canceled = false;
			m_replaceAll = false;
			m_modified = false;
			m_findAgain = false;
			m_replaceDialog = false;
			InitializeComponent();
		}

		/// <summary>
		/// Runs after the caller's property setters, so ReplaceDialog and the delegates must be
		/// assigned before the form is shown.
		/// </summary>
		private void Record_Load(object sender, EventArgs e)
		{
			rbHorz.Text = TextLib.Txt.HOR_REC;
			rbBackbone.Text = TextLib.Txt.BACK_REC;
			lblId.Text = TextLib.Txt.REPORT_CABLE_ID_LABEL;
			lblOperator.Text = TextLib.Txt.OPERATOR;
			lblCableType.Text = TextLib.Txt.CABLE_TYPE_LABEL_2_PNT.Replace(":", "");
			lblFaceplateConfig.Text = TextLib.Txt.FACEPLATE;
			lblLinks.Text = TextLib.Txt.LINKS;
			lblPathway.Text = TextLib.Txt.PATHWAY;
			lblUser.Text = TextLib.Txt.USER;
			lblServiceRec.Text = TextLib.Txt.SERVICE_REC;
			lblNotes.Text = TextLib.Txt.NOTES;
			lblFiberEnd1.Text = TextLib.Txt.FIBER_END1;
			lblFiberEnd2.Text = TextLib.Txt.FIBER_END2;

			// The length label carries the unit text; SaveChanges checks that this label is
			// non-empty before saving a length.
			lblLength.Text = UnitMgr.LengthUnitsParensString();

			tbId.MaxLength = 60;
			tbOperator.MaxLength = 27;
			tbCableType.MaxLength = 25;
			tbOutletLocation.MaxLength = 50;
			tbOutletType.MaxLength = 50;
			tbOutletId.MaxLength = 50;
			tbFaceplateConfig.MaxLength = 100;
			tbLinks.MaxLength = 100;
			tbPathway.MaxLength = 100;
			tbUser.MaxLength = 100;
			tbServiceRec.MaxLength = 100;
			tbNotes.MaxLength = 512;
			tbLength.MaxLength = 8;
			tbFiberEnd1.MaxLength = tbFiberEnd2.MaxLength = 30;

			// SetFields fires the TextChanged handlers and the radio handler, so labels and OK
			// state are settled before the mode-specific setup below.
			SetFields();

			if (m_replaceDialog)
			{	//Change for Replace Dialog box
				Text = TextLib.Txt.REPLACE;
				bFindNext.Text = TextLib.Txt.FIND_NEXT;
				bReplace.Text = TextLib.Txt.REPLACE;
				bOK.Text = TextLib.Txt.REPLACE_ALL;
				// Change for Replace Dialog box - make fields read-only
				rbHorz.Visible = rbBackbone.Visible = false;
				tbId.ReadOnly = true;
				tbOperator.ReadOnly = true;
				tbCableType.ReadOnly = true;
				tbLength.ReadOnly = true;
				tbOutletLocation.ReadOnly = true;
				tbOutletType.ReadOnly = true;
				tbOutletId.ReadOnly = true;
				tbFaceplateConfig.ReadOnly = true;
				tbLinks.ReadOnly = true;
				tbPathway.ReadOnly = true;
				tbServiceRec.ReadOnly = true;
				tbUser.ReadOnly = true;
				tbFiberEnd1.ReadOnly = true;
				tbFiberEnd2.ReadOnly = true;
				tbNotes.ReadOnly = true;
				groupBoxNavigate.Visible = false;
			}
			else
			{
				Text = TextLib.Txt.REPORT_PROP;
				bFindNext.Visible = false;
				bReplace.Visible = false;
				bOK.Text = TextLib.Txt.OK;
				bOK.Enabled = false;
				// Navigation is offered only when both delegates are supplied.
				groupBoxNavigate.Visible = (NavigateNext != null && NavigatePrev != null);
				groupBoxNavigate.Text = TextLib.Txt.UPDATE_AND_ADVANCE;
				UpdateNavigateButtons();
			}
			bCancel.Text = TextLib.Txt.CANCEL;
			SelectFindText();
		}

		private void SetFields()
		{
			if (m_rec == null)
			{
				return;
			}
			// Checking a radio raises RecTypeChanged, which shows or hides the horizontal-only
			// rows and relabels the outlet fields.
			if (m_rec.horzRec)
			{
				rbHorz.Checked = true;
			}
			else
			{
				rbBackbone.Checked = true;
			}
			tbId.Text = m_rec.cableId;
			tbOperator.Text = m_rec.operatorName;
			tbCableType.Text = m_rec.cableType;
			tbOutletLocation.Text = m_rec.outletLocation;
			tbOutletType.Text = m_rec.outletType;
			tbOutletId.Text = m_rec.outletId;
			tbFaceplateConfig.Text = m_rec.faceplate;
			tbLinks.Text = m_rec.links;
			tbPathway.Text = m_rec.pathways;
			tbUser.Text = m_rec.user;
			tbServiceRec.Text = m_rec.service;
			tbNotes.Text = m_rec.notes;

			bool isFiber = m_resultBrief != null && m_resultBrief.IsFiber();
			lblFiberEnd1.Visible = tbFiberEnd1.Visible = isFiber;
			lblFiberEnd2.Visible = tbFiberEnd2.Visible = isFiber;
			tbFiberEnd1.Text = isFiber ? m_resultBrief.GetEndName(true) : "";
			tbFiberEnd2.Text = isFiber ? m_resultBrief.GetEndName(false) : "";

			// When length entry is not allowed the box is hidden and emptied, so FieldsModified
			// and SaveChanges skip it.
			bool enterLength = ManualEnteredLength.Allowed(m_rec, m_resultBrief);
			lblLength.Visible = tbLength.Visible = enterLength;
			tbLength.Text = enterLength ? ManualEnteredLength.Text(m_rec) : "";
		}

		/// <summary>
		/// Compares each box with its stored value and returns true at the first difference. Fiber
		/// ends are compared with the brief's current names, and length only while its box is
		/// visible. Typing "A" into an unchanged box and deleting it again yields false, so OK
		/// turns off again.
		/// </summary>
		private bool FieldsModified
		{
			get
			{
				if (rbHorz.Checked != m_rec.horzRec)
				{
					return true;
				}
				if (tbId.Text != m_rec.cableId)
				{
					return true;
				}
				if (tbOperator.Text != m_rec.operatorName)
				{
					return true;
				}
				if (tbCableType.Text != m_rec.cableType)
				{
					return true;
				}
				if (tbOutletLocation.Text != m_rec.outletLocation)
				{
					return true;
				}
				if (tbOutletType.Text != m_rec.outletType)
				{
					return true;
				}
				if (tbOutletId.Text != m_rec.outletId)
				{
					return true;
				}
				if (tbFaceplateConfig.Text != m_rec.faceplate)
				{
					return true;
				}
				if (tbLinks.Text != m_rec.links)
				{
					return true;
				}
				if (tbPathway.Text != m_rec.pathways)
				{
					return true;
				}

				if (tbUser.Text != m_rec.user)
				{
					return true;
				}
				if (tbServiceRec.Text != m_rec.service)
				{
					return true;
				}

				if (m_resultBrief != null && m_resultBrief.IsFiber())
				{
					string fibEnd1 = m_resultBrief.GetEndName(true);
					string fibEnd2 = m_resultBrief.GetEndName(false);

					if (tbFiberEnd1.Text != fibEnd1)
					{
						return true;
					}
					if (tbFiberEnd2.Text != fibEnd2)
					{
						return true;
					}
				}
				if (tbLength.Visible && tbLength.Text != ManualEnteredLength.Text(m_rec))
				{
					return true;
				}
				if (tbNotes.Text != m_rec.notes)
					return true;

				return false;
			}
		}

		/// <summary>
		/// Maps the find type to its text box; any type without a case leaves tb null and nothing
		/// is selected. With m_findPos 4 and find text "abc", characters 4 to 6 are selected.
		/// </summary>
		private void SelectFindText()
		{
			TextBox tb = null;
			switch (m_findType)
			{
				case FindFuncs.FindType.CableID:
					tb = tbId;
					break;
				case FindFuncs.FindType.CableType:
					tb = tbCableType;
					break;
				case FindFuncs.FindType.Operator:
					tb = tbOperator;
					break;
				case FindFuncs.FindType.OutLocation:
					tb = tbOutletLocation;
					break;
				case FindFuncs.FindType.OutType:
					tb = tbOutletType;
					break;
				case FindFuncs.FindType.OutID:
					tb = tbOutletId;
					break;
				case FindFuncs.FindType.Faceplate:
					tb = tbFaceplateConfig;
					break;
				case FindFuncs.FindType.ServiceRec:
					tb = tbServiceRec;
					break;
				case FindFuncs.FindType.Pathway:
					tb = tbPathway;
					break;
				case FindFuncs.FindType.Links:
					tb = tbLinks;
					break;
				case FindFuncs.FindType.User:
					tb = tbUser;
					break;
				case FindFuncs.FindType.FiberEnd1:
					tb = tbFiberEnd1;
					break;
				case FindFuncs.FindType.FiberEnd2:
					tb = tbFiberEnd2;
					break;
				case FindFuncs.FindType.Notes:
					tb = tbNotes;
					break;
           }
			if (tb != null && string.IsNullOrEmpty(m_findText) == false)
			{
				tb.Select();
				tb.SelectionStart = m_findPos;
				tb.SelectionLength = m_findText.Length;
				tb.ScrollToCaret();
			}
		}

		/// <summary>
		/// Wired to both radios, so it runs twice per switch; it reads only rbHorz, so both runs
		/// give the same result.
		/// </summary>
		private void RecTypeChanged(object sender, System.EventArgs e)
		{
			bool visible = rbHorz.Checked;
			lblFaceplateConfig.Visible = tbFaceplateConfig.Visible = visible;
			lblLinks.Visible = tbLinks.Visible = visible;
			lblPathway.Visible = tbPathway.Visible = visible;
			lblUser.Visible = tbUser.Visible = visible;
			if (visible)
			{
				lblOutletLocation.Text = TextLib.Txt.OUTLET_LOC;
				lblOutletType.Text = TextLib.Txt.OUTLET_TYPE;
				lblOutletId.Text = TextLib.Txt.OUTLET_ID;
			}
			else
			{
				lblOutletLocation.Text = TextLib.Txt.FAREND_LOC;
				lblOutletType.Text = TextLib.Txt.FAREND_TYPE;
				lblOutletId.Text = TextLib.Txt.FAREND_ID;
			}
		}

		/// <summary>
		/// bOK carries DialogResult.OK, so the form closes after this handler. In replace mode the
		/// button means replace all and only raises the flag.
		/// </summary>
		private void bOK_Click(object sender, System.EventArgs e)
		{
			if (m_replaceDialog)
			{
				m_replaceAll = true;
				return;
			}
			if (FieldsModified)
			{
				SaveChanges();
			}
		}

		/// <summary>
		/// Edit and Update bracket every write to the record. A blank cable id keeps the stored id.
		/// </summary>
		private void SaveChanges()
		{
			m_rec.Edit();
			if (tbId.Text != "")
			{
				m_rec.SetCableId(tbId.Text);
				if (!MySettings.DontShowCblIdRenameNewFeature)
				{
					MessageBoxCheck msg = new MessageBoxCheck(TextLib.Txt.CABLEID_RENAME_DESCRIBE, TextLib.Txt.DONT_DISP_MSG_AGAIN)
					{
						Title = TextLib.Txt.CABLEID_RENAME_NEW_FEATURE,
						ShowCheck = true,
						OkOnly = true,
					};
					msg.ShowDialog();
					if (msg.Checked)
					{
						MySettings.DontShowCblIdRenameNewFeature = true;
					}
				}
			}

			// A blank operator with a brief present clears the brief's override and restores the
			// brief's own operator.
			if (tbOperator.Text != "" || m_resultBrief == null)
			{
				m_rec.operatorName = tbOperator.Text;
			}
			else
			{
				m_resultBrief.OperatorModified = "";
				m_rec.operatorName = m_resultBrief.Operator;
				m_rec.UpdateBrief(m_resultBrief);
			}

			// Same fallback for cable type; the brief is refreshed here only if a later step sets
			// updateBrief.
			if (tbCableType.Text != "" || m_resultBrief == null)
			{
				m_rec.cableType = tbCableType.Text;
			}
			else
			{
				m_resultBrief.CableTypeModified = "";
				m_rec.cableType = m_resultBrief.CableType;
			}

			bool updateBrief = false;
			// ManualEnteredLength.Update returning true means the brief changed and must be pushed
			// back into the record.
			if (lblLength.Text != "" && tbLength.Visible)
			{
				if (ManualEnteredLength.Update(tbLength.Text, m_rec, m_resultBrief))
				{
					updateBrief = true;
				}
			}
			m_rec.outletLocation = tbOutletLocation.Text;
			m_rec.outletType = tbOutletType.Text;
			m_rec.outletId = tbOutletId.Text;
			m_rec.faceplate = tbFaceplateConfig.Text;
			m_rec.links = tbLinks.Text;
			m_rec.pathways = tbPathway.Text;
			m_rec.user = tbUser.Text;
			m_rec.service = tbServiceRec.Text;
			m_rec.notes = tbNotes.Text;
			m_rec.horzRec = rbHorz.Checked;

			if (m_resultBrief != null && m_resultBrief.IsFiber())
			{
				string fibEnd1 = m_resultBrief.GetEndName(true);
				string fibEnd2 = m_resultBrief.GetEndName(false);

				// Both end names are written whenever either differs from the brief.
				if (tbFiberEnd1.Text != fibEnd1 || tbFiberEnd2.Text != fibEnd2)
				{
					m_resultBrief.SetEndName(tbFiberEnd1.Text, true);
					m_resultBrief.SetEndName(tbFiberEnd2.Text, false);
					updateBrief = true;
				}
			}
			if (updateBrief)
			{
				m_rec.UpdateBrief(m_resultBrief);
			}

			m_rec.Update();
			m_modified = true;
		}

		/// <summary>
		/// Starts one past the current match, so a match at offset 4 resumes the search from 5.
		/// When FindFuncs returns None, the offset resets to 0, FindAgain is raised and the dialog
		/// closes.
		/// </summary>
		private void FindNext()
		{
			m_findPos++;	//Increment by 1 to start searching from pos + 1
			m_findType = FindFuncs.Find(m_rec, m_resultBrief, m_findType, ref m_findPos);
			if (m_findType == FindFuncs.FindType.None)	//No more items, close dialog
			{
				m_findPos = 0;	//Reset for next use
				m_findAgain = true;
				this.Close();
			}
			else //select item if not replace all
			{
				if (m_replaceAll == false)
				{
					SelectFindText();
				}
			}
		}

		/// <summary>
		/// Rewrites the current match, refreshes the boxes unless replace all is running, then
		/// moves to the next match.
		/// </summary>
		public void Replace()
		{
			m_modified = true;
			FindFuncs.Replace(m_rec, m_resultBrief, m_findType, ref m_findPos);
			if (!m_replaceAll)
			{
				SetFields();
			}
			FindNext();
		}

		/// <summary>
		/// F3 repeats the search only when find text was supplied; returning false lets the key
		/// continue through normal processing.
		/// </summary>
		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
		{
			if (keyData == Keys.F3)		//Find Again
			{
				if (m_findText != null)
				{
					FindNext();
				}
			}
			return false;
		}

		private void bFindNext_Click(object sender, System.EventArgs e)
		{
			FindNext();
		}

		private void bReplace_Click(object sender, System.EventArgs e)
		{
			Replace();
		}

		/// <summary>
		/// bCancel is also the form's CancelButton, so Escape sets this flag too; closing from the
		/// title bar does not.
		/// </summary>
		private void bCancel_Click(object sender, System.EventArgs e)
		{
			m_canceled = true;
		}

		private void RecordDialog_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			LwHelp.ShowTopic(LwHelpTopic.RecPropMulti);
		}


		/// <summary>
		/// Saves before moving; Cancel and the control box are then disabled because the earlier
		/// record is already written. A missing delegate leaves the brief null.
		/// </summary>
		private void btnSaveAndNext_Click(object sender, EventArgs e)
		{
			if (FieldsModified)
			{
				SaveChanges();
				m_savedAndNavigated = true;
				bCancel.Enabled = false;
				ControlBox = false;
			}
			m_resultBrief = NavigateNext?.Invoke();
			SetFields();
			UpdateNavigateButtons();
			// Set last because the TextChanged handlers fired by SetFields also write bOK.Enabled.
			bOK.Enabled = m_savedAndNavigated;
		}

		private void btnSaveAndPrevious_Click(object sender, EventArgs e)
		{
			if (FieldsModified)
			{
				SaveChanges();
				m_savedAndNavigated = true;
				bCancel.Enabled = false;
				ControlBox = false;
			}
			m_resultBrief = NavigatePrev?.Invoke();
			SetFields();
			UpdateNavigateButtons();
			bOK.Enabled = m_savedAndNavigated;
		}

		/// <summary>
		/// RowPos counts from 1; with RowCount 1 both images show their disabled state.
		/// </summary>
		private void UpdateNavigateButtons()
		{
			if (m_rec.RowPos == 1)
			{
				btnSaveAndPrevious.BackgroundImage = Properties.Resources.previous_disabled;
			}
			else
			{
				btnSaveAndPrevious.BackgroundImage = Properties.Resources.previous_enabled;
			}

			if (m_rec.RowPos == m_rec.RowCount)
			{
				btnSaveAndNext.BackgroundImage = Properties.Resources.next_disabled;
			}
			else
			{
				btnSaveAndNext.BackgroundImage = Properties.Resources.next_enabled;
			}
		}

		/// <summary>
		/// Every box handler below recomputes the full comparison, so OK reflects all fields, not
		/// just the one edited.
		/// </summary>
		private void tbId_TextChanged(object sender, System.EventArgs e)
		{
			bOK.Enabled = FieldsModified;
		}

		private void tbOperator_TextChanged(object sender, System.EventArgs e)
		{
			bOK.Enabled = FieldsModified;
		}

		private void tbCableType_TextChanged(object sender, System.EventArgs e)
		{
			bOK.Enabled = FieldsModified;
		}

		private void tbLength_TextChanged(object sender, System.EventArgs e)
		{
			bOK.Enabled = FieldsModified;
		}

		private void tbOutletLocation_TextChanged(object sender, System.EventArgs e)
		{
			bOK.Enabled = FieldsModified;
		}

		private void tbOutletType_TextChanged(object sender, System.EventArgs e)
		{
			bOK.Enabled = FieldsModified;
		}

		private void tbOutletId_TextChanged(object sender, System.EventArgs e)
		{
			bOK.Enabled = FieldsModified;
		}

		private void tbFaceplateConfig_TextChanged(object sender, System.EventArgs e)
		{
			bOK.Enabled = FieldsModified;
		}

		private void tbLinks_TextChanged(object sender, System.EventArgs e)
		{
			bOK.Enabled = FieldsModified;
		}

		private void tbPathway_TextChanged(object sender, System.EventArgs e)
		{
			bOK.Enabled = FieldsModified;
		}

		private void tbUser_TextChanged(object sender, System.EventArgs e)
		{
			bOK.Enabled = FieldsModified;
		}

		private void tbServiceRec_TextChanged(object sender, System.EventArgs e)
		{
			bOK.Enabled = FieldsModified;
		}

		private void tbFiberEnd1_TextChanged(object sender, System.EventArgs e)
		{
			bOK.Enabled = FieldsModified;
		}

		private void tbFiberEnd2_TextChanged(object sender, System.EventArgs e)
		{
			bOK.Enabled = FieldsModified;
		}

		private void tbNotes_TextChanged(object sender, System.EventArgs e)
		{
			bOK.Enabled = FieldsModified;
		}
	}
}
