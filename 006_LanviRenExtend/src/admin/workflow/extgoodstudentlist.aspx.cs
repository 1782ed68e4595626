/*
 * Lists good-student applications in a paged, filterable repeater and handles the list actions.
 * Page_Load sets the shared pDefault page settings on every request. It fills the department list
 * and binds the grid only on the first request; after that, the search button, pager and delete
 * rebind it. BindRepeater copies the filter controls into the page-level entity and passes it with
 * a PaginationPage to the service. LeaveQuit stops one record's workflow, logs it, rebinds and
 * writes a workflow activity entry.
 */
namespace LanviRen.Extend.admin.workflow
{
    //文件名：extgoodstudentlist.cs
    //文件功能描述：优秀学生列表

    #region using

    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    //其他
    using Us.FrameWork;
    using Us.Entity.Extend;
    using Us.BLL.Extend.workflow;
    using Wuqi.Webdiyer;
    #endregion

    public class extgoodstudentlist : BasePageV5
    {
        //数据库操作类
        private TB_ExtGoodStudentService tbService = new TB_ExtGoodStudentService();
        /// <summary>
        /// Acts as the search filter in BindRepeater and as the loaded record in LeaveQuit; the
        /// field initializer recreates it on each request, so nothing carries over between
        /// postbacks.
        /// </summary>
        public TB_ExtGoodStudent entity = new TB_ExtGoodStudent();

        //页面控件
        protected HtmlForm Form1;
        protected DropDownList drpSkyDID;
        protected DropDownList drpSkyCID;
        protected TextBox txtUserID;
        protected TextBox txtUserName;
        protected DropDownList drpWFState;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected AspNetPager Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            //页面默认显示信息
            #region 页面默认显示信息
            pDefault.sSize = "140";
            // Passed as the log text on delete and as the name argument of the export call.
            pDefault.sTInfo = "优秀学生";
            pDefault.sAddUrl = "extgoodstudentmanager.aspx";
            // Column headings for the export, comma separated; sExcelValue below lists entity
            // field names, semicolon separated. Both hold 28 entries and end with a trailing
            // separator.
            pDefault.sExcelTitle = "姓名,年级,专业,入学年级,班级,学号,性别,照片,出生日期,民族,证件号,健康状况,籍贯,家庭住址,家长姓名,家长联系电话,家长证件号,QQ号,微信号,E-mail,多少年级入团,现任学生干部职务,入团年月,绩效分及排名,获奖情况,处分情况,申请原因,备注,";
            pDefault.sExcelValue = "sUserName;sUserGrade;sSkyPID;sSkyCID;sSUClassName;sUserID;sUserSex;sUserPic;sUserDate;sUserMZ;sUserInd;sUserJK;sUserJG;sUserJTDZ;sUserName;sUserTel;sUserInd;sUserQQ;sUserWeChart;sUserEmail;sUserJTGS;sXGXB;sQZSJ;sUserJXF;sUserHJQK;sUserCFQK;sUserAttach;sUserRemark;";
            // The type name TB_ExtGoodStudent is what the delete path receives as its table name.
            pDefault.sTName = entity.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
            #endregion

            // Filling and binding only on the first request keeps postback selections and the
            // current page; the event handlers rebind after that.
            if (!Page.IsPostBack)
            {
                UsToolsInitDepartmentInfo(drpSkyDID);

                UsShowDefaultInfo();
                BindRepeater();
            }
        }


        //数据绑定
        protected override void BindRepeater()
        {
            #region 查询SQL拼接
            // Dropdown values are used as they stand, while the two free-text boxes are trimmed
            // and passed through UsToolsBadCharSQL first.
            entity.sSkyDID = drpSkyDID.SelectedItem.Value.ToString();
            entity.sSkyCID = drpSkyCID.SelectedItem.Value.ToString();
            entity.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            entity.sUserName = UsToolsBadCharSQL(txtUserName.Text.Trim());
            entity.sWFState = drpWFState.SelectedItem.Value.ToString();
            #endregion

            #region 得到数据集
            Us.FrameWork.PaginationPage ppage = new Us.FrameWork.PaginationPage();
            ppage.iPageIndex = this.Pager.CurrentPageIndex;
            ppage.iPageSize = this.Pager.PageSize;

            //排序处理
            SkySortInit(ref ppage);
            // A return of 0 counts as success; any other value leaves the repeater, pager count
            // and stored query from the previous bind.
            int num = tbService.GetList(entity, ref ppage);

            if (num == 0)
            {
                this.Pager.RecordCount = ppage.iRecordCount;
                rptInfo.DataSource = ppage.dt;
                rptInfo.DataBind();

                // Keeps the query text of the last successful bind in view state across postbacks.
                ViewState["sExcelSql"] = ppage.sSQL;
            }
            #endregion
        }


        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage returns true, this only resets the pager to page 1 and does
            // not call BindRepeater itself; otherwise the grid is rebound with the new filters at
            // the current page.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }

        //事件总入口
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            // One handler serves all four link buttons, choosing the case by the sender's ID in
            // lower case, e.g. LnkBExcel becomes lnkbexcel and runs the export; edit clicks do
            // nothing.
            LinkButton lnkB = (LinkButton)sender;
            string sId = lnkB.ID.ToLower();
            int iPageIndex = this.Pager.CurrentPageIndex;

            switch (sId.ToLower())
            {
                case "lnkbadd":
                    #region 页面跳转
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    #endregion
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete":

                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;

                default:
                    break;
            }
        }

        //翻页
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        //删除
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // rptInfo is handed over as the repeater holding the rows to act on; BindRepeater then
            // refreshes the list so removed rows disappear.
            UsDeleteList(FuncID.Null, sTName, sLogInfo, rptInfo);

            BindRepeater();
        }

        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }

        public void LeaveQuit(object sender, CommandEventArgs e)
        {
            string iID = e.CommandArgument.ToString();
            entity.iID = iID;
            // Reloads the stored record so the update writes its saved values with sWFState
            // changed to Stop.
            entity = tbService.GetEntityByEntity(entity) as TB_ExtGoodStudent;
            entity.sWFState = "Stop";
            tbService.UpdateByEntity(entity);
            string opTip = "优秀学生";
            Log(FuncID.Null, opTip, entity);
            // BindRepeater reuses this same entity as its filter and overwrites sSkyDID, sSkyCID,
            // sUserID, sUserName and sWFState. The entry built below reads only sFLowID and iID,
            // which the rebind leaves alone.
            BindRepeater();

            #region 增加流程日志记录
            // The activity entry names the current user as both sender and recipient, with audit
            // state Stop, marked Approved, and a text made of the user name and the record ID.
            TB_WorkFlowActivityDetail entityUQ = new TB_WorkFlowActivityDetail();
            entityUQ.sFlowID = entity.sFLowID;
            entityUQ.sFormID = entity.iID;
            entityUQ.sFormName = entity.GetType().Name;

            entityUQ.sUserID = LoginUserInfo.sUserID;

            entityUQ.sToUserID = LoginUserInfo.sUserID;


            entityUQ.sAuditState = "Stop";

            entityUQ.sFAudit = "Approved";

            entityUQ.sYesNo = "True";
            string sFShow = "";
            sFShow = LoginUserInfo.sUserName + ":取消申请，记录ID:" + entityUQ.sFormID;



            entityUQ.sFShow = sFShow;

            tbService.res.AddByEntity(entityUQ);
            #endregion
            UsToolMessage(opTip);
        }
    }
}
