/*
 * Add and edit form for one exam paper record. On the first GET, UsLoadDefault loads the record
 * named by the ValuesID query parameter into the controls and keeps its ID in view state; with no
 * parameter the form starts empty for a new record. btnSubmit_Click reads the controls back into
 * the entity, adds or updates depending on that stored ID, logs the outcome and shows an alert.
 * The course dropdown drpCTID is filled from the current value of drpCTType, both on load and
 * whenever that type changes.
 */
using Us.FrameWork;
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Us.Entity;


namespace LanviRen.Extend.admin.extexam
{
    /// <summary>
    /// extexampapermanager 的摘要说明。
    /// </summary>

    public partial class extexampapermanager : BasePageV5
    {
        #region 定义类
        Us.BLL.Extend.extexam.TB_ExtExamPaperService aTB_ExtExamPaperService = new Us.BLL.Extend.extexam.TB_ExtExamPaperService();
        Us.Entity.Extend.TB_ExtExamPaper aTB_ExtExamPaper = new Us.Entity.Extend.TB_ExtExamPaper();
        #endregion
        #region 主方法
        protected void Page_Load(object sender, System.EventArgs e)
        {
            pDefault.sTInfo = LanviRen.Extend.admin.extexam.IniPage.extexampaperInfo;
            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                this.SkyIsGoFunction(SkyRegisterModel.在线考试系统12);
                this.UsLoadDefault();
                this.UsToolsSetTxtReadOnly(txtSIDName);
            }
        }
        #endregion
        #region 加载数据
        ///<summary>
        ///加载数据
        ///</summary>
        protected void UsLoadDefault()
        {
            string sValuesID = string.Empty;
            sValuesID = Request.QueryString["ValuesID"] ?? ""; //获得传过来的ID值，并判断是否为int形
            if (!string.IsNullOrEmpty(sValuesID))
            {

                // The raw parameter goes through UsToolsMath_IsInt before it becomes the key for
                // GetEntityByEntity.
                sValuesID = this.UsToolsMath_IsInt(sValuesID);
                aTB_ExtExamPaper.iID = sValuesID;
                aTB_ExtExamPaper = aTB_ExtExamPaperService.GetEntityByEntity(aTB_ExtExamPaper);
                this.EntityToForm(Page, aTB_ExtExamPaper);
                // btnSubmit_Click reads this stored ID to choose update over add.
                this.ViewState["ID"] = sValuesID;
                // Runs after EntityToForm so the course list follows the type value the form now
                // holds, and before UsToolsDrpSetDefaultValue so the saved sCTID has items to
                // select from.
                this.UsToolsInitExamCourseType(this.drpCTID, false, drpCTType.SelectedItem.Value);
                this.UsToolsDrpSetDefaultValue(this.drpCTID, aTB_ExtExamPaper.sCTID);
            }
            else
            {
                this.UsToolsInitExamCourseType(this.drpCTID, false, drpCTType.SelectedItem.Value);
            }
        }
        #endregion

        #region 增删改数据方法登陆

        protected void btnSubmit_Click(object sender, System.EventArgs e)
        {
            this.UsThreading();
            if (this.PageAuthentication(this.Page.Controls)) //表单验证
            {
                string sID = string.Empty;
                string sLogInfo = "";
                int re = 0;
                aTB_ExtExamPaper = (Us.Entity.Extend.TB_ExtExamPaper)this.FormToEntity(Page, aTB_ExtExamPaper);
                // Convert.ToString turns a missing view-state entry into an empty string, so a
                // form opened without ValuesID takes the add branch.
                sID = System.Convert.ToString(this.ViewState["ID"]);
                if (sID == "") //添加信息
                {
                    sLogInfo = "添加";
                    aTB_ExtExamPaper.iID = null;
                    // A new record gets its sEPID from SkyAutoIDGetSet with the configured key,
                    // replacing anything the form supplied.
                    aTB_ExtExamPaper.sEPID = this.SkyAutoIDGetSet(IniPage.extexampaperAutoID);
                    re = aTB_ExtExamPaperService.AddByEntity(aTB_ExtExamPaper);
                }
                else //修改信息
                {
                    sLogInfo = "修改";
                    aTB_ExtExamPaper.iID = sID;
                    re = aTB_ExtExamPaperService.UpdateByEntity(aTB_ExtExamPaper);
                }
                sLogInfo += pDefault.sTInfo;
                // A service result of 0 counts as success; the log text then reads, for example,
                // 添加 followed by the info text and the Log suffix.
                if (re == 0)
                {
                    sLogInfo += Us.Business.Logo.FuncObjState.Log;
                }
                else
                {
                    sLogInfo += Us.Business.Logo.FuncObjState.LogNot;
                }
                this.Log(FuncID.NotLogInfo, sLogInfo, aTB_ExtExamPaper);
                // The alert takes 1 for success and 2 for failure, so 0 maps to 1 and any other
                // result, such as -1, maps to 2.
                if (re == 0)
                {
                    re = 1;
                }
                else
                {
                    re = 2;
                }
                this.UsToolMessageArtAlert(sLogInfo, re);
            }
        }
        #endregion

        protected void drpCTType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UsToolsInitExamCourseType(this.drpCTID, false, drpCTType.SelectedItem.Value);
        }
    }
}
