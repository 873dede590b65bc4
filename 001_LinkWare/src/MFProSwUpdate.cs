using System;

using System.Windows.Forms;
using System.IO;

using TextLib;

using TesterInterfaceBase;
using TesterInterfaceBase.Communication;

using LinkWareData;

using ICSharpCode.SharpZipLib.Zip;


namespace LinkWare
{
    /// <summary>
    /// Writes firmware from a zipped update package to an attached tester through ITesterUtility.
    /// </summary>
    public class MFProSwUpdate
    {

        private string m_updateFile;
        private ITesterUtility m_utility;
        private bool m_main;
     
        public string UpdateFile { set { m_updateFile = value; } }
        public ITesterUtility Utility { set { m_utility = value; } }

        /// <summary>
        /// Progress callback from the tester utility. It does nothing when there is no main form.
        /// </summary>
        public void UpdateProgress(int percent)
        {
            MainForm mf = LinkWareApp.MF;

            if (mf != null)
                mf.ProgressValue(percent, "");
        }


        /// <summary>
        ///  This is used to find a tester and update firmware
        /// * Select a file for updating
        /// *
        /// * If only one tester is connected, use it. NOTE: We don't
        /// * want to select a file and then find the count is wrong.
        /// *
        /// * Then check that the main/source file is correct
        /// *
        /// * Then call the actual update function below (Update)
        /// * which updates the firmware in the unit
        /// </summary>

        public void AutoUpdate()        // Used to Update FW when PC Autoiupdate unit
        {
            MainForm mf = LinkWareApp.MF;

            if (mf != null)
                mf.Cursor = Cursors.WaitCursor;

            // Only attached testers of this type are offered, and this happens before any file is
            // chosen.
            TesterConnectInfo tci = TesterSelect.SelectAttachedTester(ResultPlatform.MultiFiberPro, TesterType.Main, false);        // Limit options now
            ITester t = tci != null ? LinkWareData.TesterManager.ConnectToTester(tci) : null;

            // The cursor is restored on every exit path, including when no tester is picked.
            if (t == null)
            {
                if (mf != null)
                    mf.Cursor = Cursors.Default;
                return;
            }

            m_utility = t.GetTesterUtilities();

            // Records whether the tester takes the main or the source binary. Update compares this
            // with the package contents.
            m_main = tci.Main;
            Update();

            // Disconnects after Update, whatever Update returned.
            t.Disconnect();

            if (mf != null)
                mf.Cursor = Cursors.Default;
        }


       public bool Update()
       {
           bool retVal = false;
           bool dbg = LinkWareApp.Debug;              // Normal status is false

           // Utility or AutoUpdate must have set the tester utility first.
           if (m_utility == null)
               return false;

           string fname = m_updateFile;

           // Prompts for a package only when UpdateFile wasn't set. The chosen folder is
           // remembered for next time.
           if (string.IsNullOrEmpty(fname))
           {
               OpenFileDialog ofd1 = new OpenFileDialog();
  
                ofd1.InitialDirectory = MySettings.MFProSWPath;

               ofd1.Filter = "MultiFiber Pro Update files (*.mfp)|*.mfp|All files (*.*)|*.*";
               if (ofd1.ShowDialog() == DialogResult.OK)
               {

                   MySettings.MFProSWPath = Path.GetDirectoryName(ofd1.FileName);
                   fname = ofd1.FileName;
               }
               ofd1.Dispose();
           }

           // Cancelling the file dialog returns false without a message.
           if (string.IsNullOrEmpty(fname))
               return false;

           bool isMain = true;           //  True indicates main, False indicates source
           byte[] data = null;      
           try
           {

               ZipFile zipfile = new ZipFile(fname);      // also used in file truck

               if (zipfile != null)
               {
                   long zfCount = zipfile.Count;
                   // Takes the first entry whose name contains updateMain.bin or updateSource.bin.
                   // The loop stops once data is read.
                   for (int i = 0; i < zfCount && data == null; i++)
                   {
                       if (zipfile[i].Name.Contains("updateMain.bin"))
                       {
                          
                           Stream stream = zipfile.GetInputStream(zipfile[i]);
                           if (stream != null)
                           {
                               data = new byte[zipfile[i].Size];
                               stream.Read(data, 0, data.Length);
                               stream.Close();
                               stream.Dispose();
                           }

                       }
                       else if (zipfile[i].Name.Contains("updateSource.bin"))
                       {
                           Stream stream = zipfile.GetInputStream(zipfile[i]);
                           if (stream != null)
                           {
                               // Marks the package as source only when a source binary was
                               // actually read.
                               isMain = false;
                               data = new byte[zipfile[i].Size];
                               stream.Read(data, 0, data.Length);
                               stream.Close();
                               stream.Dispose();
                           }
                       }
                   }
               }
           }
           catch
           {
               data = null;
           }
           
           // Any error opening or reading the package leaves data null and shows the "(2)"
           // message. The suffixes tell an unreadable package "(2)" apart from data the tester
           // rejects "(1)".
           if (data != null && data.Length > 0)
           {
               // Let this message show since they never see other messages.   Check Production has issues since they have never used the tester
               if (m_main && !isMain || !m_main && isMain)    // See if correct main or source we downloading
               {
                    if (!dbg)
                    {
                        MyMessageBox.Show(Txt.BAD_SOURCE_FILE, LinkWareApp.Name);
                        return false;
                    }
               }
               
               using (LwBusy busy = new LwBusy())
               {
                   MainForm mf = LinkWareApp.MF;
                   if (mf != null)
                   {
                       // 99 is the progress maximum.
                       mf.ProgressStart(Txt.WRITING_TESTER, "", 99, false);      // Verified 99% is max here
                       mf.Cursor = Cursors.WaitCursor;
                       mf.Invalidate();
                   }

                   //  MFProOtdr only has one fw binary so m_isMain isn't important to tester, but is to user
                   UpdateStat stat =  m_utility.UpdateFirmware(data, dbg, new UpdateUIProgress(UpdateProgress), null);   

                   if (mf != null)
                   {
                       mf.ProgressEnd();
                       mf.Cursor = Cursors.Default;
                   }

                   // Any status not listed here counts as success and returns true.
                   switch (stat)
                   {
                       case UpdateStat.FailedWritting: MyMessageBox.Show(Txt.FAIL_WRITE, LinkWareApp.Name); break;
                       case UpdateStat.BadFile: MyMessageBox.Show(Txt.BAD_DATA_FILE + " (1)", LinkWareApp.Name); break;
                       case UpdateStat.NotNeeded: MyMessageBox.Show(Txt.SWU_NOT_NEEDED, LinkWareApp.Name); break;
                       case UpdateStat.Busy: MyMessageBox.Show(Txt.TESTER_BUSY, LinkWareApp.Name); break;
                       case UpdateStat.NoFile: MyMessageBox.Show(Txt.SWU_MISSING, LinkWareApp.Name); break;
                       case UpdateStat.BatteryLow: MyMessageBox.Show(Txt.SWU_LOW_BAT, LinkWareApp.Name); break;
                       default: retVal = true; MyMessageBox.Show(Txt.SWU_GOOD, LinkWareApp.Name); break;
                   }
               }
           }
           else
               MyMessageBox.Show(Txt.BAD_DATA_FILE + " (2)", LinkWareApp.Name);
                 
           return retVal;
       }
       
        

    }
}
