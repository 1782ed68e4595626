/*
 * Builds a role-tree picker page. On the first request, getUserInfo JavaScript-encodes the
 * needRead parameter into Para and gets the tree markup from
 * TB_WorkFlowService.GetRoleTreeJSSelect for the iflowID parameter. It sets submit to call the
 * client function doSelect() and puts a fixed script calling getAllUserName and FillRoles into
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
    public class treeroleselect : BasePageV5
    {
        /// <summary>
        /// These output strings start empty and are set only on the first request.
        /// </summary>
        public string TreeHTML = "";
        public string SelectHTML = "";
        public string Para = "";

        protected Literal litScript;
        protected HtmlForm Form1;
        protected Button btnSubmit;

        protected void Page_Load(object sender, EventArgs e)
        {

            // On a postback these fields stay "", because getUserInfo is skipped.
            if (!Page.IsPostBack)
            {
                getUserInfo();
            }
        }
        protected void getUserInfo()
        {

            // A missing key becomes "". Request.Params looks in the query string, form, cookies
            // and server variables.
            string code = Request.Params["needRead"] ?? "";

            // The encoded value can be placed inside a JavaScript string literal.
            Para = HttpUtility.JavaScriptStringEncode(code);
  
            TB_WorkFlowService myservice = new TB_WorkFlowService();

            string iflID = Request.Params["iflowID"] ?? "";
            // Here the role tree depends only on the flow id, which is "" when absent.
            TreeHTML = myservice.GetRoleTreeJSSelect(iflID);
            // Clicking submit runs the client function doSelect().
            btnSubmit.Attributes.Add("onclick", "doSelect()");
            SelectHTML = @"<script language='javascript'>
getAllUserName();
FillRoles();
</script>";
            
            
        }
}
}
