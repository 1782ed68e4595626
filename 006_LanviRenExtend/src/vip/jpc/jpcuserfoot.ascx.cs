/*
 * Declares jpcuserfoot, a jpcusercontrol subclass whose only added member is a load handler.
 */
using System;
using System.Web;

using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.Entity.Extend;
using Us.BLL;
using Us.BLL.Extend.extjpcourse;
using Us.Entity;

namespace LanviRen.Extend.vip.jpc
{
    /// <summary>
    /// jpcuserfoot 的摘要说明。
    /// </summary>
    public class jpcuserfoot : jpcusercontrol
    {

        #region 网页初始化及控件事件

        /// <summary>
        /// The body is empty, so loading the control runs no code declared in this class.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }

        #endregion

    }
}
