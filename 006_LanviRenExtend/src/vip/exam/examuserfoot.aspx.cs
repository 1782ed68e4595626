/*
 * Code-behind for the exam footer control, whose load handler does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LanviRen.Extend.vip.exam
{
    public partial class examuserfoot : examusercontrol
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
