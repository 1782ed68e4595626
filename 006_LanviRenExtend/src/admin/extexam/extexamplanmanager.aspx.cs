/*
 * Edits one exam plan record. On first load, a TID query value selects the plan, fills the form
 * from it, and looks up the linked paper's name for display. On submit, the form is read back into
 * the entity, which is then added or updated. The record ID is kept in ViewState between the two
 * requests, and its absence is what makes a submit an insert. The outcome, with a service result
 * of zero counted as success, is logged and shown in an alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.BLL.Extend.extexam;
using Us.Entity;
using Us.Entity.Extend;
using Us.FrameWork;
namespace LanviRen.Extend.admin.extexam
{
    public partial class extexamplanmanager : BasePageV5
    {
        /// <summary>
        /// The service and entity are per-page instances, and each handler replaces model with the
        /// loaded or form-built entity.
        /// </summary>
        TB_ExtExamPlanService bll = new TB_ExtExamPlanService();
        TB_ExtExamPlan model = new TB_ExtExamPlan();



        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "得分依据试卷设初始金额管理";
            if (!this.IsPostBack)
            {
                UsShowDefaultInfo();
                UsToolsSetTxtReadOnly(this.txtEPName);
                UsLoadDefault();
            }


        }

        /// <summary>
        /// 加载默认信息
        /// </summary>
        protected void UsLoadDefault()
        {
            string sID = string.Empty; //编号
            sID = Request.QueryString["TID"] == null ? "" : Request.QueryString["TID"];
            if (!string.IsNullOrEmpty(sID))
            {
                // The raw query value goes through UsToolsMath_IsInt before it is used as the
                // lookup key and stored as CurrentID.
                sID = UsToolsMath_IsInt(sID);
                model.iID = sID;
                model = bll.GetEntityByEntity(model);

                EntityToForm(this.Page, model);

                ViewState.Add("CurrentID", sID);

                // txtEPID is read after EntityToForm, so the paper ID comes from the loaded plan;
                // when it is empty, the paper name box stays blank.
                string PID = txtEPID.Text.Trim();
                if (!string.IsNullOrEmpty(PID))
                {
                    var blEP = new TB_ExtExamPaperService();
                    var exEP = new TB_ExtExamPaper();
                    exEP.sEPID = PID;
                    exEP = blEP.GetEntityByEntitySQL(exEP);
                    txtEPName.Text = exEP.sEPName;

                }


            }

        }

        /// <summary>
        /// 确定按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            //可以多线程处理逻辑
            UsThreading();
            if (PageAuthentication(Page.Controls))
            {
                string sID = string.Empty; //当前编号
                string sLogInfo = "";
                int result = 0;

                model = (TB_ExtExamPlan)FormToEntity(this.Page, model);

                //获取赋值编号 确认编辑或添加
                sID = Convert.ToString(ViewState["CurrentID"]);
                // When the date setting is empty, the start and end dates are cleared before
                // saving, so range values left in the form are not stored.
                if (model.sEppDate == "")
                {
                    model.sEppEndDate = "";
                    model.sEppStartDate = "";
                }



                // Convert.ToString turns a missing ViewState entry into an empty string, so a page
                // opened without TID takes the add branch. Only that branch assigns a new sEppID,
                // and it clears iID so the update path is never used for a new record.
                if (sID == "")
                {
                    sLogInfo = "添加";
                    model.iID = null;
                    model.sEppID = SkyAutoIDGetSet("TBEPlan");
                    result = bll.AddByEntity(model);
                }
                else
                {
                    sLogInfo = "修改";
                    model.iID = sID;
                    result = bll.UpdateByEntity(model);
                }

                sLogInfo += pDefault.sTInfo;
                if (result == 0)
                {
                    sLogInfo += "成功";
                }
                else
                {
                    sLogInfo += "失败";
                }
                Log(FuncID.Other, sLogInfo, model);
                // Remaps the result for the alert: 0 (success) becomes 1, and any other value
                // becomes 2.
                if (result == 0) { result = 1; }
                else { result = 2; }
                UsToolMessageArtAlert(sLogInfo, result);
            }

        }





    }
}
