/*
 * Produces a Word document for one purchase order, picked by the iID query value. The first load
 * runs the module check and then UsLoadDefault. That method loads the order through
 * GetEntityByEntitySQL, copies it onto the form and passes it to UsWordApp.ExportWordBookPurchase,
 * together with a template path and the export path from UsToolsGetExportURL. A caller may name
 * the template with the TemplatePath parameter, but IsInTemplateFolder keeps it inside the site's
 * /templates/ folder.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.Entity;
using Us.BLL.Extend.extbook;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extbook
{
    /// <summary>
    /// extbookpurchase Word 导出
    /// </summary>
    public class extbookpurchaselistexport : BasePageV5
    {
        TB_ExtBookPurchaseService TB_ExtBookPurchaseSer = new TB_ExtBookPurchaseService();
        TB_ExtBookPurchase _TB_ExtBookPurchase = new TB_ExtBookPurchase();

        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "extbookpurchase";
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();//设计错误、系統信息...提示
                // Checks that the module named by this SkyRegisterModel value is enabled before
                // any data is loaded.
                SkyIsGoFunction(Us.Entity.SkyRegisterModel.教材管理系统27);//模块是否开启

                UsLoadDefault();
            }
        }

        /// <summary>
        /// 初始化默认数据
        /// </summary>
        protected void UsLoadDefault()
        {
            string _id = string.Empty;
            // A missing iID becomes the empty string, which takes the Response.End branch.
            _id = Request.QueryString["iID"] ?? "";
            if (!string.IsNullOrEmpty(_id))
            {   //返回默认值
                // The ID passes through UsToolsBadCharSQL before it is used in the SQL-based
                // lookup.
                _id = UsToolsBadCharSQL(_id);
                _TB_ExtBookPurchase.iID = _id;
                _TB_ExtBookPurchase = TB_ExtBookPurchaseSer.GetEntityByEntitySQL(_TB_ExtBookPurchase);
                EntityToForm(this.Page, _TB_ExtBookPurchase);
                this.ViewState["vState_iID"] = _id;

                UsWordApp _UsWordApp = new UsWordApp();
                string sTemplatePath = "";
                // Request.Params searches the query string, form, cookies and server variables.
                // The default template is used when none of them holds TemplatePath.
                sTemplatePath = Request.Params["TemplatePath"] ?? @"/templates/word/extbookpurchase.docx";
                // A path that resolves outside /templates/ is replaced by the default template
                // rather than refused.
                if (!IsInTemplateFolder(sTemplatePath))
                {
                    sTemplatePath = @"/templates/word/extbookpurchase.docx";
                }
                string sUploadPath = UsToolsGetExportURL();
                _UsWordApp.ExportWordBookPurchase(ref _TB_ExtBookPurchase, false, sTemplatePath, sUploadPath);
            }
            else
            {
                // Without an ID, the response ends with nothing written by this page.
                Response.End();
            }
        }

        /// <summary>
        /// 模板路径是否位于模板目录内
        /// </summary>
        /// <param name="sPath">模板虚拟路径</param>
        private bool IsInTemplateFolder(string sPath)
        {
            try
            {
                // Both sides are resolved to full physical paths, so segments such as ".." are
                // collapsed before the comparison. For example, "/templates/../web.config"
                // resolves to the site root and fails the prefix test.
                string sBase = System.IO.Path.GetFullPath(Server.MapPath("/templates/"));
                if (!sBase.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    // The trailing separator stops a sibling folder whose name starts with
                    // "templates", such as "/templates2/", from matching the prefix.
                    sBase += System.IO.Path.DirectorySeparatorChar;
                }
                string sFull = System.IO.Path.GetFullPath(Server.MapPath(sPath));
                return sFull.StartsWith(sBase, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Any mapping or path error counts as outside the folder, so the caller falls back
                // to the default template.
                return false;
            }
        }

    }
}
