/*
 * Converts between DateTime and seconds counted from the local-time rendering of the epoch, tests
 * whether two such timestamps fall on different calendar days, and formats durations as
 * zero-padded strings.
 */
using UnityEngine;
using System;

public class TimeTool
{
    public static double GetCurTimeUnix()
    {
        return ConvertDateTime2Unix(DateTime.Now);
    }

    /// <summary>
    /// The epoch is midnight 1970-01-01 UTC, shown in local time, so timestamps here are Unix times
    /// and round-trip with ConvertDateTime2Unix.
    /// </summary>
    public static DateTime ConvertUnix2DateTime(double timestamp)
    {
        return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(timestamp);
    }

    public static double ConvertDateTime2Unix(DateTime datetime)
    {
        DateTime dt = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        return (datetime - dt).TotalSeconds;
    }

    public static bool IsChangeDay(double earlyTime, double lateTime)
    {
        DateTime early = ConvertUnix2DateTime(earlyTime);
        DateTime late = ConvertUnix2DateTime(lateTime);
        // Year, month and day are all compared, so the same day-of-month in different months still
        // counts as a change; the order of the arguments does not matter.
        if (early.Year != late.Year)
        {
            return true;
        }
        if (early.Month != late.Month)
        {
            return true;
        }
        if (early.Day != late.Day)
        {
            return true;
        }

        return false;
    }

    public static string Time2Normal(int second)
    {
        int i = second;
        // Hours are not wrapped at 24: 3725 seconds gives 1, 2 and 5, shown as 01:02:05.
        int hour = i / 3600;
        i -= hour * 3600;
        int minute = i / 60;
        i -= minute * 60;
        int sec = i;
        return GetLegalFormat(hour) + ":" + GetLegalFormat(minute) + ":" + GetLegalFormat(sec);
    }

    public static string Time2Normal2(int millSeconds)
    {
        //将总时间分解成 分 秒 毫秒
        int i = millSeconds;
        int minute = i / (1000 * 60);
        i -= minute * (1000 * 60);

        int second = i / 1000;
        i %= 1000;

        // Multiplying by 10 and later dividing by 100 leaves hundredths: 75430 ms gives 1 minute,
        // 15 seconds and 430 ms, shown as 01:15:43.
        int milli = i* 10;

        return GetLegalFormat(minute) + ":" + GetLegalFormat(second) + ":" + GetLegalFormat(milli/100);
    }

    private static string GetLegalFormat(int num)
    {
        if (num < 10)
        {
            return "0" + num;
        }
        return num.ToString();
    }
}
