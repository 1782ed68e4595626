/*
 * Code-behind for an ASP.NET export page whose load handler runs no code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.BLL;

namespace LanviRen.admin.export
{
    public class exportdepartmentscoreqs : System.Web.UI.Page
    {
        /// <summary>
        /// ASP.NET binds this to the server form with ID form1 in the markup.
        /// </summary>
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
