/*
 * Holds a font name and point size, both settable after construction.
 */
using System;

namespace LinkWare
{
    public class ReportFontConfig
    {
        public String FontName { get; set; }

        public Single PointSize { get; set; }

        public ReportFontConfig() { }
    }
}
