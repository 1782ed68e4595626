/*
 * Course footer control whose Page_Load does nothing. The index page assigns its JPCourse.
 */
using System;
using Us.FrameWork;

namespace LanviRen.Extend.vip.jpc.m01
{
    public class muserfoot : jpcusercontrol
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //*暂时不输出任何数据
        }
    }
}
