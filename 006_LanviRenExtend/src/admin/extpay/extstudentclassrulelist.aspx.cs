/*
 * Code-behind whose load handler does nothing; its designer file declares only a form.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LanviRen.Extend.admin.extpay
{
    public partial class extstudentclassrulelist : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
