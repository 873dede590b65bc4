/*
 * Maps a fiber's display state to a graph trace color, list fore and back colors, and a list image
 * index. Active traces also use their wavelength. Each public method checks the
 * FiberTraceDisplayState flags in a set priority order, so one fiber's graph and list colors
 * agree. A null state counts as not shown. The static color fields act as a fixed palette that the
 * methods only read.
 */
using System.Linq;
using System.Drawing;
using TesterInterfaceBase;


namespace LinkWare
{
    /// <summary>
    /// Assigns colors from a pre-defined pallete of colors easy-to-read colors.
    /// </summary>
    public static class TraceViewerColorsAndImages
    {
        /// <summary>
        /// All six known wavelengths map to blue, so active traces look the same at any of them.
        /// Only an unlisted wavelength differs, getting gray from the default branch of
        /// WavelengthColor.
        /// </summary>
        static Color TRACE_850 = Color.Blue;
        static Color TRACE_1300 = Color.Blue;
        static Color TRACE_1310 = Color.Blue;
        static Color TRACE_1550 = Color.Blue;     
        static Color TRACE_1490 = Color.Blue;
        static Color TRACE_1625 = Color.Blue;   

        static Color TRACE_FIXED = Color.Brown;
        static Color TRACE_BACKGROUND = Color.DarkGray;

        static Color LIST_NOT_DISPLAYED = Color.Black;        
        static Color LIST_NOT_VIEWABLE = Color.Gray;
        static Color LIST_BACKGROUND = Color.Black;

        static Color LIST_ALTERNATE_GROUP = Color.LightGray;

        /// <summary>
        /// Decide the trace color for the FiberEnd/Wavelength given the specified display state.
        /// </summary>
        /// <param name="displayState"></param>
        /// <param name="end"></param>
        /// <param name="wavelength"></param>
        /// <returns></returns>
        public static Color TraceColor(FiberTraceDisplayState displayState, FiberEnd end, int wavelength)
        {
            // A hidden fiber or a null state gets white. Active is tested before Fixed, so a fiber
            // that is both draws in its wavelength color rather than brown.
            if (displayState != null && displayState.IsDisplayed)
            {
                if (displayState.IsActive)
                {
                    return WavelengthColor(wavelength);
                }
                else if (displayState.IsFixed)
                {
                    return TRACE_FIXED;
                }
                else
                {
                    return TRACE_BACKGROUND;
                }
            }
            return Color.White;
        }

        /// <summary>
        /// Active and Fixed outrank the display flags here as well. LIST_BACKGROUND and
        /// LIST_NOT_DISPLAYED are both black, so in the list only a non-viewable fiber or a null
        /// state (gray) stands out from background and hidden fibers.
        /// </summary>
        public static Color ListForeColor(FiberTraceDisplayState displayState, FiberEnd end, int wavelength)
        {
            if (displayState != null)
            {
                if (displayState.IsActive)
                {
                    return WavelengthColor(wavelength);
                }
                else if (displayState.IsFixed)
                {
                    return TRACE_FIXED;
                }
                else if (displayState.IsDisplayed)
                {
                    return LIST_BACKGROUND;
                }
                else if (displayState.IsViewable)
                {
                    return LIST_NOT_DISPLAYED;
                }
                else
                {
                    return LIST_NOT_VIEWABLE;
                }
            }
            return LIST_NOT_VIEWABLE;
        }

        public static Color ListBackColor(FiberTraceDisplayState displayState, FiberEnd end, int wavelength)
        {
            // The end and wavelength are not used. Only the alternate-group flag chooses light
            // gray over white.
            if(displayState != null && displayState.IsAlternateGroup)
            {
                return LIST_ALTERNATE_GROUP;
            }
            return Color.White;
        }

        /// <summary>
        /// Decides a color for the wavelength specified.
        /// </summary>
        /// <param name="wavelength"></param>
        /// <returns></returns>
        public static Color WavelengthColor(int wavelength)
        {
            // For example, 1383 matches no case and returns gray, while 1310 returns TRACE_1310.
            switch (wavelength)
            {
                case 850:
                    return TRACE_850;
                case 1300:
                    return TRACE_1300;
                case 1310:
                    return TRACE_1310;
                case 1550:
                    return TRACE_1550;
                case 1490:
                    return TRACE_1490;
                case 1625:
                    return TRACE_1625;
                default:
                    return Color.Gray;
            }   
        }  

        private enum ListImageIndex
        {
            Displayed = 0,
            ReferenceNonActive = 1,
            ReferenceActive = 2
        }

        /// <summary>
        /// Decides which image to show for the list.
        /// </summary>
        /// <param name="displayState"></param>
        /// <returns></returns>
        public static int FiberTraceListImageIndex(FiberTraceDisplayState displayState)
        {
            // The value -1 means no image is shown for a null, non-viewable or hidden fiber.
            if(displayState == null || displayState.IsNonViewable || displayState.IsHidden)
                return -1;

            // A fixed fiber gets index 2 whether or not it is active. Every other shown fiber,
            // active or background, gets index 0.
            if (displayState.IsFixed)
            {
                return (int)ListImageIndex.ReferenceActive;
            }

            return (int)ListImageIndex.Displayed;
        }
    }
}
