/*
 * Top control of the course site; it adds no logic, leaving Page_Load empty and relying on
 * jpcusercontrol.
 */
using System;

namespace LanviRen.Extend.vip.jpc
{
    /// <summary>
    /// jpcusertop 的摘要说明。课程网站顶部控件
    /// </summary>
    public class jpcusertop : jpcusercontrol
    {

        #region 网页初始化及控件事件

        protected void Page_Load(object sender, System.EventArgs e)
        {
        }

        #endregion

    }
}
