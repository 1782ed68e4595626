/*
 * Code-behind for an ASP.NET Web Forms page that adds no server logic of its own.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using Us.BLL;

namespace LanviRen.admin.basic
{
    public class printconfigmanagerview : System.Web.UI.Page
    {
        protected HtmlForm form1;

        /// <summary>
        /// The Load handler is empty, so no server-side processing runs on any request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
