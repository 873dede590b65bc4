/*
 * Loads fiber limit specs and fiber cable categories from two SQLite files in the executable's
 * folder into static lists, then answers lookups against those lists. ReadSpecDatabase and
 * ReadCableDatabase each run once, guarded by their ReadStatus field. Each walks every table row,
 * deserializes the row's binary blob and folds the per-row result into that field through the
 * matching Update...Status helper. GetStandard, GetApplicationStandards and GetFiberCategory only
 * scan the lists, so they find nothing until the matching read has run. FiberSpec groups the
 * per-category limit values of one standard and decides whether one set can serve a whole fiber
 * mode or core. FiberSpecValues turns those values into a loss limit, and FiberSpecGroupTbl maps
 * group keys to group names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using SQLiteSpace;
using TesterInterfaceBase;
using TesterCicada;
using System.IO;
using System.Diagnostics;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace LinkWareData
{
    /// <summary>
    /// Static holder shared by every caller in the process; nothing here locks the lists or status
    /// fields, so reads and lookups share state without coordination.
    /// </summary>
    public static class FiberSpecMgr
    {
        /// <summary>
        /// NotRead is the start state and the only one that lets a read run. SomeNotRead marks a
        /// database where at least one row loaded and at least one row failed to deserialize.
        /// </summary>
        public enum ReadStatus { NotRead, OK, Fail, SomeNotRead };

        /// <summary>
        /// Filled only by ReadSpecDatabase and never cleared by this class. The constructor
        /// argument is an initial capacity, not a limit.
        /// </summary>
        public static List<FiberSpec> SpecList = new List<FiberSpec>(100);
        public static List<FiberCable> CableList = new List<FiberCable>(350);
        /// <summary>
        /// These fields also act as the run-once guard. Only NotRead lets a read start, so setting
        /// one back to NotRead would let its read run again and append to the list it already
        /// filled.
        /// </summary>
        public static ReadStatus LimitDbReadStatus = ReadStatus.NotRead;
        public static ReadStatus CableDbReadStatus = ReadStatus.NotRead;
        /// <summary>
        /// Both names are joined to the executable's folder, so the files must sit beside the
        /// program rather than in the working directory.
        /// </summary>
        private const string SPEC_DB_FILENAME = "filim.mnts";
        private const string FIBER_DB_FILENAME = "ficbl.mnts";

        /// <summary>
        /// Cache of the names of specs in the "Application" group, built by
        /// GetApplicationStandards.
        /// </summary>
        static private List<string> m_applicationStdNames = new List<string>();
        /// <summary>
        /// Set after the first DumpToLog attempt, whether or not the file was written.
        /// </summary>
        static private bool m_dumpedToLog = false;

        /// <summary>
        /// The hosting code supplies the custom limit through these delegates. Any delegate left
        /// null counts as an empty name or a value of 0 in GetCustomLimit. Limit values arrive in
        /// hundredths, so 150 becomes 1.5.
        /// </summary>
        public delegate string GetCustomSpecName();
        public delegate int GetCustomSpec();
        public static GetCustomSpecName GetCustomSpecNameDelegate;
        public static GetCustomSpec GetCustomSpecLengthDelegate;
        public static GetCustomSpec GetCustomSpec850Delegate;
        public static GetCustomSpec GetCustomSpec1300Delegate;
        public static GetCustomSpec GetCustomSpec1310Delegate;
        public static GetCustomSpec GetCustomSpec15550Delegate;
        
        /// <summary>
        /// Reads in fiber cables from the sqlite database
        /// </summary>
        static public void ReadCableDatabase()
        {
            // Any status other than NotRead, including Fail, ends the call, so a failed read is
            // not retried.
            if (CableDbReadStatus != ReadStatus.NotRead)
                return; //already opened

            // The log context is disposed when the block ends, covering every early return below.
            using (TesterInterfaceBase.Log.StartContext("Reading fiber cable info sqlite database"))
            {
                // The path is built by string concatenation with a backslash separator.
                string dbFile = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + FIBER_DB_FILENAME;
                TesterInterfaceBase.Log.AddContextDetail(dbFile, "FilePath");
                if (!File.Exists(dbFile))
                {
                    TesterInterfaceBase.Log.ErrMsg("File does not exist!");
                    CableDbReadStatus = ReadStatus.Fail;
                    return;
                }
                // The cable file is read through the same table class as the spec file. Only name
                // and specBin are used from each row.
                FiberSpecTbl specTbl = new FiberSpecTbl();
                try
                {
                    if (specTbl.Open(dbFile) != SQLiteTbl.DbStat.DbGood)
                    {
                        TesterInterfaceBase.Log.ErrMsg("Unable to open fiber cable database");
                        CableDbReadStatus = ReadStatus.Fail;
                        return;
                    }
                    // MoveFirst positions on the first row and returns false on an empty table, so
                    // the loop body never runs for an empty table.
                    for (bool ok = specTbl.MoveFirst(); ok; ok = specTbl.MoveNext())
                    {
                        FiberCable specVal = new FiberCable();
                        specVal.Name = specTbl.name;

                        MantisFiberCable fiberCable = new MantisFiberCable();
                        // A row whose blob does not deserialize is left out of CableList. It only
                        // moves the status toward Fail or SomeNotRead.
                        if (fiberCable.Deserialize(specTbl.specBin))
                        {
                            specVal.Category = fiberCable.Category;
                            CableList.Add(specVal);

                            UpdateReadCableStatus(ReadStatus.OK);
                        }
                        else
                        {
                            UpdateReadCableStatus(ReadStatus.Fail);
                        }
                    } //end of iterating over cables
                    // A status still at NotRead means no row was visited, and that counts as Fail.
                    if (CableDbReadStatus == ReadStatus.NotRead)
                        CableDbReadStatus = ReadStatus.Fail;
                }
                catch (Exception ex)
                {
                    // Rows added before the exception stay in CableList even though the status
                    // becomes Fail.
                    TesterInterfaceBase.Log.ErrMsg("Exception - " + ex.Message);
                    CableDbReadStatus = ReadStatus.Fail;
                }
                finally
                {
                    // Runs after the early return on a failed Open as well as after success or an
                    // exception.
                    specTbl.Close();
                }
            } //end using Log Context
        }

        /// <summary>
        /// Reads in FiberSpecs from the sqlite database
        /// </summary>
        static public void ReadSpecDatabase()
        {
            // Same run-once guard as the cable read. Fail also blocks any retry.
            if (LimitDbReadStatus != ReadStatus.NotRead)
                return; //already opened

            using (TesterInterfaceBase.Log.StartContext("Reading in fiber specs from sqlite database"))
            {
                string dbFile = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + SPEC_DB_FILENAME;
                TesterInterfaceBase.Log.AddContextDetail(dbFile, "FilePath");
                if (!File.Exists(dbFile))
                {
                    TesterInterfaceBase.Log.ErrMsg("fiber spec database does NOT exist!");
                    LimitDbReadStatus = ReadStatus.Fail;
                    return;
                }
                FiberSpecTbl specTbl = new FiberSpecTbl();
                FiberSpecGroupTbl specGroupTbl = new FiberSpecGroupTbl();
                try
                {
                    // Both tables open on the same file. With ||, the group table is not opened
                    // when the spec table fails, but the finally block closes both either way.
                    if ((specTbl.Open(dbFile) != SQLiteTbl.DbStat.DbGood) ||
                        (specGroupTbl.Open(dbFile) != SQLiteTbl.DbStat.DbGood))
                    {
                        TesterInterfaceBase.Log.ErrMsg("Unable to open fiber spec database");
                        LimitDbReadStatus = ReadStatus.Fail;
                        return;
                    }
                    // This query runs before MoveFirst so that the cursor walk below sees its
                    // result. A false return stops the read with Fail before any spec is added.
                    if (!specTbl.QueryLossLengthLimits(true))
                    {
                        TesterInterfaceBase.Log.ErrMsg("Unable to query fiber spec database for loss/length limits");
                        LimitDbReadStatus = ReadStatus.Fail;
                        return;
                    }
                    // The group table is sorted and queried once, then positioned for each spec
                    // row with Move. When Move fails, Group stays null, and such a spec never
                    // shows up in GetApplicationStandards.
                    specGroupTbl.SortByKey();
                    for (bool ok = specTbl.MoveFirst(); ok; ok = specTbl.MoveNext())
                    {
                        FiberSpec specVal = new FiberSpec();
                        specVal.Name = specTbl.name;
                        int groupKey = specTbl.groupKey;
                        if (specGroupTbl.Move(groupKey))
                        {
                            specVal.Group = specGroupTbl.name;
                        }

                        MantisFiberLimit fiberLimit = new MantisFiberLimit();
                        // A spec whose blob deserializes but yields no per-category values is
                        // dropped and leaves the status unchanged. A table made only of such rows
                        // therefore ends as Fail through the check after the loop.
                        if (fiberLimit.Deserialize(specTbl.specBin))
                        {
                            specVal.Load(fiberLimit);

                            if (specVal.FibSpecValues.Count > 0)
                            {
                                SpecList.Add(specVal);
                                UpdateReadLimitStatus(ReadStatus.OK);
                            }
                        }
                        else
                        {
                            UpdateReadLimitStatus(ReadStatus.Fail);
                        }
                    } //end of iterating over limits
                    // A status still at NotRead means no spec was added and no row failed, for
                    // example an empty table. That also counts as Fail.
                    if (LimitDbReadStatus == ReadStatus.NotRead)
                        LimitDbReadStatus = ReadStatus.Fail;
                }
                catch (Exception ex)
                {
                    // Specs added before the exception stay in SpecList.
                    TesterInterfaceBase.Log.ErrMsg("Exception - " + ex.Message);
                    LimitDbReadStatus = ReadStatus.Fail;
                }
                finally
                {
                    // Each table is closed whether or not it was opened.
                    specTbl.Close();
                    specGroupTbl.Close();
                }
            } //end using Log Context
        } //end of ReadSpecDatabase()

        /// <summary>
        /// Writes SpecList as indented JSON to a text file in a folder under the user's documents
        /// folder, then opens that file through the shell. It runs at most once per process,
        /// because the flag is set even when writing fails and every exception is swallowed.
        /// </summary>
        static public void DumpToLog()
        {
            if (m_dumpedToLog)
                return;

            try
            {
                string docFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
                // An empty documents path skips the write, but the flag below is still set, so no
                // later call tries again.
                if (!string.IsNullOrEmpty(docFolder))
                {
                    docFolder = docFolder + @"\Selmetra Networks LinkWare Files";
                    if (!Directory.Exists(docFolder))
                    {
                        Directory.CreateDirectory(docFolder);
                    }
                    docFolder = docFolder + @"\FiberSpecs.txt";

                    // Serializes the public fields of every FiberSpec and its FiberSpecValues. The
                    // private independence flags are not written.
                    string text = JsonConvert.SerializeObject(SpecList, Formatting.Indented);
                    File.WriteAllText(docFolder, text);
                    Process.Start(docFolder);
                }
            }
            catch { /* yeah I know, empty catch*/ }

            m_dumpedToLog = true;
        }

        /// <summary>
        /// Folds one row result into LimitDbReadStatus. Rows OK, OK, Fail go
        /// NotRead→OK→OK→SomeNotRead. Rows Fail, OK go NotRead→Fail→SomeNotRead. Once reached,
        /// SomeNotRead is never left, and inputs other than OK and Fail are ignored.
        /// </summary>
        static private void UpdateReadLimitStatus(ReadStatus status)
        {
            switch (status)
            {
                case ReadStatus.OK:
                    // After NotRead becomes OK, the second test does not match, so a single OK row
                    // yields OK rather than SomeNotRead.
                    if (LimitDbReadStatus == ReadStatus.NotRead)
                        LimitDbReadStatus = ReadStatus.OK;
                    if (LimitDbReadStatus == ReadStatus.Fail)
                        LimitDbReadStatus = ReadStatus.SomeNotRead;
                    break;
                case ReadStatus.Fail:
                    if (LimitDbReadStatus == ReadStatus.NotRead)
                        LimitDbReadStatus = ReadStatus.Fail;
                    else if (LimitDbReadStatus == ReadStatus.OK)
                        LimitDbReadStatus = ReadStatus.SomeNotRead;
                    break;
            }
        }

        /// <summary>
        /// Same folding as UpdateReadLimitStatus, applied to CableDbReadStatus.
        /// </summary>
        static private void UpdateReadCableStatus(ReadStatus status)
        {
            switch (status)
            {
                case ReadStatus.OK:
                    if (CableDbReadStatus == ReadStatus.NotRead)
                        CableDbReadStatus = ReadStatus.OK;
                    if (CableDbReadStatus == ReadStatus.Fail)
                        CableDbReadStatus = ReadStatus.SomeNotRead;
                    break;
                case ReadStatus.Fail:
                    if (CableDbReadStatus == ReadStatus.NotRead)
                        CableDbReadStatus = ReadStatus.Fail;
                    else if (CableDbReadStatus == ReadStatus.OK)
                        CableDbReadStatus = ReadStatus.SomeNotRead;
                    break;
            }
        }


        /// <summary>
        /// Returns the first SpecList entry whose Name matches exactly, with case counted, or null.
        /// The custom name is checked before the list, so it still resolves when the database
        /// failed to load. Each such call builds a new FiberSpec through GetCustomLimit.
        /// </summary>
        static public FiberSpec GetStandard(string stdName)
        {
            if (string.IsNullOrEmpty(stdName))
                return null;

            //we now possibly support custom limits which are not part of the database
            if (stdName == ReCertMgr.CustomFiberLimit)
                return GetCustomLimit();

            // Reached for any name other than the custom one. With an empty or null list there is
            // nothing to match.
            if (SpecList == null || SpecList.Count == 0) return null;

            foreach (FiberSpec spec in SpecList)
            {
                if (stdName == spec.Name)
                    return spec;
            }
            return null;
        }

        /// <summary>
        /// Filled lazily from SpecList entries whose Group is exactly "Application", in SpecList
        /// order. Once the cache holds a name it is never rebuilt, so specs added later are not
        /// seen; while it is empty, SpecList is rescanned on every call. The caller receives the
        /// cached list object itself, so changing the returned list changes the cache.
        /// </summary>
        static public List<string> GetApplicationStandards()
        {
            if (m_applicationStdNames.Count == 0)
            {
                foreach(FiberSpec spec in SpecList)
                {
                    if ((spec != null) && (spec.Group == "Application"))
                    {
                        m_applicationStdNames.Add(spec.Name);
                    }
                }
            }
            return m_applicationStdNames;
        }

        /// <summary>
        /// Lazy iterator: each name is resolved through GetStandard only as the caller enumerates.
        /// It yields whatever GetStandard returns, null included.
        /// </summary>
        public static IEnumerable ApplicationStdIterator()
        {
            List<string> stdNames = GetApplicationStandards();
            foreach(string stdName in stdNames)
            {
                FiberSpec spec = GetStandard(stdName);
                yield return spec;
            }
        }

        /// <summary>
        /// Yields FiberSpecValues for the given category rather than FiberSpec objects. Specs that
        /// are missing, or that have no entry for the category, are skipped.
        /// </summary>
        public static IEnumerable ApplicationStdIterator(FiberCategory fiberCat)
        {
            List<string> stdNames = GetApplicationStandards();
            foreach (string stdName in stdNames)
            {
                FiberSpec spec = GetStandard(stdName);
                if (spec != null)
                {
                    FiberSpecValues specVals = spec.GetSpecForCategory(fiberCat);
                    if (specVals != null)
                    {
                        yield return specVals;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a fresh spec from the delegate values, or returns null when there is no name or
        /// all four wavelength limits are 0 or below. The entries within each mode share the same
        /// values, so EvaluateForCategoryIndependence marks the result independent by both mode and
        /// core. A mode with no entries counts as matching in that check.
        /// </summary>
        public static FiberSpec GetCustomLimit()
        {
            string name = (GetCustomSpecNameDelegate != null)? GetCustomSpecNameDelegate() : "";
            if (string.IsNullOrEmpty(name))
                return null;

            FiberSpec customSpec = new FiberSpec();
            // The name is wrapped so it can be told apart from database names; for example
            // "Backbone" becomes "* Backbone *".
            customSpec.Name = "* " + name + " *";
            customSpec.Group = "Custom";

            int length = (GetCustomSpecLengthDelegate != null) ? GetCustomSpecLengthDelegate() : 0;
            int limit850 = (GetCustomSpec850Delegate != null) ? GetCustomSpec850Delegate() : 0;
            int limit1300 = (GetCustomSpec1300Delegate != null) ? GetCustomSpec1300Delegate() : 0;
            int limit1310 = (GetCustomSpec1310Delegate != null) ? GetCustomSpec1310Delegate() : 0;
            int limit1550 = (GetCustomSpec15550Delegate != null) ? GetCustomSpec15550Delegate() : 0;

            // A wavelength counts only when its value is above 0. Negative values are treated like
            // 0.
            bool hasMmLimt = limit850 > 0 || limit1300 > 0;
            bool hasSmLimit = limit1310 > 0 || limit1550 > 0;

            // Only the zero test changes the result. Otherwise the value just sets the initial
            // capacity of the list filled below.
            int specCount = ((hasMmLimt) ? 3 : 0) + ((hasSmLimit) ? 1 : 0);
            if (specCount == 0)
                return null;
            
            customSpec.FibSpecValues = new List<FiberSpecValues>(specCount);

            if (hasMmLimt == true)
            {
                // Every multimode category gets its own entry with identical values, so lookups by
                // any OM category succeed.
                FiberCategory[] fibCats = { FiberCategory.OM1,
                                            FiberCategory.OM2,
                                            FiberCategory.OM3,
                                            FiberCategory.OM4,
                                            FiberCategory.OM5,
                                            FiberCategory.OM1_160,
                                            FiberCategory.OM2_400, };
                for(int catIdx = 0; catIdx < fibCats.Length; catIdx++)
                {
                    FiberCategory fibCat = fibCats[catIdx];
                    FiberSpecValues specValues = new FiberSpecValues();
                    specValues.Name = customSpec.Name;
                    specValues.FiberCat = fibCat;
                    if (limit850 > 0)
                        specValues.FixedLoss850 = ((float)limit850 / 100.0f);
                    if (limit1300 > 0)
                        specValues.FixedLoss1300 = ((float)limit1300 / 100.0f);
                    // Length is copied as the delegate returns it. Per-km, adapter, splice and
                    // connector values stay 0, so only the fixed loss applies.
                    specValues.Length = length;
                    customSpec.FibSpecValues.Add(specValues);
                }
            }

            if (hasSmLimit == true)
            {
                FiberCategory[] fibCats = { FiberCategory.OS1,
                                            FiberCategory.OS2, };
                for (int catIdx = 0; catIdx < fibCats.Length; catIdx++)
                {
                    FiberCategory fibCat = fibCats[catIdx];
                    FiberSpecValues specValues = new FiberSpecValues();
                    specValues.Name = customSpec.Name;
                    specValues.FiberCat = fibCat;
                    if (limit1310 > 0)
                        specValues.FixedLoss1310 = ((float)limit1310 / 100.0f);
                    if (limit1550 > 0)
                        specValues.FixedLoss1550 = ((float)limit1550 / 100.0f);
                    specValues.Length = length;
                    customSpec.FibSpecValues.Add(specValues);
                }
            }

            // Must run after FibSpecValues is filled, because GetSpecValues and GetSpecForCore
            // rely on the flags it sets.
            customSpec.EvaluateForCategoryIndependence();

            return customSpec;
        }

        /// <summary>
        /// Gets the fiber category for a cable or None
        /// </summary>
        /// <param name="fiber">LinkWare cable</param>
        /// <returns>Fiber Cateogry</returns>
        static public FiberCategory GetFiberCategory(Cable fiber)
        {
            // Tries three sources in order: the cable's own category, then the category recorded
            // in CableList under its CableType name, then the category the cable derives itself. A
            // null cable gives NotSpecified.
            if (fiber != null)
            {
                FiberCategory fibCat = fiber.CategoryFiber;
                if (fibCat == FiberCategory.NotSpecified)
                {
                    // The CableList lookup can only succeed after ReadCableDatabase has loaded
                    // rows.
                    fibCat = GetFiberCategory(fiber.CableType);

                    if (fibCat == FiberCategory.NotSpecified)
                    {
                        fibCat = fiber.GetFiberCategoryDerived();
                    }
                }
                return fibCat;
            }
            return FiberCategory.NotSpecified;
        }

        /// <summary>
        /// Gets the fiber category for a cable or None
        /// </summary>
        /// <param name="cableName">LinkWare cable name</param>
        /// <returns>Fiber Cateogry</returns>
        static public FiberCategory GetFiberCategory(string cableName)
        {
            // Returns the category of the first cable whose name matches exactly, skipping null
            // entries. It returns NotSpecified for an empty name or when nothing matches.
            if (!string.IsNullOrEmpty(cableName))
            {
                foreach (FiberCable cable in CableList)
                {
                    if (cable == null)
                        continue;

                    if (cable.Name == cableName)
                        return cable.Category;
                }
            }
            return FiberCategory.NotSpecified;
        }
    } //end of class FiberSpecMgr


    /// <summary>
    /// One row of the cable database: a cable name and the category deserialized from its blob.
    /// </summary>
    public class FiberCable
    {
        public string Name;
        public FiberCategory Category; //when cable does not have fiber category then will be None

        public FiberCable() { }
    }

    /// <summary>
    /// Holds one named standard as a list of FiberSpecValues, at most one per category when built
    /// by Load. Two flags let GetSpecValues and GetSpecForCore choose an entry when the cable's
    /// category is unknown. The flags are current only after EvaluateForCategoryIndependence, which
    /// Load and GetCustomLimit call once FibSpecValues is filled.
    /// </summary>
    public class FiberSpec
    {
        public string Name;
        public string Group;
        public string Version;
        public List<FiberSpecValues> FibSpecValues;
        /// <summary>
        /// Both flags start false, so a spec that never had EvaluateForCategoryIndependence run
        /// answers only lookups by explicit category.
        /// </summary>
        private bool m_categoryIndependentCore;
        private bool m_categoryIndependentMode;
        
        public FiberSpec()
        {
            // Starting with an empty list lets Load and GetCustomLimit add entries without a null
            // check.
            FibSpecValues = new List<FiberSpecValues>();
        }

        //gather all the loss/length data and consolidate with the fiber categories
        public void Load(MantisFiberLimit mantisLim)
        {
            if (mantisLim == null)
                return;

            // Version becomes "RC" followed by the version text with every "V" removed; for
            // example "V2.1" gives "RC2.1".
            string version = mantisLim.GetVersion();
            Version = "RC" + version.Replace("V", "");   

            // Each wavelength limit lists the categories it applies to. The first time a category
            // appears, its entry is created with that wavelength limit's length, adapter, splice
            // and connector values; later wavelengths only add their fixed and per-km losses.
            // Those shared values therefore come from the first wavelength that lists the
            // category.
            for (int wlIdx = 0; wlIdx < mantisLim.GetWavelengthCount(); wlIdx++)
            {
                MantisWavelengthLimit wlLimit = mantisLim.GetWavelenghtLimit(wlIdx);
                // Null wavelength limits are skipped, and the loop moves on to the next index.
                if (wlLimit == null)
                    continue;
                int wavelength = wlLimit.Wavelength();

                List<FiberCategory> category = wlLimit.GetFiberCategoryList();
                foreach (FiberCategory fibCat in category)
                {
                    FiberSpecValues specVal = GetSpecForCategory(fibCat);
                    if (specVal == null)
                    {
                        specVal = new FiberSpecValues();
                        specVal.Name = this.Name;
                        specVal.FiberCat = fibCat;
                        specVal.Length = wlLimit.LengthMetersSpec();
                        specVal.LossPerAdapter = wlLimit.AdapterLossSpec();
                        specVal.LossPerSplice = wlLimit.SpliceLossSpec();
                        specVal.TestConnectionLoss = wlLimit.TestConnectorLossSpec();
                        specVal.ReferenceConnectionLoss = wlLimit.ReferenceConnectorLossSpec();
                        this.FibSpecValues.Add(specVal);
                    }

                    // Wavelengths other than 850, 1300, 1310 and 1550 add no loss values, though
                    // the category entry is still created for them.
                    switch (wavelength)
                    {
                        case 850:
                            specVal.FixedLoss850 = wlLimit.FixedLossSpec();
                            specVal.LossPerKm850 = wlLimit.PerKmLossSpec();
                            break;
                        case 1300:
                            specVal.FixedLoss1300 = wlLimit.FixedLossSpec();
                            specVal.LossPerKm1300 = wlLimit.PerKmLossSpec();
                            break;
                        case 1310:
                            specVal.FixedLoss1310 = wlLimit.FixedLossSpec();
                            specVal.LossPerKm1310 = wlLimit.PerKmLossSpec();
                            break;
                        case 1550:
                            specVal.FixedLoss1550 = wlLimit.FixedLossSpec();
                            specVal.LossPerKm1550 = wlLimit.PerKmLossSpec();
                            break;
                    }
                } //end of fibCat loop
            } //end of iteration threw each wavelength limits

            // Recomputed after every load so the flags match the values just read.
            EvaluateForCategoryIndependence();
        }

        //this means that MM fibers have a universal spec and SM fibers also have a universal spec 
        // regardless of connector type
        //the most notable case of this is Custom
        public void EvaluateForCategoryIndependence()
        {
            // m_categoryIndependentMode is set when all seven multimode categories share one set
            // of values and the two singlemode categories share one set. m_categoryIndependentCore
            // is set when the singlemode pair agree, OM1 and OM2 agree, and the other five
            // multimode categories agree among themselves. mmCoreSame is computed from the smCore
            // array. For example, a spec with equal values for OM1 and OM2 but different values
            // for OM3 gets only the core flag.
            FiberCategory[] mmMode = { FiberCategory.OM1, FiberCategory.OM2 };
            FiberCategory[] mmCore = { FiberCategory.OM3, FiberCategory.OM4,
                                       FiberCategory.OM5, FiberCategory.OM1_160, FiberCategory.OM2_400, };
            FiberCategory[] smCore = { FiberCategory.OS1, FiberCategory.OS2, };

            FiberCategory[] allMode = { FiberCategory.OM1, FiberCategory.OM2,
                                        FiberCategory.OM3, FiberCategory.OM4,
                                        FiberCategory.OM5, FiberCategory.OM1_160, FiberCategory.OM2_400, };

            bool mmCoreSame = AllCategoriesSpecSame(smCore);
            bool allModeSame = AllCategoriesSpecSame(allMode);
            m_categoryIndependentMode = allModeSame & mmCoreSame;
            m_categoryIndependentCore = mmCoreSame && AllCategoriesSpecSame(mmMode) && AllCategoriesSpecSame(mmCore);
        }

        /// <summary>
        /// Compares every present category with the first present one through IsSameAs. Missing
        /// categories before the first present one are ignored, but a missing one after it gives
        /// false, and an array with none present gives true. For example, OM1 missing with OM2 and
        /// OM3 equal gives true, while OM1 present with OM2 missing gives false.
        /// </summary>
        private bool AllCategoriesSpecSame(FiberCategory[] categories)
        {
            FiberSpecValues specSpecVal = null;
            foreach (FiberCategory fibCat in categories)
            {
                FiberSpecValues specVal = GetSpecForCategory(fibCat);
                if ((specVal == null) && (specSpecVal != null))
                {
                    return false;
                }
                else if ((specVal != null) && (specSpecVal == null))
                {
                    specSpecVal = specVal;
                }
                else if ((specVal != null) && (specSpecVal != null))
                {
                    if (specVal.IsSameAs(specSpecVal) == false)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Linear search that returns the first entry for the category, or null. Load keeps at most
        /// one entry per category, so the first match is the only one.
        /// </summary>
        public FiberSpecValues GetSpecForCategory(FiberCategory fibCat)
        {
            if ((FibSpecValues == null) || (FibSpecValues.Count == 0))
                return null;

            foreach (FiberSpecValues specVal in FibSpecValues)
            {
                if (specVal.FiberCat == fibCat)
                    return specVal;
            }
            return null;
        }

        /// <summary>
        /// A known category is looked up directly, and the result can be null even when a shared
        /// entry exists. Without a category, the mode flag is tried first using FiberMode:
        /// singlemode maps to OS1 and multimode to OM1. Otherwise the core flag maps CoreType 62.5
        /// to OM1, 50 to OM3 and singlemode to OS1. With neither flag set, or a mode or core
        /// outside those cases, the result is null.
        /// </summary>
        public FiberSpecValues GetSpecValues(Cable fiber)
        {
            if ((fiber != null) && (FibSpecValues != null) && (FibSpecValues.Count > 0))
            {
                //check if we have the fiber category - we will not when the Cable is in to pieces
                if (fiber.CategoryFiber != FiberCategory.NotSpecified)
                {
                    return GetSpecForCategory(fiber.CategoryFiber);
                }

                //else get the first spec which is in the same category set
                if (m_categoryIndependentMode == true)
                {
                    // When the mode flag is set, a FiberMode other than Singlemode or Multimode
                    // returns null without trying the core mapping.
                    FiberCoreType coreType = fiber.FiberMode;
                    switch (coreType)
                    {
                        case FiberCoreType.Singlemode:
                            return GetSpecForCategory(FiberCategory.OS1);
                        case FiberCoreType.Multimode:
                            return GetSpecForCategory(FiberCategory.OM1);
                    }
                }
                else if (m_categoryIndependentCore == true)
                {
                    switch (fiber.CoreType)
                    {
                        case FiberCoreType.Multimode_62_5:
                            return GetSpecForCategory(FiberCategory.OM1);
                        case FiberCoreType.Multimode_50:
                            return GetSpecForCategory(FiberCategory.OM3);
                        case FiberCoreType.Singlemode:
                            return GetSpecForCategory(FiberCategory.OS1);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same mapping as GetSpecValues for a bare core type, but each case checks a
        /// single flag. The three specific core types need m_categoryIndependentCore, and plain
        /// Multimode needs m_categoryIndependentMode. Singlemode therefore gives null for a spec
        /// that is independent by mode but not by core.
        /// </summary>
        public FiberSpecValues GetSpecForCore(FiberCoreType core)
        {
            //this is slightly redundant with the previous function
            // BUT sometimes we just want to pass a core type
            switch (core)
            {
                case FiberCoreType.Multimode_62_5:
                    if (m_categoryIndependentCore == true)
                    {
                        return GetSpecForCategory(FiberCategory.OM1);
                    }
                    break;
                case FiberCoreType.Multimode_50:
                    if (m_categoryIndependentCore == true)
                    {
                        return GetSpecForCategory(FiberCategory.OM3);
                    }
                    break;
                case FiberCoreType.Singlemode:
                    if (m_categoryIndependentCore == true)
                    {
                        return GetSpecForCategory(FiberCategory.OS1);
                    }
                    break;
                case FiberCoreType.Multimode:
                    if (m_categoryIndependentMode == true)
                    {
                        return GetSpecForCategory(FiberCategory.OM1);
                    }
                    break;
            }
            return null;
        }
    }

    /// <summary>
    /// Specifies Limit values which are different depending on the fiber category so those 
    /// these values can be represented for all/many fiber categories that uses these limit values.
    /// These values represent a group which is contained in the true FiberSpec.
    /// </summary>
    public class FiberSpecValues
    {
        /// <summary>
        /// Load and GetCustomLimit copy the owning spec's name here, so one entry can be reported
        /// on its own.
        /// </summary>
        public string Name;
        public FiberCategory FiberCat;
        /// <summary>
        /// Load fills this from LengthMetersSpec, and GetCustomLimit from the length delegate.
        /// </summary>
        public int Length;
        public float LossPerAdapter;
        public float LossPerSplice;
        public float TestConnectionLoss;        //this is aka. ConnectorLossPerMated
        public float ReferenceConnectionLoss;   //this is aka. ConnectorLossPerMatedRef
        /// <summary>
        /// A FixedLoss and LossPerKm of 0 at a wavelength mean no limit there. GetWavelengths skips
        /// that wavelength, and GetLossLimit returns 0 for it.
        /// </summary>
        public float FixedLoss850;
        public float FixedLoss1300;
        public float FixedLoss1310;
        public float FixedLoss1550;
        public float LossPerKm850;
        public float LossPerKm1300;
        public float LossPerKm1310;
        public float LossPerKm1550;

        public string FiberCatText
        {
            get { return FiberCat.ToString(); }
        }

        /// <summary>
        /// Maps a wavelength index to a wavelength by category. Index 0 gives 1310 for OS1 and OS2
        /// and 850 otherwise, and any other index gives 1550 or 1300. For example, an OM3 entry
        /// with wlIdx 1 is evaluated at 1300.
        /// </summary>
        public float GetLossLimit(int wlIdx, int adapters, int splices, float lengthM, 
                                   LossTest.Method refMethod, ref LossLengthBasedLimitDetail limDetail)
        {
            //nomenclator puts the least demanding wavelength in the first position
            float wavelength = 0;
            switch (FiberCat)
            {
                case FiberCategory.OS1:
                case FiberCategory.OS2:
                    wavelength = (wlIdx == 0) ? 1310 : 1550;
                    break;
                default:
                    wavelength = (wlIdx == 0) ? 850 : 1300;
                    break;
            }

            return GetLossLimit(wavelength, adapters, splices, lengthM, refMethod, ref limDetail);
        }

        /// <summary>
        /// Convenience overload for callers that do not need the limit breakdown. The detail built
        /// inside is discarded.
        /// </summary>
        public float GetLossLimit(float wavelength, int adapters, int splices, float lengthM,
                                  LossTest.Method referenceMethod)
        {
            LossLengthBasedLimitDetail limitDetail = null;
            return GetLossLimit(wavelength, adapters, splices, lengthM, referenceMethod, ref limitDetail);
        }

        /// <summary>
        /// Picks the fixed and per-km values after truncating the wavelength to an int, so 850.7
        /// still counts as 850, and any other wavelength leaves both at 0. Returns 0 when neither
        /// value is set and NaN when a test connector loss is set but the method is neither A nor
        /// B. Otherwise it returns the sum computed below and builds limitDetail as needed.
        /// </summary>
        public float GetLossLimit(float wavelength, int adapters, int splices, float lengthM, 
                                        LossTest.Method referenceMethod, ref LossLengthBasedLimitDetail limitDetail)
        {
            float fixedLimit = 0;
            float lossPerKmLimit = 0;
            switch ((int)wavelength)
            {
                case 850:
                    {
                        fixedLimit = FixedLoss850;
                        lossPerKmLimit = LossPerKm850;
                    }
                    break;
                case 1300:
                    {
                        fixedLimit = FixedLoss1300;
                        lossPerKmLimit = LossPerKm1300;
                    }
                    break;
                case 1310:
                    {
                        fixedLimit = FixedLoss1310;
                        lossPerKmLimit = LossPerKm1310;
                    }
                    break;
                case 1550:
                    {
                        fixedLimit = FixedLoss1550;
                        lossPerKmLimit = LossPerKm1550;
                    }
                    break;
            }

            // This early return comes before limitDetail is touched, so the caller's detail object
            // is left as it was.
            if ((fixedLimit == 0) && (lossPerKmLimit == 0))
                return 0;

            // Negative counts are clamped so they cannot lower the limit.
            if (adapters < 0)
                adapters = 0; //no adapters is legal
            if (splices < 0)
                splices = 0; //no splices is legal

            // Connector loss is charged only when TestConnectionLoss is above 0. At 0 the method
            // is not checked, so no NaN is returned. With method A, test 0.3 and reference 0.1 add
            // 0.4, while reference 0.5 adds −0.4 and lowers the limit.
            float connLossComponent = 0;
            if (TestConnectionLoss > 0)
            {
                if (referenceMethod == LossTest.Method.B)
                {
                    // With method B the two end connections are charged through connLossComponent
                    // instead, so two adapters are taken off the count, never going below zero.
                    adapters = adapters - 2; //remove this term - cuz they are no longer used
                    if (adapters < 0)
                        adapters = 0;
                    connLossComponent = 2.0f * TestConnectionLoss;
                }
                else if (referenceMethod == LossTest.Method.A)
                {
                    // With method A only the gap between test and reference connector loss is charged,
                    // for both ends. This can be negative when the reference loss is the larger
                    // one.
                    connLossComponent = 2.0f * (TestConnectionLoss - ReferenceConnectionLoss);
                }
                else
                    return float.NaN;
            }

            // Worked example with method B: fixed 1.5, per-km 3.5 over 500 m, 4 adapters at
            // 0.75, no splices, test connector 0.3. The limit is 1.5 + 1.75 + 2 × 0.75 + 0.6 =
            // 5.35.
            float limit = fixedLimit + lossPerKmLimit * lengthM / 1000.0f + LossPerAdapter * adapters
                            + LossPerSplice * splices + connLossComponent;

            //do not want to provide limitDetail if not needed
            if ((LossPerAdapter > 0.00001f) || (LossPerSplice > 0.00001f) || (lossPerKmLimit > 0.00001f))
            {
                // The detail receives the adapter count after the method B reduction and the
                // length in kilometres. A negative method A connector term fails the 0.0001 test
                // and is not passed to it.
                limitDetail = new LossLengthBasedLimitDetail();
                limitDetail.Wavelength = wavelength;
                limitDetail.SetLossPerSplice(LossPerSplice, 2);
                limitDetail.SetLossPerConnector(LossPerAdapter, 2);
                limitDetail.SetLossPerKm(lossPerKmLimit, 2);
                if (connLossComponent > 0.0001f)
                    limitDetail.SetTestConnectorLoss(connLossComponent, 2);
                limitDetail.CalculateLimit(splices, adapters, lengthM / 1000.0f, 2);
                return limit;
            }

            // When only fixed and connector terms apply, limitDetail is set to null, replacing
            // anything the caller passed.
            limitDetail = null;
            return limit;
        }

        /// <summary>
        /// Returns the wavelengths that have a fixed or per-km limit above 0, in the order 850,
        /// 1300, 1310, 1550. The list grows past its initial capacity of 2 if more are set.
        /// </summary>
        public List<int> GetWavelengths()
        {
            List<int> wls = new List<int>(2); //at most we will have 2
            if ((FixedLoss850 > 0) || (LossPerKm850 > 0))
            {
                wls.Add(850);
            }
            if ((FixedLoss1300 > 0) || (LossPerKm1300 > 0))
            {
                wls.Add(1300);
            }
            if ((FixedLoss1310 > 0) || (LossPerKm1310 > 0))
            {
                wls.Add(1310);
            }
            if ((FixedLoss1550 > 0) || (LossPerKm1550 > 0))
            {
                wls.Add(1550);
            }
            return wls;
        }

        /// <summary>
        /// 1300 is checked before 1550, so an entry holding both returns 1300. 0 means neither has
        /// a limit above 0.
        /// </summary>
        public int GetLongWavelength()
        {
            if ((FixedLoss1300 > 0) || (LossPerKm1300 > 0))
            {
                return 1300;
            }
            if ((FixedLoss1550 > 0) || (LossPerKm1550 > 0))
            {
                return 1550;
            }

            return 0;
        }

        /// <summary>
        /// 850 is checked before 1310, so an entry holding both returns 850. 0 means neither has a
        /// limit above 0.
        /// </summary>
        public int GetShortWavelength()
        {
            if ((FixedLoss850 > 0) || (LossPerKm850 > 0))
            {
                return 850;
            }
            if ((FixedLoss1310 > 0) || (LossPerKm1310 > 0))
            {
                return 1310;
            }

            return 0;
        }

        /// <summary>
        /// Compares every limit field with exact float equality, but not Name or FiberCat, so
        /// entries for different categories of one spec can match. A null argument gives false.
        /// AllCategoriesSpecSame uses this to set the independence flags.
        /// </summary>
        public bool IsSameAs(FiberSpecValues other)
        {
            if (other == null)
                return false;

            if (Length != other.Length)
                return false;
            if (FixedLoss850 != other.FixedLoss850)
                return false;
            if (FixedLoss1300 != other.FixedLoss1300)
                return false;
            if (FixedLoss1310 != other.FixedLoss1310)
                return false;
            if (FixedLoss1550 != other.FixedLoss1550)
                return false;
            if (LossPerAdapter != other.LossPerAdapter)
                return false;
            if (LossPerSplice != other.LossPerSplice)
                return false;
            if (TestConnectionLoss != other.TestConnectionLoss)
                return false;
            if (ReferenceConnectionLoss != other.ReferenceConnectionLoss)
                return false;
            if (LossPerKm850 != other.LossPerKm850)
                return false;
            if (LossPerKm1300 != other.LossPerKm1300)
                return false;
            if (LossPerKm1310 != other.LossPerKm1310)
                return false;
            if (LossPerKm1550 != other.LossPerKm1550)
                return false;
            return true;
        }
    } //end of class FiberSpecValues

    #region SqlTables

    /// <summary>
    /// Provides access the table which organizes the FiberSpecs into groups.
    /// Groups provide fiber standard visibility management.
    /// </summary>
    public class FiberSpecGroupTbl : SQLiteTblKona
    {
        /// <summary>
        /// The item count must match the six parameters created in SetTbl, and the accessors below
        /// read them by index.
        /// </summary>
        public FiberSpecGroupTbl()
        {
            m_itemCount = 6;
            m_tableName = "FiberGroups";
        }

        #region Field Accessors
        /// <summary>
        /// Integer columns are held as Int64 and narrowed to Int32 here. Unboxing requires the
        /// stored object to be exactly an Int64.
        /// </summary>
        public Int32 key
        {
            get { return (Int32)(Int64)m_items[0].Value; }
            set { m_items[0].Value = (Int64)value; }
        }
        public Int32 groupType
        {
            get { return (Int32)(Int64)m_items[1].Value; }
            set { m_items[1].Value = (Int64)value; }
        }
        public string name
        {
            // The name cast expects the stored value to be a string or null.
            get { return (string)m_items[2].Value; }
            set { m_items[2].Value = value; }
        }
        public Int32 parentKey
        {
            get { return (Int32)(Int64)m_items[3].Value; }
            set { m_items[3].Value = (Int64)value; }
        }
        public Int32 orderIndex
        {
            get { return (Int32)(Int64)m_items[4].Value; }
            set { m_items[4].Value = (Int64)value; }
        }
        public Int32 regionCode
        {
            get { return (Int32)(Int64)m_items[5].Value; }
            set { m_items[5].Value = (Int64)value; }
        }
        #endregion

        /// <summary>
        /// Column order fixes the indexes the accessors read. groupType reads the column named
        /// "type", and regionCode reads the column named "regionCodes".
        /// </summary>
        protected override void SetTbl()
        {
            m_items[0] = new SQLiteParameter(DbType.Int64, "key");
            m_items[1] = new SQLiteParameter(DbType.Int64, "type");
            m_items[2] = new SQLiteParameter(DbType.AnsiString, "name");
            m_items[3] = new SQLiteParameter(DbType.Int64, "parentKey");
            m_items[4] = new SQLiteParameter(DbType.Int64, "orderIndex");
            m_items[5] = new SQLiteParameter(DbType.Int64, "regionCodes");
        }

        /// <summary>
        /// Re-runs the query in ascending key order. ReadSpecDatabase calls this once before
        /// positioning on groups with Move.
        /// </summary>
        public void SortByKey()
        {
            this.Sort = "[key] ASC";
            this.Query();
        }

        /// <summary>
        /// The key is passed to Find as text. An empty string means no group with that key was
        /// found.
        /// </summary>
        public string GetGroupName(int key)
        {
            if (base.Find("key", key.ToString()) == true)
            {
                return name;
            }
            return "";
        }

        /// <summary>
        /// -1 means no group with that name was found.
        /// </summary>
        public Int32 GetGroupKey(string groupName)
        {
            if (base.Find("name", groupName) == true)
            {
                return key;
            }
            return -1;
        }

        public string[] GetGroupList(bool sorted)
        {
            List<string> list = new List<string>();
            // MoveFirst puts the cursor on row one, and each row is read before MoveNext is
            // called. An empty table gives null, not an empty
            // array.
            if (this.MoveFirst() == true)
            {
                do
                {
                    list.Add(name);
                } while (this.MoveNext() == true);

                string[] retList = list.ToArray();
                // Array.Sort on strings uses the default comparer, which compares by the current
                // culture. Without sorting, names stay in cursor order.
                if (sorted == true)
                    Array.Sort(retList);
                return retList;
            }
            return null;
        }
    } //end of class FiberSpecGroupTbl
    #endregion
} //end of namespace LinkWareData
