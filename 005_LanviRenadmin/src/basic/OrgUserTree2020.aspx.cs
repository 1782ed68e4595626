/*
 * Code-behind for a page that builds a user-selection tree, filtered by a name kept in a cookie.
 * On first load it reads the saved name into the text box and builds the tree. The search button
 * trims the typed name, saves it back to the cookie and builds the tree again. getUserInfo builds
 * the tree only when "para" is empty or "1". It looks up the logged-in user's department, then
 * passes that with the name and the selection list to the service. TreeHTML and SelectHTML are
 * public strings for the markup to write out.
 */
using System;
using Us.FrameWork;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.Entity;
using Us.BLL.basic;
using System.Data;



namespace LanviRen.admin.basic
{
    public partial class usertreeselectarmy : UserBasePage
    {

        public string TreeHTML = "";//树形菜单html       
        public string SelectHTML = "";//已选人员Html


        public string Para = "";
        public string sUserName = "";
        public string CookesKey;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only runs on the first request; on a search postback the click handler rebuilds the
            // tree instead.
            if (!Page.IsPostBack)
            {

                sUserName = UsCookiesGet(CookesKey);
                txtUserName.Text = sUserName;
                getUserInfo();
            }
        }

        protected void getUserInfo()
        {
            // A missing "para" becomes "", which falls into the same case as "1".
            string Para = Request.Params["para"] ?? "";
            this.Para = Para;
            TB_UserInfoService ts = new TB_UserInfoService();
            // For any other value TreeHTML stays empty, but the button attribute and select box
            // below are still set.
            switch (Para)
            {
                case "":
                case "1":
                    {

                        string rolelx = Request.Params["rolelx"] ?? ""; //角色列表共享角色期刊编号
                        string warehouse = ""; //库负责人共享库编号
                        string userrole = ""; ////用户角色包含角色名称
                        string roleinfo = ""; //角色信息

                        warehouse = Request.Params["warehouse"] ?? "";
                        userrole = Request.Params["UserRole"] ?? "";
                        roleinfo = Request.Params["roleinfo"] ?? "";

                        TB_UserSelectKey para = new TB_UserSelectKey();
                        para.sUserID = LoginUserInfo.sUserID;
                        para.sUserName = sUserName;
                        // Wrapping adds a comma at each end, e.g. "12,15" becomes ",12,15,", so
                        // every ID, even the first and last, sits between commas.
                        para.sSelectList = "," + rolelx + ",";
                        // Single quotes in the user ID are doubled so the value stays inside the
                        // quoted SQL literal.
                        sSQL = "select a.department,a.userid,b.deptname from tb_userinfo a left join tb_departmentinfo b on a.department = b.deptid where a.userid='" + (para.sUserID ?? "").Replace("'", "''") + "'";
                        DataTable dt = new DataTable();
                        ts.dbTools.ExecuteSQL(sSQL, ref dt);
                        // With no matching row, the department and user fields stay unset and the
                        // tree is built without them.
                        if (dt.Rows.Count > 0)
                        {
                            para.sPJDeptID = dt.Rows[0]["department"].ToString();
                            para.sPJUserID = dt.Rows[0]["userid"].ToString();

                        }
                        this.TreeHTML = ts.GetUserTreeJSSelect2020(para);
                        break;
                    }


                default:
                    {

                        break;
                    }
            }

            this.btnSubmit.Attributes.Add("hidevalue", "");
            // The selected-user list always starts empty.
            this.SelectHTML = @"<select id=""sy_all2"" name=""sy_2"" class=""wid200"" multiple=""multiple"" size=""20""></select>";
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Trimmed first, so stray spaces reach neither the cookie nor the tree filter.
            sUserName = this.txtUserName.Text.Trim();
            UsCookiesSet(CookesKey, sUserName);

            getUserInfo();
        }
    }
}
