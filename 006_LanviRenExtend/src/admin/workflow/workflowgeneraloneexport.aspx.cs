/*
 * Builds a Word document from one workflow record on first load. It reads the "id" query value,
 * loads the entity, copies it into the page controls and exports it through UsWordApp with the
 * chosen template and a download URL. When no id is given, the response ends with nothing written.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LanviRen;
using Us.FrameWork;
using Us.Entity;
using Us.Entity.Extend;
using Us.BLL;
using Us.BLL.Extend.workflow;
namespace LanviRen.Extend.admin.workflow
{
    public class workflowgeneraloneexport : BasePageV5
    {
        TB_WorkFlowGeneralOneService obj = new TB_WorkFlowGeneralOneService();
        TB_WorkFlowGeneralOne myEntity = new TB_WorkFlowGeneralOne();
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = Resource.iTBMain_10960;
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
            }
        }
        protected void UsLoadDefault()
        {
            string strId = string.Empty;
            strId = Request.QueryString["id"] ?? "";
            if (!string.IsNullOrEmpty(strId))
            {
                strId = UsToolsBadCharSQL(strId);
                myEntity.iID = strId;
                this.ViewState["iID"] = strId;
                UsWordApp clsWordApp = new UsWordApp();
                // The template comes from the "name" parameter, defaulting to "当前模板", and is cut
                // to its last path segment.
                string path = UsGetTemplateName(Request.Params["name"] ?? "当前模板");
                string downfile = UsToolsGetExportURL();
                myEntity = obj.GetEntityByEntity(myEntity);
                EntityToForm(Page, myEntity);
                //普通文件
                clsWordApp.ExportWordWorkFlow(ref myEntity, false, path, downfile);
            }
            else
            {
                // Stops the request here, so a page without an id sends no content.
                Response.End();
            }
        }
        /// <summary>
        /// Returns the text after the last '/', '\\' or ':'. For example, "a/b\\c.doc" gives
        /// "c.doc", "c.doc" is returned unchanged and "x/" gives "".
        /// </summary>
        private static string UsGetTemplateName(string sName)
        {
            int iPos = sName.LastIndexOfAny(new char[] { '/', '\\', ':' });
            return iPos >= 0 ? sName.Substring(iPos + 1) : sName;
        }
    }
}
