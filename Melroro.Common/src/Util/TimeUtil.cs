/*
 * Static date and time helpers. They produce a microsecond count since the Unix epoch, compare two
 * time-span strings, build compact digit strings from a DateTime at several precisions, and format
 * year-month-day hour:minute:second without padding. They also turn any object into a DateTime,
 * falling back to the current local time. The only shared state is the epoch value and the format
 * constant.
 */
using System;

namespace Melroro.Common.Util
{
	/// <summary>
	/// Summary description for TimeUtil.
	/// </summary>
    public class TimeUtil
    {
        /// <summary>
        /// The Unix epoch. Its Kind is Unspecified, and subtraction from UtcNow ignores Kind, so it
        /// behaves as UTC.
        /// </summary>
        private static DateTime stardTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        /// <summary>
        /// Placeholders have no width or padding, so single-digit parts stay one digit.
        /// </summary>
        private const string timeFormat = "{0}-{1}-{2} {3}:{4}:{5}";
        /// <summary>
        /// 获取当前时间戳
        /// </summary>
        /// <returns></returns>
        public static long GetCurrentTimeStamp()
        {
            // Milliseconds times 1000 gives microseconds: 1.5 s after the epoch gives 1,500,000.
            // The cast drops any fraction.
            double ms1 = (DateTime.UtcNow - stardTime).TotalMilliseconds * 1000;
            return (long)ms1;
        }
        /// <summary>
        /// Returns -1, 0 or 1 from TimeSpan.Compare. If either string fails to parse or is null, it
        /// returns 0, the same as equal. For example, "01:30" and "1:30:00" both parse to 1 h 30
        /// min and give 0.
        /// </summary>
        public static int CompareTimeSpan(string timeSpanA, string timeSpanB)
        {
            try
            {
                TimeSpan compareA = TimeSpan.Parse(timeSpanA);
                TimeSpan compareB = TimeSpan.Parse(timeSpanB);
                return TimeSpan.Compare(compareA, compareB);
            }
            catch
            {
                return 0;
            }

        }

        /// <summary>
        /// Always 17 digits in the order yyyyMMddHHmmss plus 3 millisecond digits. Month 3 becomes
        /// "03" and millisecond 8 becomes "008".
        /// </summary>
        public static string GetTimeString(DateTime time)
        {
            string strYear = time.Year.ToString().PadLeft(4, '0');
            string strMonth = time.Month.ToString().PadLeft(2, '0');
            string strDay = time.Day.ToString().PadLeft(2, '0');
            string strHour = time.Hour.ToString().PadLeft(2, '0');
            string strMinute = time.Minute.ToString().PadLeft(2, '0');
            string strSecond = time.Second.ToString().PadLeft(2, '0');
            string strMillisecond = time.Millisecond.ToString().PadLeft(3, '0');
            return strYear + strMonth + strDay + strHour + strMinute + strSecond + strMillisecond;
        }

        /// <summary>
        /// 获取指定格式的日期字符串
        ///   s----yyyyMMddHHmmss;m----yyyyMMddHHmm;h----yyyyMMddHH;d----yyyyMMdd
        ///   
        /// </summary>
        /// <param name="time"></param>
        /// <param name="formater">默认长度为17，格式为yyyyMMddHHmmssms</param>
        /// <returns></returns>
        public static string GetTimeString(DateTime time, string formater)
        {
            // A null formater is treated as empty and falls through to the default case.
            if (formater == null)
                formater = "";
            string strYear = time.Year.ToString().PadLeft(4, '0');
            string strMonth = time.Month.ToString().PadLeft(2, '0');
            string strDay = time.Day.ToString().PadLeft(2, '0');
            string strHour = time.Hour.ToString().PadLeft(2, '0');
            string strMinute = time.Minute.ToString().PadLeft(2, '0');
            string strSecond = time.Second.ToString().PadLeft(2, '0');
            string strMillisecond = time.Millisecond.ToString().PadLeft(3, '0');
            // Matching ignores case, so "S" acts like "s". "h" gives 10 digits (yyyyMMddHH), and
            // any unknown value gives the full 17-digit form.
            switch (formater.ToLower())
            {
                case "s": return strYear + strMonth + strDay + strHour + strMinute + strSecond;
                case "m": return strYear + strMonth + strDay + strHour + strMinute;
                case "h": return strYear + strMonth + strDay + strHour;
                case "d": return strYear + strMonth + strDay;
                default: return strYear + strMonth + strDay + strHour + strMinute + strSecond + strMillisecond;
            }
        }

        /// <summary>
        /// 年-月-日 时:分:秒
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static string ToString(DateTime time)
        {
            // No padding is applied here, so month 3 and minute 5 print as "3" and "5".
            int year = time.Year;
            int month = time.Month;
            int day = time.Day;
            int hour = time.Hour;
            int minute = time.Minute;
            int second = time.Second;
            return string.Format(timeFormat, year, month, day, hour, minute, second);
        }
        /// <summary>
        /// 获取一个日期对象。
        /// </summary>
        /// <param name="input">如果为null，则返回当前时间</param>
        /// <returns></returns>
        public static DateTime GetDateTime(object input)
        {
            // Null or an unparseable value both return the current local time, so callers cannot
            // tell a failed parse from a real value. Parsing uses the current culture.
            if (input == null) return DateTime.Now;
            string strTime = input.ToString();
            DateTime time;
            if (DateTime.TryParse(strTime, out time))
                return time;
            return DateTime.Now;
        }
    }
}
