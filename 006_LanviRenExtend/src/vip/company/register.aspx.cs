/*
 * Code-behind for the first registration page: it only turns off response caching and the cookie
 * login check.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace LanviRen.Extend.vip.company
{
    /// <summary>
    /// 注册
    /// </summary>
    public class register : BasePageV5
    {
        protected System.Web.UI.HtmlControls.HtmlImage imgcode;
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Buffer = true;
            Response.ExpiresAbsolute = DateTime.Now.AddMilliseconds(0);
            Response.Expires = 0;
            Response.CacheControl = "no-cache";
            Response.AppendHeader("Pragma", "No-Cache");
        }
        #region 处理过程
        /// <summary>
        /// 处理过程设置
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {
            // Set before base.OnPreInit so the flag already holds when the base class runs its
            // pre-init logic.
            isCheckCookiesGoURL = false;//不验证是否cookies登录

            base.OnPreInit(e);
        }
        #endregion
    }
}
