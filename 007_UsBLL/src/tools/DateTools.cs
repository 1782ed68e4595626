using System;

namespace Us.BLL.tools
{
    /// <summary>
    /// 日期工具
    /// </summary>
    public class DateTools
    {
        /// <summary>
        /// 今天前后 iDays 天（负数为之前）的日期，格式 yyyy-MM-dd
        /// </summary>
        /// <param name="iDays">天数</param>
        /// <returns>日期字符串</returns>
        public static string UsToolsGetDayMonth(int iDays)
        {
            return DateTime.Now.AddDays(iDays).ToString("yyyy-MM-dd");
        }
    }
}
