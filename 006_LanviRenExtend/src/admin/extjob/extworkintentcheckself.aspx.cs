/*
 * Read-only view of one work-intent record chosen by the query-string ID. The page stops rendering
 * if the ID is missing, and its submit handler has no body.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.FrameWork;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extjob
{
    public partial class extworkintentcheckself : BasePageV5
    {
        Us.BLL.Extend.extjob.TB_ExtWorkIntentService aidc = new Us.BLL.Extend.extjob.TB_ExtWorkIntentService();
        Us.Entity.Extend.TB_ExtWorkIntent aidm = new Us.Entity.Extend.TB_ExtWorkIntent();

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "意向实习反馈";
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
            }
        }

        /// <summary>
        /// 默认加载
        /// </summary>
        protected void UsLoadDefault()
        {
            string sID = string.Empty;
            sID = Request.QueryString["ID"] ?? "";
            if (!string.IsNullOrEmpty(sID))
            {
                // The cleaned ID is used as the key and is kept in ViewState["SkyID"].
                sID = UsToolsBadCharSQL(sID);
                aidm.iID = sID;
                aidm = aidc.GetEntityByEntity(aidm);
                ViewState["SkyID"] = sID;
                EntityToForm(Page, aidm);
                // Runs after the form is filled, applying the shared enable handling to the
                // controls.
                UsToolsSetTxtDrpEnable(Page.Controls);
            }
            else
            {
                Response.End();
            }
        }

        /// <summary>
        /// Has no body, so clicking the button changes nothing.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
        }
    }
}
