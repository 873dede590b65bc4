/*
 * Formats dates and times according to the user's date and time settings and leaves the actual
 * text to LwDataDate. Each DateTime overload converts through LwDataDate.GetSpan1970 and then
 * calls the matching span overload.
 */
using System;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
    public static class LWDate
    {
        /// <summary>
        /// A DateFormat setting outside 0 to 5 falls back to 0. A TimeFormat of 0 gives 24-hour
        /// time and any other value gives 12-hour time. The other methods here follow the same
        /// rules.
        /// </summary>
        public static string DateTimeString(double span)
        {
            int dateOption = MySettings.DateFormat;
            if ((dateOption < 0) || (dateOption > 5))
            {
                dateOption = 0;
            }

            var dateFmt = (LwDataDate.DateFormat)dateOption;
            var timeFmt = MySettings.TimeFormat == 0 ? LwDataDate.TimeFormat.HOUR_24 : LwDataDate.TimeFormat.HOUR_12;
            return LwDataDate.DateTimeString(span, dateFmt, timeFmt, false);
        }
        /// <summary>
        /// Only this overload rejects a negative span; the no-seconds, date-only and time-only
        /// overloads format any span.
        /// </summary>
        public static string DateTimeString(System.DateTime date)
        {
            var span = LwDataDate.GetSpan1970(date);
            //  Dates before 1970 are not applicable
            if (span < 0)
            {
                return Txt.NOT_APPLICABLE_PNT;
            }
            return DateTimeString(span);
        }

        public static string DateTimeNoSecString(System.DateTime date)
        {
            return DateTimeNoSecString(LwDataDate.GetSpan1970(date));
        }

        /// <summary>
        /// Same as DateTimeString(double) except that the last argument passed to
        /// LwDataDate.DateTimeString is true.
        /// </summary>
        public static string DateTimeNoSecString(double span)
        {
            int dateOption = MySettings.DateFormat;
            if ((dateOption < 0) || (dateOption > 5))
            {
                dateOption = 0;
            }

            var dateFmt = (LwDataDate.DateFormat)dateOption;
            var timeFmt = MySettings.TimeFormat == 0 ? LwDataDate.TimeFormat.HOUR_24 : LwDataDate.TimeFormat.HOUR_12;
            return LwDataDate.DateTimeString(span, dateFmt, timeFmt, true);
        }
        public static string DateOnly(System.DateTime date)
        {
            return DateOnly(LwDataDate.GetSpan1970(date));
        }
        public static string DateOnly(double span)
        {
            int dateOption = MySettings.DateFormat;
            if ((dateOption < 0) || (dateOption > 5))
            {
                dateOption = 0;
            }

            var dateFmt = (LwDataDate.DateFormat)dateOption;
            return LwDataDate.DateString(span, dateFmt);
        }
        public static string TimeOnly(System.DateTime date)
        {
            return TimeOnly(LwDataDate.GetSpan1970(date));
        }
        /// <summary>
        /// Only the TimeFormat setting applies here; the date format setting is not read.
        /// </summary>
        public static string TimeOnly(double span)
        {
            var timeFmt = MySettings.TimeFormat == 0 ? LwDataDate.TimeFormat.HOUR_24 : LwDataDate.TimeFormat.HOUR_12;
            return LwDataDate.TimeString(span, timeFmt, false);
        }
    }
}
