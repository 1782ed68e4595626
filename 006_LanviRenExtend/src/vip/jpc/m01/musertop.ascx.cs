/*
 * Course header control. GetHeader returns the course's sCHeader markup or, when that is null or
 * empty, a title tag built from sCourseName.
 */
using System;
using Us.FrameWork;
using Us.Entity.Extend;

namespace LanviRen.Extend.vip.jpc.m01
{
    public class musertop : jpcusercontrol
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// JPCourse must be non-null. A null sCourseName makes Replace remove "{0}", which leaves
        /// the title without a name.
        /// </summary>
        public string GetHeader(TB_ExtJPCourse JPCourse)
        {
            string sHeader = "";
            sHeader = JPCourse.sCHeader;
            if (string.IsNullOrEmpty(sHeader))
            {
                sHeader = "<title>{0} - 综合教学平台 - 首页</title>";
                sHeader = sHeader.Replace("{0}", JPCourse.sCourseName);
            }
            return sHeader;
        }
    }
}
