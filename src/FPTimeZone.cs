using System;
using UnityEngine;

/// <summary>
/// FPTimeZone class.
/// </summary>
public static class FPTimeZone
{
	/// <summary>
	/// Gets the local zone date time.
	/// </summary>
	/// <returns>The local zone date time.</returns>
	/// <param name="milli">Milli.</param>
    public static DateTime GetLocalZoneDateTime(long milli)
    {
        // milli counts milliseconds since the Unix epoch in UTC.
        DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        dtDateTime = dtDateTime.AddMilliseconds(milli);

        System.TimeZone tz = System.TimeZone.CurrentTimeZone;
        // Uses the offset in effect right now for every timestamp, not the offset at that
        // timestamp's own date.
        TimeSpan ts = tz.GetUtcOffset(DateTime.UtcNow);
        // Only hours and minutes are added. An offset of +9:00 turns 0 into 1970-01-01 09:00, and
        // Kind stays Utc.
        dtDateTime = dtDateTime.AddHours(ts.Hours);
        dtDateTime = dtDateTime.AddMinutes(ts.Minutes);

        return dtDateTime;
    }

	/// <summary>
	/// Gets the date.
	/// </summary>
	/// <returns>The date.</returns>
	/// <param name="ldate">Ldate.</param>
    public static string GetDate(long ldate)
    {
        return FPTimeZone.GetLocalZoneDateTime(ldate).ToString("yyyy-MM-dd HH:mm");
    }

	/// <summary>
	/// Gets the time.
	/// </summary>
	/// <returns>The time.</returns>
	/// <param name="ltime">Ltime.</param>
    public static string GetTime(long ltime)
    {
        return FPTimeZone.GetLocalZoneDateTime(ltime).ToString("HH:mm");
    }
}
