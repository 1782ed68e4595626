/*
 * Lists training registrations with search filters and paging, and offers add, delete, Excel
 * export and a leave action per row. Page_Load sets the pDefault values that the base helpers
 * read, optionally locks the train and user filters from query parameters, and binds the first
 * page. BindRepeater builds a filter entity from the search controls, asks the service for one
 * page of results and binds it. Search, paging, delete and the leave action all rebind through it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Us.Entity;
using Us.Entity.Extend;
using Us.BLL.Extend.exttrain;

namespace LanviRen.Extend.admin.exttrain
{
    public class exttrainregdetaillist : BasePageV5
    {
        private Us.BLL.Extend.exttrain.TB_ExtTrainRegService trainRegService;
        /// <summary>
        /// Used as the search filter in BindRepeater and as the loaded record in LeaveQuit. Its
        /// type name also serves as the table name for deletion.
        /// </summary>
        private Us.Entity.Extend.TB_ExtTrainReg trainReg;//参数身明

        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected DropDownList drpTrainID;
        protected TextBox txtSTNumber;
        protected TextBox txtUserID;
        protected TextBox txtUserName;
        protected TextBox txtUserInd;
        protected DropDownList drpBMState;
        protected DropDownList drpBMType;
        protected DropDownList drpSkyPID;
        protected DropDownList drpCJState;
        protected DropDownList drpCertIsHave;
        protected DropDownList drpCertSendState;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        public exttrainregdetaillist()
        {
            trainRegService = new Us.BLL.Extend.exttrain.TB_ExtTrainRegService();
            trainReg = new Us.Entity.Extend.TB_ExtTrainReg();
        }

        /// <summary>
        /// IIS01
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request because the postback handlers for add, delete and export read
            // these pDefault values.
            pDefault.sSize = "15";
            pDefault.sTInfo = "培训报名信息";
            pDefault.sAddUrl = "exttrainregmanager.aspx";
            // Titles and property names pair up by position, and both lists hold 15 entries. So
            // column "考试编号" comes from sSTNumber and the last, "接收人", from sCertReceive. A new
            // column must be added to both lists at the same place.
            pDefault.sExcelTitle = "考试编号,工号,姓名,部门,单位,业务类型,业务属性,报名状态,成绩,成绩结果,证书,证书发放状态,发放日期,培训时间,接收人";
            pDefault.sExcelValue = "sSTNumber,sUserID,sUserName,sUserInd,sUsertDW,sSkyBMTypeName,sSkyPName,sBMState,sCJModel,sCJState,sCertIsHave,sCertSendState,sCertSendDate,sBMModey,sCertReceive";

            // Evaluates to "TB_ExtTrainReg", which UsDeleteList passes on as the table name.
            pDefault.sTName = trainReg.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                /*默认信息加载*/
                base.UsShowDefaultInfo();
                /*初始化专业和培训类型*/
                UsToolsInitTrainType(drpTrainID, true);
                // The dropdown is filled before the PID value is selected, then locked, so every
                // search stays on that train.
                string sTrainID = Request.Params["PID"] ?? "";
                if (!string.IsNullOrEmpty(sTrainID))
                {
                    base.UsToolsDrpSetDefaultValue(drpTrainID, sTrainID);
                    drpTrainID.Enabled = false;
                }

                UsToolsInitSkyProfessional(drpSkyPID, true);
                /*权限检查*/
                base.SkyIsGoFunction(SkyRegisterModel.培训报名系统30);

                // A UserID parameter fixes the user filter the same way. Both filters are set
                // before BindRepeater, so the first page already respects them.
                string sUserID = Request.QueryString["UserID"] ?? "";
                if (!string.IsNullOrEmpty(sUserID))
                {
                    this.txtUserID.Text = sUserID;
                    this.txtUserID.Enabled = false;
                }
                BindRepeater();
            }
        }

        /// <summary>
        /// 重写 绑定Repeater控件
        /// </summary>
        protected override void BindRepeater()
        {
            //查询条件分配
            trainReg.sSTNumber = base.UsToolsBadCharSQL(txtSTNumber.Text.Trim());
            // Typed text goes through UsToolsBadCharSQL. Dropdown values are used as they are,
            // except the registration state, which also goes through the helper.
            trainReg.sUserID = base.UsToolsBadCharSQL(txtUserID.Text.Trim());
            trainReg.sUserName = base.UsToolsBadCharSQL(txtUserName.Text.Trim());
            trainReg.sUserInd = base.UsToolsBadCharSQL(txtUserInd.Text.Trim());
            trainReg.sBMType = drpBMType.SelectedItem.Value.ToString();
            trainReg.sSkyPID = drpSkyPID.SelectedItem.Value.ToString();
            trainReg.sBMState = base.UsToolsBadCharSQL(drpBMState.SelectedItem.Value.ToString());
            trainReg.sCJState = drpCJState.SelectedItem.Value.ToString();
            trainReg.sCertIsHave = drpCertIsHave.SelectedItem.Value.ToString();
            trainReg.sCertSendState = drpCertSendState.SelectedItem.Value.ToString();
            trainReg.sTrainID = drpTrainID.SelectedItem.Value.ToString();
            Us.FrameWork.PaginationPage p = new Us.FrameWork.PaginationPage();
            // The pager's current index and size feed the query, and SkySortInit adds any custom
            // sort to the same pagination object before the search.
            p.iPageIndex = Pager.CurrentPageIndex;
            p.iPageSize = Pager.PageSize;
            /*自定义排序*/
            base.SkySortInit(ref p);
            int res = trainRegService.GetListSearch(trainReg, ref p);
            // A result of 0 counts as success. On any other result the record count, grid and
            // stored SQL keep their values from the last successful bind. The query text is kept
            // in ViewState under "SQL".
            if (res == 0)
            {
                Pager.RecordCount = p.iRecordCount;
                this.rptInfo.DataSource = p.dt;
                this.rptInfo.DataBind();
                ViewState["SQL"] = p.sSQL;
            }

        }

        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            /*检查是否有移动分页状态，如果没有重新执行查询*/
            if (base.UsIsMoveFirstPage())
            {
                /*重置分页索引*/
                Pager.CurrentPageIndex = 1;

            }
            else
            {
                // When UsIsMoveFirstPage returns true, this handler only resets the pager to page
                // 1 and does not call BindRepeater itself; otherwise it rebinds with the current
                // filters.
                BindRepeater();
            }
        }

        /// <summary>
        /// 添加和删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lb = (LinkButton)sender;//得到对象
            // Buttons are told apart by their lowercased control ID, so renaming a LinkButton in
            // the markup stops its case from matching.
            string sCmd = lb.ID.ToLower();//得到按钮命令名称
            int curPageID = Pager.CurrentPageIndex;

            switch (sCmd)
            {
                case "lnkbadd":
                    // Redirects to exttrainregmanager.aspx when an add URL is set; the edit case
                    // does nothing.
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    // Exports with the paired column lists from Page_Load, using the page title as
                    // the export's name.
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                default:
                    break;
            }


        }

        /// <summary>
        /// 分页控件重定向
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        protected void UsDeleteList()
        {
            // Uses the entity type name and page title set in Page_Load.
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The base page performs the deletion, given the log module and the repeater. The list
            // is rebound afterwards so removed rows disappear.
            base.UsDeleteList(SkyLogModule.mClassID53, sTName, sLogInfo, this.rptInfo);
            BindRepeater();
        }
        /// <summary>
        /// 请假离岗动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void LeaveQuit(object sender, CommandEventArgs e)
        {
            // The command argument carries the record key. The record is loaded, its workflow
            // state set to "已离岗" and saved, then logged and the list rebound.
            string modelid = e.CommandArgument.ToString();//得到键
            trainReg.iID = modelid;
            trainReg = trainRegService.GetEntityByEntity(trainReg);
            trainReg.sWFState = "已离岗";
            trainRegService.UpdateByEntity(trainReg);
            string sCurLogShow = "请假离岗";
            base.Log(SkyLogModule.mClassID53, sCurLogShow, trainReg);
            BindRepeater();
            //工作流单签
            Us.Entity.Extend.TB_WorkFlowActivityDetail tbtt = new Us.Entity.Extend.TB_WorkFlowActivityDetail();
            // The workflow row takes the flow ID, key and state from the record just updated, so
            // its audit state is "已离岗" while sYesNo is "已报名".
            tbtt.sFlowID = trainReg.sFlowID;
            tbtt.sFormID = trainReg.iID;
            tbtt.sFormName = trainReg.GetType().Name;//表单名称路径
            tbtt.sAuditState = trainReg.sWFState;
            tbtt.sFAudit = "";
            tbtt.sYesNo = "已报名";
            string sFShow = "";
            sFShow = base.LoginUserInfo.sUserName + "提交事假申请" + tbtt.iID;
            tbtt.sFShow = sFShow;
            trainRegService.res.AddByEntity(tbtt);
            base.UsToolMessage(sCurLogShow);
        }
    }
}
