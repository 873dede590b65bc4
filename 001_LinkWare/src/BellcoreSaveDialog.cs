/*
 * A dialog that saves up to three wavelength traces of one test's plot data as .sor files in a
 * chosen folder. On load it builds a file name per wavelength from the record's cable ID and hides
 * rows whose wavelength is not valid. Each checkbox enables its name box and the OK button. On OK
 * it checks the folder and completes each name with .sor. It asks before overwriting, writes each
 * checked trace through BellcoreOutput, then saves the folder to settings and closes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

using TesterInterfaceBase;
using TextLib;

namespace LinkWare {
    /// <summary>
    /// Summary description for BellcoreSaveDialog.
    /// </summary>
    public partial class BellcoreSaveDialog : System.Windows.Forms.Form {
        /// <summary>
        /// Kept from the constructor and passed to each BellcoreOutput built in bOK_Click;
        /// m_plotData also supplies the wavelengths.
        /// </summary>
        TesterInterfaceBase.OtdrPlotData m_plotData;
        TesterInterfaceBase.TestRecord m_testRec;
        TesterInterfaceBase.ResultTest m_resTest;

        public BellcoreSaveDialog(TesterInterfaceBase.OtdrPlotData plotData,
            TesterInterfaceBase.TestRecord testRec,
            TesterInterfaceBase.ResultTest resTest) {
            m_plotData = plotData;
            m_testRec = testRec;
            m_resTest = resTest;

            InitializeComponent();
        }

        private void BellcoreSaveDialog_Load(object sender, EventArgs e) {
            Text = Txt.SAVE_BELCORE;
            lblPath.Text = Txt.FILE_PATH;

            bOK.Text = Txt.OK;
            bCancel.Text = Txt.CANCEL;
            bPath.Tooltip = Txt.FILE_PATH;
            tbPath.Text = MySettings.BellcorePath;

            // With no metadata, no cable ID or no plot data, all three rows keep their designer
            // defaults: visible, unchecked and with empty names.
            RecordMetaData rm = m_testRec.GetMetaData();
            string cableID = rm != null ? rm.GetCableID() : null;

            if (m_plotData != null && !String.IsNullOrEmpty(cableID)) {
                // Spaces become underscores before the ToolBox filename step, e.g. "Cable A1"
                // becomes "Cable_A1".
                cableID = cableID.Replace(' ', '_');
                cableID = ToolBox.GetValidFilename(cableID);

                // Parallel arrays, so index i matches wavelength slot i of the plot data and the
                // channel index given to BellcoreOutput.
                TextBox[] tbArr = new TextBox[] { tbWl1, tbWl2, tbWl3 };
                CheckBox[] cbArr = new CheckBox[] { cbWl1, cbWl2, cbWl3 };
                Label[] lblArr = new Label[] { lblWL1, lblWL2, lblWL3 };

                for(int i = 0; i < 3; i++) {
                    TextBox tb = tbArr[i];
                    CheckBox cb = cbArr[i];
                    Label lbl = lblArr[i];

                    float wl = m_plotData.GetWavelength(i);
                    // A NaN or non-positive wavelength marks an unused slot; its row is hidden and
                    // stays unchecked, so it is never saved.
                    if (!float.IsNaN(wl) && wl > 0) {
                        // The wavelength is truncated: 1310.6 gives 1310, the name
                        // "Cable_A1.1310", and the checkbox text with "850" replaced by "1310".
                        int w = (int)wl;
                        tb.Text = $"{cableID}.{w}";
                        // Raises the CheckedChanged handler, which enables the name box and OK.
                        cb.Checked = true;
                        cb.Text = Txt.SAVE_850_BELCORE.Replace("850", $"{w}");
                    } else {
                        tb.Visible = false;
                        cb.Visible = false;
                        lbl.Visible = false;
                    }
                }
            }
        }

        private void bPath_Click(object sender, EventArgs e) {
            MyFolderSelect fs = new MyFolderSelect();
            fs.InitPath = tbPath.Text;
            fs.ShowNewFolder = true;

            if (fs.GetFolder()) {
                tbPath.Text = fs.Path;
            }
        }

        private void bOK_Click(object sender, EventArgs e) {
            bool pathIsOK = false;

            string path = tbPath.Text;

            // An empty path skips to the invalid-path message. Otherwise a trailing backslash is
            // added so file names can be appended directly.
            if (!String.IsNullOrEmpty(path)) {
                int len = path.Length;
                if (path[len - 1] != '\\') {
                    path += "\\";
                }

                if (Directory.Exists(path)) {
                    pathIsOK = true;

                    CheckBox[] cbArr = new CheckBox[] { cbWl1, cbWl2, cbWl3 };
                    string[] nameArr = new string[] { tbWl1.Text, tbWl2.Text, tbWl3.Text };
                    string[] fullPathArr = new string[3];

                    List<string> fileList = new List<string>();
                    for (int i = 0; i < 3; i++) {
                        bool save = cbArr[i].Checked;
                        if (!String.IsNullOrEmpty(nameArr[i])) {
                            if (save) {
                                len = nameArr[i].Length;
                                // Adds .sor unless the name already ends with it in any case:
                                // "A.SOR" is kept, "cable.1310" becomes "cable.1310.sor". A name
                                // of four characters or fewer always gets the suffix.
                                if (len > 4) {
                                    if (nameArr[i].ToLower().Substring(len - 4) != ".sor") {
                                        nameArr[i] += ".sor";
                                    }
                                } else {
                                    nameArr[i] += ".sor";
                                }
                                // For unchecked or empty rows fullPathArr stays null, and the
                                // write loop below skips them by that null.
                                fullPathArr[i] = path + nameArr[i];

                                if (File.Exists(fullPathArr[i])) {
                                    fileList.Add(fullPathArr[i]);
                                }
                            }
                        }
                    }

                    // One prompt lists every existing target. Answering No abandons all writes and
                    // leaves the dialog open.
                    if(fileList.Count > 0) {
                        string existingFiles = "";
                        for (int i = 0; i < fileList.Count; i++) {
                            existingFiles += $"{fileList[i]}\r\n";
                        }
                        existingFiles += (fileList.Count > 1) ? Txt.OVERWRITE_FILES : Txt.OVERWRITE_FILE;

                        if (MyMessageBox.Show(existingFiles, LinkWareApp.Name, MessageBoxButtons.YesNo) == DialogResult.No) {
                            return; // DO NOT SAVE
                        }
                    }

                    for (int i = 0; i < 3; i++) {
                        CheckBox cb = cbArr[i];
                        if (!String.IsNullOrEmpty(fullPathArr[i]) && cb.Checked) {
                            // FileMode.Create truncates an existing file. A failed WriteFile only
                            // shows a message, and the loop goes on to the next wavelength.
                            FileStream fs = new FileStream(fullPathArr[i], FileMode.Create, FileAccess.Write);

                            if (fs != null) {
                                BellcoreOutput bo = new BellcoreOutput(m_plotData, m_testRec, m_resTest, i);
                                if(!bo.WriteFile(fs)) {
                                    MyMessageBox.Show($"{Txt.FAIL_TO_SAVE}:\r\n{fullPathArr[i]}");
                                }
                                fs.Close();
                            }

                            // In debug mode a text dump is also written, using a fresh
                            // BellcoreOutput; its path replaces ".sor" with ".txt" in the full
                            // path.
                            if (LinkWareApp.Debug) {
                                string textPath = fullPathArr[i].Replace(".sor", ".txt");
                                using (StreamWriter wr = new StreamWriter(new FileStream(textPath, FileMode.Create, FileAccess.Write))) {
                                    BellcoreOutput bo = new BellcoreOutput(m_plotData, m_testRec, m_resTest, i);
                                    bo.WriteTextFile(wr);
                                }
                            }
                        }
                    }

                    // Stores the folder as typed, without the added backslash, after the write
                    // loop, even if some writes failed.
                    MySettings.BellcorePath = tbPath.Text;

                    Close();
                }
            }
           
            // Reached only when the folder is empty or does not exist.
            if (!pathIsOK) {
                MyMessageBox.Show(Txt.PATH_INVALID);
            }
        }

        private void cbWl1_CheckedChanged(object sender, EventArgs e) {
            tbWl1.Enabled = cbWl1.Checked;
            SetOkEnable();
        }
        private void cbWl2_CheckedChanged(object sender, EventArgs e) {
            tbWl2.Enabled = cbWl2.Checked;
            SetOkEnable();
        }

        private void cbWl3_CheckedChanged(object sender, EventArgs e) {
            tbWl3.Enabled = cbWl3.Checked;
            SetOkEnable();
        }

        /// <summary>
        /// OK is enabled when any of the three boxes is checked, whether or not its name box has
        /// text.
        /// </summary>
        private void SetOkEnable() {
            bOK.Enabled = (cbWl1.Checked || cbWl2.Checked || cbWl3.Checked);
        }
    }
}
