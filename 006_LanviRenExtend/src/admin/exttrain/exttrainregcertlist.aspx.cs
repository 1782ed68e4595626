/*
 * Lists registrations for certificate handling, filtered by training plan, professional, score
 * state and certificate state, with paging, deletion and two export paths. Page_Load sets the page
 * defaults on every request. On first load it also fills the plan and professional dropdowns
 * before the first bind. BindRepeater always fixes sBMState to canshu.sbm通过, queries one page and
 * keeps the generated SQL in ViewState. The lnkbexport link hands that SQL to exttraincjout.aspx
 * through Session. LeaveQuit sets one registration's workflow to pending and records a workflow
 * detail row.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Us.FrameWork;
using Us.BLL.Extend.exttrain;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.exttrain
{
    public partial class exttrainregcertlist : BasePageV5
    {
        //实例化业务逻辑
        TB_ExtTrainRegService ser;
        TB_ExtTrainReg model;

        /// <summary>
        /// 构造函数
        /// </summary>
        public exttrainregcertlist()
        {
            ser = new TB_ExtTrainRegService();
            model = new TB_ExtTrainReg();
        }

        /// <summary>
        /// 页面加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "10";
            pDefault.sTInfo = "证书发放";
            // With an empty add URL, the lnkbadd case below does nothing, and the edit URL copied
            // from it is empty as well.
            pDefault.sAddUrl = "";
            // The 7 titles here and the 7 column expressions on the next line are in matching
            // order, so they must be edited together.
            pDefault.sExcelTitle = "训练名称,学号,姓名,手机号,邮箱,证书类型,是否发证";
            pDefault.sExcelValue = "p.sTrainTitle,i.sSTNumber,i.sUserName,i.sUserTel,i.sUserEMail,i.sCertType,i.sCertIsHave";
            //表名称
            pDefault.sTName = model.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                //基本信息显示
                base.UsShowDefaultInfo();
                //初始化培训计划
                base.UsToolsInitTrainType(drpTrainID, true);
                //初始化专编
                base.UsToolsInitSkyProfessional(drpSkyPID, true);
                // Both dropdowns are filled before this first bind because BindRepeater reads
                // SelectedItem.Value from each of them.
                BindRepeater();
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        protected override void BindRepeater()
        {
            model.sSTNumber = base.UsToolsBadCharSQL(txtSTNumber.Text.Trim());
            model.sUserID = base.UsToolsBadCharSQL(txtUserID.Text.Trim());
            model.sUserName = base.UsToolsBadCharSQL(txtUserName.Text.Trim());
            model.sUserInd = base.UsToolsBadCharSQL(txtUserInd.Text.Trim());
            model.sBMType = drpBMType.SelectedItem.Value.ToString();
            model.sSkyPID = drpSkyPID.SelectedItem.Value.ToString();
            // Registration state is not taken from a control: the filter is always set to
            // canshu.sbm通过, while the other dropdowns supply their selected values.
            model.sBMState = canshu.sbm通过;
            model.sCJState = drpCJState.SelectedItem.Value.ToString();
            model.sCertIsHave = drpCertIsHave.SelectedItem.Value.ToString();
            model.sCertSendState = drpCertSendState.SelectedItem.Value.ToString();
            model.sTrainID = drpTrainID.SelectedItem.Value.ToString();
            PaginationPage pp = new PaginationPage();
            pp.iPageIndex = Pager.CurrentPageIndex;
            pp.iPageSize = Pager.PageSize;
            base.SkySortInit(ref pp);
            // This page queries with GetList; the audit list uses GetListWF. The sort and paging
            // setup through pp is the same.
            int iResult = ser.GetList(model, ref pp);
            // When the result is not 0, the grid, the pager and the saved SQL all keep their
            // previous state.
            if (iResult == 0)
            {
                Pager.RecordCount = pp.iRecordCount;
                rptInfo.DataSource = pp.dt;
                rptInfo.DataBind();
                // This is the SQL that the lnkbexport case later copies into Session; it exists
                // only after at least one bind returned 0.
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
                // This case exists only so the edit button falls through without action.
                case "lnkbedit"://复杂权限设置不启用系统提供的修改权限校验
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                case "lnkbexport":
                    // The SQL is moved from ViewState into Session because ViewState belongs to
                    // this page and does not reach exttraincjout.aspx after the redirect.
                    Session["QXXText"] = this.ViewState["QXXText"].ToString();
                    Response.Redirect("exttraincjout.aspx");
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
            // Paging rebuilds the filters from the controls, so the current search stays applied
            // on every page.
            BindRepeater();
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        protected void UsDeleteList()
        {
            // Rows are deleted from the table named by the entity type, and the page title is used
            // as the log text.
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
            // The registration is reloaded by the key in CommandArgument, and the full entity is
            // written back with only its workflow state changed.
            string iid = e.CommandArgument.ToString();
            model.iID = iid;
            model = ser.GetEntityByEntity(model);
            //设置工作流状态
            model.sWFState = canshu.sbm待审核;
            ser.UpdateByEntity(model);
            string sLog = "离职";
            base.Log(Us.FrameWork.FuncID.培训工作管理, sLog, model);
            // The grid is rebound before the workflow detail row is created.
            BindRepeater();
            TB_WorkFlowActivityDetail flow = new TB_WorkFlowActivityDetail();
            flow.sFlowID = model.sFlowID;
            flow.sFormID = model.iID;
            flow.sFormName = model.GetType().Name;
            // sAuditState copies sWFState, which was just set to canshu.sbm待审核, so it has the same
            // value the audit list writes directly.
            flow.sAuditState = model.sWFState;
            flow.sFAudit = "离职";
            flow.sYesNo = "是";
            string sFShow = "";
            //设置界面提交人显示信息 ----字符类型可修改
            sFShow = base.LoginUserInfo.sUserName + "发起提交,编号:" + flow.iID;
            flow.sFShow = sFShow;
            // The workflow detail row is stored through the service's res member, and afterwards
            // the user sees the message "离职".
            ser.res.AddByEntity(flow);
            base.UsToolMessage(sLog);
        }
    }
}
