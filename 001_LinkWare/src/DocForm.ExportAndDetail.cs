/*
 * Exports the open data file's records and drives the detail, properties, find/replace and
 * test-info views of the document form. The export methods share one pattern: they step m_flwFile
 * through record indices with UpdateCurrentRecord, then write or collect each record's data. They
 * report progress on the main form and finish with Rec.Move(Rec.RowPos) to return to the record
 * that was current before. Binary exports read the stored blob through DbMgr.GetBinary, using the
 * hash ID from the current record's test references. Detail launching and separate-data-file
 * conversion first check IsDataFileBusy, and edits reset m_cache and set Modified so the list is
 * redrawn from fresh data.
 */
using LinkWareData;
using TesterInterfaceBase;
using TextLib;

using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using System.Text;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Newtonsoft.Json;

namespace LinkWare
{
	/// <summary>
	/// View form to show detail record data
	/// </summary>
	public partial class DocForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Writes one CSV file per copper record into a folder the user picks, using
        /// TestRecord2FreqCSV to build the text. It covers every record in the file (Rec.RowCount),
        /// not only the selected rows. Non-copper records are skipped but still counted in the
        /// progress. Nothing happens when the file has no records or the folder dialog is
        /// cancelled.
        /// </summary>
        public void SaveExtendedCsv()
        {
            // LwBusy is disposed when the block exits, whether the loop finishes, is cancelled or
            // the dialog is dismissed.
            using (LwBusy lb = new LwBusy())
            {
                int nIndex = 0;
                int nItems = ((DataGridView)list).SelectedRows.Count;
                int nTestCount = Rec.RowCount;
                if (nTestCount > 0)
                {
                    MyFolderSelect fds = new MyFolderSelect();
                    fds.Info = "Select folder for CSV data";
                    // The chosen folder is stored back into MySettings.CSVPath; the multi-file TST
                    // export below reads and updates the same setting.
                    fds.InitPath = MySettings.CSVPath;
                    fds.ShowNewFolder = true;
                    if (fds.GetFolder())
                    {
                        MySettings.CSVPath = fds.Path;
                        string sPath = fds.Path + "\\";
                        MainForm mf = LinkWareApp.MF;
                        // The last argument is true only above 100 records: 50 records pass false,
                        // 150 pass true.
                        mf.ProgressStart("Exporting to CSV", "", nTestCount, nTestCount > 100);
                        Application.DoEvents();
                        for (int i = 0; i < nTestCount; i++)
                        {
                            // Cancelling stops before the next record; files already written stay
                            // on disk, and the closing steps below still run.
                            if (mf.ProgressCanceled())
                                break;
                            // Makes record i current, so Rec and GetCurrentRecord both refer to it
                            // for the copper check and the export.
                            m_flwFile.UpdateCurrentRecord(i);
                            if (Rec.IsCopper())
                            {
                                string sName = ToolBox.GetValidFilename(Rec.GetCableId());
                                string sFile = sPath + sName + ".csv";
                                // Picks a free name. With cable ID A1 and A1.csv present, it tries
                                // A1(1).csv, A1(2).csv and so on; the last name set, A1(999).csv,
                                // is used without a check and replaced by FileMode.Create.
                                for (int j = 1; j < 1000; j++)
                                {
                                    if (!File.Exists(sFile))
                                        break;
                                    sFile = sPath + sName + "(" + j.ToString() + ").csv";
                                }
                                TestRecord2FreqCSV tr2csv = new TestRecord2FreqCSV(m_flwFile.GetCurrentRecord());
                                // The text is written as ASCII bytes, so characters outside ASCII
                                // become the encoder's replacement character. A null result writes
                                // no file.
                                string scrData = tr2csv?.Save();
                                if (scrData != null)
                                {
                                    FileStream fs = new FileStream(sFile, FileMode.Create, FileAccess.Write);
                                    byte[] brData = Encoding.ASCII.GetBytes(scrData);
                                    fs.Write(brData, 0, brData.Length);
                                    fs.Close();
                                    fs.Dispose();
                                }
                            }
                            // nIndex counts processed records, copper or not; after a cancel it
                            // holds the count reached and feeds the final label.
                            nIndex = i + 1;
                            mf.ProgressValue(nIndex, Txt.RECORD + ":" + nIndex.ToString());
                            Application.DoEvents();

                        }
                        // The bar is set to full even after a cancel, while the label shows how
                        // many records were processed. The 500 ms pause leaves the finished bar on
                        // screen before ProgressEnd closes it.
                        mf.ProgressValue(nTestCount, Txt.RECORD + ":" + nIndex.ToString());
                        mf.Update();
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(500);
                        mf.ProgressEnd();

                        Rec.Move(Rec.RowPos); // reset position to the current rec (since we move 'round in this function)
                    }
                }
            }
        }

