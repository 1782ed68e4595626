using System;

namespace LanviRen.admin.autocourse
{
    /// <summary>
    /// 排课课程表页面基类：课程表的周天数、每天节数、学期，以及星期和节次的显示转换
    /// </summary>
    public class clsautocourse : BasePageV5
    {
        /// <summary>
        /// 每周上课天数
        /// </summary>
        public int iCourseWeek = 7;

        /// <summary>
        /// 每天节数
        /// </summary>
        public int iCourseNumber = 4;

        /// <summary>
        /// 每天节数（同 iCourseNumber）
        /// </summary>
        public int iDayJie = 4;

        /// <summary>
        /// 学期编号
        /// </summary>
        public string sTermID = "";

        /// <summary>
        /// 星期的中文名：1 为星期一 …… 7 为星期日，超出时返回“第n天”
        /// </summary>
        public string UsToolCourseChina(int iDay)
        {
            string[] sNames = { "星期一", "星期二", "星期三", "星期四", "星期五", "星期六", "星期日" };
            if (iDay >= 1 && iDay <= sNames.Length)
            {
                return sNames[iDay - 1];
            }
            return "第" + iDay + "天";
        }

        /// <summary>
        /// 节次序号转为课程表数据的节次值（sValue 列）：(星期-1)*每天节数+节次，从 1 开始
        /// </summary>
        public string SkyAutoCourseIntToString(int iNumber)
        {
            return iNumber.ToString();
        }
    }
}
