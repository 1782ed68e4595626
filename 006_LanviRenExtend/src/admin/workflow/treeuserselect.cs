/*
 * Builds a user-tree picker page. On the first request, getUserInfo JavaScript-encodes needRead
 * into Para. It passes the iflowID, sRoleList and isOnlyOne request values to
 * TB_WorkFlowService.GetUserTreeJSSelect to get the tree markup, sets submit to call the client
 * function doSelect(), and stores a fixed script calling getAllUserName and FillRoles in
 * SelectHTML.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Us.FrameWork;
using System.Web.UI.WebControls;
using Us.BLL.Extend;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI.WebControls.WebParts;
using Us.Entity;
using Us.Entity.Extend;
using Us.BLL.Extend.workflow;

namespace LanviRen.Extend.admin.workflow
{
    public class treeuserselect : BasePageV5
    {
        /// <summary>
        /// These output strings start empty on every request and are filled only on the first one.
        /// </summary>
        public string TreeHTML = "";
        public string SelectHTML = "";
        public string Para = "";

        protected Literal litScript;
        protected HtmlForm Form1;
        protected Button btnSubmit;

        protected void Page_Load(object sender, EventArgs e)
        {

            // On a postback getUserInfo is skipped, so all three strings stay "".
            if (!Page.IsPostBack)
            {
                getUserInfo();
            }
        }
        protected void getUserInfo()
        {

            // Request.Params searches the query string, form, cookies and server variables, and a
            // missing key becomes "".
            string code = Request.Params["needRead"] ?? "";

            // JavaScriptStringEncode escapes the value so it can sit inside a JavaScript string
            // literal.
            Para = HttpUtility.JavaScriptStringEncode(code);
            String IsOnlyOne = Request.Params["isOnlyOne"] ?? "";
            TB_WorkFlowService myservice = new TB_WorkFlowService();

            string iflID = Request.Params["iflowID"] ?? "";
            string sRoleList = Request.Params["sRoleList"] ?? "";
            // sRoleList (the role filter) and isOnlyOne are passed as raw request strings, empty when absent.
            TreeHTML = myservice.GetUserTreeJSSelect(iflID, sRoleList, IsOnlyOne);
            // Clicking submit runs the client function doSelect().
            btnSubmit.Attributes.Add("onclick", "doSelect()");
            SelectHTML = @"<script language='javascript'>
getAllUserName();
FillRoles();
</script>";
            
            
        }
}
}
