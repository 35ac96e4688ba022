/*
 * Holds a DateTime together with the time zone it is read in. Static helpers format and parse by
 * named patterns, convert between wall-clock times and Unix timestamps, and list the system time
 * zones. The Unix conversions express the epoch in a chosen zone, so the DateTime passed in is
 * treated as a wall-clock time of that zone rather than read by its Kind. After construction, only
 * SetTimeZone changes time and TimeZone together; setting either property directly changes one
 * without the other.
 */
using System;
using System.Collections.Generic;

namespace ElvaTo.Util
{
    public class Datetime
    {
        private DateTime time;
        private TimeZoneInfo timeZone = TimeZoneInfo.Local;

        public DateTime Time
        {
            get
            {
                return time;
            }
            set
            {
                time = value;
            }
        }

        public TimeZoneInfo TimeZone
        {
            get
            {
                return timeZone;
            }
            set
            {
                timeZone = value;
            }
        }

        public Datetime()
        {
            timeZone = TimeZoneInfo.Local;
            time = DateTime.Now;
        }

        /// <summary>
        /// Reads the current UTC instant and shifts it into the given zone, so time holds that
        /// zone's wall-clock time.
        /// </summary>
        public Datetime(TimeZoneInfo _timeZone)
        {
            timeZone = _timeZone;
            time = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, _timeZone);
        }

        public Datetime(DateTime _time)
        {
            timeZone = TimeZoneInfo.Local;
            time = _time;
        }

        /// <summary>
        /// A default date means now. For any pattern GetFormatter knows, its format string replaces
        /// the formatter argument. An unknown pattern gets null back, so the caller's formatter is
        /// used, and an empty one formats in the general "G" form.
        /// </summary>
        public static string Format(Pattern pattern, DateTime date = default(DateTime),string formatter = "")
        {           
            date = date == default(DateTime) ? DateTime.Now : date;
            string _ret = "";         
            formatter = GetFormatter(pattern) ?? formatter;
            _ret = date.ToString(formatter);         
            return _ret;
        }

        public static DateTime Create(Pattern pattern,string date,string formatter = "")
        {
            DateTime ret;
            ret = new DateTime();
            formatter = GetFormatter(pattern) ?? formatter;
            // The parse uses a fresh format info in which only the short date pattern is replaced
            // by the chosen format.
            System.Globalization.DateTimeFormatInfo dtFormat = new System.Globalization.DateTimeFormatInfo();
            dtFormat.ShortDatePattern = formatter;
            ret = Convert.ToDateTime(date, dtFormat);
            return ret;
        }

        public static long DateTime2Unix(DateTime dateTime, bool withMicro = false, TimeZoneInfo timizone = null)
        {
            if (timizone == null)
            {
                timizone = TimeZoneInfo.Local;
            }
            // Converting the epoch from UTC into the zone gives its wall-clock time there. In a
            // zone eight hours ahead of UTC at that instant it reads 08:00, so a local 08:00:10 on
            // that day returns 10.
            DateTime zeroTime = TimeZoneInfo.ConvertTimeFromUtc(new DateTime(1970, 1, 1), timizone);

            // withMicro true gives milliseconds, otherwise whole seconds; the casts drop any
            // fraction.
            return withMicro ? (long)(dateTime - zeroTime).TotalMilliseconds : (long)(dateTime - zeroTime).TotalSeconds;
        }



        public static DateTime Unix2DateTime(long timeStamp, TimeZoneInfo timizone = null)
        {
            if (timizone == null)
            {
                timizone = TimeZoneInfo.Local;
            }
            string str = timeStamp.ToString();

            // Values longer than ten digits are cut to their first ten, so a thirteen-digit
            // millisecond stamp is read as whole seconds.
            if (str.Length > 10)
            {
                str = str.Substring(0, 10);
            }

            DateTime startTime = TimeZoneInfo.ConvertTimeFromUtc(new DateTime(1970, 1, 1), timizone);

            // Appending seven zeros turns seconds into ticks of 100 ns. A stamp of 90 becomes
            // 900000000 ticks, which is 90 seconds after the epoch in the chosen zone.
            long t = long.Parse(str + "0000000");
            TimeSpan toNow = new TimeSpan(t); //时间间隔
            return startTime.Add(toNow);//得到转换后的时间
        }

        /// <summary>
        /// 时间转换为utc格式
        /// </summary>
        /// <param name="sourceTime"></param>
        /// <returns></returns>
        public static DateTime GetUtcTime(DateTime sourceTime)
        {
            return TimeZoneInfo.ConvertTimeToUtc(sourceTime);
        }

        public static int Diff2Seconds(DateTime sourceDateTime, DateTime compareDateTime)
        {
            // Rounds up to whole seconds: a gap of 1.2 s gives 2, while -1.5 s gives -1.
            return (int)Math.Ceiling((compareDateTime - sourceDateTime).TotalSeconds);
        }

        private static string GetFormatter(Pattern pattern)
        {
            string ret = null;
            switch (pattern)
            {
                case Pattern.GMT:
                    ret = "R";
                    break;
                case Pattern.UTC:
                    ret = "yyyy-MM-ddTHH:mm:ss";
                    break;
                case Pattern.UTCZ:
                    // T and .000Z contain no format specifiers, so they appear literally in the
                    // output.
                    ret = "yyyy-MM-ddTHH:mm:ss.000Z";
                    break;
                case Pattern.Normal:
                    ret = "yyyy-MM-dd HH:mm:ss";
                    break;
                case Pattern.NoSymbol:
                    ret = "yyyyMMddHHmmss";
                    break;
                case Pattern.Ymd:
                    ret = "yyyy-MM-dd";
                    break;
                case Pattern.YmdHisHasSpace:
                    // These colons are full-width characters and appear literally.
                    ret = "yyyy-MM-dd HH：mm：ss";
                    break;
                case Pattern.His:
                    ret = "HHmmss";
                    break;
                case Pattern.HisHaseSpace:
                    ret = "HH：mm：ss";
                    break;
            }
            return ret;
        }


        public static List<TimeZoneInfo> GetTimeList()
        {
            return new List<TimeZoneInfo>(TimeZoneInfo.GetSystemTimeZones());
        }

        public long DateTimeToMs(DateTime dateTime) 
        {
            DateTime zeroTime = TimeZoneInfo.ConvertTimeFromUtc(new DateTime(1970, 1, 1), TimeZone);
            return (long)(dateTime - zeroTime).TotalMilliseconds;
        }

        public void SetTimeZone(TimeZoneInfo timeZoneInfo)
        {
            // The time is converted from the old zone before that zone is overwritten. Swapping
            // these two steps would convert between identical zones and leave the time unchanged.
            time = TimeZoneInfo.ConvertTime(time, timeZone, timeZoneInfo);
            timeZone = timeZoneInfo;
        }

        public DateTime GetUtcTime()
        {
            return TimeZoneInfo.ConvertTimeToUtc(time);
        }

        public long DateTimeToUnix(DateTime dateTime)
        {
            DateTime zeroTime = TimeZoneInfo.ConvertTimeFromUtc(new DateTime(1970, 1, 1), TimeZone);
            return (long)(dateTime - zeroTime).TotalSeconds;
        }
    }
}
