/*
 * Builds the markup for a user-picker tree page. On first load it fills the search box with a name
 * filter read from a cookie; the search button trims the typed name, saves it under the same
 * cookie key and rebuilds. Both paths call getUserInfo, which reads query parameters, narrows the
 * scope by the logged-in user's role and a config setting, and asks TB_UserInfoService for the
 * tree. The results sit in the public TreeHTML and SelectHTML fields.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.BLL.basic;
using Us.Entity;

namespace LanviRen.admin.basic
{
    public partial class usertreeselectbjgj : UserBasePage
    {
        public string TreeHTML = "";
        public string SelectHTML = "";
        public string Para = "user";
        public string sUserName = "";
        public string CookesKey;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                sUserName = UsCookiesGet(CookesKey);
                txtUserName.Text = sUserName;
                getUserInfo();
            }
        }
        protected void getUserInfo()
        {
            // A missing type parameter counts as "user". Any value other than "user" or "dept"
            // skips the service call and leaves TreeHTML unchanged.
            string sPara = Request.Params["type"] ?? "user";
            Para = sPara;
            TB_UserInfoService _userservice = new TB_UserInfoService();
            switch (sPara)
            {
                case "user":
                case "dept":
                    string deptID = Request.Params["deptid"] ?? "";
                    string userRole = "";
                    string userText = "";
                    string ParaRoleID = "";
                    userRole = Request.Params["roleid"] ?? "";
                    userText = Request.Params["usertext"] ?? "";
                    ParaRoleID = Request.Params["paraRoleID"] ?? "";
                    string deptCode = Request.Params["deptcode"] ?? "";
                    // The setting is lowercased so the later comparison with "user" ignores case.
                    string bjgj = System.Configuration.ConfigurationManager.AppSettings["bjgj"].ToString().ToLower();
                    string sShiYanSuoID = LoginUserInfo.sDeptID;
                    // The scope ID starts as the login user's department. It is cleared if the
                    // user is an admin, if paraRoleID equals entity.UserPJ, or if the bjgj setting
                    // is anything other than "user".
                    if (LoginUserInfo.sRoleID == entity.UserAdmin)
                    {
                        sShiYanSuoID = "";
                    }
                    if (ParaRoleID == entity.UserPJ)
                    {
                        sShiYanSuoID = "";
                    }
                    if (bjgj != "user")
                    {
                        sShiYanSuoID = "";
                    }
                    string sSCY2 = UsConfig.UsAppSettingsGet("SCYID2");
                    // boolDept stays true only when deptcode is absent or empty.
                    bool boolDept = true;
                    if (!string.IsNullOrEmpty(deptCode))
                    {
                        boolDept = false;
                    }
                    TreeHTML = _userservice.GetUserTreeJSSelect2017(deptID, userRole, userText, bjgj, ParaRoleID, sShiYanSuoID, sUserName, LoginUserInfo.sUserID, boolDept, sSCY2, deptCode);
                    break;
                default: break;
            }
            // The submit button runs the client-side SetNodes function. SelectHTML holds the hint
            // text and an empty hidden hidResult field.
            btnSubmit.Attributes.Add("onclick", "SetNodes();");
            SelectHTML = @"请从左侧树选择，利用鼠标和Ctrl以及Shift键进行多选。<input type='hidden' id='hidResult' name='hidResult' value='' />";
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            sUserName = txtUserName.Text.Trim();
            UsCookiesSet(CookesKey, sUserName);
            getUserInfo();
        }
    }
}
