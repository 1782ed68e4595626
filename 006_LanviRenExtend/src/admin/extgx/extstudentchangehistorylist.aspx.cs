/*
 * Lists the area-change records created by the signed-in user, filtered by the search controls and
 * paged by Pager. Page_Load reads the page settings on every request, and only on the first
 * request fills the area and department lists and binds the first page. Search, paging, deletion
 * and the department cascade all end in BindRepeater, which turns the current control values into
 * a query entity and rebinds rptInfo. LeaveQuit moves one record into the workflow: it saves a new
 * state, logs it, rebinds the list and adds a workflow detail row.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.FrameWork;
using Us.BLL.Extend;
using Us.BLL.Extend.extgx;
using Us.Entity.Extend;
using Us.Entity.Extend.GX;

namespace LanviRen.Extend.admin.extgx
{
    /// <summary>
    /// 修改列表
    /// </summary>
    public partial class extstudentchangehistorylist : BasePageV5
    {
        private TB_ExtChangeAreaService objService = new TB_ExtChangeAreaService();
        private TB_ExtChangeArea objEntity = new TB_ExtChangeArea();
        /// <summary>
        /// Workflow ID that LeaveQuit stamps onto the record and then copies into the new workflow
        /// detail row.
        /// </summary>
        public string sFlowID = "TB_ExtChangeArea_Activity1";//地区变更流程

        protected void Page_Load(object sender, EventArgs e)
        {
            // These values are read on postbacks too, because the click and delete handlers use
            // pDefault. The edit URL is set equal to the add URL.
            pDefault.sSize = SkyFirstRep.GetSkyParaMeterInfo(FuncPara.FlipSize);
            pDefault.sTInfo = SkyFirstRep.GetSkyParaMeterInfo(FuncPara.TInfo);
            pDefault.sAddUrl = SkyFirstRep.GetSkyParaMeterInfo(FuncPara.AddTestUrl);
            pDefault.sExcelTitle = SkyFirstRep.GetSkyParaMeterInfo(FuncPara.ExcelTitleDesc);
            pDefault.sExcelValue = SkyFirstRep.GetSkyParaMeterInfo(FuncPara.ExcelTitleValue);
            pDefault.sTName = objEntity.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsToolsInitSShengyuandi(drpSShengyuandi, true);
                UsToolsInitDepartmentInfo(DepartmentDropDown);
              
                BindRepeater();
            }
        }

        /// <summary>
        /// 绑定
        /// </summary>
        protected override void BindRepeater()
        {
            // The text boxes are trimmed and passed through UsToolsBadCharSQL. Department,
            // profession, class and area contribute their shown text, while type and workflow
            // state contribute their value.
            objEntity.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            objEntity.sUserName = UsToolsBadCharSQL(txtUserName.Text.Trim());
            objEntity.sSkyDID = DepartmentDropDown.SelectedItem.Text;
            objEntity.sSkyPID = drpSkyPID.SelectedItem.Text;
            objEntity.sSkyCID = ClassDropDown.SelectedItem.Text;
            objEntity.sSkyAID = drpSShengyuandi.SelectedItem.Text;
            objEntity.sCAType = drpCAType.SelectedItem.Value;
            objEntity.sWFState = drpWFState.SelectedItem.Value;
            // Filtering on sCreateBy limits the list to records created by the signed-in user.
            objEntity.sCreateBy = LoginUserInfo.sUserID;
            var o = new PaginationPage { iPageIndex = Pager.CurrentPageIndex, iPageSize = Pager.PageSize };
            SkySortInit(ref o);
            // Only a return of 0 counts as success. Any other value leaves the pager count and the
            // repeater as they were. The generated SQL is kept in ViewState under "sListSql" so it
            // survives postbacks.
            if (objService.GetList(objEntity, ref o) == 0)
            {
                Pager.RecordCount = o.iRecordCount;
                rptInfo.DataSource = o.dt;
                rptInfo.DataBind();
                ViewState["sListSql"] = o.sSQL;
            }
        }

        #region 搜索 回车 增删改
        /// <summary>
        /// 搜索 回车
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, this handler only moves the pager to page 1 and does
            // not call BindRepeater itself.
            if (UsIsMoveFirstPage())
                Pager.CurrentPageIndex = 1;
            else
                BindRepeater();
        }

        /// <summary>
        /// 新增 修改 删除 导出
        /// </summary>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            // The cast throws if the sender is not a LinkButton. The ID is lower-cased, so
            // "LnkBAdd" matches "lnkbadd", and IDs outside these cases do nothing.
            var o = (LinkButton)sender;
            string oId = o.ID.ToLower();
            switch (oId)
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

        /// <summary>
        /// 翻页 绑定
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        #region 删除程序段
        /// <summary>
        /// 删除
        /// </summary>
        protected void UsDeleteList()
        {

            UsDeleteList(SkyFirstRep.GetSkyParaMeterInfo(FuncPara.TName), pDefault.sTInfo);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sTName">表名</param>
        /// <param name="sLogInfo">日志信息</param>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // After the base delete runs against rptInfo, the list is rebound so the deleted rows
            // leave the current page.
            UsDeleteList(FuncID.物业部门档案, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
        #endregion

        #region 联动
        
        /// <summary>
        /// 部门 改变
        /// </summary>
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // drpSkyPID is first initialised by UsToolsInitSkyProfessional and only then filled
            // with the chosen department's professions.
            UsToolsInitClassByDeptID(ClassDropDown, DepartmentDropDown.SelectedItem.Value);
            UsToolsInitSkyProfessional(drpSkyPID, true);
            UsToolsInitProfessional(drpSkyPID, DepartmentDropDown.SelectedItem.Value);

        }
        #endregion

        /// <summary>
        /// 提交
        /// </summary>
        public void LeaveQuit(object sender, CommandEventArgs e)
        {
            //获取传递参数
            string s = e.CommandArgument.ToString();
            //传递参数解析，并取值
            var o = new TB_ExtChangeArea();
            //主键
            o.iID = s;
            //获取该实体
            o = objService.GetEntityByEntity(o);

            // The record was loaded by the key passed as the command argument. Before saving, it
            // is given the current user as creator, the flow ID and workflow state "2".
            o.sCreateBy = LoginUserInfo.sUserID;
            o.sFLowID = sFlowID;//流程ID
            o.sWFState = "2";
            //update DB
            objService.UpdateByEntity(o);
            string sPara1 = SkyFirstRep.GetSkyParaMeterInfo(76132);
            Log(FuncID.None5, sPara1, o);
            // The list is rebound before the workflow row is added, so the new state shows.
            BindRepeater();
            var newWf = new TB_WorkFlowActivityDetail();
            newWf.sAuditState = SkyFirstRep.GetSkyParaMeterInfo(76040);
            newWf.sFlowID = o.sFLowID;
            newWf.sFormID = o.iID;
            newWf.sFormName = o.GetType().Name;
            newWf.sUserID = LoginUserInfo.sUserID;//发起人
            // The current user is both initiator and target of this step.
            newWf.sToUserID = LoginUserInfo.sUserID;//审核人
            newWf.sUserName = LoginUserInfo.sUserName;
            newWf.sFDetailName = SkyFirstRep.GetSkyParaMeterInfo(76158);
            newWf.sFAudit = SkyFirstRep.GetSkyParaMeterInfo(76160);

            newWf.sYesNo = SkyFirstRep.GetSkyParaMeterInfo(76162);
            string shi = "";
            // The display text joins the user name, a parameter text and the record ID. For user
            // "userA" and ID "15", it is "userA", then that text, then "15".
            shi = LoginUserInfo.sUserName + SkyFirstRep.GetSkyParaMeterInfo(76166) + newWf.sFormID;
            newWf.sFShow = shi;
            objService.res.AddByEntity(newWf);
            UsToolMessage(sPara1);
        }
    }
}
