/*
 * Footer control with an empty Page_Load; it adds nothing beyond what jwcusercontrol provides.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace LanviRen.Extend.vip.jwc
{
    public class jwcuserfoot : jwcusercontrol
    {
        #region 页面载入
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        #endregion
    }
}
