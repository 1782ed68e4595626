/*
 * Exports one student profile as a document. The profile is looked up by the iSkyID request value,
 * the form is filled from it, and the model is passed to UsWordApp with the output type taken from
 * sType. Without iSkyID, the response ends.
 */
using System;
using LanviRen.Extend;
using Us.Entity;
using Us.FrameWork.WebTools;
using LanviRen;
using Us.BLL.Extend.extjob;
using System.Web.UI;
using Us.BLL.Extend;

using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extjob
{
    public partial class extstudentprofileexport : BasePageV5
    {
        TB_ExtStudentProfileService bll = new TB_ExtStudentProfileService();
        TB_ExtStudentProfile model = new TB_ExtStudentProfile();
        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "学生简历";
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                SkyIsGoFunction(Us.Entity.SkyRegisterModel.就业信息系统22);
               
                UsLoadDefault();
            }

        }




        #endregion
        #region 默认展示
        protected void UsLoadDefault()
        {
            string iSkyID = string.Empty;
            iSkyID = Request["iSkyID"];

            if (!string.IsNullOrEmpty(iSkyID))
            {
                // The cleaned value is matched against sProID, not iID.
                iSkyID = UsToolsBadCharSQL(iSkyID);
                model.sProID = iSkyID;
                model = bll.GetEntityByEntitySQL(model);
               
                EntityToForm(Page, model);
                ViewState["iSkyType"] = iSkyID;

                UsWordApp wordApp = new UsWordApp();
                // When sType is absent, the export defaults to "application/pdf".
                string sType = Request.Params["sType"] ?? "application/pdf";
                wordApp.ExportWordStudentProfile(ref model, false,sType);
             
              
            }
            else
            {
                Response.End();
            }
        }
        #endregion
    }
}
