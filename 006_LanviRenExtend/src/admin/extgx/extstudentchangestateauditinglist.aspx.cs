/*
 * Lists change-state requests with search filters, paging, delete, Excel export and a per-row
 * submit into the workflow. Page_Load sets the page defaults on every request. On first load it
 * also fills the origin and department lists and binds the first page. BindRepeater builds a
 * filter TB_ExtChangeState from the search controls and the logged-in user, asks the service for
 * one page, and binds the repeater. Searching, paging, deleting and submitting all call it again.
 * LeaveQuit moves one record to the submitted state and adds a matching workflow detail row.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.FrameWork.WebTools;
using Us.FrameWork;
using Us.Entity.Extend.GX;
using Us.Entity.Extend;


namespace LanviRen.Extend.admin.extgx
{
    public class extstudentchangestateauditinglist : BasePageV5
    {
        #region 实例化对象
        private Us.BLL.Extend.extgx.TB_ExtChangeStateService TB_ExtChangeStateService = new Us.BLL.Extend.extgx.TB_ExtChangeStateService();
        /// <summary>
        /// Filter entity for BindRepeater. LeaveQuit works on its own local entity of the same
        /// type, so a row submit leaves these filter values untouched.
        /// </summary>
        private Us.Entity.Extend.GX.TB_ExtChangeState TB_ExtChangeState = new Us.Entity.Extend.GX.TB_ExtChangeState();
        /// <summary>
        /// Flow id written to each record submitted by LeaveQuit and to its workflow detail row.
        /// </summary>
        public string sFlowID = "TB_ExtChangeState_Activity1";//申请变更流程
        #endregion

        #region 页面控件
        protected HtmlForm Form1;
        protected TextBox txtUserID;
        protected TextBox txtUserName;
        protected DropDownList DepartmentDropDown;
        protected DropDownList drpSkyPID;
        protected DropDownList ClassDropDown;
        protected DropDownList drpSState;
        protected DropDownList drpSSex;
        protected TextBox txtBNumber;
        protected TextBox txtSInd;
        protected DropDownList drpSShengyuandi;
        protected DropDownList drpCAType;
        protected DropDownList drpAuditState;
        protected DropDownList drpYesNo;
        protected DropDownList drpUState2013;
        protected DropDownList drpSDNote;
        protected DropDownList PicDropDown;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;
        #endregion

        #region Page_Load页面加载事件
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 默认操作
            // Set outside the IsPostBack check, so these values exist on every postback this page
            // handles.
            pDefault.sSize = "10"; //每页记录数
            pDefault.sTInfo = Resources.RStuChangeState.Trash;
            // The add link opens the area change page with its flow id; editing uses the same
            // address.
            pDefault.sAddUrl = "extstudentchangemanager.aspx?flowid=TB_ExtChangeArea_Activity1"; //添加操作URL地址
            pDefault.sExcelTitle = @"用户账号,姓名,系部,专业,班级,申请变更状态,审批结果,审批时间";
            pDefault.sExcelValue = @",sUserID,sUserName,sSkyDID,sSkyPID,sSkyCID,sApplyState,sAuditingResult,sAuditingDate";
            pDefault.sTName = TB_ExtChangeState.GetType().Name;


            #endregion
            pDefault.sEditUrl = pDefault.sAddUrl; // 编辑URL
            if (!Page.IsPostBack)
            {
                #region 默认操作信息设置
                UsShowDefaultInfo();

                UsToolsInitSShengyuandi(drpSShengyuandi, true);//初始化生源地

                UsToolsInitDepartmentInfo(DepartmentDropDown); // 初始化系别

                #endregion
                BindRepeater();
            }
        }
        #endregion

        #region 绑定列表
        protected override void BindRepeater()
        {
            //设置对象值
            TB_ExtChangeState.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            TB_ExtChangeState.sUserName = UsToolsBadCharSQL(txtUserName.Text.Trim());
            TB_ExtChangeState.sSkyDID = DepartmentDropDown.SelectedItem.Text;
            TB_ExtChangeState.sSkyPID = drpSkyPID.SelectedItem.Text;
            TB_ExtChangeState.sSkyCID = ClassDropDown.SelectedItem.Text;
            TB_ExtChangeState.sSkyAID = drpSShengyuandi.SelectedItem.Text;
            TB_ExtChangeState.sCAType = drpCAType.SelectedItem.Value;
            // The audit-state and yes/no choices travel in sWFDate and sWFInstance for the service
            // to filter on.
            TB_ExtChangeState.sWFDate = drpAuditState.SelectedItem.Value;
            TB_ExtChangeState.sWFInstance = drpYesNo.SelectedItem.Value;
            // sCreateBy carries the logged-in user's id into the query.
            TB_ExtChangeState.sCreateBy = LoginUserInfo.sUserID;
            TB_ExtChangeState.sBnumber = UsToolsBadCharSQL(txtBNumber.Text.Trim());
            
            //设定分页参数
            PaginationPage pip = new PaginationPage();
            pip.iPageIndex = Pager.CurrentPageIndex;
            pip.iPageSize = Pager.PageSize;
            // SkySortInit adds sort settings to the paging object before the query runs.
            SkySortInit(ref pip);
            //执行分页，根据参数返回数据
            int iResult = this.TB_ExtChangeStateService.GetListWorkFlow(TB_ExtChangeState, ref pip);
            // Only a zero result updates the pager and repeater; otherwise the previous binding
            // stays as it was.
            if (iResult == 0)
            {
                Pager.RecordCount = pip.iRecordCount;
                rptInfo.DataSource = pip.dt;
                rptInfo.DataBind();

                // The SQL that was used is saved in view state under pDefault.sSTSQLKey for later
                // requests on this page.
                this.ViewState[pDefault.sSTSQLKey] = pip.sSQL;
            }
        }
        #endregion

        #region 查询
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, the pager is reset to page 1 instead of binding
            // here. Otherwise the current page is bound with the new filters.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        #endregion

        #region 添加，修改，删除，Excel操作
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lbt = (LinkButton)sender;
            // One handler serves all four link buttons and picks the action from the sender's
            // control ID in lower case, for example LnkBDelete becomes lnkbdelete.
            string id = lbt.ID.ToLower();
            int iPIndex = Pager.CurrentPageIndex;
            switch (id)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                        Response.Redirect(pDefault.sAddUrl);
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }
        }
        #endregion

        #region PagerIndex_Changed页面更改事件
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }  
        #endregion

        #region 删除
        protected void UsDeleteList()
        {
            UsDeleteList(Resources.RTableName.TB_ExtChangeState, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Deletes the rows selected in rptInfo, then rebinds so the list no longer shows them.
            UsDeleteList(FuncID.UsDeleteList, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
        #endregion

        #region 系别联动专业、班级
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A department change refreshes the class and professional lists. BindRepeater reads
            // their selected text, so the next search uses the new choices.
            UsToolsInitClassByDeptID(ClassDropDown, DepartmentDropDown.SelectedItem.Value);
            UsToolsInitSkyProfessional(drpSkyPID, true);
            UsToolsInitProfessional(drpSkyPID, DepartmentDropDown.SelectedItem.Value);
        }
        #endregion

        #region 转入
        public void LeaveQuit(object sender, CommandEventArgs e)
        {
            // The row's command argument holds the record id.
            string Id = e.CommandArgument.ToString();
            Us.Entity.Extend.GX.TB_ExtChangeState TB_ExtChangeState = new Us.Entity.Extend.GX.TB_ExtChangeState();
            TB_ExtChangeState.iID = Id;
            TB_ExtChangeState = TB_ExtChangeStateService.GetEntityByEntity(TB_ExtChangeState);
            TB_ExtChangeState.sCreateBy = LoginUserInfo.sUserID;
            TB_ExtChangeState.sFLowID = sFlowID;
            // The reloaded record is stamped with the current user and sFlowID and marked
            // submitted before the update.
            TB_ExtChangeState.sWFState = Resources.RBaseCommon.YesSubmit;
            TB_ExtChangeStateService.UpdateByEntity(TB_ExtChangeState);
            string sLog;
            sLog = Resources.RWorkflowManager.LogOne;
            Log(FuncID.btnSubmit, sLog, TB_ExtChangeState);
            // The list is rebound right after the update, before the workflow detail row is added.
            BindRepeater();

            #region 基本流程操作添加明细流程表中

            // Workflow detail row for this submit. It links the flow, the record id and the entity
            // type name, and names the current user as both sender and recipient.
            Us.Entity.Extend.TB_WorkFlowActivityDetail TB_WorkFlowActivityDetail = new Us.Entity.Extend.TB_WorkFlowActivityDetail();
            TB_WorkFlowActivityDetail.sAuditState = Resources.RBaseCommon.Submit;
            TB_WorkFlowActivityDetail.sFlowID = TB_ExtChangeState.sFLowID;  //流程编号
            TB_WorkFlowActivityDetail.sFormID = TB_ExtChangeState.iID;   //业务数据编号
            TB_WorkFlowActivityDetail.sFormName = TB_ExtChangeState.GetType().Name;  //业务数据表名
            TB_WorkFlowActivityDetail.sUserID = LoginUserInfo.sUserID;  // 操作用户验证码
            TB_WorkFlowActivityDetail.sToUserID = LoginUserInfo.sUserID;  //连接到其他角色以及指定UserID
            TB_WorkFlowActivityDetail.sUserName = LoginUserInfo.sUserName;
            TB_WorkFlowActivityDetail.sFDetailName = Resources.RBaseCommon.ExaminationApproval;
            TB_WorkFlowActivityDetail.sFAudit = Resources.RBaseCommon.AuditPass;  // 是否同意流程
            TB_WorkFlowActivityDetail.sYesNo = Resources.RBaseCommon.NotSubmit;  // 1同意流程，0反馈到前一个阶段，2为管理员通过，4为结束该流程
            string s = "";
            // The display text joins the user name, a resource phrase and the record id.
            s = LoginUserInfo.sUserName + Resources.RWorkflowManager.HaveYetSubmitApply + TB_WorkFlowActivityDetail.sFormID;

            TB_WorkFlowActivityDetail.sFShow = s;

            // The row is added through the change-state service's res member.
            TB_ExtChangeStateService.res.AddByEntity(TB_WorkFlowActivityDetail);


            #endregion

            UsToolMessage(sLog);

        }


        #endregion

    }

}
