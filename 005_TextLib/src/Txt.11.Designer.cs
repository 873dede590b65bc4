namespace TextLib {
    using System;
    
    
    public partial class Txt {

        /// <summary>
        ///   Looks up a localized string similar to No loop-back at start of connector; at %s.
        /// </summary>
        public static string WARN_NO_LOOPBACK
        {
            get
            {
                return ResourceManager.GetString("WARN_NO_LOOPBACK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No loop-back at start of connector; splitter after: %s.
        /// </summary>
        public static string WARN_NO_LOOPBACK_SPLIT
        {
            get
            {
                return ResourceManager.GetString("WARN_NO_LOOPBACK_SPLIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to signal gained.  No evidence for break, after: %d.
        /// </summary>
        public static string WARN_NOBS
        {
            get
            {
                return ResourceManager.GetString("WARN_NOBS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fiber # missing in field: %s.
        /// </summary>
        public static string WARN_NOFIB
        {
            get
            {
                return ResourceManager.GetString("WARN_NOFIB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No launch fiber at beginning.
        /// </summary>
        public static string WARN_NOLAUNCH
        {
            get
            {
                return ResourceManager.GetString("WARN_NOLAUNCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No receive fiber at end.
        /// </summary>
        public static string WARN_NORECEIVE
        {
            get
            {
                return ResourceManager.GetString("WARN_NORECEIVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Missing signal after: %s.
        /// </summary>
        public static string WARN_NOSIG
        {
            get
            {
                return ResourceManager.GetString("WARN_NOSIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Old software but new version needed to view this file.
        /// </summary>
        public static string WARN_OLD_SW
        {
            get
            {
                return ResourceManager.GetString("WARN_OLD_SW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inconsistent end distance in traces of fiber number %d.
        /// </summary>
        public static string WARN_OTDR_INCONSISTENT_END
        {
            get
            {
                return ResourceManager.GetString("WARN_OTDR_INCONSISTENT_END", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link # out of range: %d.
        /// </summary>
        public static string WARN_OUTRANGE
        {
            get
            {
                return ResourceManager.GetString("WARN_OUTRANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Over max record count of %d - Discarding: %s.
        /// </summary>
        public static string WARN_OVER_MAX_RECS
        {
            get
            {
                return ResourceManager.GetString("WARN_OVER_MAX_RECS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weak signal - Possible cable problem near: %s.
        /// </summary>
        public static string WARN_WEAKSIG
        {
            get
            {
                return ResourceManager.GetString("WARN_WEAKSIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warnings.
        /// </summary>
        public static string WARNINGS
        {
            get
            {
                return ResourceManager.GetString("WARNINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to See warnings.
        /// </summary>
        public static string WARNINGS_SHOW
        {
            get
            {
                return ResourceManager.GetString("WARNINGS_SHOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wavelength.
        /// </summary>
        public static string WAVELENGTH
        {
            get
            {
                return ResourceManager.GetString("WAVELENGTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wavelength (nm).
        /// </summary>
        public static string WAVELENGTH_NM
        {
            get
            {
                return ResourceManager.GetString("WAVELENGTH_NM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wire: %s.
        /// </summary>
        public static string WIRE_CHOICE_PNT
        {
            get
            {
                return ResourceManager.GetString("WIRE_CHOICE_PNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WL: %d.
        /// </summary>
        public static string WIRELESS
        {
            get
            {
                return ResourceManager.GetString("WIRELESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Worst Case Margin.
        /// </summary>
        public static string WORST_CASE_MARGIN
        {
            get
            {
                return ResourceManager.GetString("WORST_CASE_MARGIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Worst Case Value.
        /// </summary>
        public static string WORST_CASE_VALUE
        {
            get
            {
                return ResourceManager.GetString("WORST_CASE_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Worst Loss Margin.
        /// </summary>
        public static string WORST_LOSS_MARGIN
        {
            get
            {
                return ResourceManager.GetString("WORST_LOSS_MARGIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Worst Loss Value.
        /// </summary>
        public static string WORST_LOSS_VALUE
        {
            get
            {
                return ResourceManager.GetString("WORST_LOSS_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Worst Margin.
        /// </summary>
        public static string WORST_MARGIN
        {
            get
            {
                return ResourceManager.GetString("WORST_MARGIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Worst Margins.
        /// </summary>
        public static string WORST_MARGINS
        {
            get
            {
                return ResourceManager.GetString("WORST_MARGINS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Worst Pair.
        /// </summary>
        public static string WORST_PAIR
        {
            get
            {
                return ResourceManager.GetString("WORST_PAIR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Worst Value.
        /// </summary>
        public static string WORST_VALUE
        {
            get
            {
                return ResourceManager.GetString("WORST_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Worst Values.
        /// </summary>
        public static string WORST_VALUES
        {
            get
            {
                return ResourceManager.GetString("WORST_VALUES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Writing %d of %d to file: %s.
        /// </summary>
        public static string WRITE_OF
        {
            get
            {
                return ResourceManager.GetString("WRITE_OF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Writing setups.
        /// </summary>
        public static string WRITE_SETUPS
        {
            get
            {
                return ResourceManager.GetString("WRITE_SETUPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Writing to file.
        /// </summary>
        public static string WRITING
        {
            get
            {
                return ResourceManager.GetString("WRITING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Writing tester setup file.
        /// </summary>
        public static string WRITING_TESTER
        {
            get
            {
                return ResourceManager.GetString("WRITING_TESTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wrong format for searching to entry at line: %d.
        /// </summary>
        public static string WRONG_FORMAT
        {
            get
            {
                return ResourceManager.GetString("WRONG_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wrong media type from measurement type in program.cfg file.
        /// </summary>
        public static string WRONG_MEDIA
        {
            get
            {
                return ResourceManager.GetString("WRONG_MEDIA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wrong Model.
        /// </summary>
        public static string WRONG_MODEL
        {
            get
            {
                return ResourceManager.GetString("WRONG_MODEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wrong version.
        /// </summary>
        public static string WRONG_VERSION
        {
            get
            {
                return ResourceManager.GetString("WRONG_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string YES
        {
            get
            {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event Location.
        /// </summary>
        public static string ZONE
        {
            get
            {
                return ResourceManager.GetString("ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zoom In.
        /// </summary>
        public static string ZOOM_IN
        {
            get
            {
                return ResourceManager.GetString("ZOOM_IN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zoom out.
        /// </summary>
        public static string ZOOM_OUT
        {
            get
            {
                return ResourceManager.GetString("ZOOM_OUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zoom undo all.
        /// </summary>
        public static string ZOOM_UNDO_ALL
        {
            get
            {
                return ResourceManager.GetString("ZOOM_UNDO_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string ST_TEST_NAME
        {
            get
            {
                return ResourceManager.GetString("ST_TEST_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Worst Fiber.
        /// </summary>
        public static string WORST_FIBER
        {
            get
            {
                return ResourceManager.GetString("WORST_FIBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End Face Type.
        /// </summary>
        public static string END_FACE_TYPE
        {
            get
            {
                return ResourceManager.GetString("END_FACE_TYPE", resourceCulture);
            }
        }
    }
}
