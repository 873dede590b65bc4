/*
 * Moves limit data between an attached Dtx tester and local files. The three radio buttons pick
 * the kind of limit: test limits, cable types or custom. That choice sets the LimitType, the file
 * extension and the MySettings folder used by the upload and revert handlers. Each button handler
 * selects an attached tester, connects, gets its utility object, does one transfer and then
 * disconnects. If any of those steps yields null, the click does nothing. SetBusy brackets each
 * tester call, and the download button is kept enabled only for custom limits.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using TextLib;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using LinkWareData;

namespace LinkWare
{
    public partial class DtxLimitsDialog : Form
    {
        public DtxLimitsDialog() { InitializeComponent(); }

        // set the texts
        private void DtxLimits_Load(object sender, EventArgs e)
        {
            // The designer's placeholder texts are replaced with localized Txt strings before the
            // form is first shown.
            this.Text = Txt.MOD_LIMITS;
            rbLimit.Text = Txt.SPEC_FILE;
            rbCables.Text = Txt.CBL_FILE;
            rbCustom.Text = Txt.CUST_FILE;
            bToDTX.Text = Txt.TO_ULU;
            bFromDTX.Text = Txt.FROM_ULU;
            bRevert.Text = Txt.REVERT;
        }

        // click on a radio button
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            // When no button is checked yet, this is true, but bFromDTX_Click then still does
            // nothing because it acts only on rbCustom.
            bFromDTX.Enabled = ! rbLimit.Checked && ! rbCables.Checked;
        }

        // busy indicator
        private void SetBusy(bool busy)
        {
            // Shows a wait cursor and disables every input while a tester call blocks the UI
            // thread.
            if (busy)
            {
                this.Cursor = Cursors.WaitCursor;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
            bToDTX.Enabled = bRevert.Enabled = ! busy;
            // Repeats the rule from rb_CheckedChanged, so leaving the busy state re-enables
            // download only for custom limits.
            bFromDTX.Enabled = !rbLimit.Checked && !rbCables.Checked && !busy;
            rbLimit.Enabled = rbCables.Enabled = rbCustom.Enabled = !busy;
            // Lets the cursor and enabled states repaint before the blocking tester call that
            // follows.
            Application.DoEvents();
        }

        // download from ULU
        private void bFromDTX_Click(object sender, EventArgs e)
        {
            if (rbCustom.Checked)
            {
                // Each step depends on the previous one; a cancelled tester selection or failed
                // connection leaves utility null and skips everything below.
                TesterConnectInfo ci = TesterSelect.SelectAttachedTester(ResultPlatform.Dtx, TesterType.Both);
                ITester tester = ci != null ? TesterManager.ConnectToTester(ci) : null;
                ITesterUtility utility = tester != null ? tester.GetTesterUtilities() : null;
                if (utility != null)
                {
                    SaveFileDialog dlg =new SaveFileDialog();
                    dlg.InitialDirectory = MySettings.DtxCustomPath;
                    dlg.Filter = String.Format("{0} (*.custom)|*.custom",Txt.CUST_FILE);
                    if( dlg.ShowDialog() == DialogResult.OK)
                    {
                        SetBusy(true);
                        // The folder is remembered as soon as the user confirms, even if the
                        // tester then returns no data.
                        MySettings.DtxCustomPath = Path.GetDirectoryName(dlg.FileName);
                        byte[] data = utility.RetrieveLimit(LimitType.Custom);
                        // A null or empty reply creates no file and shows no message.
                        if( data != null && data.Length > 0 )
                        {
                          // FileMode.Create overwrites an existing file of the same name.
                          FileStream fs = new FileStream(dlg.FileName,FileMode.Create,FileAccess.Write);
                          fs.Write(data,0,data.Length);
                          fs.Close();
                          fs.Dispose();
                        }
                        SetBusy(false);
                    }
                    dlg.Dispose();
                    // The tester is disconnected whether the user saved or cancelled the file
                    // dialog.
                    tester.Disconnect();
                }
            }
        }

        // upload to DTX
        private void bToDTX_Click(object sender, EventArgs e)
        {
            // These defaults apply when test limits is checked and also when no button is checked.
            LimitType type = LimitType.TestLimit;
            String typeName = Txt.SPEC_FILE;
            String fileExt  = "limits";
            String initDir  = MySettings.DtxLimitsPath;

            if( rbCables.Checked)
            {
                type = LimitType.CableType;
                typeName = Txt.CBL_FILE;
                fileExt = "cables";
                initDir  = MySettings.DtxCablesPath;
            }
            else if( rbCustom.Checked)
            {
                type = LimitType.Custom;
                typeName = Txt.CUST_FILE;
                fileExt = "custom";
                initDir  = MySettings.DtxCustomPath;
            }

            TesterConnectInfo ci = TesterSelect.SelectAttachedTester(ResultPlatform.Dtx, TesterType.Both);
            ITester tester = ci != null ? TesterManager.ConnectToTester(ci) : null;
            ITesterUtility utility = tester != null ? tester.GetTesterUtilities() : null;
            if (utility != null)
            {
                OpenFileDialog dlg =new OpenFileDialog();
                dlg.InitialDirectory = initDir;
                // For example, with rbCables checked the filter becomes "<CBL_FILE text>
                // (*.cables)|*.cables".
                dlg.Filter = String.Format("{0} (*.{1})|*.{1}",typeName,fileExt);
                if( dlg.ShowDialog() == DialogResult.OK)
                {
                    // Saves the folder back into the setting that matches the type, so the next
                    // dialog for that kind opens there.
                    if( type == LimitType.TestLimit)
                    {
                        MySettings.DtxLimitsPath = Path.GetDirectoryName(dlg.FileName);
                    }
                    else if( type == LimitType.CableType)
                    {
                        MySettings.DtxCablesPath = Path.GetDirectoryName(dlg.FileName);
                    }
                    else 
                    {
                        MySettings.DtxCustomPath = Path.GetDirectoryName(dlg.FileName);
                    }
                    FileStream fs = new FileStream(dlg.FileName, FileMode.Open, FileAccess.Read);
                    // An empty file sends nothing and shows no message.
                    if( fs.Length > 0)
                    {
                        byte[] data = new byte[fs.Length];
                        fs.Read(data,0,(int)fs.Length);
                        fs.Close();
                        fs.Dispose();
                        // Busy state covers only the tester call, not the local file read.
                        SetBusy(true);
                        UpdateStat stat = utility.UpdateLimit(type,data);
                        SetBusy(false);
                        // Any status other than these three is reported as success.
                        if( stat == UpdateStat.BadFile)
                        {
                            MyMessageBox.Show(Txt.BAD_DATA_FILE);
                        }
                        else if (stat == UpdateStat.TooNew)
                        {
                            MyMessageBox.Show(Txt.TSTR_NEEDS_UPDATE);
                        }
                        else if (stat == UpdateStat.GeneralFailure)
                        {
                            MyMessageBox.Show(Txt.COMMUNICATE_PROB);
                        }
                        else
                        {
                            MyMessageBox.Show(Txt.SUCCESS);
                        }
                    }
                }
                dlg.Dispose();
                tester.Disconnect();
            }
        }

        // revert limits
        private void bRevert_Click(object sender, EventArgs e)
        {
            // Uses the same selection rules as bToDTX_Click but needs no file.
            LimitType type = LimitType.TestLimit;
            String typeName = Txt.SPEC_FILE;

            if( rbCables.Checked)
            {
                type = LimitType.CableType;
                typeName = Txt.CBL_FILE;
            }
            else if( rbCustom.Checked)
            {
                type = LimitType.Custom;
                typeName = Txt.CUST_FILE;
            }

            TesterConnectInfo ci = TesterSelect.SelectAttachedTester(ResultPlatform.Dtx, TesterType.Both);
            ITester tester = ci != null ? TesterManager.ConnectToTester(ci) : null;
            ITesterUtility utility = tester != null ? tester.GetTesterUtilities() : null;

            // The connection is made before the question, and the tester is disconnected even if
            // the user answers No.
            if (utility != null)
            {
                // typeName is passed as the format argument of REVERT_ASK.
                if (MyMessageBox.Show(String.Format(Txt.REVERT_ASK, typeName),LinkWareApp.Name,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SetBusy(true);
                    utility.RevertLimit( type);
                    SetBusy(false);
                }
                tester.Disconnect();
            }
        }

        /// <summary>
        /// F1 opens the help topic for Dtx limits.
        /// </summary>
        private void DtxLimitsDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            LwHelp.ShowTopic(LwHelpTopic.LimitsDtx);
        }
    }
}
