/*
 * Runs the edit form for a graduate's destination-change record, which is either loaded by the
 * "ID" query parameter or pre-filled from a student looked up by the user ID typed into txtUserID.
 * UsLoadDefault fills the form and stores the record ID in ViewState["EditId"], and
 * btnSubmit_Click later reads that ID to choose between adding and updating. The department
 * drop-down handler rebuilds the professional and class lists, and the state drop-down handler
 * shows or hides the trChange row. The changeState field is shared by all these methods within one
 * request.
 */
using System; using System.Web; using LanviRen; using Us.Entity;using Us.BLL;using Us.FrameWork;
using System.Data;
using Us.BLL.Extend.extgx;
using Us.Entity.Extend.GX;

namespace LanviRen.Extend.admin.extgx
{
    public partial class extstudentchangestatemanager : BasePageV5
    {
        /// <summary>
        /// The service and the changeState entity are instance fields, so they are created fresh on
        /// every request and carry nothing between postbacks.
        /// </summary>
        TB_ExtChangeStateService changeStateService = new TB_ExtChangeStateService();
        TB_ExtChangeState changeState = new TB_ExtChangeState();
        /// <summary>
        /// Written to sFLowID on both add and update; the same literal is also repeated inside the
        /// SQL text in btnSubmit_Click, so a change here has to be made there too.
        /// </summary>
        public string sFlowID = "wf-extstudentchangestate";
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "毕业生去向变更信息";
            //用户权限检查在父类中自动执行
            if (!Page.IsPostBack)
            {
                //控件初始化
                UsToolsInitDepartmentInfo(drpSkyDID);
                //基本页面初始加载
                UsShowDefaultInfo();
                //只读文本框样式
                UsToolsSetTxtDrpReadOnly(Page.Controls);
                // Every text box and drop-down was just made read-only, so the ReadOnly attribute
                // is removed again from the note and number boxes to keep those two editable.
                this.txtSkyNote.Attributes.Remove("ReadOnly");
                this.txtBNumber.Attributes.Remove("ReadOnly");
                //内容初始加载
                UsLoadDefault();
            }
        }
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            UsToolsInitProfessional(drpSkyPID, this.drpSkyDID.SelectedItem.Value.ToString());
            UsToolsInitClassByDeptID(drpSkyCID, this.drpSkyDID.SelectedItem.Value);
        }
        protected void UsLoadDefault()
        {
            // The "ID" query parameter takes priority over the typed user ID; when both are empty,
            // the form is left as initialised and only the view-mode check below runs.
            string sID = Request.Params["ID"] ?? "";
            string sUserId = this.txtUserID.Text.Trim();

            if (!String.IsNullOrEmpty(sID))
            {
                changeState.iID = sID;
                changeState = changeStateService.GetEntityByEntity(changeState);
                // EntityToForm runs twice around the department handler: the first pass selects
                // the department, the handler fills the professional and class lists for it, and
                // the second pass can then select the saved professional and class values in those
                // lists.
                EntityToForm(Page, changeState);
                drpSkyDID_SelectedIndexChanged(null,null);
                EntityToForm(Page, changeState);
                drpSState_SelectedIndexChanged(null, null);
                this.imaSpic.ImageUrl =changeState.sSPic;
          
                // Only this branch stores EditId, so a record loaded through the user-ID branch is
                // inserted as a new record on submit.
                this.ViewState["EditId"] = sID;
                this.txtSDNoteName.Text = changeState.sSDNoteName;
                this.txtSStateName.Text = changeState.sSStateName;
            }
            else if (!String.IsNullOrEmpty(sUserId))
            {
                changeState.sUserID = sUserId;
                DataTable tDT = new DataTable();
                // Besides the entity, this call fills tDT; only row 0 is used to copy display-only
                // columns such as phone, age and picture into the form.
                changeState = changeStateService.GetEntityByEntitySQL(changeState, ref tDT);
                EntityToForm(Page, changeState);
                drpSkyDID_SelectedIndexChanged(null,null);
                EntityToForm(Page, changeState);
                // A freshly pre-filled record gets today's date, formatted as year-month-day.
                this.txtSDate.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
                if (tDT.Rows.Count > 0)
                {
                    DataRow tdr = tDT.Rows[0];
                    this.txtSkyAName.Text = changeStateService.res.UsToolsIsDBNull(tdr["skyadname"]);
                    this.txtSPTel.Text = changeStateService.res.UsToolsIsDBNull(tdr["sptel"]);
                    this.txtSSexName.Text = changeStateService.res.UsToolsIsDBNull(tdr["sname"]);
                    this.txtSAge.Text = changeStateService.res.UsToolsIsDBNull(tdr["sage"]);
                    this.txtSInd.Text = changeStateService.res.UsToolsIsDBNull(tdr["sind"]);
                    this.imaSpic.ImageUrl = changeStateService.res.UsToolsIsDBNull(tdr["spic"]);
                    this.txtSDNoteName.Text = changeStateService.res.UsToolsIsDBNull(tdr["sdnotename"]);
                    this.txtSStateName.Text = changeStateService.res.UsToolsIsDBNull(tdr["sstatename"]);
                }
            }
            string sState = Request.Params["State"] ?? "";
            // The comparison lowercases the parameter, so "View" or "VIEW" also puts the page in
            // read-only mode with no submit button.
            if (sState.ToLower() == "view")
            {
                UsToolsSetTxtDrpReadOnly(Page.Controls);
                this.btnSubmit.Visible = false;
                this.drpSkyDID.Enabled = false;
                this.drpSkyPID.Enabled = false;
                this.drpSkyCID.Enabled = false;
                this.btnGet.Enabled = false;
            }
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();//根据WEB.CONFIG的设置启用多线程
            if (PageAuthentication(Page.Controls))
            {
                string strID = string.Empty;
                string sLogInfo = "";
                int iRecordCount = 0;

                // The image control is not part of the posted form fields, so sSPic is taken from
                // the URL that UsLoadDefault put on imaSpic.
                changeState =(TB_ExtChangeState) FormToEntity(Page, changeState);
                changeState.sSPic = imaSpic.ImageUrl.ToString();
                strID = Convert.ToString(this.ViewState["EditId"]);

                if (strID == "")
                {
                    sLogInfo = "添加";
                    // A null iID lets the add create a new record; afterwards the "over3"
                    // statement is run with the entity's type name and the flow ID, and the single
                    // value it returns becomes the record's iID.
                    changeState.iID = null;
                    changeState.sWFState = "1";
                    changeState.sFLowID = sFlowID;
                    changeState.sCreateBy = LoginUserInfo.sUserID;
                    iRecordCount = changeStateService.AddByEntity(changeState);
                    //over3
                    sSQL = "over3 '" + changeState.GetType().Name + "',@flowid='wf-extstudentchangestate',@operateid='submit',@opedesc='提交'";
                    object oFlow = new object();
                    changeStateService.dbTools.ExecuteSQL(sSQL, ref oFlow);
                    changeState.iID = oFlow.ToString();
                }
                else
                {
                    sLogInfo = "修改";
                    changeState.iID = strID;
                    changeState.sFLowID = sFlowID;
                    // Updates keep the stored ID and reapply the flow ID, but they do not change
                    // sWFState or sCreateBy.
                    iRecordCount = changeStateService.UpdateByEntity(changeState);
                }

                sLogInfo += pDefault.sTInfo;
                // A zero result from the service is logged as success (code 0080017) and any other
                // value as code 0080018; for example, a successful add logs
                // "添加毕业生去向变更信息；错误编号：0080017；错误描述：操作成功完成！。".
                if (iRecordCount != 0)
                {
                    sLogInfo += "；错误编号：0080018；错误描述：操作异常";
                }
                else
                {
                    sLogInfo += "；错误编号：0080017；错误描述：操作成功完成！";
                }
                sLogInfo += "。";
                Log(0, sLogInfo, changeState);

                string sStatusMsg = "ID：" + changeState.iID + "；流程：" + changeState.sFLowID + "；学生：" + changeState.sUserName + "；";
                // The result is reused as the alert type: 0 (success) becomes 1, anything else 2.
                if (iRecordCount == 0)
                {
                    iRecordCount = 1;
                }
                else
                {
                    iRecordCount = 2;
                }

                UsToolMessageArtAlert(sLogInfo, iRecordCount, sStatusMsg);
                
            }
        }

          protected void btnSearch_Click(object sender, EventArgs e)
        {
              UsLoadDefault();
              // In the user-ID branch UsLoadDefault does not evaluate the state drop-down itself,
              // so it is called here to set trChange's visibility.
              drpSState_SelectedIndexChanged(null,null);
        }
        protected void btnGet_Click(object sender, EventArgs e)
        {
            txtBNumber.Text = SkyAutoIDGetSet("毕业生去向变更申请表编号");
        }
        protected void drpSState_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sSState = this.drpSState.SelectedItem.Value;
            // The selected value is compared as text, so trChange is shown only when the value
            // exactly equals this literal option text.
            if (sSState == "企业信息或联系方式变更")
            {
                this.trChange.Visible = true;
            }
            else
            {
                this.trChange.Visible = false;
            }
        }
    }
}
