/*
 * Web Forms page derived from UserBasePage, adding nothing beyond that base class and its markup.
 */
using System;
using Us.FrameWork;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Us.BLL;

namespace LanviRen.admin.document
{
    public partial class uploadone2 : UserBasePage
    {
        /// <summary>
        /// The load handler is empty.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        { 
        }
    }
}
