/*
 * Page class whose Page_Load does nothing, so the request renders only the page markup and its
 * form.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Runtime.CompilerServices;

namespace LanviRen.Extend.vip.exam
{
    public class examdatashow : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
