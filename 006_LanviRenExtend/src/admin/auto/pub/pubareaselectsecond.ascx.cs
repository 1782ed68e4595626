/*
 * User control with an empty page-load handler; nothing runs server-side when it loads.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LanviRen.Extend.admin.auto;

namespace LanviRen.Extend.admin.auto.pub
{
    public class pubareaselectsecond : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {




        }
    }
}
