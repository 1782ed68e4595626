/*
 * Code-behind for a second user-selection tree page, filtered by a post number and a name kept in
 * a cookie. On first load the saved name goes into the text box and the tree is built. The search
 * button trims and saves the typed name, then rebuilds the tree. getUserInfo builds the tree only
 * when "para" is empty or "1". It calls GetUserTreeJSSelect2020B with the post, the comma-wrapped
 * "bdlx" list and the name, and does no department lookup.
 */
using System;
using Us.FrameWork;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.Entity;
using Us.BLL.basic;

namespace LanviRen.admin.basic
{
    public partial class usertreeselectbd : UserBasePage
    {
        public string TreeHTML = "";//树形菜单html       
        public string SelectHTML = "";//已选人员Html
       

        public string Para = "";
        public string sUserName = "";
        public string CookesKey;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only on first request; a search postback rebuilds through the click handler.
            if (!Page.IsPostBack)
            {
               
                sUserName = UsCookiesGet(CookesKey);
                txtUserName.Text = sUserName;
                getUserInfo();
            }
        }

        protected void getUserInfo()
        {
            string Para = Request.Params["para"] ?? "";
            this.Para = Para;
            TB_UserInfoService ts = new TB_UserInfoService();
            // Any "para" other than "" or "1" leaves TreeHTML empty.
            switch (Para)
            {
                case "":
                case "1":
                    {
                        string bdlx = Request.Params["bdlx"] ?? ""; //编导期刊编号
                        string post = "";//登录用户编导期刊共享岗位编号
                        string xmjg = System.Configuration.ConfigurationManager.AppSettings["isxmjg"].ToString().ToLower();
                        post = Request.Params["post"] ?? "";

                        TB_UserSelectKey para = new TB_UserSelectKey();
                        para.sPostID = post;
                        // E.g. "3,7" becomes ",3,7,", so every ID, even the first and last, sits
                        // between commas.
                        para.sSelectList = "," + bdlx + ",";
                        para.sUserName = sUserName;
                        this.TreeHTML = ts.GetUserTreeJSSelect2020B(para);

                        break;
                    }


                default:
                    {

                        break;
                    }
            }

            this.btnSubmit.Attributes.Add("hidevalue", "");
            this.SelectHTML = @"<select id=""sy_all2"" name=""sy_2"" class=""wid200"" multiple=""multiple"" size=""20""></select>";
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // The trimmed name is stored before the rebuild, so it is used now and restored on the
            // next first load.
            sUserName = this.txtUserName.Text.Trim();
            UsCookiesSet(CookesKey, sUserName);

            getUserInfo();
        }
    }
}
