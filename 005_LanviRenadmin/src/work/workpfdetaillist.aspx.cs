/*
 * Lists TB_WorkScore rows page by page, with search filters, Excel export and deletion. On every
 * request Page_Load sets the page-wide settings in pDefault. On the first request it also fills
 * the date and big-type lists, copies the sDateID, puname, sWSType and deptID query values into
 * the filters, and binds. BindRepeater is the single path to the data: it builds a filter entity
 * and a PaginationPage from the controls and the pager, then asks TB_WorkScoreService for one
 * page. Paging and deletion rebind by calling it, and search calls it directly unless it hands the
 * work to the pager.
 */
using System;
using System.Web.UI.WebControls;

using Us.FrameWork;
using Us.Entity;

namespace LanviRen.admin.work
{
    public partial class workpfdetaillist : BasePageV5
    {
        #region 全局变量定义：
        Us.BLL.work.TB_WorkScoreService serviceInfo = new Us.BLL.work.TB_WorkScoreService();
        Us.Entity.TB_WorkScore userInfo = new Us.Entity.TB_WorkScore();
        #endregion

        #region 加载UI：
        /// <summary>
        /// 加载UI。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "925px::530px;::1135px::530px";
            pDefault.sTInfo = "评分详细";
            pDefault.sAddUrl = "./workmanager.aspx";

            // Export titles and value fields are positional, so the nth title heads the column
            // filled from the nth bracketed field. Each string lists 17 entries.
            pDefault.sExcelTitle = "团队名称^^填报类别^^成果类别^^级别^^负责人^^负责单位^^创立人^^成果简介^^指标类型^^赋分操作^^参考依据^^已赋分数^^未用分数^^评分日期^^赋分时间^^赋分人^^评分详细";
            pDefault.sExcelValue = "^^[EvalInfo]^^[BITypeName]^^[SITypeName]^^[TLevelName]^^[PUserName]^^[PFUserName]^^[UserName]^^[WorkInfo]^^[WSTypeName]^^[ScoreOperational]^^[ScoreBasis]^^[SumScoreOperational]^^[SumScore]^^[DateID]^^[ScoreDate]^^[FUserName]^^[OperationalInfo]";

            // The entity's type name, TB_WorkScore, is the table name later handed to the delete
            // routine.
            pDefault.sTName = userInfo.GetType().Name;
            // Add and edit both point to workmanager.aspx.
            pDefault.sEditUrl = pDefault.sAddUrl;

            if (!this.Page.IsPostBack)
            {
                //显示默认信息：
                UsShowDefaultInfo();
                // The date list must be filled before a query value can select an entry in it.
                UsToolsInitDate(drpDateID, true);

                //初始化页面搜索信息
                string sDateID = Request.Params["sDateID"] ?? "";
                string PUserName = Request.Params["puname"] ?? "";
                string sWSType = Request.Params["sWSType"] ?? "";
                string deptID = Request.Params["deptID"] ?? "";

                // A filter changes only when its query value is non-empty, because the ?? above
                // turns any absent parameter into an empty string.
                if (!string.IsNullOrEmpty(sDateID))
                {
                    UsToolsDrpSetDefaultValue(drpDateID, sDateID);
                }

                if (!string.IsNullOrEmpty(sWSType))
                {
                    UsToolsDrpSetDefaultValue(drpWSType, sWSType);
                }

                if (!string.IsNullOrEmpty(PUserName))
                {
                    txtPUserName.Text = PUserName;
                }

                if (!string.IsNullOrEmpty(deptID))
                {
                    txtDeptID.Text = deptID;
                }
                

                // The big-type list is filled just before the first bind reads its selection.
                UsToolsInitInnovateTypeBig(drpBITypeID, true);
                BindRepeater();
            }
        }
        #endregion

        #region 绑定Repeater：

