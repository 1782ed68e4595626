/*
 * Answers a request with a small JSON string and then ends the response, acting either as company
 * registration or as a code check. Page_Load turns off caching and calls check1, which picks its
 * path from the request. A non-empty regpwd registers a company, emails it from a template, and
 * stores the new entity and its six-character code in session. Otherwise toType decides whether
 * txtCode is compared with a session value or handed to the service. The emailverify path relies
 * on Session["code"], which an earlier registration request in the same session wrote.
 */
using System;
using System.Web;
using System.Web.UI;
using Us.BLL.Extend.extjob;
using Us.Entity.Extend;

namespace LanviRen.Extend.vip.company
{
    public partial class check : BasePageV5
    {

        /// <summary>
        /// A new service and entity are created for each page instance, and only the registration
        /// path fills and saves the entity.
        /// </summary>
        TB_ExtJobCompanyService bll = new TB_ExtJobCompanyService();
        TB_ExtJobCompany model = new TB_ExtJobCompany();

        protected override void OnPreInit(EventArgs e)
        {
            // The flag is set before base.OnPreInit runs, so the base page already sees it during
            // its own pre-init.
            this.isCheckCookiesGoURL = false;
            base.OnPreInit(e);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // A past absolute expiry, zero Expires and no-cache together keep browsers and proxies
            // from replaying an earlier JSON answer.
            Response.Buffer = true;
            Response.ExpiresAbsolute = System.DateTime.Now.AddSeconds(-1);
            Response.Expires = 0;
            Response.CacheControl = "no-cache";
            check1();
        }

        /// <summary>
        /// 生成验证码
        /// </summary>
        public string CreateCode(int codeLength)
        {
            // There are 31 symbols: the digits 2 to 9 and every letter except I, O and Q.
            string codeSerial = "2,3,4,5,6,7,8,9,A,B,C,D,E,F,G,H,J,K,L,M,N,P,R,S,T,U,V,W,X,Y,Z";
            string[] arr = codeSerial.Split(',');

            string code = "";
            byte[] buffer = new byte[4];
            using (System.Security.Cryptography.RandomNumberGenerator rand = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                for (int i = 0; i < codeLength; i++)
                {
                    rand.GetBytes(buffer);
                    // Each symbol takes four fresh random bytes, read as a uint and reduced modulo
                    // 31; for example, 100 % 31 = 7 picks arr[7], which is "9".
                    code += arr[BitConverter.ToUInt32(buffer, 0) % (uint)arr.Length];
                }
            }
            return code;
        }
        #region 登录处理

        public void check1()
        {
            // Missing parameters become empty strings, so the later ToLower calls never meet null.
            string sCode = Request.Params["txtCode"] == null ? "" : Request.Params["txtCode"];

            string toType = Request.Params["toType"] == null ? "" : Request.Params["toType"];

            string regpwd = Request.Params["regpwd"] == null ? "" : Request.Params["regpwd"];

            string sb = "";

            if (!string.IsNullOrEmpty(regpwd))
            {
                sb = "{\"code\":1}";

                // iID is left null for the insert, and the generated key is then read back through
                // SELECT @@IDENTITY and set on the model before the email template uses it.
                model.iID = null;
                model.sCEmail = Request.Params["regemail"] == null ? "" : Request.Params["regemail"];
                model.sCName = Request.Params["regname"] == null ? "" : Request.Params["regname"];
                model.sUserID = SkyAutoIDGetSet("SkyID");
                model.sUserPwd = regpwd;
                model.sCompanyType = "1";
                model.sActive = "0";
                model.sVerify = "0";
                model.sCCode = CreateCode(6);
                bll.AddByEntity(model);

                string sclassid = " SELECT @@IDENTITY ";

                model.iID = bll.dbTools.ExecuteSQLScalar(sclassid);

                string title = "";

                string strbody = "";

                strbody = MessageTemplate("394", model, ref title);

                SendEmailMessage(model.sCEmail, title, strbody);

                // These session entries let later requests in this session act as the new user and
                // check the emailed code through toType=emailverify.
                Session["UserRoleID"] = "7828";
                Session["UserID"] = model.sUserID;
                Session["svGetCode"] = model;
                Session["code"] = model.sCCode;
            }
            else
            {
                // Comparisons here ignore case, and the admin path reads Session["sscode"], which
                // this page never writes.
                if (toType.ToLower() == "admin")
                {
                    string sSessionCode = Session["sscode"].ToString();

                    if (sCode.ToLower() == sSessionCode.ToLower())
                    {
                        sb = "{\"code\":1}";
                    }
                    else
                    {
                        sb = "{\"code\":0,\"message\":\"验证码错误,请重试\"}";
                    }
                }
                else if (toType.ToLower() == "emailverify")
                {
                    string sSessionCode = Session["code"].ToString();

                    if (sCode.ToLower() == sSessionCode.ToLower())
                    {
                        sb = "{\"code\":1}";
                    }
                    else
                    {
                        sb = "{\"code\":0,\"message\":\"验证码错误,请重试\"}";
                    }
                }
                else
                {
                    // Any other toType is passed to the service together with the code, and the
                    // string it returns is written unchanged.
                    sb = bll.JobCompanyCheck(toType, sCode);
                }
            }
            Response.Write(sb);
            // Ending the response stops the page markup from being rendered after the JSON.
            Response.End();
        }
        #endregion
    }
}
