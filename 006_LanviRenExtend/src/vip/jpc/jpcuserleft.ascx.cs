using System;
using System.Web;
using System.Web.UI.WebControls;
using LanviRen.Extend.appcode;

using Us.FrameWork.Simple;
using Us.FrameWork;
using Us.FrameWork.Page;
using Us.FrameWork.Cons;
using Us.FrameWork.WebTools;
using Us.FrameWork.SentMail;
using Us.FrameWork.UtilPage;
using Us.FrameWork.PageConsts;
using Us.Entity.Extend;
using Us.Entity.Extend.Job;
using Us.BLL;
using Us.BLL.Extend.Job;
using Us.BLL.Extend.extjpcourse;
using Us.FrameWork.UsTools;
using Us.Entity;
using Us.Entity.Pagination;
namespace LanviRen.Extend.vip.jpc
{
    /// <summary>
    /// jpcuserleft 的摘要说明。
    /// </summary>
    public class jpcuserleft : jpcusercontrol
    {

        #region 网页初始化及控件事件

        protected void Page_Load(object sender, System.EventArgs e)
        {
        }

        #endregion

    }
}
