/*
 * Shows a registration step from the company record kept in session under "svGetCode", exposed
 * through the public entity field. The constructor gives entity a placeholder first. Page_Load
 * names that placeholder, then swaps in the session record. If there is no record, the visitor is
 * sent back to register.aspx with i=1.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Us.Entity;
using Us.BLL;
using Newtonsoft.Json.Linq;
using LanviRen;
using Us.Entity.Extend;
using Us.BLL.Extend.extjob;
using Us.BLL.Extend;
using System.Web.SessionState;
using Us.FrameWork.WebTools;
using ICSharpCode.SharpZipLib.Zip;

namespace LanviRen.Extend.vip.company
{
    /// <summary>
    /// 注册2那个完成的页面
    /// </summary>
    public class register2 : BasePageV5
    {
        TB_ExtJobCompanyService companyBll;
        public TB_ExtJobCompany entity;
        #region 处理过程
        /// <summary>
        /// 处理过程设置
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {
            isCheckCookiesGoURL = false;//不验证是否cookies登录

            base.OnPreInit(e);
        }
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            // This name is set on the constructor's placeholder and is replaced below when the
            // session holds a record.
            entity.sCName = "注册信息";
            CheckSessionValue();
        }

        private void CheckSessionValue()
        {
            if (Session["svGetCode"] != null)
            {
                entity = (TB_ExtJobCompany)Session["svGetCode"];
            }
            else
            {
                // Response.Redirect with one argument ends the response, so the rest of this page
                // does not render.
                Response.Redirect("register.aspx?i=1");
            }
        }

        /// <summary>
        /// The field is filled here so Page_Load can set sCName before the session check runs.
        /// </summary>
        public register2()
        {
            companyBll = new TB_ExtJobCompanyService();
            entity = new TB_ExtJobCompany();
        }
    }
}
