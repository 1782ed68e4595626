/*
 * Top control of the major pages; it only holds the major name sSkyPName, which starts empty, and
 * its Page_Load does nothing.
 */
using System;

namespace LanviRen.Extend.vip.jpc
{
    /// <summary>
    /// protop 的摘要说明。专业页面顶部控件
    /// </summary>
    public class protop : jpcusercontrol
    {
        /// <summary>
        /// 专业名称（由页面赋值）
        /// </summary>
        public string sSkyPName = "";

        #region 网页初始化及控件事件

        protected void Page_Load(object sender, System.EventArgs e)
        {
        }

        #endregion

    }
}