        /// <summary>
        /// Collects cloud metadata for every record in the file via CloudHelper.GetMeta, skipping
        /// records for which it returns null. The whole set is then sent in one
        /// CloudHelper.WriteCloudData call after the loop. A cancel stops collection, but the
        /// metadata gathered so far is still written. A false return from the write shows an error
        /// box.
        /// </summary>
        public void SaveCloudData()
        {
            using (LwBusy lb = new LwBusy())
            {
                int nIndex = 0;
                var items = ((DataGridView)list).SelectedRows;
                int nItems = items.Count;
                int nTestCount = Rec.RowCount;
                if (nTestCount > 0)
                {
                    MainForm mf = LinkWareApp.MF;
                    // Inside this branch nTestCount is positive, so both conditional expressions
                    // give nTestCount; the progress flag is true from 21 records up.
                    mf.ProgressStart("Exporting to Cloud...", "", ((nTestCount > 0) ? nTestCount : nItems), (((nTestCount > 0) ? nTestCount : nItems) > 20));
                    Application.DoEvents();
                    List<CloudMeta> vMetas = new List<CloudMeta>();
                    for (int i = 0; i < nTestCount; i++)
                    {
                        if (mf.ProgressCanceled())
                            break;
                        m_flwFile.UpdateCurrentRecord(i);
                        CloudMeta metaData = CloudHelper.GetMeta(m_flwFile.GetCurrentRecord());
                        if (metaData != null)
                        {
                            vMetas.Add(metaData);
                        }
                        nIndex = i + 1;
                        mf.ProgressValue(nIndex, Txt.RECORD + ":" + nIndex.ToString());
                        Application.DoEvents();

                    }
                    mf.ProgressValue(nTestCount, Txt.RECORD + ":" + nIndex.ToString());
                    mf.Update();
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(500);
                    mf.ProgressEnd();

                    // The position is restored before the upload, so the form is back on its
                    // original record whether or not the write succeeds.
                    Rec.Move(Rec.RowPos);//reset position to the current rec (since we move 'round in this function)
                    if (!CloudHelper.WriteCloudData(vMetas.ToArray()))
                        MessageBox.Show("Error:  Failed writing data to cloud");
                }
            }
        }

