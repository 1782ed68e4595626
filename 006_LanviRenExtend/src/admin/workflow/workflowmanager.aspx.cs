/*
 * An add/edit form for TB_WorkFlow records. On first load, an "id" query value loads that record
 * into the form and locks txtFlowID; without one, SkyAutoIDGet fills txtFlowID with a generated
 * flow ID. On submit, FormToEntity builds the model, and ViewState["id"] decides between
 * AddByEntity and UpdateByEntity. Only a successful add calls SkyAutoIDSet with the same key. The
 * page then logs the result and shows an alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Us.FrameWork;
using Us.BLL;
using Us.BLL.Extend;
using Us.BLL.Extend.workflow;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.workflow
{
    public partial class workflowmanager : BasePageV5
    {
        TB_WorkFlowService workflowService = new TB_WorkFlowService();
        TB_WorkFlow workflowModel = new TB_WorkFlow();

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "流程设计";

            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();

                UsLoadDefault();
            }
        }

        protected void UsLoadDefault()
        {
            string sID = string.Empty;
            // "?? \"\"" together with IsNullOrEmpty sends both a missing id and an empty id to the
            // add path.
            sID = Request.QueryString["id"] ?? "";
            if (!string.IsNullOrEmpty(sID))
            {
                sID = UsToolsMath_IsInt(sID);

                workflowModel.iID = sID;
                workflowModel = workflowService.GetEntityByEntity(workflowModel);
                EntityToForm(Page, workflowModel);

                ViewState["id"] = sID;
                // The flow ID cannot be changed while editing.
                txtFlowID.Enabled = false;//设置为不可修改
            }
            else
            {
                // This key must match the one passed to SkyAutoIDSet after a successful add.
                SkyAutoIDGet("TB_WorkFlow,sFlowID", txtFlowID);
            }
        }

       
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();;

            if (PageAuthentication(Page.Controls))
            {
                string iActionState = string.Empty;
                string sMess = "";

                int iResult = 0;


                workflowModel = (TB_WorkFlow)FormToEntity(Page, workflowModel);

                // A missing ViewState entry becomes "", which means add.
                iActionState = Convert.ToString(ViewState["id"]);

                if (iActionState == "")
                {
                    sMess = "添加";
                    // iID is cleared so the insert does not reuse an id taken from the form.
                    workflowModel.iID = null;
                    iResult = workflowService.AddByEntity(workflowModel);
                }
                else
                {
                    sMess = "修改";
                    workflowModel.iID = iActionState;
                    iResult = workflowService.UpdateByEntity(workflowModel);
                }


                sMess = sMess + pDefault.sTInfo;

                if (iResult == 0)
                {
                    sMess = sMess + "成功！";
                    if (iActionState == "")
                    {
                        // Reached only when an add succeeds. Updates and failed adds skip it.
                        SkyAutoIDSet("TB_WorkFlow,sFlowID", txtFlowID);
                    }
                }
                else
                {
                    sMess = sMess + "失败，请检查后再试！";
                }

                Log(0, sMess, workflowModel);

                // Success (0) becomes 1 and failure becomes 2 for UsToolMessageArtAlert.
                if (iResult == 0)
                {
                    iResult = 1;
                }
                else
                {
                    iResult = 2;
                }

                UsToolMessageArtAlert(sMess, iResult);
            }
        }



    }
}
