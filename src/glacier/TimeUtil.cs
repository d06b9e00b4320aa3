/*
 * Returns the 100-nanosecond ticks from the Unix epoch, shifted to local time, up to the given
 * time; one second after that local epoch gives 10,000,000.
 */
using System;

namespace glacier
{
    public class TimeUtil
    {
        /// <summary>
        /// 将DateTime转换为long
        /// </summary>
        /// <param name="time">DateTime时间</param>
        public static long ConvertDateTimeToLong(DateTime time)
        {
            DateTime dt1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            DateTime localEpoch = TimeZone.CurrentTimeZone.ToLocalTime(dt1970);

            return time.Ticks - localEpoch.Ticks;
        }
    }
}
