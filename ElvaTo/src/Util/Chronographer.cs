/*
 * Records a start time and a list of lap end times, and derives lap and total durations from them.
 * Count adds the current time as a lap end. GetPart and the indexer give the span of one lap, and
 * GetAll gives the span from start to the last lap. GetTimeSpendString formats any span as text
 * with Chinese units.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElvaTo.Util
{
    public class Chronographer
    {
        private DateTime start;

        public DateTime Start
        {
            get
            {
                return start;
            }
            set
            {
                start = value;
            }
        }

        public List<DateTime> Ends
        {
            get
            {
                return ends;
            }
            set
            {
                ends = value;
            }
        }

        public TimeSpan this[int index]
        {
            get => GetPart(index);
        }

        private List<DateTime> ends = new List<DateTime>();

        /// <summary>
        /// The default parameter equals DateTime.MinValue, so leaving out the argument, or passing
        /// MinValue, starts the clock at DateTime.Now.
        /// </summary>
        public Chronographer(DateTime s = default(DateTime))
        {
            Start = s == DateTime.MinValue ? DateTime.Now : s;
        }

        /// <summary>
        /// Lap 0 runs from start to ends[0], and lap i runs from ends[i-1] to ends[i]. An index at
        /// or past the count gives zero, while a negative index reaches the list indexer and
        /// throws.
        /// </summary>
        public TimeSpan GetPart(int index)
        {
            if (index < ends.Count)
            {
                return ends[index] - (index == 0 ? start : ends[index - 1]);
            }
            else
                return TimeSpan.FromSeconds(0);
        }

        public TimeSpan GetAll()
        {
            if (Ends.Any())
            {
                return Ends.Last() - start;
            }
            else
                return new TimeSpan();
        }

        public void Count()
        {
            Ends.Add(DateTime.Now);
        }

        /// <summary>
        /// Picks the unit by size: 42.3 s gives "43 秒", 125 s gives "2 分 5 秒", 3 h 5 min gives "3
        /// 小时 5 分", and 25.5 h rounds up to "26 小时".
        /// </summary>
        public static string GetTimeSpendString(TimeSpan timeSpan, bool full = false)
        {
            string ret = "";
            if (timeSpan.TotalSeconds < 60)
            {
                ret = $"{Math.Ceiling(timeSpan.TotalSeconds)} 秒";
            }
            else if (timeSpan.TotalMinutes < 60)
            {
                ret = $"{timeSpan.Minutes} 分 {timeSpan.Seconds} 秒";
            }
            else if (timeSpan.TotalHours < 24)
            {
                ret = $"{timeSpan.Hours} 小时 {timeSpan.Minutes} 分";
            }
            else
            {
                ret = $"{Math.Ceiling(timeSpan.TotalHours)} 小时";
            }
            return ret;
        }

        public void Reset()
        {
            Start = new DateTime();
            // Replacing the list rather than clearing it leaves any list obtained earlier through
            // Ends untouched.
            Ends = new List<DateTime>();
        }
    }
}
