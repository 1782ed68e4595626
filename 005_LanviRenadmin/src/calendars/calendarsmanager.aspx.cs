/*
 * Code-behind for an ASP.NET Web Forms page; the class adds no logic, so the page shows only what
 * its markup declares.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LanviRen.admin;
using Us.BLL;

namespace LanviRen.admin.calendars
{
    public partial class calendarsmanager : System.Web.UI.Page
    {
        /// <summary>
        /// Runs on every request, postbacks included, and does nothing.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
