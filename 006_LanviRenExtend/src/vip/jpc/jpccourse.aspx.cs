/*
 * Forwards the request at once: one request parameter's value, or empty when it is absent, is
 * appended to a looked-up base URL, and Response.Redirect ends the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace LanviRen.Extend.vip.jpc
{
    /// <summary>
    /// 精品课程概图
    /// </summary>
    public class jpccourse : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string sUntDepCode = Request.Params[StringTable.StringLookup.Get(39134)] ?? "";
            string sRedirectURL = StringTable.StringLookup.Get(39154) + sUntDepCode;
            Response.Redirect(sRedirectURL);
        }
    }
}
