/*
 * Empty user-control code-behind whose Page_Load does nothing; the class and professional summary
 * pages each hold one as a field.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace LanviRen.Extend.admin.extpay
{
    public class extcheckcardstudentsumnav : System.Web.UI.UserControl
    {

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
