/*
 * Declares a user control whose load handler is empty, so it adds no behaviour of its own; each of
 * the statistics pages holds one as a field named extbooksum.
 */
using System;
using System.Web;
using System.Web.UI;
using Us.BLL.Extend.extbook;
using Us.Entity.Extend;
using Us.Entity;
using Us.FrameWork.WebTools;
using Wuqi.Webdiyer;
using Us.FrameWork;
using System.Web.UI.WebControls;

namespace LanviRen.Extend.admin.extbook
{
    /// <summary>
    /// extbooksum 
    /// </summary>
    public class extbooksum : System.Web.UI.UserControl
    {
        #region Load()
        protected void Page_Load(object sender, EventArgs e)
        {

        } 
        #endregion
    }
}
