/*
 * Builds sequence ids from the whole days since BASE followed by the current time as HHmmssff. The
 * lock and the 10 ms sleep keep two callers in one process from getting the same centisecond.
 */
using System;

namespace Alrerel.Utils.Helper
{
    public class CreateSeqId
    {
        public static DateTime BASE = new DateTime(2011, 1, 1, 0, 0, 0, 0);

        private static object KEY = new object();

        /// <summary>
        /// 以基准时间算起的天数加当前时分秒及百分秒
        /// </summary>
        /// <returns>返回序号字符串</returns>
        public static String New()
        {
            lock (KEY)
            {
                DateTime now = DateTime.Now;
                System.TimeSpan span = now - BASE;
                System.Threading.Thread.Sleep(10);
                return Math.Floor(span.TotalDays) + now.ToString("HHmmssff");
            }
        }
    }
}
