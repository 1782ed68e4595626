/*
 * Checks a company login posted from a form and answers with JSON. The captcha answer is compared
 * case-insensitively with the code stored in session under "svVerCode". Only on a match is the
 * password hashed and sent with the login name to JobCompanyLogin. The reply is "code" for a wrong
 * or missing captcha, "0" when the service returns an empty string, and otherwise the service's
 * own string as sResult.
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
using Us.FrameWork;
using Us.FrameWork.WebTools;

namespace LanviRen.Extend.vip.company
{
    /// <summary>
    /// 企业登陆验证
    /// </summary>
    public class logincheck : BasePageV5
    {
        TB_ExtJobCompanyService companyBll = null;
        /// <summary>
        /// 实体
        /// </summary>
        TB_ExtJobCompany entity = null;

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
        #region 页面加载
        /// <summary>
        /// 页面加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            check1();
        }

        public void check1()
        {
            string csRetWrite = "";
            csRetWrite = "{\"sResult\":\"err\"}";

            string sUserName = Request.Params["sLoginName"] ?? "";
            string sUserPwd = Request.Params["sLoginPWD"] ?? "";
            string sTestCode = Request.Params["sLoginCode"] ?? "";
            string sSessionCode = Session["svVerCode"] == null ? null : Session["svVerCode"].ToString();
            // The stored code is removed before the comparison, so each captcha gets one attempt;
            // another try needs a new image from syscode.
            Session.Remove("svVerCode");

            // A missing session code always fails here, even if the form sent an empty answer.
            if (sSessionCode != null && sTestCode.ToLower() == sSessionCode.ToLower())
            {
                // Hashed with the same MD5Encrypt2013 call that checkcompanyupdate uses before
                // saving.
                sUserPwd = UsBasePage.MD5Encrypt2013(sUserPwd, "");
                csRetWrite = companyBll.JobCompanyLogin(sUserName, sUserPwd);
                if (csRetWrite == "")
                {
                    csRetWrite = "{\"sResult\":\"0\"}";
                }
                else
                {
                    // For example, a service result of 1 becomes {"sResult":"1"}.
                    csRetWrite = "{\"sResult\":\"" + csRetWrite + "\"}";
                }

            }
            else
            {
                csRetWrite = "{\"sResult\":\"code\"}";
            }

            Response.Write(csRetWrite);
            Response.End();

        }

        public logincheck()
        {
            companyBll = new TB_ExtJobCompanyService();
            entity = new TB_ExtJobCompany();
        }

        #endregion


    }
}
