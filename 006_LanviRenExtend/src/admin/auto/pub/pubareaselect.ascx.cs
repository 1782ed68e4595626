/*
 * User control whose page-load handler is empty, so no server-side code runs for it on load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace LanviRen.Extend.admin.auto.pub
{
    public class pubareaselect : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {




        }
    }
}
