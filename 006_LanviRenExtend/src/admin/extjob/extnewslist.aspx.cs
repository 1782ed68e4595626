/*
 * Admin list page for announcement records. Every request fills the shared pDefault settings.
 * BindRepeater runs on the first load, on page changes, after deletions and in one branch of the
 * search handler. It turns the title box and three drop-downs into a TB_ExtNews filter, fetches
 * one page from TB_ExtNewsService.GetList and binds it to rptInfo while sizing the pager. One
 * click handler serves all link buttons: it redirects to extnewsmanager.aspx for adding, deletes
 * through the base class, or exports to Excel.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.FrameWork;
using Us.BLL.Extend.extjob;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extjob
{
    /// <summary>
    /// extnewslist类，公告列表对象
    /// </summary>

    public partial class extnewslist : BasePageV5
    {
        /// <summary>
        /// extnewslist构造函数
        /// 生成extnewslist对象
        /// </summary>
        #region extnewslist构造函数
        public extnewslist()
        {
        }
        #endregion

        /// <summary>
        /// 公告列表对象
        /// 业务逻辑层对象
        /// TB_ExtNewsService
        /// </summary>
        #region 公告列表对象
        private TB_ExtNewsService BLLSkyItem = new TB_ExtNewsService();
        /// <summary>
        /// 公告列表对象
        /// 数据实体类对象
        /// TB_ExtNews
        /// </summary>
        private TB_ExtNews ES = new TB_ExtNews();
        #endregion

        /// <summary>
        /// Page_Load事件
        /// 用于重置分页控件，绑定列表信息
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">包含Load事件的数据</param>
        #region Page_Load事件
        protected void Page_Load(object sender, EventArgs e)
        {
            // These pDefault values are set on every request, postbacks included, because the
            // click handlers below read sAddUrl, sExcelTitle, sExcelValue, sTName and sTInfo while
            // a postback is processed.
            pDefault.sSize = "公告";
            pDefault.sTInfo = "公告管理 公共新闻列表";


            pDefault.sAddUrl = "extnewsmanager.aspx";
            // The heading list and the column list pair up by position, five entries each: the
            // first heading goes with nTitle, the second with nTypeText, and so on. A column added
            // to one list needs its partner in the other.
            pDefault.sExcelTitle = "公告标题,公告类型,等级,排序,状态";
            pDefault.sExcelValue = "nTitle,nTypeText,nGradeText,nSortText,nStateText";
            pDefault.sTName = ES.GetType().Name;

            // Editing reuses the add page, and extnewsmanager.aspx tells the two apart by whether
            // a skyID query value is present.
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                base.UsShowDefaultInfo();
                BindRepeater();
            }
        }
        #endregion

        /// <summary>
        /// 绑定列表信息
        /// 绑定公告列表信息
        /// </summary>
        #region 绑定列表信息
        protected override void BindRepeater()
        {
            // Filters are read from the controls at bind time, so paging and delete postbacks
            // reuse the search values the controls currently hold. Only the title text is trimmed
            // and passed through UsToolsBadCharSQL.
            ES.sNTitle = base.UsToolsBadCharSQL(this.txtNTitle.Text.Trim());
            ES.sNType = this.drpNType.SelectedItem.Value.ToString();
            ES.sNGrade = this.drpNGrade.SelectedItem.Value.ToString();
            ES.sNState = this.drpNState.SelectedItem.Value.ToString();

            // The page index and size come from the pager, and SkySortInit receives the page
            // entity by reference before the query runs.
            Us.FrameWork.PaginationPage PageEntity = new Us.FrameWork.PaginationPage();
            PageEntity.iPageIndex = Pager.CurrentPageIndex;
            PageEntity.iPageSize = Pager.PageSize;
            base.SkySortInit(ref PageEntity);
            int iResult;
            iResult = BLLSkyItem.GetList(ES, ref PageEntity);
            // GetList reports success with 0; any other result leaves the repeater and pager as
            // the previous bind left them.
            if (iResult == 0)
            {
                Pager.RecordCount = PageEntity.iRecordCount;
                rptInfo.DataSource = PageEntity.dt;
                rptInfo.DataBind();
                // The SQL text produced by the query is kept in view state under SortSQL for later
                // postbacks to read.
                ViewState["SortSQL"] = PageEntity.sSQL;
            }
        }
        #endregion

        /// <summary>
        /// 查询按钮事件
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">包含Click事件的数据</param>
        #region 查询按钮事件
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When the base reports that the search should start from page one, this branch resets
            // only the pager index and does not call BindRepeater itself.
            if (base.UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        #endregion

        /// <summary>
        /// 增删改事件
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">包含Click事件的数据</param>
        #region 增删改事件
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton SkyLnkB = (LinkButton)sender;
            string SkyLnkID = SkyLnkB.ID.ToLower();
            int iCurrentPageIndex = Pager.CurrentPageIndex;
            // Cases match the clicked button's lower-cased ID, so LnkBDelete arrives as
            // "lnkbdelete". An ID that matches no case does nothing.
            switch (SkyLnkID)
            {
                case "lnkbadd":
                    {
                        if (pDefault.sAddUrl != "")
                            Response.Redirect(pDefault.sAddUrl);
                        break;
                    }
                case "lnkbedit":
                    {
                        break;
                    }
                case "lnkbdelete":
                    {
                        UsDeleteList();
                        break;
                    }
                case "lnkbexcel":
                    {
                        UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                        break;
                    }
            }
        }
        #endregion

        /// <summary>
        /// 此方法主要是绑定数据库信息，如有绑定需要可以重写覆盖提倡共通方法绑定
        /// 绑定新闻列表
        /// （如果要用跳转分页，用全局变量或者ViewState记录Pager.CurrentPageIndex!）
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">包含Changed事件的数据</param>
        #region 绑定新闻列表
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            // Rebinding reads the filter controls again, so the new page stays within the current
            // search.
            BindRepeater();
        }
        #endregion

        /// <summary>
        /// 控制删除删除对象
        /// 根据用户选择，控制删除操作
        /// </summary>
        /// <param name="sTName">表名</param>
        /// <param name="sLogInfo">日志信息</param>
        #region 控制删除删除对象
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The base deletion receives rptInfo and the announcement function ID. The list is
            // then rebound at the same pager index, so the page shows the remaining rows.
            base.UsDeleteList(FuncID.公告_公告管理_新增公告, sTName, sLogInfo, rptInfo);


            //（如果要用跳转分页，用全局变量或者ViewState记录Pager.CurrentPageIndex!）
            BindRepeater();
        }
        #endregion
    }
}
