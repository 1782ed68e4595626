/*
 * Loads and saves one score-grade record. On the first load, an sID query value, if present, goes
 * through UsToolsMath_IsInt, fetches the entity, fills the form and is stored in ViewState. On
 * submit, after PageAuthentication passes, the form is read into the entity. An empty ViewState
 * sID adds the record with a code from SkyAutoIDGetSet; otherwise the record is updated. A result
 * of 0 is treated as success; the message is logged with (FuncID)19 and shown as an alert.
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
    public partial class workscoregrademanager : BasePageV5
    {
        TB_WorkScoreGradeService TB_WorkScoreGradeService = new TB_WorkScoreGradeService();
        TB_WorkScoreGrade TB_WorkScoreGrade = new TB_WorkScoreGrade();

        protected void Page_Load(object sender, EventArgs e)
        {
             // Set on every request because btnSubmit_Click appends it to the log text.
             pDefault.sTInfo = "评分等级";//表名称
            if (this.Page.IsPostBack == false)
            {
                base.UsShowDefaultInfo();
                UsLoadDefault();
            }//End Postback
        } //End PageLoad

        protected void UsLoadDefault()
        {

            string sID = string.Empty;
            // A missing sID gives null, which leaves the form empty and ViewState without an id,
            // so submit adds a record.
            sID = Request["sID"];
            if (sID != null)
            {
                sID = this.UsToolsMath_IsInt(sID);
                TB_WorkScoreGrade.iID = sID;
                TB_WorkScoreGrade = TB_WorkScoreGradeService.GetEntityByEntity(TB_WorkScoreGrade);
                base.EntityToForm(this.Page, TB_WorkScoreGrade);
                // Kept in ViewState because the page fields are rebuilt on each postback.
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
                TB_WorkScoreGrade = (TB_WorkScoreGrade)base.FormToEntity(this.Page, TB_WorkScoreGrade);
                // A missing ViewState entry converts to "", which selects the add branch.
                sID = Convert.ToString(this.ViewState["sID"]);
                if (sID == "")
                {
                    sLogInfo = "新增";        
                    TB_WorkScoreGrade .iID = null;
                    // Only new records receive a generated sSGID. The update branch keeps whatever
                    // FormToEntity placed in the entity.
                    TB_WorkScoreGrade.sSGID = this.SkyAutoIDGetSet("TB_WorkScoreGrade");
                    iResult = TB_WorkScoreGradeService.AddByEntity(TB_WorkScoreGrade);
                } else {
                    sLogInfo = "更新";
                    TB_WorkScoreGrade.iID = sID;
                    iResult = TB_WorkScoreGradeService.UpdateByEntity(TB_WorkScoreGrade);
                }//end if sID
                sLogInfo += pDefault.sTInfo;
                if (iResult == 0)
                {
                    sLogInfo += "成功！";
                }else{
                    sLogInfo += "失败！";
                }

                base.Log((FuncID)19, sLogInfo, TB_WorkScoreGrade);
                // 0 maps to status 1 (success), and any other result maps to 2.
                if (iResult == 0) { iResult = 1; } else { iResult = 2; }//1代表成功状态
                base.UsToolMessageArtAlert(sLogInfo, iResult);
            }//end  权限
        }//End btnSubmit_Click
    }
}
