/*
 * Middle control of the course list; it adds no code of its own, with an empty Page_Load, and
 * relies on jpcusercontrol.
 */
using System;

namespace LanviRen.Extend.vip.jpc
{
    /// <summary>
    /// jpcusercenter 的摘要说明。课程列表中部控件
    /// </summary>
    public class jpcusercenter : jpcusercontrol
    {

        #region 网页初始化及控件事件

        protected void Page_Load(object sender, System.EventArgs e)
        {
        }

        #endregion

    }
}
