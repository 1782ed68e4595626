/*
 * Lists training registration records in a paged, filterable repeater and handles the toolbar and
 * per-row actions. Page_Load fills the shared pDefault settings on every request. Only on the
 * first request does it load defaults, the professional dropdown and permissions, fix the user ID
 * filter to the logged-in user and bind the first page. BindRepeater copies the filter controls
 * into the entity field and asks srv for one page. Search, paging, delete and the leave action
 * each call it again so the list shows the change.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.FrameWork;
using LanviRen.Extend;
using Us.Entity;

namespace LanviRen.Extend.admin.exttrain
{
    public partial class exttrainreglist : BasePageV5
    {
        private Us.BLL.Extend.exttrain.TB_ExtTrainRegService srv = new Us.BLL.Extend.exttrain.TB_ExtTrainRegService() ;
        private Us.Entity.Extend.TB_ExtTrainReg entity = new Us.Entity.Extend.TB_ExtTrainReg();

        protected void Page_Load(object sender, EventArgs e)
        {
            // These settings are assigned on every request, postbacks included, because the add,
            // delete and Excel handlers read pDefault after Page_Load has run.
            pDefault.sSize = "TB_ExtTrainReg";
            pDefault.sTInfo = "示例单位师生ETC进出校卡办理申请记录表";//描述删除 取的标题，EXCEL标题
            pDefault.sAddUrl = "exttrainregmanager.aspx";
            pDefault.sExcelTitle = "示例单位师生ETC进出校卡办理申请记录表";
            pDefault.sExcelValue = "STNumber,UserID,UserName,UserInd,SkyPID,数据状态,数据状态,BMDate,BMType,BMState,WFState";
            // The entity's class name, TB_ExtTrainReg, is what the delete path receives as the
            // table name.
            pDefault.sTName = entity.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();   //绑定默认显示参数
                UsToolsInitSkyProfessional(drpSkyPID, true); //初始化专业
                SkyIsGoFunction(SkyRegisterModel.培训报名系统30);  //加载权限
                // The user ID filter is set to the logged-in user and disabled, so BindRepeater
                // filters on that user.
                txtUserID.Text = LoginUserInfo.sUserID;
                txtUserID.Enabled = false;
                this.BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            // Text filters are trimmed and passed through UsToolsBadCharSQL before being stored as
            // criteria on the shared entity.
            entity.sSTNumber = UsToolsBadCharSQL(txtSTNumber.Text.Trim());
            entity.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            entity.sUserName = UsToolsBadCharSQL(txtUserName.Text.Trim());
            entity.sUserInd = UsToolsBadCharSQL(txtUserInd.Text.Trim());
            entity.sBMState = UsToolsBadCharSQL(drpBMState.SelectedItem.Value.ToString());
            entity.sBMType = drpBMType.SelectedItem.Value.ToString();
            entity.sSkyPID = drpSkyPID.SelectedItem.Value.ToString();
            entity.sWFState = drpWFState.SelectedItem.Value.ToString();

            PaginationPage pPage = new PaginationPage();
            pPage.iPageIndex = this.Pager.CurrentPageIndex;
            pPage.iPageSize = this.Pager.PageSize;
            SkySortInit(ref pPage);
            // GetList fills pPage with the page's rows, the total count and its SQL. A return of 0
            // counts as success; any other value leaves the repeater and pager as they were.
            int iInfo = srv.GetList(entity, ref pPage);
            if (iInfo == 0)
            {
                this.Pager.RecordCount = pPage.iRecordCount;
                this.rptInfo.DataSource = pPage.dt;
                this.rptInfo.DataBind();
                this.ViewState["PageSQL"] = pPage.sSQL;
            }
        }


        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, this branch only resets the pager to page 1 and does
            // not call BindRepeater itself.
            if (UsIsMoveFirstPage()) { this.Pager.CurrentPageIndex = 1; }
            else { this.BindRepeater(); }
        }

		    protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lk = (LinkButton)sender;
            // The ID is lowercased before matching, so LnkBDelete matches "lnkbdelete".
            string sID = lk.ID.ToLower();
            int iCurrentIndex = Pager.CurrentPageIndex;
            switch (sID)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "") { Response.Redirect(pDefault.sAddUrl); }
                    break;
                case "lnkbedit": break;
                case "lnkbdelete": //删除记录
                    this.UsDeleteList();
                    break;
                case "lnkbexcel":
					UsExcelDataTable(pDefault.sExcelTitle,pDefault.sExcelValue,pDefault.sTInfo);
                    break;
            }
        }
     
    //分页事件
    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        this.BindRepeater();
    }
		  
    /// <summary>
    /// 删除记录
    /// </summary>
    protected void UsDeleteList() {
        UsDeleteList(pDefault.sTName,pDefault.sTInfo);
    }
    /// <summary>
    /// 删除记录
    /// </summary>
    protected void UsDeleteList(string sTName,string sLogInfo) {
        // The list is rebound after deleting so removed rows disappear.
        UsDeleteList(FuncID.t68,sTName,sLogInfo,rptInfo);
        BindRepeater();
    }
        /// <summary>
        /// 办理离校手续
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void LeaveQuit(object sender, CommandEventArgs e)
        {
            // The command argument is the record ID. The record is reloaded, its workflow state is
            // set to EndApproval and saved, then logged.
            string ID = e.CommandArgument.ToString();
            entity.iID = ID;
            entity = srv.GetEntityByEntity(entity);
            entity.sWFState = SkyWFStateNumber.EndApproval;
            srv.UpdateByEntity(entity);
            string sLogInfo = "办理 示例单位师生ETC进出校卡办理申请记录表 离校手续";
            Log(FuncID.t68, sLogInfo, entity);
            // BindRepeater writes only the filter fields into the shared entity object. The
            // sFlowID and iID read below keep the values of the reloaded record.
            BindRepeater();
            Us.Entity.Extend.TB_WorkFlowActivityDetail wd = new Us.Entity.Extend.TB_WorkFlowActivityDetail();
            wd.sFlowID = entity.sFlowID;
            wd.sFormID = entity.iID;
            wd.sFormName = entity.GetType().Name;
            wd.sAuditState = SkyWFStateNumber.EndApproval;
            wd.sFAudit = "通过";
            wd.sYesNo = "1";
            string sFShow = "";
            sFShow = LoginUserInfo.sUserName + ":办理离校手续，" + wd.iID;
            wd.sFShow = sFShow;
            // A workflow detail row marked as passed is added for the same form and flow.
            srv.res.AddByEntity(wd);
            UsToolMessage(sLogInfo);
        }
    }
}
