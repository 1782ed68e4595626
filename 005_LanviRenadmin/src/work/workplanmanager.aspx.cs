/*
 * Loads and saves one work-plan record. On the first load, an sID query value, if present, goes
 * through UsToolsMath_IsInt, fetches the entity, fills the form and is kept in ViewState. On
 * submit, after PageAuthentication passes, the form is read back into the entity, and the
 * ViewState sID chooses AddByEntity (empty) or UpdateByEntity. A service result of 0 counts as
 * success; the resulting message is logged and shown with status 1 or 2.
 */
using Us.Entity;
using Us.FrameWork;
using Us.BLL.work;
using LanviRen;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


namespace LanviRen.admin.work
{
    public partial class workplanmanager : BasePageV5
    {
        /// <summary>
        /// A new page instance is built for every request, so these fields start fresh on each
        /// postback; that is why the record id travels in ViewState rather than here.
        /// </summary>
        TB_WorkPlanService TB_WorkPlanService = new TB_WorkPlanService();
        TB_WorkPlan TB_WorkPlan = new TB_WorkPlan();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request, postbacks included, because btnSubmit_Click appends it to the
            // log message.
            pDefault.sTInfo = "工作计划";//表名称
            // Control setup runs only on the first request; on postback the controls keep their
            // values through view state.
            if (this.Page.IsPostBack == false)
            {
                base.UsShowDefaultInfo();
                UsToolsInitDate(drpDateID, false);
                txtUserName.Attributes.Add("readonly", "readonly");
                UsLoadDefault();
            }//End Postback
        }
        protected void UsLoadDefault()
        {
            string sID = string.Empty;
            // Request["sID"] is null when the query value is absent; the block is then skipped,
            // ViewState holds no sID and submit takes the add branch.
            sID = Request["sID"];
            if (sID != null)
            {
                sID = this.UsToolsMath_IsInt(sID);
                TB_WorkPlan.iID = sID;
                TB_WorkPlan = TB_WorkPlanService.GetEntityByEntity(TB_WorkPlan);
                base.EntityToForm(this.Page, TB_WorkPlan);
                this.ViewState["sID"] = sID;
            }
        }//End UsLoadDefault

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            base.UsThreading();
            //权限判断
            if (this.PageAuthentication(this.Page.Controls))
            {
                string sID = string.Empty;
                string sLogInfo = "";
                int iResult = 0;
                TB_WorkPlan = (TB_WorkPlan)base.FormToEntity(this.Page, TB_WorkPlan);
                // Convert.ToString of a missing ViewState entry gives "", so a page opened without
                // sID adds, and one opened with sID=5 updates record 5.
                sID = Convert.ToString(this.ViewState["sID"]);
                if (sID == "")
                {
                    sLogInfo = "新增";
                    // The id is cleared so the add does not carry a value left in the entity.
                    TB_WorkPlan .iID = null;
                    iResult = TB_WorkPlanService.AddByEntity(TB_WorkPlan);
                }
                else
                {
                    sLogInfo = "更新";
                    TB_WorkPlan.iID = sID;
                    iResult = TB_WorkPlanService.UpdateByEntity(TB_WorkPlan);
                }//end if sID
                sLogInfo += pDefault.sTInfo;
                if (iResult == 0)
                {
                    sLogInfo += "成功！";
                }
                else
                {
                    sLogInfo += "失败！";
                }

                base.Log((FuncID)13, sLogInfo, TB_WorkPlan);
                // Remaps the service result for the alert: 0 becomes 1 (success), and any other
                // value becomes 2.
                if (iResult == 0) { iResult = 1; } else { iResult = 2; }//1代表成功状态
                base.UsToolMessageArtAlert(sLogInfo, iResult);
            }//end  权限
        }//End btnSubmit_Click
    }
}
