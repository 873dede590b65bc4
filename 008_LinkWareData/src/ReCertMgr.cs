/*
 * Re-certifies stored test records against a different limit set and lists the fiber standards a
 * failed fiber record would still meet. Init must run first: it loads two JSON files from the
 * executable's folder and the fiber limit and cable databases into FiberSpecMgr, and the other
 * members read that shared static state. Copper re-certification maps a common standard name to a
 * platform-specific name and passes the serialized result to a per-platform engine, which one of
 * the Init*Database methods must have stored. Fiber re-certification is computed here from the
 * spec values and the record's loss, length and delay measurements, and a new reference record is
 * built from the results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;
using System.Windows.Forms;

using Newtonsoft.Json;

using TesterInterfaceBase;


namespace LinkWareData
{
  /// <summary>
  /// Stateless from the caller's view: every member works on the static fields below, so the loaded
  /// configuration and engines are shared by all callers in the process.
  /// </summary>
  static public class ReCertMgr
  {
    /// <summary>
    /// Parsed re-cert.json; it supplies the copper standard list, the name mappings and the three
    /// spec database versions, and it stays null when the file is missing, empty or fails to parse.
    /// </summary>
    private static ReCertFile   m_reCertFile = null;
    /// <summary>
    /// Parsed cu_compliance.json, read by GetCopperComplianceList; null under the same conditions
    /// as m_reCertFile.
    /// </summary>
    private static CompCuFile   m_compCuFile = null;
    /// <summary>
    /// Folder of the running executable with a trailing backslash, so file names can be appended
    /// directly; it is also passed to each engine's InitSpecDb.
    /// </summary>
    private static string       m_exePath;
    /// <summary>
    /// Re-certification engines for the three copper platforms; each is set only after its
    /// InitSpecDb call succeeds and stays null otherwise, which makes the matching ReCert* method
    /// return null.
    /// </summary>
    private static IReCertification m_mantisRec = null;
    private static IReCertification m_dtxRec = null;
    private static IReCertification m_dspRec = null;

    /// <summary>
    /// Reports the version from re-cert.json, or an empty string while that file has not been
    /// loaded.
    /// </summary>
    public static string Version
    {
      get 
      {
        if (m_reCertFile == null)
          return "";
        return m_reCertFile.Version; 
      }
    }

    public static string Name
    {
      get { return "LinkWare ReCertify Limits"; }
    }

    /// <summary>
    /// Returns true only when both JSON files yielded non-empty lists and the fiber limit database
    /// reported OK. The load runs only while m_reCertFile is null, so after a failed re-cert.json
    /// load a later call re-reads both files and the fiber databases.
    /// </summary>
    public static bool Init()
    {
      if (m_reCertFile == null)
      {
        // get the exe path
        m_exePath = Path.GetDirectoryName(Application.ExecutablePath) + @"\";
        // Each file is read whole as ASCII bytes and then deserialized; a missing or malformed
        // file shows a message box and leaves its field null instead of throwing.
        string filepath = m_exePath + @"re-cert.json";

        // read configuration file
        try
        {
          FileStream reCertStream = new FileStream(filepath, FileMode.Open, FileAccess.Read);
          // A zero-length file skips deserialization, so the field stays null and Init returns
          // false.
          if (reCertStream.Length > 0)
          {
            byte[] JsonBuf = new byte[reCertStream.Length];
            reCertStream.Read(JsonBuf, 0, JsonBuf.Length);
            reCertStream.Close();
            reCertStream.Dispose();
            m_reCertFile = JsonConvert.DeserializeObject<ReCertFile>(Encoding.ASCII.GetString(JsonBuf, 0, JsonBuf.Length));
          }
        }
        catch (Exception e)
        {
          MessageBox.Show("re-cert.json Deserialize: \r\n" + e.Message);
          m_reCertFile = null;
        }


        // initialize fiber spec manager
        FiberSpecMgr.ReadSpecDatabase();
        // Runs even when re-cert.json failed, so the fiber databases load regardless of the copper
        // configuration.
        FiberSpecMgr.ReadCableDatabase();

        filepath = m_exePath + @"cu_compliance.json";
        try
        {
          FileStream cuComplianceStream = new FileStream(filepath, FileMode.Open, FileAccess.Read);
          if (cuComplianceStream.Length > 0)
          {
            byte[] JsonBuf = new byte[cuComplianceStream.Length];
            cuComplianceStream.Read(JsonBuf, 0, JsonBuf.Length);
            cuComplianceStream.Close();
            cuComplianceStream.Dispose();
            m_compCuFile = JsonConvert.DeserializeObject<CompCuFile>(Encoding.ASCII.GetString(JsonBuf, 0, JsonBuf.Length));
          }
        }
        catch (Exception e)
        {
          MessageBox.Show("cu_compliance.json Deserialize: \r\n" + e.Message);
          m_compCuFile = null;
        }
      }

      // All three sources must be usable; for example, a valid re-cert.json with an empty
      // CuStdList still makes Init return false.
      return ((m_reCertFile != null) && (m_reCertFile.CuStdList != null) && (m_reCertFile.CuStdList.Length > 0) &&
              (m_compCuFile != null) && (m_compCuFile.CuCompliantList != null) && (m_compCuFile.CuCompliantList.Length > 0) &&
              (FiberSpecMgr.LimitDbReadStatus == FiberSpecMgr.ReadStatus.OK));
    }

    /// <summary>
    /// Returns the CompList of the first compliance item whose TestList contains stdName, compared
    /// case-insensitively. For example, an item with TestList ["A","B"] and CompList ["X","Y"]
    /// gives ["X","Y"] for "b". It returns null for an empty name, an unloaded file, or no match.
    /// Items with an empty TestList or CompList are skipped.
    /// </summary>
    public static List<string> GetCopperComplianceList(string stdName)
    {
      if ((string.IsNullOrEmpty(stdName) == false) && (m_compCuFile != null) && 
          (m_compCuFile.CuCompliantList != null) && (m_compCuFile.CuCompliantList.Length > 0))
      {
        List<string> l = new List<string>();
        foreach (CuComplianceItem item in m_compCuFile.CuCompliantList)
        {
          if ((item.TestList != null) && (item.TestList.Length > 0) && (item.CompList != null) && (item.CompList.Length > 0))
          {
            foreach (string std in item.TestList)
            {
              if (string.Compare(std, stdName, true) == 0)
              {
                foreach (string comp in item.CompList)
                {
                  l.Add(comp);
                }

                // Returns at the first match, so a name listed in several items yields only the
                // first item's list.
                return l;
              }
            }
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Finds the application standards that a non-passing MPO loss test on one end would still
    /// meet. It returns null when the test's overall status is Pass, when no usable loss or length
    /// exists, or when no standard fits. The worst loss at the lowest and the next-lowest measured
    /// wavelength, plus the length, are checked against each standard's limits.
    /// </summary>
    public static FiComplianceList GetMpoFiComplianceList(TestRecord testRec, FiberEnd end)
    {
      if (testRec == null)
        return null;

      IMpoLossResult mpo = testRec.GetMpoLossInterface();
      Cable cable = null;

      if (mpo != null)
      {
        MpoLossTest loss_test = mpo?.GetMpoLossTest(end);
        // A passing test needs no alternative standard, so only failing or unknown results
        // continue.
        if ((loss_test != null) && (loss_test.GetOverallStatus() == ResultStatus.Pass))
          return null;

        FiComplianceList list = new FiComplianceList();
        list.stdList = new List<string>();
        list.maxMbsIndex = -1;

        double fMaxPrimaryWlValue = Double.NaN;
        double fMaxAlternateWlValue = Double.NaN;
        double fMaxLength = Double.NaN;
        float fPrimaryWL = 0.0f;
        float fAlternateWL = 0.0f;

        if (loss_test != null)
        {
          if (cable == null)
          {
            cable = loss_test.CableInfo;
            if (cable.CategoryFiber == FiberCategory.NotSpecified)
            {
              // Fix the old GUI issue of wrongly saving category label info
              cable.CategoryFiber = FiberSpecMgr.GetFiberCategory(cable);
            }
          }

          // Distinct wavelengths that have at least one non-NaN loss, ascending; index 0 is
          // treated as the primary wavelength and index 1 as the alternate.
          var distWlList = loss_test.WavelengthLossDataList.Where(d => !Double.IsNaN(d.LossValue)).Select(d => d.WaveLength).Distinct().OrderBy(wl => wl).ToList();
          if (distWlList.Count > 0)
          {
            float firstWl = distWlList[0];
            var results = loss_test.WavelengthLossDataList.Where(d => d.WaveLength == firstWl).ToList();
            // When no entry at this wavelength has a limit or margin, the largest absolute loss is
            // taken. Otherwise only entries with a limit or margin and a non-NaN loss count, and
            // their plain maximum is used.
            bool noLimits = results.All(d => d.Limit == 0 && d.Margin == 0);

            if ((results.Count > 0) && noLimits)
            {
              var dd = results.OrderByDescending(d => Math.Abs(d.LossValue)).First();
              if (Double.IsNaN(fMaxPrimaryWlValue) || Math.Abs(dd.LossValue) > Math.Abs(fMaxPrimaryWlValue))
              {
                fMaxPrimaryWlValue = Math.Abs(dd.LossValue);
                fPrimaryWL = firstWl;
              }
            }
            else
            {
              float firstWlFilter = distWlList[0];
              var results_filter = loss_test.WavelengthLossDataList.Where(d => d.WaveLength == firstWlFilter && !Double.IsNaN(d.LossValue) && (d.Limit != 0 || d.Margin != 0)).ToList();

              if (results_filter.Count > 0)
              {
                double ddd = results_filter.Max(d => d.LossValue);
                if (Double.IsNaN(fMaxPrimaryWlValue) || ddd > fMaxPrimaryWlValue)
                {
                  fMaxPrimaryWlValue = ddd;
                  fPrimaryWL = firstWl;
                }
              }
            }
          }

          // Same selection as for the primary wavelength, applied to the second-lowest wavelength;
          // with only one wavelength present the alternate value stays NaN.
          if (distWlList.Count > 1)
          {
            float secondWl = distWlList[1];
            var results = loss_test.WavelengthLossDataList.Where(d => d.WaveLength == secondWl).ToList();
            bool noLimits = results.All(d => d.Limit == 0 && d.Margin == 0);

            if ((results.Count > 0) && noLimits)
            {
              var dd = results.OrderByDescending(d => Math.Abs(d.LossValue)).First();
              if (Double.IsNaN(fMaxAlternateWlValue) || Math.Abs(dd.LossValue) > Math.Abs(fMaxAlternateWlValue))
              {
                fMaxAlternateWlValue = Math.Abs(dd.LossValue);
                fAlternateWL = secondWl;
              }
            }
            else
            {
              float secondWlFilter = distWlList[1];
              var results_filter = loss_test.WavelengthLossDataList.Where(d => d.WaveLength == secondWlFilter && !Double.IsNaN(d.LossValue) && (d.Limit != 0 || d.Margin != 0)).ToList();
              if (results_filter.Count > 0)
              {
                var max = results_filter.Max(d => d.LossValue);
                if (Double.IsNaN(fMaxAlternateWlValue) || max > fMaxAlternateWlValue)
                {
                  fMaxAlternateWlValue = max;
                  fAlternateWL = secondWl;
                }
              }
            }
          }

          // Length comes from the test's single length measurement; with no loss test at all it
          // stays NaN and the skip below returns null.
          SingleMeasurement meas = loss_test.LengthMeasurement;
          if (meas != null)
          {
            double dLength = meas.Measured.Value;
            if (Double.IsNaN(fMaxLength) || dLength > fMaxLength)
              fMaxLength = dLength;
          }
        }

        // skip
        if (float.IsNaN((float)fMaxPrimaryWlValue) && float.IsNaN((float)fMaxAlternateWlValue) || Double.IsNaN(fMaxLength))
          return null;

        // process standards
        foreach (FiberSpec fiberStd in FiberSpecMgr.ApplicationStdIterator())
        {
          // A standard that has no values for this cable is left out.
          FiberSpecValues spec = fiberStd.GetSpecValues(cable);
          if (spec != null)
          {
            bool bGoodPrimaryWl = true;
            bool bGoodAlternateWl = true;
            bool bGoodLength = true;
            bool bGoodBlock = true;

            // Limits are looked up with zero adapters, splices and length, using the wavelengths
            // found above.
            float fLimitPrimary = spec.GetLossLimit(fPrimaryWL, 0, 0, 0, LossTest.Method.None);
            float fLimitAlternate = spec.GetLossLimit(fAlternateWL, 0, 0, 0, LossTest.Method.None);

            // A wavelength check only applies when its limit is positive, and then a NaN loss
            // fails it. For example, a primary loss of 2.1 dB against a 2.6 dB limit passes, and
            // 3.0 dB fails.
            if (fLimitPrimary > 0.0f)
            {
              bGoodPrimaryWl = ((!Double.IsNaN(fMaxPrimaryWlValue)) && fMaxPrimaryWlValue <= fLimitPrimary);
            }
            if (fLimitAlternate > 0.0f)
            {
              bGoodAlternateWl = ((!Double.IsNaN(fMaxAlternateWlValue)) && fMaxAlternateWlValue <= fLimitAlternate);
            }
            // A length limit applies only when the spec's length is positive; for example, 120 m
            // passes a 150 m spec.
            if (spec.Length > 0)
            {
              bGoodLength = ((!Double.IsNaN(fMaxLength)) && fMaxLength <= spec.Length);
            }

            // Only standards passing every applicable check are added; bGoodBlock is never
            // changed, so it does not affect the result.
            if (bGoodPrimaryWl && bGoodAlternateWl && bGoodLength && bGoodBlock)
              list.stdList.Add(spec.Name);
          }
        }

        // An empty list is reported as null, so callers can treat null as "nothing to offer".
        return (list.stdList.Count > 0 ? list : null);
      }

      return null;
    }

    /// <summary>
    /// Two-end counterpart of GetMpoFiComplianceList for loss/power records. It takes the largest
    /// first-wavelength loss, second-wavelength loss and length over End1 and End2, then filters
    /// the application standards with the same limit checks. It returns null when the record
    /// passed, has no usable data, or fits no standard.
    /// </summary>
    public static FiComplianceList GetFiComplianceList(TestRecord testRec)
    {
      if (testRec == null)
        return null;

      IFiberResult fiber = testRec.GetFiberLossPowerInterface();
      Cable cable = null;

      if (fiber != null)
      {
        // Skip to avoid CRP-926
        bool bPass = true;
        ResultBrief brief = testRec.GetBrief();
        TestBrief briefLoss = brief?[TestID.LossEnd1];
        TestBrief briefPower = brief?[TestID.PowerEnd1];

        // Continues only if a brief exists and neither one passed. Traces: loss Fail with power
        // missing continues; loss missing with power Pass returns null; both briefs missing keep
        // bPass true and also return null.
        if ((briefLoss != null) || (briefPower != null))
        {
          if ((briefLoss == null) || (briefLoss.GetTestStatus() != ResultStatus.Pass))
          {
            if ((briefPower == null) || (briefPower.GetTestStatus() != ResultStatus.Pass))
              bPass = false;
          }
        }

        if (bPass)
          return null;

        FiComplianceList list = new FiComplianceList();
        list.stdList = new List<string>();
        list.maxMbsIndex = -1;

        double fMaxPrimaryWlValue = Double.NaN;
        double fMaxAlternateWlValue = Double.NaN;
        double fMaxLength = Double.NaN;
        float fPrimaryWL = 0.0f;
        float fAlternateWL = 0.0f;
        // Each end's values replace the running maximum only when larger. For example, a primary
        // loss of 1.8 dB on End1 and 2.3 dB on End2 gives 2.3 dB, with End2's wavelength.
        for (int i = 0; i < 2; ++i)
        {
          FiberEnd end = (i == 0 ? FiberEnd.End1 : FiberEnd.End2);
          LossTest loss_test = fiber.GetLossTest(end);
          if (loss_test != null)
          {
            // The cable comes from the first end that has a loss test, so End1's cable wins when
            // both exist.
            if (cable == null)
            {
              cable = loss_test.CableInfo;
              if (cable.CategoryFiber == FiberCategory.NotSpecified)
              {
                // Fix the old GUI issue of wrongly saving category label info
                cable.CategoryFiber = FiberSpecMgr.GetFiberCategory(cable);
              }
            }

            // Measurement index 0 is used as the primary wavelength and index 1 as the alternate,
            // matching the two limit lookups below.
            SingleMeasurement msmtPrimary = loss_test.GetLossMsmt(0);
            SingleMeasurement msmtAlternate = loss_test.GetLossMsmt(1);
            SingleMeasurement meas = loss_test.LengthMeasurement;

            if (msmtPrimary != null)
            {
              double ddd = msmtPrimary.Measured.Value;
              if (Double.IsNaN(fMaxPrimaryWlValue) || ddd > fMaxPrimaryWlValue)
              {
                fMaxPrimaryWlValue = ddd;
                fPrimaryWL = msmtPrimary.Wavelength;
              }
            }
            if (msmtAlternate != null)
            {
              double ddd = msmtAlternate.Measured.Value;
              if (Double.IsNaN(fMaxAlternateWlValue) || ddd > fMaxAlternateWlValue)
              {
                fMaxAlternateWlValue = ddd;
                fAlternateWL = msmtAlternate.Wavelength;
              }
            }
            if (meas != null)
            {
              double dLength = meas.Measured.Value;
              if (Double.IsNaN(fMaxLength) || dLength > fMaxLength)
                fMaxLength = dLength;
            }
          }
        }

        // skip
        if (float.IsNaN((float)fMaxPrimaryWlValue) && float.IsNaN((float)fMaxAlternateWlValue) || Double.IsNaN(fMaxLength))
          return null;

        // process standards
        foreach (FiberSpec fiberStd in FiberSpecMgr.ApplicationStdIterator())
        {
          FiberSpecValues spec = fiberStd.GetSpecValues(cable);
          if (spec != null)
          {
            bool bGoodPrimaryWl = true;
            bool bGoodAlternateWl = true;
            bool bGoodLength = true;
            bool bGoodBlock = true;

            // Zero adapters, splices and length are passed, as in the MPO version, so only the
            // base loss limits of each standard are compared.
            float fLimitPrimary = spec.GetLossLimit(fPrimaryWL, 0, 0, 0, LossTest.Method.None);
            float fLimitAlternate = spec.GetLossLimit(fAlternateWL, 0, 0, 0, LossTest.Method.None);

            if (fLimitPrimary > 0.0f)
            {
              bGoodPrimaryWl = ((!Double.IsNaN(fMaxPrimaryWlValue)) && fMaxPrimaryWlValue <= fLimitPrimary);
            }
            if (fLimitAlternate > 0.0f)
            {
              bGoodAlternateWl = ((!Double.IsNaN(fMaxAlternateWlValue)) && fMaxAlternateWlValue <= fLimitAlternate);
            }
            if (spec.Length > 0)
            {
              bGoodLength = ((!Double.IsNaN(fMaxLength)) && fMaxLength <= spec.Length);
            }

            if (bGoodPrimaryWl && bGoodAlternateWl && bGoodLength && bGoodBlock)
              list.stdList.Add(spec.Name);
          }
        }

        return (list.stdList.Count > 0 ? list : null);
      }

      return null;
    }

    /// <summary>
    /// Requires Init to have loaded re-cert.json, since the Mantis database version is read from
    /// it. The engine comes from the given record, and it is kept only if InitSpecDb succeeds; a
    /// later successful call replaces it.
    /// </summary>
    public static bool InitMantisDatabase(TestRecord testRec)
    {
      IReCertification rec = testRec.GetReCertInterface();
      if ((rec != null) && (rec.InitSpecDb(m_exePath, m_reCertFile.MantisDbVersion)))
      {
        m_mantisRec = rec;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Same as InitMantisDatabase, but opens the DTX database version and stores the engine for
    /// ReCertDtx.
    /// </summary>
    public static bool InitDtxDatabase(TestRecord testRec)
    {
      IReCertification rec = testRec.GetReCertInterface();
      if ((rec != null) && (rec.InitSpecDb(m_exePath, m_reCertFile.DtxDbVersion)))
      {
        m_dtxRec = rec;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Same as InitMantisDatabase, but opens the DSP database version and stores the engine for
    /// ReCertDsp.
    /// </summary>
    public static bool InitDspDatabase(TestRecord testRec)
    {
      IReCertification rec = testRec.GetReCertInterface();
      if ((rec != null) && (rec.InitSpecDb(m_exePath, m_reCertFile.DspDbVersion)))
      {
        m_dspRec = rec;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Closes each engine that was initialized; the fields keep their references afterward, so the
    /// ReCert* methods still reach a closed engine unless Init*Database runs again.
    /// </summary>
    public static void CloseSpecDatabases()
    {
      if (m_mantisRec != null)
      {
        m_mantisRec.CloseSpecDb();
      }
      if (m_dtxRec != null)
      {
        m_dtxRec.CloseSpecDb();
      }
      if (m_dspRec != null)
      {
        m_dspRec.CloseSpecDb();
      }
    }

    /// <summary>
    /// Common copper standard names from re-cert.json in file order, or null when the list is not
    /// loaded or is empty.
    /// </summary>
    public static List<string> CopperReCertList()
    {
      if ((m_reCertFile != null) && (m_reCertFile.CuStdList != null) && 
          (m_reCertFile.CuStdList.Length > 0))
      {
        List<string> l = new List<string>();
        foreach (CuStandard rec in m_reCertFile.CuStdList)
        {
          l.Add(rec.Name);
        }

        return l;
      }

      return null;
    }

    /// <summary>
    /// Fiber standard names from the loaded limit database, excluding specs whose Group is "China"
    /// or whose name contains the listed substring; null unless the database read status is OK.
    /// </summary>
    public static List<string> FiberReCertList()
    {
      if (FiberSpecMgr.LimitDbReadStatus == FiberSpecMgr.ReadStatus.OK)
      {
        List<string> l = new List<string>();
        foreach (FiberSpec spec in FiberSpecMgr.SpecList)
        {
          if ((spec.Group != "China") && (spec.Name.Contains("SYSTIMAX") == false))
            l.Add(spec.Name);
        }

        return l;
      }

      return null;
    }

    /// <summary>
    /// Maps a common copper standard name to its Mantis name by exact, case-sensitive match. The
    /// value ".same" means the platform uses the common name unchanged. An unknown name or an
    /// unloaded file gives null, which ReCertMantis turns into SpecEngineError.
    /// </summary>
    public static string StdNameMantis(string name)
    {
      if ((m_reCertFile != null) && (m_reCertFile.CuStdList != null) && (m_reCertFile.CuStdList.Length > 0))
      {
        foreach (CuStandard rec in m_reCertFile.CuStdList)
        {
          if (rec.Name == name)
          {
            if (rec.MantisName != ".same")
              return rec.MantisName;
            return name;
          }

        }
      }
      return null;
    }

    /// <summary>
    /// DTX counterpart of StdNameMantis, using the DtxName column with the same ".same" rule and
    /// null on no match.
    /// </summary>
    public static string StdNameDtx(string name)
    {
      if ((m_reCertFile != null) && (m_reCertFile.CuStdList != null) && (m_reCertFile.CuStdList.Length > 0))
      {
        foreach (CuStandard rec in m_reCertFile.CuStdList)
        {
          if (rec.Name == name)
          {
            if (rec.DtxName != ".same")
              return rec.DtxName;
            return name;
          }

        }
      }
      return null;
    }

    /// <summary>
    /// DSP counterpart of StdNameMantis, using the DspName column with the same ".same" rule and
    /// null on no match.
    /// </summary>
    public static string StdNameDsp(string name)
    {
      if ((m_reCertFile != null) && (m_reCertFile.CuStdList != null) && (m_reCertFile.CuStdList.Length > 0))
      {
        foreach (CuStandard rec in m_reCertFile.CuStdList)
        {
          if (rec.Name == name)
          {
            if (rec.DspName != ".same")
              return rec.DspName;
            return name;
          }

        }
      }
      return null;
    }


    /// <summary>
    /// Re-certifies a copper record against stdName through the engine for the record's platform,
    /// optionally with a new NVP (NaN means none). Only on a Good status is the record itself
    /// rewritten: its serialized result, its metadata and a regenerated brief. Otherwise the
    /// engine's result is returned and the record is left untouched. It returns null when that
    /// platform's engine was never initialized.
    /// </summary>
    public static ReCertResult RecertifyCopper(TestRecord testRec, string stdName, float newNVP)
    {
      RecordMetaData meta = testRec?.GetMetaData();
      ResultPlatform platform = meta != null ? meta.Platform : ResultPlatform.NotSet;
      ReCertResult reCert = new ReCertResult();

      if (reCert != null)
      {
        // Holds the database version of whichever platform ran, despite its name; it is stamped
        // onto the metadata and the brief below.
        string mantisDb = "";
        if (platform == ResultPlatform.Mantis)
        {
          reCert = ReCertMantis(testRec.GetSerializedResult(), stdName, newNVP);
          mantisDb = MantisSpecVersion();
        }
        else if (platform == ResultPlatform.Dtx)
        {
          reCert = ReCertDtx(testRec.GetSerializedResult(), stdName, newNVP);
          mantisDb = DtxSpecVersion();
        }
        else if (platform == ResultPlatform.DspGranite)
        {
          reCert = ReCertDsp(testRec.GetSerializedResult(), stdName, newNVP);
          mantisDb = DspSpecVersion();
        }
        else
        {
          // A missing record or metadata gives platform NotSet, which ends here; meta is therefore
          // non-null whenever the Good path below runs.
          reCert.rcStatus = ReCertStatus.TesterNotSupported;
        }

        // if re-cert did not happen, keep record as is
        if (reCert == null || reCert.rcStatus != ReCertStatus.Good)
          return reCert;

        // override result in testRec w/ re-certified result
        testRec.SerializedResult = reCert.newData;
        // Metadata is changed only after the new result is stored, and TestDate becomes the
        // re-certification time, not the original test time.
        meta.Recert = true;
        meta.Status = reCert.testStatus;
        meta.TestDate = DateTime.Now;
        meta.TestLimit = stdName;
        // With a new NVP the copper length changes, so the shortest length measurement is copied
        // into meters and feet metadata after the new data is on the record.
        if (float.IsNaN(newNVP) == false)
        {
          ICopperResult cu_res = testRec.GetCopperInterface();
          ScalarTest length_test = cu_res?.GetScalarTest(TestIDScalar.LengthCopper);
          SingleMeasurement length_msmt = length_test?.GetShortestLength();
          if (length_msmt != null && length_msmt.Measured != null)
          {
            meta.LengthMeters = length_msmt.Measured.Value;
            meta.LengthFeet = MeasUnitConverter.ToFeet(meta.LengthMeters);
          }
        }

        // The old brief is cleared and a new one generated only after SerializedResult is
        // replaced, so the brief is built with the re-certified data on the record.
        testRec.ClearBrief();
        ResultBrief brief = testRec.GenerateResultBriefFromResult();
        if (string.IsNullOrEmpty(mantisDb) == false)
        {
          meta.LimitDbVersion = mantisDb;
          // Copper standard has same version as its brief.
          brief.SetLimitVersion(mantisDb);
        }

        meta.Brief = brief;
        reCert.testRec = testRec;
      }

      return reCert;
    }

    /// <summary>
    /// These three accessors read m_reCertFile without a null check, so they require a successful
    /// Init.
    /// </summary>
    public static string DspSpecVersion()
    {
      return m_reCertFile.DspDbVersion;
    }

    public static string DtxSpecVersion()
    {
      return m_reCertFile.DtxDbVersion;
    }

    public static string MantisSpecVersion()
    {
      return m_reCertFile.MantisDbVersion;
    }

    /// <summary>
    /// Returns null when the Mantis engine is not initialized, and SpecEngineError when the
    /// standard has no Mantis mapping; otherwise the engine's own result.
    /// </summary>
    public static ReCertResult ReCertMantis(byte[] data, string standard, float newNVP)
    {
      string stdName = StdNameMantis(standard);
      if (m_mantisRec != null)
      {
        if (string.IsNullOrEmpty(stdName) == false)
          return m_mantisRec.Recertify(data, stdName, newNVP);
        else
           return new ReCertResult { rcStatus = ReCertStatus.SpecEngineError };          
      }
      return null;
    }

    /// <summary>
    /// Same contract as ReCertMantis for DTX: null without an engine, SpecEngineError without a
    /// name mapping.
    /// </summary>
    public static ReCertResult ReCertDtx(byte[] data, string standard, float newNVP)
    {
      string stdName = StdNameDtx(standard);
      if (m_dtxRec != null)
      {
        if (string.IsNullOrEmpty(stdName) == false)
          return m_dtxRec.Recertify(data, stdName, newNVP);
        else
          return new ReCertResult { rcStatus = ReCertStatus.SpecEngineError };
      }
      return null;
    }

    /// <summary>
    /// Same contract as ReCertMantis for DSP: null without an engine, SpecEngineError without a
    /// name mapping.
    /// </summary>
    public static ReCertResult ReCertDsp(byte[] data, string standard, float newNVP)
    {
      string stdName = StdNameDsp(standard);
      if (m_dspRec != null)
      {
        if (string.IsNullOrEmpty(stdName) == false)
          return m_dspRec.Recertify(data, stdName, newNVP);
        else
          return new ReCertResult { rcStatus = ReCertStatus.SpecEngineError };
      }
      return null;
    }

    /// <summary>
    /// Re-certifies a fiber loss/power record against fiberStd in this code, without a platform
    /// engine. newIR (NaN for none) rescales length from propagation delay. Each failure returns
    /// early with an rcStatus naming the first missing piece. On success, the per-end limits and
    /// statuses are put into a new reference record that carries the updated length and index of
    /// refraction. testStatus ends as the lowest ResultStatus value seen, so it depends on the
    /// enum's ordering.
    /// </summary>
    public static ReCertResult RecertifyFiber(TestRecord testRec, FiberSpec fiberStd, DatabaseManager dbMgr, float newIR)
    {
      ReCertResult reCert = new ReCertResult();
      reCert.rcStatus = ReCertStatus.Good;
      reCert.testStatus = ResultStatus.NotSet;

      IFiberResult fiber = testRec?.GetFiberLossPowerInterface();
      ResultBrief brief = testRec?.GetBrief();
      TestBrief test_brief0 = brief?[TestID.LossEnd1];
      // The brief for End1 loss is preferred, and the End1 power brief is the fallback; cable and
      // tester details are read from it.
      if (test_brief0 == null && brief != null)
        test_brief0 = brief[TestID.PowerEnd1];
      if (test_brief0 == null)
      {
        reCert.rcStatus = ReCertStatus.MissingLoss;
        return reCert;
      }

      Cable cable_info = test_brief0?.MetaData?.CableInfo;
      Tester tester_info = test_brief0?.MetaData?.Tester1;
      // Platform is derived from the tester model in the brief, not from the record metadata as
      // RecertifyCopper does.
      ResultPlatform platform = (tester_info != null ? EnumMapper.ModelToPlatform(tester_info.ModelID) : ResultPlatform.NotSet);
      RecordMetaData meta_data = testRec?.GetMetaData();
      if ((cable_info != null) && (meta_data != null) && string.IsNullOrEmpty(meta_data.CableType) == false)
      {
        cable_info.CableTypeFromResult = meta_data.CableType;
      }

      string std = fiberStd?.Name;
      // A missing standard name returns null instead of a ReCertResult, so callers must handle
      // both.
      if (string.IsNullOrEmpty(std))
        return null;

      // Checks run in order and only the first failing one sets the status.
      if (testRec == null)
        reCert.rcStatus = ReCertStatus.RecordError;
      else if (EnumMapper.SupportsFiberRecertify(platform) == false)
        reCert.rcStatus = ReCertStatus.TesterNotSupported;
      else if (fiber == null || cable_info == null)   // non-fiber test record
        reCert.rcStatus = ReCertStatus.MissingLoss;
      else if (fiberStd == null)                      // fiber standard missing
        reCert.rcStatus = ReCertStatus.SpecEngineError;
      if (reCert.rcStatus != ReCertStatus.Good)
        return reCert;

      // impacted tests
      LossTest[] loss_tests = new LossTest[2];
      loss_tests[0] = fiber?.GetLossTest(FiberEnd.End1);
      loss_tests[1] = fiber?.GetLossTest(FiberEnd.End2);
      // Either end alone is enough; a missing end is skipped in every loop below.
      if (loss_tests[0] == null && loss_tests[1] == null)
      {
        reCert.rcStatus = ReCertStatus.MissingLoss;
        return reCert;
      }

      // no record holds an index-of-refraction test (TestID has none), so the length is always
      // derived from the new IR
      bool deriveIrFromLength = true;

      // get spec values
      FiberSpecValues spec_val;
      if (cable_info.CategoryFiber == FiberCategory.NotSpecified)
      {
        // Fix the old GUI issue of wrongly saving category label info
        cable_info.CategoryFiber = FiberSpecMgr.GetFiberCategory(cable_info);
      }
      spec_val = fiberStd.GetSpecValues(cable_info);

      // The standard has no values for this cable type.
      if (spec_val == null)
      {
        reCert.rcStatus = ReCertStatus.FiberNotSupported;
        return reCert;
      }

      // set base spec attributes
      float newIr_feature_A = Single.NaN, newIr_feature_B = Single.NaN;
      FiberRecertResult new_data = new FiberRecertResult();
      MeasParam[] new_length = new MeasParam[2];
      // First pass: sets the length limit and length status for each end, deriving a new length
      // from delay when newIR is given.
      for (int i = 0; i < 2; ++i)
      {
        FiberEnd end = (i == 0) ? FiberEnd.End1 : FiberEnd.End2;
        FiberEndRecertResult end_data = new_data.GetEndData(end);
        if (end_data != null && spec_val.Length > 0)
        {
          end_data.LimitLength = new MeasParam((int)SingleMeasurement.ParamID.LimitHi, spec_val.Length, MeasUnits.Meters, 3);
        }

        if (end_data != null && loss_tests[i] != null)
        {
          end_data.LimitName = std;

          SingleMeasurement measLength = loss_tests[i].LengthMeasurement;
          ResultStatus lengthStatus = ResultStatus.NotSet;

          new_length[i] = measLength?.Measured;
          // Length is recomputed only for a Good measured length, a supplied newIR and a recorded
          // propagation delay; otherwise the measured length stays.
          if (float.IsNaN(newIR) == false && new_length[i] != null && new_length[i].Qualify == MeasParam.ValueQualify.Good)
          {
            SingleMeasurement measIrDelay = loss_tests[i].PropDelay;
            MeasParam delayNs = measIrDelay?.Measured;
            if (delayNs != null)
            {
              // Delay in ns is converted to seconds, multiplied by the speed of light and divided
              // by the index of refraction. For example, 500 ns with IR 1.4682 gives 5e-7 ×
              // 299792458 / 1.4682 ≈ 102.1 m.
              double delayS = delayNs.Value * 1e-9;
              double c = 299792458;
              double newLength = delayS * c / newIR;
              new_length[i].Value = newLength;

              end_data.newIR = newIR;
              end_data.newLengthM = newLength;
              // Per-end derived lengths are kept for the brief and metadata updates after the new
              // record is built; an end without a derivation stays NaN.
              if (deriveIrFromLength)
              {
                if (i == 0)
                {
                  newIr_feature_A = (float)newLength;
                }
                else
                {
                  newIr_feature_B = (float)newLength;
                }
              }
            }
          }

          if (end_data.LimitLength != null)
          {
            // With a length limit in force, a missing or non-Good length stops the whole
            // re-certification with MissingLength.
            if (new_length[i] != null && new_length[i].Qualify == MeasParam.ValueQualify.Good)
            {
              // Pass when the length's IsGreaterThan check against LimitLength is true, Fail
              // otherwise; any value below -2.0 is forced to Pass.
              lengthStatus = (new_length[i].IsGreaterThan(end_data.LimitLength) ? ResultStatus.Pass : ResultStatus.Fail);
              // Display and overall result should be derived from the same length value
              if ((float)new_length[i] < -2.0f)
              {
                lengthStatus = ResultStatus.Pass;
              }
            }
            else
            {
              reCert.rcStatus = ReCertStatus.MissingLength;
              return reCert;
            }
          }
          else if (new_length[i] != null)
          {
            lengthStatus = ResultStatus.Info;
          }
          end_data.SetLengthStatus(lengthStatus);
          if (lengthStatus < reCert.testStatus)
            reCert.testStatus = lengthStatus;
        }
      }

      int valueWl1, valueWl2;
      valueWl1 = spec_val.GetShortWavelength();
      valueWl2 = spec_val.GetLongWavelength();
      // A spec with neither wavelength has no loss limits to check.
      if (valueWl1 == 0 && valueWl2 == 0)
      {
        reCert.rcStatus = ReCertStatus.FiberNotSupported;
        return reCert;
      }

      // set wavelength and loss values
      for (int i = 0; i < 2; ++i)
      {
        FiberEnd end = (i == 0) ? FiberEnd.End1 : FiberEnd.End2;
        FiberEndRecertResult end_data = new_data.GetEndData(end);
        if (end_data != null && loss_tests[i] != null)
        {
          int nAdapters = loss_tests[i].Adapters;
          int nSplices = loss_tests[i].Splices;
          LossTest.Method method = loss_tests[i].TestMethod;
          // fConn is the end's current length, after any newIR rescaling, and falls back to 0 when
          // absent or NaN; it feeds the limit calculation.
          float fConn = (new_length[i] != null ? (float)new_length[i] : 0.0f);
          if (Single.IsNaN(fConn))
            fConn = 0.0f;

          // short wl
          SingleMeasurement msmtWl1 = loss_tests[i].GetLossMsmtShortWavelength();
          int actualWl1 = (msmtWl1 != null ? (int)msmtWl1.Wavelength : 0);
          MeasParam lossWl1 = msmtWl1?.Measured;
          ResultStatus lossWl1Status = ResultStatus.NotSet;
          if (valueWl1 != 0)
          {
            // The measured wavelength must equal the spec's short wavelength exactly and the loss
            // must be good; otherwise the run stops with a status naming the missing wavelength.
            if (actualWl1 == valueWl1 && lossWl1 != null && lossWl1.IsGood)
            {
              LossLengthBasedLimitDetail limit_wl1_detail = null;

              float wl1_limit = spec_val.GetLossLimit(valueWl1, nAdapters, nSplices, fConn, method, ref limit_wl1_detail);
              // A NaN limit means the spec engine could not compute one for this method; the
              // method is recorded on the result for reporting.
              if (Single.IsNaN(wl1_limit))
              {
                reCert.rcStatus = ReCertStatus.SpecEngineError;
                reCert.refMethod = method;
                return reCert;
              }
              end_data.LimitWL1 = new MeasParam((int)SingleMeasurement.ParamID.LimitHi, wl1_limit, MeasUnits.Db, 2);
              // Same Pass/Fail rule as length, with losses below -0.09 dB forced to Pass; limit
              // detail for the short wavelength is stored at index 0.
              lossWl1Status = (lossWl1.IsGreaterThan(end_data.LimitWL1) ? ResultStatus.Pass : ResultStatus.Fail);
              if ((float)lossWl1 < -0.09)
              {
                lossWl1Status = ResultStatus.Pass;
              }
              if (limit_wl1_detail != null)
                end_data.AddLimitDetail(limit_wl1_detail, 0);
            }
            else
            {
              if (valueWl1 == (int)Wavelength.WL850)
              {
                reCert.rcStatus = ReCertStatus.MissingLoss850;
              }
              else if (valueWl1 == (int)Wavelength.WL1310)
              {
                reCert.rcStatus = ReCertStatus.MissingLoss1310;
              }
              else
              {
                reCert.rcStatus = ReCertStatus.FiberNotSupported;
              }
              return reCert;
            }
          }
          else if (lossWl1 != null)
          {
            lossWl1Status = ResultStatus.Info;
          }
          end_data.SetLossStatus(0, lossWl1Status);
          if (lossWl1Status < reCert.testStatus)
            reCert.testStatus = lossWl1Status;

          // long wl
          SingleMeasurement msmtWl2 = loss_tests[i].GetLossMsmtLongWavelength();
          int actualWl2 = (msmtWl2 != null ? (int)msmtWl2.Wavelength : 0);
          MeasParam lossWl2 = msmtWl2?.Measured;
          ResultStatus lossWl2Status = ResultStatus.NotSet;
          if (valueWl2 != 0)
          {
            // CRP-682, multimode 1300nm reference requirements have been changed from 1300nm to 1310nm
            bool is1300nm_multimode_1310 = ((valueWl2 == (int)Wavelength.WL1300 && actualWl2 == (int)Wavelength.WL1310) ||
                                            loss_tests[i].IsMultimode1310);

            if ((actualWl2 == valueWl2 || is1300nm_multimode_1310) && lossWl2 != null && lossWl2.IsGood)
            {
              LossLengthBasedLimitDetail limit_wl2_detail = null;

              // Limit details for the long wavelength go to index 1, matching SetLossStatus(1, …).
              float wl2_limit = spec_val.GetLossLimit(valueWl2, nAdapters, nSplices, fConn, method, ref limit_wl2_detail);
              if (Single.IsNaN(wl2_limit))
              {
                reCert.rcStatus = ReCertStatus.SpecEngineError;
                reCert.refMethod = method;
                return reCert;
              }
              end_data.LimitWL2 = new MeasParam((int)SingleMeasurement.ParamID.LimitHi, wl2_limit, MeasUnits.Db, 2);
              lossWl2Status = (lossWl2.IsGreaterThan(end_data.LimitWL2) ? ResultStatus.Pass : ResultStatus.Fail);
              if ((float)lossWl2 < -0.09)
              {
                lossWl2Status = ResultStatus.Pass;
              }
              if (limit_wl2_detail != null)
                end_data.AddLimitDetail(limit_wl2_detail, 1);
            }
            else
            {
              // As with the short wavelength, the missing-loss status names the spec's wavelength;
              // other wavelengths map to FiberNotSupported.
              if (valueWl2 == (int)Wavelength.WL1300)
              {
                reCert.rcStatus = ReCertStatus.MissingLoss1300;
              }
              else if (valueWl2 == (int)Wavelength.WL1550)
              {
                reCert.rcStatus = ReCertStatus.MissingLoss1550;
              }
              else
              {
                reCert.rcStatus = ReCertStatus.FiberNotSupported;
              }
              return reCert;
            }
          }
          else if (lossWl2 != null)
          {
            lossWl2Status = ResultStatus.Info;
          }
          end_data.SetLossStatus(1, lossWl2Status);
          if (lossWl2Status < reCert.testStatus)
            reCert.testStatus = lossWl2Status;
        }
      }

      // Results go onto a new reference record built from testRec, and that record, not testRec,
      // is returned in reCert.testRec.
      TestRecordMultiRefFiber multiRefRecord = testRec.CreateReferenceRecord();
      multiRefRecord.AddRecertData(new_data);

      // Update Record Meta data based on newIR
      ResultBrief newRecBrief = multiRefRecord.GetBrief();
      if (newRecBrief != null)
      {
        for (int i = 0; i < 2; ++i)
        {
          // Index 0 updates the LossEnd1 brief with End1's derived length, and index 1 updates the
          // PowerEnd1 brief with End2's.
          TestBrief brief0 = newRecBrief[i == 0 ? TestID.LossEnd1 : TestID.PowerEnd1];
          if (brief0 != null && brief0.MetaData != null)
          {
            // set limit version
            brief0.MetaData.LimitVersion = fiberStd.Version;
            // With a new IR, both IR fields of the brief's cable get it, and the worst length
            // measurement gets the derived length, which is NaN if that end had none.
            if (float.IsNaN(newIR) == false)
            {
              Cable new_cable = brief0.MetaData.CableInfo;
              if (new_cable != null)
              {
                new_cable.IndexOfRefraction1 = newIR;
                new_cable.IndexOfRefraction2 = newIR;
              }
              SingleMeasurement length_msmt = brief0.GetWorstValueMeasurement((int)LossTest.MsmtType.Length);
              if (length_msmt != null)
              {
                length_msmt.Measured.Value = (i == 0 ? newIr_feature_A : newIr_feature_B);
              }
            }
          }
        }
      }
      RecordMetaData record_metadata = multiRefRecord?.GetMetaData();
      if (record_metadata != null && float.IsNaN(newIR) == false)
      {
        float length_filter = float.NaN;

        // The record-level length is the shorter of the two derived lengths, or the only one
        // present. For example, 102.1 m and 101.8 m give 101.8 m and about 334.0 ft.
        if (float.IsNaN(newIr_feature_A) == false && float.IsNaN(newIr_feature_B) == false)
        {
          length_filter = (newIr_feature_A < newIr_feature_B ? newIr_feature_A : newIr_feature_B);
        }
        else if (float.IsNaN(newIr_feature_A) == false)
        {
          length_filter = newIr_feature_A;
        }
        else
        {
          length_filter = newIr_feature_B;
        }

        if (float.IsNaN(length_filter) == false)
        {
          record_metadata.LengthParamMeters.Value = length_filter;
          record_metadata.LengthParamFeet.Value = (length_filter * 3.28084f);
        }
      }

      reCert.testRec = multiRefRecord;

      return reCert;
    }

    /// <summary>
    /// Public and mutable; no method shown here reads it, and FiberReCertList does not add it.
    /// </summary>
    public static string CustomFiberLimit = "[Custom Limit]";
  }
}
