/*
 * Lists training registrations for audit, with filters, paging, deletion and Excel export, and
 * lets a row be marked as leaving. Page_Load sets the page defaults (page size, title, export
 * columns, and table name from the entity type) on every request. On first load it also fills the
 * professional dropdown and binds the first page. BindRepeater is the single read path: it copies
 * the filter controls into the shared model, fetches one page with workflow data, and keeps the
 * generated SQL in ViewState. Search, paging, delete and LeaveQuit all end by rebinding through
 * it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Us.Entity;
using Us.FrameWork;
using Us.BLL.Extend.exttrain;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.exttrain
{
    public partial class exttrainregauditinglist : BasePageV5
    {
        /// <summary>
        /// id
        /// </summary>
        public string FDetailID;

        //实例化业务逻辑
        TB_ExtTrainRegService ser;
        TB_ExtTrainReg model;

        /// <summary>
        /// 构造函数
        /// </summary>
        public exttrainregauditinglist()
        {
            ser = new TB_ExtTrainRegService();
            model = new TB_ExtTrainReg();
            FDetailID = "";
        }

        /// <summary>
        /// 页面加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "10";
            pDefault.sTInfo = "培训考核";
            pDefault.sAddUrl = "exttrainregmanager.aspx";
            // The title list and the column list below each hold 23 entries in matching order, so
            // adding or removing an export column means editing both strings in step.
            pDefault.sExcelTitle = "学号,姓名,性别,民族,籍贯,学历,政治面貌,批次,部门,手机号,邮箱,暂住地,家庭住址,毕业学校,专业,出生日期,毕业时间,服役时间,退役时间,审批状态,考核状态,考核结果,备注";
            // Each date column is converted with SQL Server style 120 and cut to its first 10
            // characters, which leaves only the yyyy-mm-dd part.
            pDefault.sExcelValue = "i.sSTNumber,i.sUserName,i.sSex,i.sNation,i.sOrigo,i.sEducation,i.sPolitical,p.sBatchName,s.sProfessional,i.sUserTel,i.sUserEMail,i.sUserLDZ,i.sUserJTDZ,i.sGradeSchool,i.sGradeMajor,Substring(Convert(nvarchar(50),i.sBirthDate,120),1,10),Substring(Convert(nvarchar(50),i.sGradeDate,120),1,10),Substring(Convert(nvarchar(50),i.sServiceBeginDate,120),1,10),Substring(Convert(nvarchar(50),i.sServiceEndDate,120),1,10),i.sBMState,i.sCJState,i.sCJRes,i.sBZ";
            //表名称
            pDefault.sTName = model.GetType().Name;
            // Edits are sent to the same page as adds.
            pDefault.sEditUrl = pDefault.sAddUrl;
            // FDetailID is read again on every request, including postbacks, and is an empty
            // string when the parameter is missing.
            FDetailID = Request.Params["FDetailID"] ?? "";
            if (!Page.IsPostBack)
            {
                //基本信息显示
                base.UsShowDefaultInfo();
                //初始化专编
                base.UsToolsInitSkyProfessional(drpSkyPID, true);
                base.SkyIsGoFunction(SkyRegisterModel.培训报名系统30);
                BindRepeater();
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        protected override void BindRepeater()
        {
            // Text filters are trimmed and passed through UsToolsBadCharSQL; of the dropdowns,
            // only drpBMState goes through it, and the others are copied as they are.
            model.sSTNumber = base.UsToolsBadCharSQL(txtSTNumber.Text.Trim());
            model.sUserID = base.UsToolsBadCharSQL(txtUserID.Text.Trim());
            model.sUserName = base.UsToolsBadCharSQL(txtUserName.Text.Trim());
            model.sUserInd = base.UsToolsBadCharSQL(txtUserInd.Text.Trim());
            model.sBMState = base.UsToolsBadCharSQL(drpBMState.SelectedItem.Value.ToString());
            model.sBMType = drpBMType.SelectedItem.Value.ToString();
            model.sSkyPID = drpSkyPID.SelectedItem.Value.ToString();
            model.sWFState = drpWFState.SelectedItem.Value.ToString();
            model.sIsDel = drpYesNo.SelectedItem.Value.ToString();
            // pp carries the pager's index and size into SkySortInit and GetListWF by ref;
            // GetListWF fills iRecordCount, dt and sSQL, which are read below.
            PaginationPage pp = new PaginationPage();
            pp.iPageIndex = Pager.CurrentPageIndex;
            pp.iPageSize = Pager.PageSize;
            base.SkySortInit(ref pp);
            int iResult = ser.GetListWF(model, ref pp);
            // Only a 0 result rebinds the grid and pager; for any other value they are left
            // untouched and the saved SQL keeps its earlier value.
            if (iResult == 0)
            {
                Pager.RecordCount = pp.iRecordCount;
                rptInfo.DataSource = pp.dt;
                rptInfo.DataBind();
                // The SQL behind the current list is kept in ViewState under QXXText so later
                // postbacks of this page can reuse it.
                ViewState["QXXText"] = pp.sSQL;
            }
        }

        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            //判断查询操作
            if (base.UsIsMoveFirstPage())
            {
                //显示第1页
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                // When UsIsMoveFirstPage is true, this handler only resets the pager to page 1 and
                // does no bind itself; otherwise the current page is rebound with the new filters.
                BindRepeater();
            }
        }

        /// <summary>
        /// 增删改操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            //定义接收变量
            LinkButton sender2 = (LinkButton)sender;
            // The match uses the clicked button's ID lowercased, so LnkBAdd, LnkBDelete and
            // LnkBExcel hit the lowercase cases below.
            string lnkbtnName = sender2.ID.ToLower();
            //操作
            switch (lnkbtnName)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit"://复杂权限设置不启用系统提供的修改权限校验
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    // The export uses the 23 titles and column expressions set in Page_Load, with
                    // the page title as its name.
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 页面跳转
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        protected void UsDeleteList()
        {
            // The table name is the entity type name set in Page_Load, and the log text is the
            // page title.
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="sTName">表名称</param>
        /// <param name="sLogInfo">日志提示</param>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            //计算复选框个数
            base.UsDeleteList(Us.FrameWork.FuncID.培训工作管理, sTName, sLogInfo, this.rptInfo);
            //重绑数据
            BindRepeater();
        }

        /// <summary>
        /// 离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void LeaveQuit(object sender, CommandEventArgs e)
        {
            // CommandArgument holds the registration key, and the full record is reloaded before
            // its state is changed.
            string iid = e.CommandArgument.ToString();
            model.iID = iid;
            model = ser.GetEntityByEntity(model);
            //设置工作流状态
            model.sWFState = canshu.sbm待审核;
            // The whole reloaded entity is written back with only sWFState changed; the update's
            // result is not checked.
            ser.UpdateByEntity(model);
            string sLog = "离职";
            base.Log(Us.FrameWork.FuncID.培训工作管理, sLog, model);
            // The grid is rebound so the row shows its new workflow state before the workflow
            // detail row is written.
            BindRepeater();
            // The detail row points back to the registration through sFormID and sFormName (the
            // entity type name) under the registration's sFlowID, with audit state canshu.sbm待审核
            // and sFAudit "离职".
            TB_WorkFlowActivityDetail flow = new TB_WorkFlowActivityDetail();
            flow.sFlowID = model.sFlowID;
            flow.sFormID = model.iID;
            flow.sFormName = model.GetType().Name;
            flow.sAuditState = canshu.sbm待审核;
            flow.sFAudit = "离职";
            flow.sYesNo = "是";
            string sFShow = "";
            //设置界面提交人显示信息 ----字符类型可修改
            sFShow = base.LoginUserInfo.sUserName + "发起提交,编号:" + flow.iID;
            flow.sFShow = sFShow;
            // The detail row is saved through the service's res member, not through the
            // registration service itself.
            ser.res.AddByEntity(flow);
            base.UsToolMessage(sLog);
        }
    }
}