        /// <summary>
        /// 绑定Repeater。
        /// </summary>
        protected override void BindRepeater()
        {
            // Free-text boxes pass through UsToolsBadCharSQL before reaching the filter entity,
            // while dropdown values are used as selected.
            userInfo.sWorkID = UsToolsBadCharSQL(txtWorkID.Text.Trim());
            userInfo.sBITypeID = drpBITypeID.SelectedItem.Value.ToString();
            userInfo.sSITypeID = drpSITypeID.SelectedItem.Value.ToString();
            userInfo.sEvalInfo = UsToolsBadCharSQL(txtWorkName.Text.Trim()); //注释：文本名称检索匹赛的是评分详细的名称。
            userInfo.sWSType = drpWSType.SelectedItem.Value.ToString();
            userInfo.sUserID = UsToolsBadCharSQL(txtPUserName.Text.Trim()); //注释：赋分人ID。
            userInfo.sEvalID = UsToolsBadCharSQL(txtPFUserID.Text.Trim());  //注释：评分部门ID。
            userInfo.sCreateBy = UsToolsBadCharSQL(txtUserID.Text.Trim());
            userInfo.sDateID = drpDateID.SelectedItem.Value;
            userInfo.sDeptID = UsToolsBadCharSQL(txtDeptID.Text.Trim());

            // The pager's current index and size define the requested page, and SkySortInit adds
            // the sort settings before the query runs.
            Us.FrameWork.PaginationPage pageInfo = new Us.FrameWork.PaginationPage();
            pageInfo.iPageIndex = Pager.CurrentPageIndex;
            pageInfo.iPageSize = Pager.PageSize;
            SkySortInit(ref pageInfo);

            // GetList returns 0 on success and fills dt, iRecordCount and sSQL on pageInfo. On any
            // other result the repeater and the pager keep their previous contents.
            int iResult = serviceInfo.GetList(userInfo, ref pageInfo);
            if (iResult == 0)
            {
                Pager.RecordCount = pageInfo.iRecordCount;
                this.rptInfo.DataSource = pageInfo.dt;
                this.rptInfo.DataBind();

                // The SQL behind the current page is kept in view state under dsRepeater across
                // postbacks.
                this.ViewState["dsRepeater"] = pageInfo.sSQL;
            }
        }
        #endregion

        #region 搜 索：
        /// <summary>
        /// 搜 索：
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, this handler only resets the pager index to 1 and
            // does not bind itself. Otherwise it rebinds the current page with the new filters.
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

        #region 响应函数：
        /// <summary>
        /// 添加、编辑、删除、导出。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            // The four link buttons share this handler, which dispatches on the lower-cased
            // control ID, so LnkBAdd arrives as "lnkbadd".
            LinkButton btnSender = (LinkButton)sender;
            string sID = btnSender.ID.ToLower();
            int sAdvIndex = Pager.CurrentPageIndex;

            switch (sID)
            {
                case "lnkbadd":
                    // The redirect happens only when an add URL has been set.
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit":
                    // The edit case takes no action here.
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    // Export uses the column settings from Page_Load together with the page title.
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }
        }
        #endregion

        #region 页码改变：

        /// <summary>
        /// 页码改变。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        #endregion

        #region 删除记录：

        /// <summary>
        /// 删除记录。
        /// </summary>
        protected void UsDeleteList()
        {
            // Passes the table name and title that Page_Load stored in pDefault.
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        /// <summary>
        /// 删除记录。
        /// </summary>
        /// <param name="sTName">数据表名</param>
        /// <param name="sLogInfo">删除信息，指导人、编辑人等删除时会输入原因</param>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
		    // The base routine works on rptInfo and logs under 工作维护. The list is then rebound so
		    // that removed rows disappear.
		    UsDeleteList(Us.FrameWork.FuncID.工作维护,sTName,sLogInfo,rptInfo);
		    BindRepeater();
	    }
        #endregion

        protected void drpBITypeID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills the small-type list for the new big type, passing true as this page does for
            // its other lists, where the edit page passes false.
            UsToolsInitInnovateTypeSmall(drpSITypeID, drpBITypeID.SelectedItem.Value, true);
        }
    }
}
