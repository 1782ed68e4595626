/*
 * Lists area-change records for the logged-in user and lets them search, page, delete, export and
 * start an approval flow on a single record. Page_Load fills pDefault on every request and, on
 * first load only, fills the filter dropdowns and binds the list. BindRepeater reads the current
 * filter controls each time it runs, so search, paging and delete all rebind with the filters the
 * user last set. LeaveQuit loads one record, sets its creator, flow and workflow-state fields,
 * then saves it. It then logs the change, rebinds the list, writes a workflow activity detail row
 * and shows a message.
 */
namespace LanviRen.Extend.admin.extgx
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Us.BLL.Extend.extgx;
    using Us.Entity;
    using Us.Entity.Extend.GX;
    using Us.FrameWork;

    public class extstudentchangeauditinglist : BasePageV5
    {
        #region   Init_Model
        TB_ExtChangeAreaService _BLL;
        
        /// <summary>
        /// Serves as the filter object: BindRepeater overwrites its search fields on each call, and
        /// its type name feeds pDefault.sTName.
        /// </summary>
        TB_ExtChangeArea _Model;

        /// <summary>
        /// Set in the constructor and copied into both the record's sFLowID and the activity
        /// detail's sFlowID when LeaveQuit starts a flow.
        /// </summary>
        public string sFlowID;

        protected HtmlForm Form1;
        protected TextBox txtUserID;
        protected TextBox txtUserName;
        protected DropDownList drpSkyDID;
        protected DropDownList drpSkyPID;
        protected DropDownList drpSkyCID;
        protected DropDownList drpSState;
        protected DropDownList drpSSex;
        protected TextBox txtSInd;
        protected DropDownList drpSShengyuandi;
        protected DropDownList drpCAType;
        protected DropDownList drpAuditState;
        protected DropDownList drpYesNo;
        protected DropDownList drpUState2013;
        protected DropDownList drpSDNote;
        protected DropDownList drpSPic;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;
             
        public extstudentchangeauditinglist()
        {
            _BLL = new TB_ExtChangeAreaService();
            _Model = new TB_ExtChangeArea();
            sFlowID = "TB_ExtChangeArea_Activity1";//地区变更流程
        }
        #endregion

        #region  页面加载
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            //---获取表定义及权限(注意任务流闭环)--
            pDefault.sSize = "400px";
            pDefault.sTInfo = "区域变更的管理表";
            pDefault.sAddUrl = "extstudentchangemanager.aspx";
            // sExcelTitle and sExcelValue each hold 16 comma-separated entries and are passed
            // together to UsExcelDataTable in the export branch, so a column added to one list
            // needs its counterpart in the other.
            pDefault.sExcelTitle = "编号,用户编号,用户姓名,所属院系,所属专业,所属班级,生源地,状态,性别,民族,生源地,异动类型,工作流处理时间,工作流实例ID,备注,照片";
            pDefault.sExcelValue = "iID,sUserID,sUserName,sSkyDID,sSkyPID,sSkyCID,sSShengyuandi,sSState,sSSex,sSInd,sShengyuandi,sCAType,sWFDate,sWFInstance,sDNote,sPic";
            pDefault.sTName = _Model.GetType().Name;
            // Add and edit share the manager page.
            pDefault.sEditUrl = pDefault.sAddUrl;
            // Everything above runs on postbacks too, because the export and delete handlers read
            // pDefault.
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                // The dropdowns are filled before BindRepeater, which reads SelectedItem from
                // them.
                UsToolsInitSShengyuandi(drpSShengyuandi, true);
                UsToolsInitDepartmentInfo(drpSkyDID);//--初始化系----
                BindRepeater(); 
            }
        }
        #endregion

        #region  自定义函数
        /// <summary>
        /// 方法:列表
        /// </summary>
        protected override void BindRepeater()
        {
            // Text boxes go through UsToolsBadCharSQL, while the department, major, class and
            // origin dropdowns pass their displayed Text rather than their Value.
            _Model.sUserID = UsToolsBadCharSQL(this.txtUserID.Text.Trim());
            _Model.sUserName = UsToolsBadCharSQL(this.txtUserName.Text.Trim());
            _Model.sSkyDID = this.drpSkyDID.SelectedItem.Text;
            _Model.sSkyPID = this.drpSkyPID.SelectedItem.Text;
            _Model.sSkyCID = this.drpSkyCID.SelectedItem.Text;
            // The origin dropdown's text is carried in sSkyAID.
            _Model.sSkyAID = this.drpSShengyuandi.SelectedItem.Text;
            _Model.sCAType = this.drpCAType.SelectedItem.Value;
            // The model's sWFDate and sWFInstance fields carry the audit-state and yes/no dropdown
            // values into GetListWorkFlow.
            _Model.sWFDate = this.drpAuditState.SelectedItem.Value;
            _Model.sWFInstance = this.drpYesNo.SelectedItem.Value;

            // Set to the logged-in user's ID on every bind, so the query always receives it along
            // with the filters.
            _Model.sCreateBy = LoginUserInfo.sUserID;

            //---分页处理 begin
            PaginationPage pages = new PaginationPage();
            // Page index and size come from the pager, and SkySortInit then adds the sort settings
            // before the query runs.
            pages.iPageIndex = Pager.CurrentPageIndex;
            pages.iPageSize = Pager.PageSize;
            SkySortInit(ref pages);
            int iRet = _BLL.GetListWorkFlow(_Model, ref pages);
            // Only a return of 0 updates the pager count and rebinds; on any other value the
            // repeater is left as it was.
            if (iRet == 0)
            {
                Pager.RecordCount = pages.iRecordCount;
                rptInfo.DataSource = pages.dt;
                rptInfo.DataBind();
                // The SQL built by the query is saved in ViewState so that later postbacks can
                // read it.
                ViewState[VSkyOrder]= pages.sSQL;
            }
        }
        #endregion

        #region  用户行为
        /// <summary>
        /// 方法:搜索: 区域变更的管理表 名称,类型,---
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When this returns true, only the pager index is reset to 1 and BindRepeater is not
            // called here.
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

        #region  顶部菜单动作
        /// <summary>
        /// 方法:加入，编辑，删除等行为触发器
        /// </summary>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            // All top-menu link buttons share this handler and are told apart by their lowercased
            // ID; for example, LnkBAdd becomes "lnkbadd".
            LinkButton lnkbtn = (LinkButton)sender;
            string strthisID = lnkbtn.ID.ToLower();
            switch (strthisID)
            {
                case "lnkbadd":///表示增加操作
                    // The redirect happens only when an add URL is set.
                    if (pDefault.sAddUrl != "")
                        Response.Redirect(pDefault.sAddUrl);
                    break;
                case "lnkbedit":///表示修改操作
                    break;
                case "lnkbdelete":///表示删除指定的记录
                    UsDeleteList();
                    break;
                case "lnkbexcel":///表示导出记录
                     // Exports using the 16 titles and fields set in Page_Load.
                     UsExcelDataTable(pDefault.sExcelTitle,pDefault.sExcelValue,pDefault.sTInfo);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region  列表控制Pager
        /// <summary>
        /// 方法:NextPage
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            // Rebinding reapplies the current filters to the new page.
            BindRepeater();
        }
        #endregion


            #region  UsDeleteList
    /// <summary>
    /// 方法:删除
    /// </summary>
    protected void UsDeleteList()
    {
         // Passes the table name as a fixed string instead of pDefault.sTName.
         UsDeleteList("TB_ExtChangeArea",pDefault.sTInfo);//如果在特殊情况下，要单独指定名称，则使用下一方法
    }

    /// <summary>
    /// 方法:删除
    /// </summary>
    /// <param name="sTName">被记录数据库表名</param>
    /// <param name="sLogInfo">删除日志信息的表名称，一般是中文</param>
    protected void UsDeleteList(string sTName, string sLogInfo)
    {
        // Deletes through the base-page overload, which takes the function ID and the repeater,
        // then rebinds so the list no longer shows removed rows.
        UsDeleteList(FuncID.较T跑变更审批, sTName, sLogInfo,rptInfo);
        BindRepeater();
    }
    #endregion

    #region  系DropDownList_SelectedIndexChanged
    /// <summary>
    /// 方法:系DropDownList_SelectedIndexChanged
    /// </summary>
    protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The class list is filled from the selected department's Value. drpSkyPID goes through
        // UsToolsInitSkyProfessional and then UsToolsInitProfessional. The list is not rebound
        // until the next search.
        UsToolsInitClassByDeptID(this.drpSkyCID, this.drpSkyDID.SelectedItem.Value);
        UsToolsInitSkyProfessional(this.drpSkyPID, true);
        UsToolsInitProfessional(this.drpSkyPID, this.drpSkyDID.SelectedItem.Value);
    }
        #endregion
    /// <summary>
    /// Command handler whose CommandArgument carries the record's iID.
    /// </summary>
    public void LeaveQuit(object sender, CommandEventArgs e)
    {
        string id = e.CommandArgument.ToString()
           ;
        Us.Entity.Extend.GX.TB_ExtChangeArea jobarea = new Us.Entity.Extend.GX.TB_ExtChangeArea();
        jobarea.iID = id;
        // jobarea is replaced by the record loaded by that ID, and only creator, flow ID and
        // workflow state are changed before UpdateByEntity.
        jobarea = _BLL.GetEntityByEntity(jobarea);
        jobarea.sCreateBy = LoginUserInfo.sUserID;
        jobarea.sFLowID = sFlowID;
        jobarea.sWFState = "入职审核";
        _BLL.UpdateByEntity(jobarea);
        // The log entry and the final message both use this fixed text whatever UpdateByEntity
        // returns.
        string sLogInfo = "启动流程成功";
        Log(FuncID.较T跑总部班主任, sLogInfo, jobarea);
        // The list is rebound before the activity detail row is written.
        BindRepeater();
        Us.Entity.Extend.TB_WorkFlowActivityDetail detailModel
        = new Us.Entity.Extend.TB_WorkFlowActivityDetail();
        detailModel.sAuditState = "提交申请";
        detailModel.sFlowID = jobarea.sFLowID;
        // Links the detail row to the record by its iID, with the form name taken from the entity
        // type, TB_ExtChangeArea.
        detailModel.sFormID = jobarea.iID;
        detailModel.sFormName = jobarea.GetType().Name;
        detailModel.sUserID = LoginUserInfo.sUserID;
        // Both sender and recipient of the first step are the current user.
        detailModel.sToUserID = LoginUserInfo.sUserID;
        detailModel.sUserName = LoginUserInfo.sUserName;
        detailModel.sFDetailName = "变更审批";
        detailModel.sFAudit = "审批";
        detailModel.sYesNo = "流程启动";
        string show = "";
        // For a record with iID 15, the text ends in "编号为15".
        show = LoginUserInfo.sUserName + "提交了变更审批,编号为" + detailModel.sFormID;
        detailModel.sFShow = show;
        ((Us.BLL.BaseService)_BLL).res.AddByEntity(detailModel);
        UsToolMessage(sLogInfo);
        
    }
    }
}
