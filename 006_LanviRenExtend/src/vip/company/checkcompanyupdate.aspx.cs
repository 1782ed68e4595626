/*
 * Completes a company registration whose record is held in session under "svGetCode", answering
 * with a small JSON reply instead of a rendered page. It takes the stored TB_ExtJobCompany and
 * overwrites its contact and profile fields from request parameters. It then emails a message
 * built from the "sendcheckEmailMsg" template and saves the record through
 * TB_ExtJobCompanyService. The reply is {"sResult":"succ"}, or {"sResult":"err"} when no record is
 * in session. The same session key is read by register2 and register3, and register3 abandons the
 * session.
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
    /// 企业注册修改
    /// </summary>
    public class checkcompanyupdate : BasePageV5
    {
        /// <summary>
        /// Created in the constructor, so it already exists when Page_Load calls check1.
        /// </summary>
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
            // Turns off caching, with expiry one second in the past, so each call returns a fresh
            // JSON reply rather than a stored one.
            Response.Buffer = true;
            Response.ExpiresAbsolute = System.DateTime.Now.AddSeconds(-1);
            Response.Expires = 0;
            Response.CacheControl = "no-cache";

            check1();
        }


        public void check1()
        {
            string csRetWrite = "";
            // Without the record stored by an earlier step there is nothing to update, so the
            // caller gets err.
            if (Session["svGetCode"] != null)
            {
                entity = (TB_ExtJobCompany)Session["svGetCode"];
                entity.sCEmail = Request.Params["sCEmail"] ?? "";//邮箱
                entity.sCAddr = Request.Params["sCAddr"] ?? "";//地区
                entity.sCProvice = Request.Params["sCProvice"] ?? "";//省份
                // Always set to "1" here, whatever the request holds.
                entity.sActive = "1";//职位开通情况
                entity.sOCCertificate = Request.Params["sOCCertificate"] ?? ""; //组织机构代码证
                entity.sIndustry = Request.Params["sIndustry"] ?? "";//行业
                entity.sCSScale = Request.Params["sCSScale"] ?? "";//人数规模
                entity.sCSType = Request.Params["sCSType"] ?? "";//类型
                entity.sCUser = Request.Params["sCUser"] ?? "";//姓名
                entity.sCTel = Request.Params["sCTel"] ?? "";//联系电话
                entity.sCURL = Request.Params["sCURL"] ?? "";//网址
                entity.sIndustry = Request.Params["sIndustry"] ?? "";//行业
                entity.sCinfo = Request.Params["sCinfo"] ?? "";//备注
                entity.sUAddr = Request.Params["sUAddr"] ?? "";//工商注册地址

                string subject = "";
                string bodyMessage = "";
                // The subject is passed by ref so the template call can fill it alongside the body
                // it returns.
                bodyMessage = MessageTemplate("sendcheckEmailMsg", entity, ref subject);

                SendEmailMessage(entity.sCEmail, subject, bodyMessage);


                // The password is hashed only for the database write. The value from before
                // hashing is then put back, so the object saved again to session below keeps what
                // it held before.
                string sPlainPwd = entity.sUserPwd;
                entity.sUserPwd = UsBasePage.MD5Encrypt2013(entity.sUserPwd, "");
                companyBll.UpdateByEntity(entity);
                entity.sUserPwd = sPlainPwd;
                Session["svGetCode"] = entity;
                csRetWrite = "{\"sResult\":\"succ\"}";
            }
            else
            {
                csRetWrite = "{\"sResult\":\"err\"}";
            }

            // Response.End stops the page, so no page markup is appended to the JSON.
            Response.Write(csRetWrite);
            Response.End();

        }






        public checkcompanyupdate()
        {
            companyBll = new TB_ExtJobCompanyService();
            entity = new TB_ExtJobCompany();
        }





        #endregion


    }
}
