/*
 * Builds a course-tree picker page. On the first request, getUserInfo reads needRead, iflowID and
 * sPCode from Request.Params and JavaScript-encodes needRead into Para. It gets the tree markup
 * from TB_WorkFlowService.GetCourseTreeJSSelect, sets the submit button's click to the client
 * function doSelect(), and puts a fixed script calling getAllUserName and FillRoles into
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
    public class treecourseselect : BasePageV5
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

            // On a postback getUserInfo does not run, so TreeHTML, SelectHTML and Para stay "".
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

            // JavaScriptStringEncode escapes quotes and control characters, so the value can sit
            // inside a JavaScript string literal.
            Para = HttpUtility.JavaScriptStringEncode(code);
            String IsOnlyOne = Request.Params["isOnlyOne"] ?? "";
            TB_WorkFlowService myservice = new TB_WorkFlowService();

            string iflID = Request.Params["iflowID"] ?? "";
            string sRoleList = Request.Params["sRoleList"] ?? "";
            // Unlike the other parameters, sPCode falls back to "00" rather than "" when absent.
            string sPCode = Request.Params["sPCode"] ?? "00";
            // The flow id and parent code are passed as raw request strings.
            TreeHTML = myservice.GetCourseTreeJSSelect(iflID, sPCode);
            // Clicking submit runs the client function doSelect().
            btnSubmit.Attributes.Add("onclick", "doSelect()");
            SelectHTML = @"<script language='javascript'>
getAllUserName();
FillRoles();
</script>";
            
            
        }
}
}
