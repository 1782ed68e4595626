/*
 * Top control of the academic affairs site; it adds no logic, leaving Page_Load empty and relying
 * on jwcusercontrol.
 */
using System;

namespace LanviRen.Extend.vip.jwc
{
    /// <summary>
    /// jwcusertop 的摘要说明。教务处网站顶部控件
    /// </summary>
    public class jwcusertop : jwcusercontrol
    {

        #region 网页初始化及控件事件

        protected void Page_Load(object sender, System.EventArgs e)
        {
        }

        #endregion

    }
}
