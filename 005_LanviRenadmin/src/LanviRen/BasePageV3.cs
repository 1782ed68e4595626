/*
 * Shows an alert with the message, sends the browser back one page, discards output already
 * buffered and stops the response, so nothing after the call runs.
 */
using System;
using System.Web;
using Us.FrameWork;

namespace LanviRen
{
	/// <summary>
	/// 系统3.0版本页面基类：登录用户、系统配置和页面公用方法来自 UserBasePage
	/// </summary>
    public class BasePageV3 : UserBasePage
	{
        /// <summary>
        /// 提示信息后返回上一页，并结束页面输出
        /// </summary>
        /// <param name="sInfo">提示信息</param>
        public void UsToolMessageEnd(string sInfo)
        {
            Response.Clear();
            Response.Write("<script type=\"text/javascript\">alert('" + HttpUtility.JavaScriptStringEncode(UsToolMessageText(sInfo)) + "');history.back();</script>");
            Response.End();
        }
	}
}
