/*
 * Converts between DateTime values and whole-second spans counted from the Default1970 base, and
 * formats both as date and time strings. Fixed sentinel dates stand for not-set or invalid values.
 * The span overloads first rebuild a DateTime from the base and then call the DateTime versions.
 */
using System;
using System.Globalization;

namespace TesterInterfaceBase
{

public class LwDataDate
{
	public enum DateFormat
	{
		MM_DD_YYYY_SLASH,
		DD_MM_YYYY_SLASH,
		DD_MM_YYYY_DOT,
		DD_MM_YYYY_DASH,
		YYYY_MM_DD_SLASH,
		YYYY_MM_DD_DASH
	}

	public enum TimeFormat
	{
		HOUR_12,
		HOUR_24
	}

	public static DateTime Default1970 { get { return new DateTime(1970, 1, 1); } }
	public static DateTime Default1992 { get { return new DateTime(1992, 1, 1); } }
	/// <summary>
	/// IsValid rejects all four of these sentinels, and DateTimeNotSet is the 1970 base itself, so
	/// SpanNotSet is 0.
	/// </summary>
	public static DateTime DateTimeSQLMin { get { return new DateTime(1753, 1, 1, 0, 0, 0); } }

	public static DateTime DateTimeNotSet { get { return Default1970; } }
	public static double SpanNotSet { get { return GetSpan1970(DateTimeNotSet); } }
	public static bool IsNotSet(DateTime d) { return d == DateTimeNotSet; }
	public static bool IsNotSet(double span) { return span == SpanNotSet; }

	public static bool IsValid(DateTime d)
	{
		return d != Default1970 && d != Default1992 && d != DateTime.MinValue && d != DateTimeSQLMin;
	}

	public static DateTime GetDateTime(double span)
	{
		DateTime base1970 = Default1970;
		base1970 = base1970.AddSeconds(span);
		return base1970;
	}

	public static double GetSpan1970(DateTime d)
	{
		TimeSpan ts = d.Subtract(Default1970);
		// The cast to long truncates fractional seconds toward zero, so a time 1.9 s after the
		// base gives 1.
		long secs = (long)ts.TotalSeconds;
		return secs;
	}

	public static double GetSpanNow()
	{
		// Uses local time, so the span follows the local clock rather than UTC.
		double span = GetSpan1970(DateTime.Now);
		return span;
	}

	public static double Convert1992To1970(double span1992)
	{
		DateTime base1992 = Default1992;
		base1992 = base1992.AddSeconds(span1992);
		
		// Rebuilds the instant from the 1992 base and then measures it from the 1970 base.
		return GetSpan1970(base1992);
	}

	public static string DateString(DateTime date, DateFormat dFormat)
	{
		string sDate = "";
		// The slashes, dots and dashes are joined as literals, so the culture's date separator is
		// not used; an unknown format returns "".
		string sMonth = date.ToString("MM");
		string sDay = date.ToString("dd");
		string sYear = date.ToString("yyyy");
		switch (dFormat)
		{
			case DateFormat.MM_DD_YYYY_SLASH: sDate = sMonth + "/" + sDay  + "/" + sYear; break;
			case DateFormat.DD_MM_YYYY_SLASH: sDate = sDay  + "/" + sMonth + "/" + sYear; break;
			case DateFormat.DD_MM_YYYY_DOT:   sDate = sDay  + "." + sMonth + "." + sYear; break;
			case DateFormat.DD_MM_YYYY_DASH:  sDate = sDay  + "-" + sMonth + "-" + sYear; break;
			case DateFormat.YYYY_MM_DD_SLASH: sDate = sYear + "/" + sMonth + "/" + sDay; break;
			case DateFormat.YYYY_MM_DD_DASH:  sDate = sYear + "-" + sMonth + "-" + sDay; break;
		}
		return sDate;
	}

	public static string DateString(double span, DateFormat dFormat)
	{
		DateTime base1970 = Default1970;
		base1970 = base1970.AddSeconds(span);
		return DateString(base1970, dFormat);
	}

	public static string TimeString(DateTime date, TimeFormat tFormat, bool noSeconds)
	{
		string sTime = "";
		if (tFormat == TimeFormat.HOUR_12)
		{
			// en-US fixes the AM/PM designators, while the 24-hour branch uses the current
			// culture. The result starts with a space.
			sTime += " " + date.ToString(noSeconds ? "hh:mm tt" : "hh:mm:ss tt", 
				CultureInfo.CreateSpecificCulture("en-US"));
		}
		else
		{
			sTime += " " + date.ToString(noSeconds ? "HH:mm" : "HH:mm:ss");
		}
		return sTime;
	}

	public static string TimeString(DateTime date, TimeFormat tFormat)
	{
		return TimeString(date, tFormat, false);
	}

	public static string TimeString(double span, TimeFormat tFormat, bool noSeconds)
	{
		DateTime base1970 = Default1970;
		base1970 = base1970.AddSeconds(span);
		return TimeString(base1970, tFormat, noSeconds);
	}

	public static string TimeString(double span, TimeFormat tFormat)
	{
		return TimeString(span, tFormat, false);
	}

	public static string DateTimeString(DateTime date, DateFormat dFormat, TimeFormat tFormat, bool noSeconds)
	{
		string sDate = DateString(date, dFormat);
		string sTime = TimeString(date, tFormat, noSeconds); 
		// TimeString already begins with a space, so the date and the time end up separated by two
		// spaces.
		return sDate + " " + sTime;
	}

	public static string DateTimeString(DateTime date, DateFormat dFormat, TimeFormat tFormat)
	{
		return DateTimeString(date, dFormat, tFormat, false);
	}

	public static string DateTimeString(double span, DateFormat dFormat, TimeFormat tFormat)
	{
		return DateTimeString(span, dFormat, tFormat, false);
	}

	public static string DateTimeString(double span, DateFormat dFormat, TimeFormat tFormat, bool noSeconds)
	{
		string sDate = DateString(span, dFormat);
		string sTime = TimeString(span, tFormat, noSeconds);
		return sDate + " " + sTime;
	}

	public static string ToWebServiceString(DateTime dt)
	{
		if (IsValid(dt))
			return dt.ToString();
		return "";
	}

	public static DateTime FromWebServiceString(string sDateValue)
	{
		DateTime dt = new DateTime();
		DateTime dtt;
		if (DateTime.TryParse(sDateValue, out dtt) && dtt != DateTimeSQLMin)
		{
			dt = dtt;
		}
		else
		{
			// A parse failure or the SQL minimum maps to DateTime.MinValue, which IsValid rejects.
			dt = DateTime.MinValue;
		}
		return dt;
	}

	public static int Compare(DateTime t1, DateTime t2)
	{
		long ticks1 = t1.Ticks;
		long ticks2 = t2.Ticks;
		// Integer division truncates to whole seconds, so times 0.9 s apart compare as 0 and times
		// 1.5 s apart as 1.
		long nDiff = (ticks1 - ticks2) / TimeSpan.TicksPerSecond;
		if (nDiff > 0) return 1;
		else if (nDiff < 0) return -1;
		else return 0;
	}

}

}