        /// <summary>
        /// Write TST blob to bin file
        /// </summary>
        public void WriteBinData(bool rawBlobData)
        {
            // Chooses among three exports. LinkIQ and LinkIQ Duo records that have a brief are
            // saved as JSON. Otherwise rawBlobData saves the current record's blob as .tstblob.
            // Otherwise the grid selection decides between a multi-file folder export and a single
            // save dialog.
            if (Rec.Brief != null && (Rec.platformType == (int)ResultPlatform.LinkIQ || Rec.platformType == (int)ResultPlatform.LinkIQDuo))
            {
                using (LwBusy lb = new LwBusy())
                {
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Title = "Save Result JSON data";
                    sfd.Filter = "json data (*.json)|*.json|All files (*.*)|*.*";
                    sfd.FileName = ToolBox.GetValidFilename(Rec.GetCableId());
                    if (sfd.ShowDialog() == DialogResult.OK)
                        this.SaveJsonFile(sfd.FileName);
                }
            }
            else if (rawBlobData)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Title = "Save raw blob data";
                sfd.Filter = "tst blob data (*.tstblob)|*.tstblob|All files (*.*)|*.*";
                sfd.FileName = ToolBox.GetValidFilename(Rec.GetCableId());
                // forceSave true makes SaveTstFile write the blob whatever the record's platform,
                // unlike the .tst paths below.
                if (sfd.ShowDialog() == DialogResult.OK)
                    this.SaveTstFile(sfd.FileName, true);
            }
            else
            {
                using (LwBusy lb = new LwBusy())
                {
                    DataGridViewSelectedRowCollection items = ((DataGridView)list).SelectedRows;
                    int nItems = items != null ? items.Count : 0;
                    // Two or more selected rows export one file each into a folder; exactly one
                    // saves the current record through a file dialog; with no selection nothing
                    // happens.
                    if (nItems > 1)
                    {
                        MyFolderSelect fds = new MyFolderSelect();
                        fds.Info = "Select folder for TST files";
                        // Reuses the CSV folder setting as the start folder and updates it with
                        // the choice.
                        fds.InitPath = MySettings.CSVPath;
                        if (fds.GetFolder())
                        {
                            MySettings.CSVPath = fds.Path;
                            string sPath = fds.Path + "\\";
                            MainForm mf = LinkWareApp.MF;
                            mf.ProgressStart("Saving .TST files", "", nItems, nItems > 100);
                            int nRec = 0;
                            for (int i = 0; i < nItems; i++)
                            {
                                if (mf.ProgressCanceled())
                                    break;
                                // The grid row index of each selected row is used as the record
                                // index, which relies on grid rows and records being in the same
                                // order.
                                m_flwFile.UpdateCurrentRecord(items[i].Index);
                                string sName = ToolBox.GetValidFilename(Rec.GetCableId());
                                string sFile = sPath + sName + ".tst";
                                // Same collision rule as the CSV export: name.tst, then
                                // name(1).tst, and on through name(999).tst.
                                for (int j = 1; j < 1000; j++)
                                {
                                    if (!File.Exists(sFile))
                                        break;
                                    sFile = sPath + sName + "(" + j.ToString() + ").tst";
                                }
                                // Records from platforms other than Mantis, Mantis2 and Tesla
                                // produce no file here, yet still advance the progress count.
                                this.SaveTstFile(sFile, false);
                                nRec = i + 1;
                                mf.ProgressValue(nRec, Txt.RECORD + ":" + nRec.ToString());
                                Application.DoEvents();

                            }
                            mf.ProgressValue(nItems, Txt.RECORD + ":" + nRec.ToString());
                            mf.Update();
                            Application.DoEvents();
                            System.Threading.Thread.Sleep(500);
                            mf.ProgressEnd();

                            Rec.Move(Rec.RowPos);//reset position to the current rec (since we move 'round in this function)
                        }
                    }
                    else if (nItems == 1)
                    {
                        SaveFileDialog sfd = new SaveFileDialog();
                        sfd.Title = "Save Result TST data";
                        sfd.Filter = "tst data (*.tst)|*.tst|All files (*.*)|*.*";
                        sfd.FileName = ToolBox.GetValidFilename(Rec.GetCableId());
                        if (sfd.ShowDialog() == DialogResult.OK)
                            this.SaveTstFile(sfd.FileName, false);
                    }
                }
            }
        }

        /// <summary>
        /// Save the blob to json file
        /// </summary>
        /// <param name="filePath"></param>
        private void SaveJsonFile(string filePath)
        {
            // Writes the current record's stored blob, looked up by the TestID.NotSet hash ID, as
            // a text file. Nothing is written when DbMgr or Rec is null, the test references are
            // missing, the blob is null, or it decodes to an empty string.
            if ((DbMgr != null) && (Rec != null))
            {
                IResultTestReferences refs = m_flwFile.GetCurrentRecord()?.GetMetaData()?.ResultTestReferences;
                if (refs != null)
                {
                    long id = refs.GetHashID(TestID.NotSet);
                    byte[] data = DbMgr.GetBinary(id);
                    if (data == null)
                        return;
                    string data2 = Encoding.Default.GetString(data);
                    if (!String.IsNullOrEmpty(data2))
                    {
                        System.IO.File.WriteAllText(filePath, data2);
                    }
                }
            }
            return;
        }


        /// <summary>
        /// Save the blob to tst
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="forceSave"></param>
        private void SaveTstFile(string filePath, bool forceSave)
        {
            // Writes the current record's raw blob bytes to filePath, replacing any existing file.
            // Without forceSave only Mantis, Mantis2 and Tesla records are written. Other
            // platforms, missing references and null or empty blobs return before any file is
            // created.
            if ((DbMgr != null) && (Rec != null))
            {
                // platformType is held as an int on Rec and cast to the enum for the comparisons.
                ResultPlatform platformType = (ResultPlatform)Rec.platformType;
                if (forceSave || platformType == ResultPlatform.Mantis || platformType == ResultPlatform.Mantis2 || platformType == ResultPlatform.Tesla)
                {
                    IResultTestReferences refs = m_flwFile.GetCurrentRecord()?.GetMetaData()?.ResultTestReferences;
                    if (refs != null)
                    {
                        long id = refs.GetHashID(TestID.NotSet);
                        byte[] data = DbMgr.GetBinary(id);
                        if (data == null || data.Length == 0)
                            return;
                        FileStream fsTst = new FileStream(filePath, FileMode.Create, FileAccess.Write);
                        if (fsTst != null)
                        {
                            fsTst.Write(data, 0, data.Length);
                            fsTst.Close();
                            fsTst.Dispose();
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Opens the detail view for a double-clicked data row without preselecting a tab; clicks
        /// on the header row (RowIndex below 0) are ignored. A WifiConnect record whose first brief
        /// entry has no wifiConnectTest opens nothing.
        /// </summary>
        private void list_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			TestRecord t = m_flwFile.GetCurrentRecord();
			ResultBrief brief = t?.GetBrief();
			TestBrief final = brief?[0];
			if(t.GetMetaData().Type == TestID.WifiConnect.ToString() && final.wifiConnectTest == null)
			{
				return;
			}
           if (e.RowIndex >= 0)
				LaunchDetailDialog(false);
		}


		/// <summary>
		/// Double-clicking a test in lvTests opens the detail view with that test's tab
		/// preselected.
		/// </summary>
		private void lvTests_DoubleClick(object sender, System.EventArgs e)
		{
			LaunchDetailDialog(true);
		}

        /// <summary>
        /// The Detail button behaves like a double-click on the test list, preselecting the
        /// selected test's tab.
        /// </summary>
        private void bDetail_Click(object sender, EventArgs e)
        {
            LaunchDetailDialog(true);
        }

        /// <summary>
		/// Launch the record detail form (record detail shown in tabs)
		/// </summary>
		private void LaunchDetailDialog(bool setDefaultTabToSelTestInList)
		{
            // Returns early, showing the busy message, while the background data-file worker runs.
            // It also returns when the form is not hosted in a MainForm or no grid row is
            // selected.
            if (IsDataFileBusy(true))
                return;
			if(MdiParent == null || MdiParent.GetType() != typeof(MainForm))
				return;
			if(((DataGridView)list).SelectedRows.Count == 0)
				return;
			// The previous cursor is saved here and restored after ShowTestRecordDetail returns.
			Cursor curCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			
			MainForm mf = MdiParent as MainForm;
			if(mf != null)
			{
				TestRecord rec = m_flwFile.GetCurrentRecord();

                // When the flag is false, the one-argument overload is called and no tab is
                // preselected.
                if (setDefaultTabToSelTestInList)
				{
					// The tab comes from the selected test's TestBrief type. When there is no
					// brief entry or its type is NotSet, the row's displayed text is matched
					// case-insensitively against known captions for Cable, SwitchAndPoe and
					// WifiConnect records. For example, on a Cable record a row reading
					// Txt.ARROYO_WIREMAP selects CableWiremap. With no match, or no test selected,
					// NotSet is passed on.
					TestID choice = TestID.NotSet;
					int nTest = (lvTests.SelectedIndices.Count > 0) ? lvTests.SelectedIndices[0]:-1;
					if(nTest >= 0)
					{
						ResultBrief brief = rec?.GetBrief();
                        TestBrief final = (brief != null) ? brief[nTest]:null;
						if((final != null))
						{
							choice = final.TestType;
						}
						if(choice == TestID.NotSet)
						{
							if(rec.GetMetaData().Type == TestID.Cable.ToString())
							{
								if(lvTests.Items[nTest].Text.ToLower() == Txt.ARROYO_LENGTH.ToLower())
								{
									choice = TestID.CableTestLength;
								}
								else if(lvTests.Items[nTest].Text.ToLower() == Txt.ARROYO_WIREMAP.ToLower())
								{
									choice = TestID.CableWiremap;
								}
								else if(lvTests.Items[nTest].Text.ToLower() == Txt.ARROYO_DATARATES.ToLower())
								{
									choice = TestID.CableTestDataRate;
								}
							}
						}
						// Each later block runs only while choice is still NotSet, so the first
						// match wins, and only the block for the record's own type can match.
						if(choice == TestID.NotSet)
						{
							if(rec.GetMetaData().Type == TestID.SwitchAndPoe.ToString())
							{
								if(lvTests.Items[nTest].Text.ToLower() == Txt.ARROYO_SWITCH.ToLower())
								{
									choice = TestID.SwitchSummary;
								}
								else if(lvTests.Items[nTest].Text.ToLower() == Txt.ARROYO_POE.ToLower())
								{
									choice = TestID.PoeSummary;
								}
								else if(lvTests.Items[nTest].Text.ToLower() == Txt.PING_TESTS.ToLower())//caution: Ping Testresult type is shared between Manning ad Elroy(they will not see each other)
								{
									choice = TestID.Ping;
								}
							}
						}
						if(choice == TestID.NotSet)
						{
							if(rec.GetMetaData().Type == TestID.WifiConnect.ToString())
							{
								if(lvTests.Items[nTest].Text.ToLower() == Txt.ELROY_WIFI_CONNECT.ToLower())
								{
									choice = TestID.WifiConnect;
								}
								else if (lvTests.Items[nTest].Text.ToLower() == Txt.PING_TESTS.ToLower())
								{
									choice = TestID.Ping;
								}
								else if (lvTests.Items[nTest].Text.ToLower() == Txt.ELROY_PING.ToLower())
								{
									choice = TestID.Ping;
								}
							}
						}
					}
					mf.ShowTestRecordDetail(rec, choice);
				}
				else
					mf.ShowTestRecordDetail(rec);
			}
			Cursor.Current = curCursor;
		}

		/// <summary>
		/// Navigation callback for RecordDialog. It resets the list cache, marks the form modified,
		/// moves one record forward and returns the new current record's brief, or null when there
		/// is no current record.
		/// </summary>
		private ResultBrief UpdateAndMoveNext()
		{
            m_cache.Reset();
			Modified = true;
			MoveNext();
			TestRecord rec = m_flwFile.GetCurrentRecord();

			return rec?.GetBrief();
		}

		/// <summary>
		/// Mirror of UpdateAndMoveNext that moves one record back.
		/// </summary>
		private ResultBrief UpdateAndMovePrev()
		{
            m_cache.Reset();
			Modified = true;
			MovePrevious();
			TestRecord rec = m_flwFile.GetCurrentRecord();

			return rec?.GetBrief();
		}

        /// <summary>
        /// Show record properties
        /// </summary>
		public void bProperties_Click(object sender, System.EventArgs e)
		{
			// More than one selected row opens MultiRecordDialog for the whole selection; exactly
			// one opens RecordDialog with next/previous navigation. The summary pane is reloaded
			// at the end in every case, including cancel and an empty selection.
			if (((DataGridView)list).SelectedRows.Count > 1)
			{
				MultiRecordDialog md	= new MultiRecordDialog();
				md.RecTable			= this.Rec;
				md.Collection		= ((DataGridView)list).SelectedRows;
				if(md.ShowDialog() == DialogResult.OK)
				{
					Modified = true;
                    RefreshList();
                    UsageTracker.Log("lwpc.edit.multiRecordProperties", "");
                }
			}
            else if (((DataGridView)list).SelectedRows.Count == 1)
            {
                RecordDialog rd = new RecordDialog();
                TestRecord rec = m_flwFile.GetCurrentRecord();
                ResultBrief brief = rec?.GetBrief();

                rd.RecTable = Rec;
                rd.ResBrief = brief;
                // The cable ID and the date in grid column 2 are captured before the dialog, so
                // the edited row can be found again after a changed cable ID re-sorts the list.
                string cableId = Rec.cableId;
                string date = (string)((DataGridView)list).SelectedRows[0].Cells[2].Value;

                rd.NavigateNext = new RecordDialog.NavigateDelegate(this.UpdateAndMoveNext);
                rd.NavigatePrev = new RecordDialog.NavigateDelegate(this.UpdateAndMovePrev);

                if (rd.ShowDialog() == DialogResult.OK)
                {
                    m_cache.Reset();
                    Modified = true;

                    // Only a changed cable ID triggers a re-sort. The row is then found by
                    // matching column 1 against the new cable ID and column 2 against the captured
                    // date. The first match becomes m_curIndex and is scrolled into view if
                    // hidden.
                    if (cableId != Rec.cableId)
                    {
                        cableId = Rec.cableId; // set new reference values;
                        SortList();

                        // find record chagned
                        foreach (DataGridViewRow dr in ((DataGridView)list).Rows)
                        {
                            if (cableId == (string)dr.Cells[1].Value && date == (string)dr.Cells[2].Value)
                            {
                                m_curIndex = dr.Index;
                                ((DataGridView)list).ClearSelection();
                                if (!dr.Displayed)
                                    ((DataGridView)list).FirstDisplayedScrollingRowIndex = dr.Index;
                                break;
                            }
                        }
                    }
                    // Only the row selected at this point is invalidated and redrawn.
                    int row = ((DataGridView)list).SelectedRows[0].Index;
                    ((DataGridView)list).InvalidateRow(row);

                    UsageTracker.Log("lwpc.edit.recordProperties", "");
                }
                // Disposed explicitly because a form shown with ShowDialog is not disposed when it
                // closes.
                rd.Dispose();
            }
            LoadSummaryPane(true);
        }

        /// <summary>
        /// Edits the database notes through NotesDialog; only OK writes them back with
        /// Admin.SetDbNotes, marks the form modified and logs usage.
        /// </summary>
        public void NotesEdit()
        {
            NotesDialog nd = new NotesDialog();
            nd.Notes = Admin.GetDbNotes();
            if (nd.ShowDialog() == DialogResult.OK)
            {
                Admin.SetDbNotes(nd.Notes);
                Modified = true;
                UsageTracker.Log("lwpc.edit.databaseNotes", "");
            }
            nd.Dispose();
        }


		/// <summary>
		/// Find a new rec
		/// </summary>
		public void FindRec(bool replace)
		{
            // Searches records in a wrap-around from the current row using FindFuncs.Find, which
            // advances m_findPos within a record and returns the kind of match found. A Standard
            // or Status match only selects the record and ends the search. Other match kinds open
            // RecordDialog on the hit or, with Replace All, replace until that record has no match
            // left.
            bool bFindAgain = false;
            int nFind = 0;
			int nStart = CurrentRow;
			FindFuncs.FindType findType = m_findType;

			//set up control
			MainForm mf = LinkWareApp.MF;
            RecordDialog rd = new RecordDialog();
			string sFind = MySettings.FindText;
			string sReplace = MySettings.ReplaceText;
			rd.RecTable = Rec;
			rd.FindText = sFind;
			rd.ReplaceDialog = replace;
			rd.ReplaceText = sReplace;

			int nFindPos = m_findPos;							// start at previous pick - for replace
			bool bPstarted = false;
			using(LwBusy lb = new LwBusy())
			{
				int nTotalRecs = Rec.RowCount;
				int nNextRec = nStart;
				// The loop ends after a hit that is not continued, after more than nTotalRecs
				// records are examined, or once the dialog reports Canceled.
				while((nFind <= nTotalRecs) && (bFindAgain == false) && (rd.Canceled == false))
				{
					// The progress bar is used only for Replace All over more than 100 records.
					// The first pass opens it, and later passes update it, for example to 37/250.
					if(rd.ReplaceAll && nTotalRecs > 100)
					{
						if(!bPstarted)
						{
							bPstarted = true;
							mf.ProgressStart(TextLib.Txt.RECORDS, "", nTotalRecs, true);
						}
						else
						{
							mf.ProgressValue(nFind, nFind.ToString() + "/" + nTotalRecs.ToString());
						}
						if(mf.ProgressCanceled())
							break;
						Application.DoEvents();
					}
					Rec.Move(nNextRec);
					// A full pass (nFind equal to the record count) with m_findPos back at or past
					// its starting value means the search has wrapped around, so it stops.
					if((nFind == nTotalRecs) && (m_findPos >= nFindPos))
						break;
			
					// system routines
					ResultBrief brief = Rec.Brief;
					rd.ResBrief = brief;
					findType = FindFuncs.Find(Rec, brief, findType, ref m_findPos);

                    nFind++;
					if(findType != FindFuncs.FindType.None)
					{
						bFindAgain = true;
						m_findType = findType;
						// After a hit in find mode nFind restarts at 0, so the record limit counts
						// from this hit; in replace mode it keeps counting from the start.
						if(replace == false)
							nFind = 0;

						// highlight record
						if((rd.ReplaceAll == false))
						{							
							m_curIndex = nNextRec - 1;
							((DataGridView)list).ClearSelection();
							((Control)list).Invalidate();
                            ((Control)list).PerformLayout();
							if(!((DataGridView)list).Rows[nNextRec-1].Displayed)
								((DataGridView)list).FirstDisplayedScrollingRowIndex = nNextRec - 1;
						}
						CurrentRow = nNextRec;
                        if (findType != FindFuncs.FindType.Standard && findType != FindFuncs.FindType.Status)
                        {
                            rd.FindType = findType;
                            rd.FindPos = m_findPos;
                            if(rd.ReplaceAll == false)
                            {
                                // The busy state is lifted while the list redraws and the modal
                                // dialog runs, then set again. Rec.Move makes the matched record
                                // current just before the dialog opens.
                                lb.Busy = false;
                                m_cache.Reset();
                                ((Control)list).Invalidate();
                                Application.DoEvents();
                                lb.Busy = true;
                                Rec.Move(nNextRec);
                                rd.ShowDialog();
                                // The dialog returns the updated match type and position.
                                // FindAgain clears bFindAgain so the loop goes on, and m_findPos
                                // is stepped past a remaining match so the next search starts
                                // beyond it.
                                findType = m_findType = rd.FindType;
                                m_findPos = rd.FindPos;
                                if (rd.FindAgain)
                                {
                                    bFindAgain = false;
                                    rd.FindAgain = false;
                                }
                                if (rd.FindType != FindFuncs.FindType.None)
                                    m_findPos++;			// start at probably match next time
                            }                            
                            if (rd.ReplaceAll)
                            {
                                bFindAgain = false;
                                // Each Replace call updates rd.FindType; the loop replaces every
                                // remaining match in this record until it reports None.
                                while(findType != FindFuncs.FindType.None)
                                {
                                    rd.Replace();
                                    findType = rd.FindType;
                                }
                            }
                        }
					}
					else
					{
						// No match in this record, so position and type are reset and the next
						// record is searched from its start.
						m_findPos = 0;
						m_findType = FindFuncs.FindType.None;
					}

					// nNextRec is treated as 1-based: Rec.Move takes it directly, while grid rows
					// use nNextRec - 1. After the last record it wraps to 1; with 10 records, 10
					// becomes 0 and then 1.
					if(nNextRec == nTotalRecs)
						nNextRec = 0;
					nNextRec ++;
				}//while
			}

			// Dialog edits mark the document modified. After a replace dialog the cache is reset
			// and the list and summary pane rebuilt, so replaced text is shown.
			if(rd.Modified)
				Modified = true;
			if(rd.ReplaceAll)
				mf.ProgressEnd();

            //reset list view
            if (rd.ReplaceDialog)
            {
                m_cache.Reset();
                ((Control)list).Invalidate();
                ((Control)list).PerformLayout();
                this.LoadSummaryPane(true);
            }
            // The not-found message appears only when the loop ended without a hit and the user
            // neither cancelled nor ran Replace All.
            if ((bFindAgain == false) && !rd.Canceled && !rd.ReplaceAll)
			{
				MyMessageBox.Show("\"" + sFind + "\" - " + Txt.UNABLE_TO_FIND, LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

            rd.Dispose();
		}



		/// <summary>
		/// Fills the info panel for the test selected in lvTests: test name, limit, MPO polarity
		/// and fiber count, a status or worst value/margin line, and the main and remote tester
		/// details. LinkIQ and LinkIQ Duo records go to UpdateTesterAdditionInfo instead. Nothing
		/// changes when no item is selected or the brief has no entry at that index.
		/// </summary>
		private void lvTests_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int idx = (((ListView)lvTests).SelectedIndices.Count > 0) ? ((ListView)lvTests).SelectedIndices[0]:-1;
			if(idx >= 0)
			{
				TestRecord rec = m_flwFile.GetCurrentRecord();
				if(rec.GetMetaData().Platform == ResultPlatform.LinkIQ || rec.GetMetaData().Platform == ResultPlatform.LinkIQDuo)
				{
                    UpdateTesterAdditionInfo(idx);
					return;
				}

				ResultBrief brief = rec?.GetBrief();
				TestBrief final = (brief != null) ? brief[idx]:null;
				if(final != null)
				{		
					gpInfo.Visible			= true;

                    lblTestName.Text = EnumString.Text(final.TestType);
                    IMpoImageResult pmir = rec.GetMpoImageInterface();
                    // For MPO image results stored as a single image, ImageMpoEnd2 is shown under
                    // the ImageEnd2 caption and any other type under ImageEnd1.
                    if (pmir != null && pmir.isMpoImageSingle(final.TestType))
                    {
                        lblTestName.Text = EnumString.Text(final.TestType == TestID.ImageMpoEnd2 ? TestID.ImageEnd2 : TestID.ImageEnd1);
                    }

                    lblInfo1.Text			= TextLib.Txt.LIMIT_PNT + ": " + final.Limit;
                    lblInfo1.Visible = !String.IsNullOrEmpty(final.Limit);

                    IMpoLossResult pmrd = rec.GetMpoLossInterface(); 
                    // The fiber end is End2 for every type other than MpoLossEnd1, but the
                    // polarity and fiber labels are shown only for the two MPO loss types.
                    FiberEnd fend = (final.TestType == TestID.MpoLossEnd1) ? FiberEnd.End1 : FiberEnd.End2;

                    MpoLossTest lt = pmrd?.GetMpoLossTest(fend);
                    if (lt != null && (final.TestType == TestID.MpoLossEnd2 || final.TestType == TestID.MpoLossEnd1))
                    {
                        this.lblPolarity.Text = TextLib.Txt.POLARITY + ": " + EnumString.Text(lt.MeasuredPolarity);
                        this.lblFibers.Text = TextLib.Txt.NUM_FIBERS + ":" + lt.NumberOfFibers.ToString();
                        this.lblPolarity.Visible = true;
                        this.lblFibers.Visible = true;
                    }
                    else
                    {
                        this.lblPolarity.Visible = false;
                        this.lblFibers.Visible = false;
                    }

					lblMargin.Text			= "";

					// bMargin starts true and is passed by ref; the value BriefSummaryText leaves
					// in it picks the margin or value caption in the default case below.
					bool bMargin			= true;
					string sMargin			= DataString.BriefSummaryText(final, ref bMargin, pmrd);
					if(!String.IsNullOrEmpty(sMargin))
					{
						// Caption rule: OTDR, fiber-image and OpticalID tests get Status, and FIM
						// and FIMKey get Measured. NotSet and the listed cable and copper types
						// always get Worst value, and all other types follow bMargin.
						if(final.IsOtdr() || final.IsFiberImage() || final.TestType == TestID.OpticalID)
						{
							lblMargin.Text = TextLib.Txt.STATUS + ": " + sMargin;
						}
						else if (final.TestType == TestID.FIM || final.TestType == TestID.FIMKey)
						{
							lblMargin.Text = TextLib.Txt.MEASURED + ": " + sMargin;
						}
						else
						{
							switch(final.TestType)
							{
                                case TestID.NotSet:
                                case TestID.CableWiremap:
                                case TestID.CableTestDataRate:
                                case TestID.Copper_Rx:
                                case TestID.Copper_Tx:
                                case TestID.Copper_Rx1G:
                                case TestID.Copper_CrossTalk:
                                    lblMargin.Text = TextLib.Txt.WORST_VALUE + ": " + sMargin;
                                    break;
                                default:
                                    if(bMargin)
                                        lblMargin.Text = TextLib.Txt.WORST_MARGIN + ": " + sMargin;
                                    else
                                        lblMargin.Text = TextLib.Txt.WORST_VALUE + ": " + sMargin;
                                    break;
							}
						}
					}

					// Both tester boxes are hidden first and shown again only for a tester found
					// in the metadata.
					gbMain.Visible		= false;
					gbRemote.Visible	= false;

					TestMetaData header = final.MetaData;
					if(header != null)
					{
						bool copper = EnumMapper.IsCopper(final.TestType);
                        string model = "";
                        Tester main = null;
                        // The main tester is whichever of Tester1 and Tester2 has IsMain set,
                        // checking Tester1 first; the remote is the first one without it.
                        if (header.Tester1 != null && header.Tester1.IsMain)
                            main = header.Tester1;
                        else if (header.Tester2 != null && header.Tester2.IsMain)
                            main = header.Tester2;

                        if (main != null)
						{
							gbMain.Visible = true;
							model = EnumString.Text(main.ModelID);
							gbMain.Text = model;
							lblMainSn.Text = Txt.SERIAL_NUMBER_LABEL + " " + main.TesterSerialNumber;
							lblMainAdapter.Text = String.Format("{0}: ", DataString.TextModuleEquipmentType(main.ModuleEquipmentType, copper));
							lblMainAdapter.Text += main.ModuleName;
							lblMainAdapter.Visible = !String.IsNullOrEmpty(main.ModuleName);
						}

                        Tester remote = null;
                        if (header.Tester1 != null && !header.Tester1.IsMain)
                            remote = header.Tester1;
                        else if (header.Tester2 != null && !header.Tester2.IsMain)
                            remote = header.Tester2;
                        if (remote != null)
						{
							gbRemote.Visible = true;
							string sRemote = EnumString.Text(remote.ModelID);
							// When the remote model text is empty or equal to the main model,
							// Versiv gets the remote suffix added to its name and other models get
							// only the remote caption.
							if (String.IsNullOrEmpty(sRemote) || sRemote == model)
                            {
								if (remote.ModelID == TesterModel.Versiv)
                                {
									sRemote = sRemote + " " + Txt.COPPER_END_REMOTE;
                                }
								else
                                {
									sRemote = Txt.COPPER_END_REMOTE;
                                }
                            }
							gbRemote.Text = sRemote; 
							lblRemoteSn.Text = Txt.SERIAL_NUMBER_LABEL + " " + remote.TesterSerialNumber;
							lblRemoteAdapter.Text = String.Format("{0}: ", DataString.TextModuleEquipmentType(remote.ModuleEquipmentType, copper));
							lblRemoteAdapter.Text += remote.ModuleName;
							lblRemoteAdapter.Visible = !String.IsNullOrEmpty(remote.ModuleName);
						}
					}
				}
			}
		}

        /// <summary>
        /// Set Sep file on/off (converts between raw and split files)
        /// </summary>
        public void SetSepDataFiles(bool on)
        {
            // Converts the data file with m_flwFile.SplitData when on is true and JoinData when it
            // is false, then marks the form modified. Joining is refused with an error when
            // SepDataFilesBroke returns true. TaskManager is given this form's DoEvents and
            // UpdateProgressBar methods as delegates.
            if (IsDataFileBusy(true))
                return;
            if (on == false && m_flwFile.DbMgr.RecDataMgr.SepDataFilesBroke())
            {
                MyMessageBox.Show(Txt.ERROR + " " + Txt.MISSING_DATA_FILE, LinkWareApp.Name);
                return;
            }
            MainForm mf = LinkWareApp.MF;
            // The wait cursor and progress bar are set only when the main form exists; the
            // conversion runs either way.
            if (mf != null)
            {
                mf.Cursor = Cursors.WaitCursor;
                mf.ProgressStart(Txt.SEP_DATA_FILES, "", 100, false);
                mf.Invalidate();
                Application.DoEvents();
            }
            TaskManager tasks = new TaskManager();
            tasks.SetProcessEventsDelegate(new TaskManager.ProcessUIEventsDelegate(DoEvents));
            tasks.SetUpdateProgressDelegate(new TaskManager.UpdateProgressDelegate(UpdateProgressBar));
            if(on)
                m_flwFile.SplitData(tasks);
            else
                m_flwFile.JoinData(tasks);

            if (mf != null)
            {
                mf.Cursor = Cursors.Default;
                mf.ProgressEnd();
            }
            Modified = true;
        }

        /// <summary>
        /// Returns true while workerDataFileOps is running, and also shows a warning box when
        /// showMessage is set; callers return early on true.
        /// </summary>
        public bool IsDataFileBusy(bool showMessage)
        {
            if(workerDataFileOps.IsBusy)
            {
                if(showMessage)
                    MyMessageBox.Show(Txt.LW_BUSY, LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reports whether separate data files are on, the state that SetSepDataFiles switches.
        /// </summary>
        public bool IsSepDataFileOn()
        {
            return m_flwFile.IsSepDataOn();
        }
    }
}
