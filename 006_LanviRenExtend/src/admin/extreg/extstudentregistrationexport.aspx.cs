/*
 * Produces a Word export for one record whose ID comes from the query string and picks the export
 * by the sign parameter. With no sign, it uses the registration document built from the
 * registration entity. "GYZX" and any other value give two different student exports built from a
 * SkyStudent with that ID. The work happens only on the first request, and a missing or empty ID
 * ends the response with no export.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;



using Us.Entity;
using Us.FrameWork;
using Us.Entity.Extend;
namespace LanviRen.Extend.admin.extreg
{
    public partial class extstudentregistrationexport : BasePageV5
    {
        Us.BLL.Extend.extreg.TB_ExtStudentRegistrationService m_Object;
        Us.Entity.Extend.TB_ExtStudentRegistration entity;
        public extstudentregistrationexport()
        {
            m_Object = new Us.BLL.Extend.extreg.TB_ExtStudentRegistrationService();
            entity = new Us.Entity.Extend.TB_ExtStudentRegistration();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "生源信息管理——> 网报";
            if (!Page.IsPostBack)
            {
                base.UsShowDefaultInfo();
                UsLoadDefault();
            }
        }

        protected void UsLoadDefault()
        {

            string id = string.Empty;
            // The ?? "" turns a missing key into an empty string, so the IsNullOrEmpty test covers
            // both cases.
            id = Request.QueryString[GlobalClass.UsValueNameID] ?? "";
            if (!string.IsNullOrEmpty(id))
            {
                // The ID is passed through UsToolsBadCharSQL, and that result is what every lookup
                // below uses.
                id = base.UsToolsBadCharSQL(id);
                entity.iID = id;
                this.ViewState["id"] = id;

                UsWordApp UsWordApp = new UsWordApp();

                // Defaults to statusStudentRegistration.docx when the request has no file
                // parameter; the same name goes to whichever export runs.
                string usFile = Request.Params[GlobalClass.usFile] ?? "statusStudentRegistration.docx";

                string Us_FilePath = UsToolsGetExportURL();
                string sSign = Request.QueryString["sign"] ?? "";

                Us.Entity.Extend.SkyStudent st = new Us.Entity.Extend.SkyStudent();
                // sign is compared case-sensitively, so "gyzx" falls through to the XYK export.
                if (sSign == "")
                {
                    entity = m_Object.GetEntityByEntity(entity);
                    base.EntityToForm(Page, entity);
                    
                    UsWordApp.ExportWordStudentRegistration(ref entity, false, usFile, Us_FilePath);
                }
                else if (sSign == "GYZX")
                {
                  
                    st.iID = id;
                    m_Object.dbTools.GetEntityByEntity(st);
                    UsWordApp.ExportWordStudentCardGYZX(ref st, false, usFile, Us_FilePath, "");
                }

                else
                {
                    st.iID = id;
                    m_Object.dbTools.GetEntityByEntity(st);

                    UsWordApp.ExportWordStudentXYK(ref st, false, usFile, Us_FilePath);
                }

            }
            else
            {
                Response.End();
            }

        }
       
    }
}
