/*
 * Lists exam papers filtered by ID, name, author and two type dropdowns, paged through Pager into
 * rptInfo, and handles add, delete and Excel export from that list. Page_Load fills the shared
 * pDefault settings on every request, so the click handlers that run later in a postback find them
 * set, and it binds the list only on the first GET. BindRepeater copies the search controls into
 * the entity field aTB_ExtExamPaper and asks the service for one page. Paging and delete call it
 * again, and so does a search unless that search resets the page index.
 */
using System;
using System.Web.UI.WebControls;
using Us.FrameWork;
namespace LanviRen.Extend.admin.extexam
{
    /// <summary>
    /// extexampaperlistselect 的摘要说明。
    /// </summary>

    public partial class extexampaperlistselect : BasePageV5
    {
        #region 定义类
        /// <summary>
        /// Service and filter entity shared by Page_Load and BindRepeater; each bind overwrites the
        /// entity's filter fields from the search controls.
        /// </summary>
        Us.BLL.Extend.extexam.TB_ExtExamPaperService aTB_ExtExamPaperService = new Us.BLL.Extend.extexam.TB_ExtExamPaperService();
        Us.Entity.Extend.TB_ExtExamPaper aTB_ExtExamPaper = new Us.Entity.Extend.TB_ExtExamPaper();
        #endregion
        #region 定义属性
        public string list = "";
        #endregion

        #region 主方法
        protected void Page_Load(object sender, System.EventArgs e)
        {
            pDefault.sSize = LanviRen.Extend.admin.IniPage.sSize;
            pDefault.sTInfo = LanviRen.Extend.admin.extexam.IniPage.extexampaperInfo;
            pDefault.sAddUrl = LanviRen.Extend.admin.extexam.IniPage.extexampapermanager;
            pDefault.sExcelTitle = LanviRen.Extend.admin.extexam.IniPage.extexampaperExcelTitle;
            pDefault.sExcelValue = LanviRen.Extend.admin.extexam.IniPage.extexampaperExcelValue;
            // Falls back to an empty string when the parameter is absent, so list is never null.
            list = this.Request.Params["SkyRBLListID"] ?? ""; //返回父级页面的RBL控件ID
            pDefault.sTName = aTB_ExtExamPaper.GetType().Name;
            // Edit reuses the add URL, so one manager page serves both.
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                this.BindRepeater();
            }
        }
        #endregion
        #region 绑定查询

        protected override void BindRepeater()
        {
            // Text boxes are trimmed and passed through UsToolsBadCharSQL before becoming filters;
            // the dropdown values go in as selected, so both dropdowns need a selected item or
            // SelectedItem is null here.
            aTB_ExtExamPaper.sEPID = this.UsToolsBadCharSQL(txtEPID.Text.Trim());
            aTB_ExtExamPaper.sEPName = this.UsToolsBadCharSQL(txtEPName.Text.Trim());
            aTB_ExtExamPaper.sEPAuthor = this.UsToolsBadCharSQL(txtEPAuthor.Text.Trim());
            aTB_ExtExamPaper.sEPType = this.drpEPType.SelectedItem.Value.ToString();
            aTB_ExtExamPaper.sEPCType = this.drpEPCType.SelectedItem.Value.ToString();
            Us.FrameWork.PaginationPage ap = new PaginationPage();
            ap.iPageIndex = Pager.CurrentPageIndex;
            ap.iPageSize = Pager.PageSize;
            // SkySortInit adjusts ap by reference before the query, and GetList then fills ap with
            // the record count, the page's rows and the SQL it used.
            this.SkySortInit(ref ap);
            int re = aTB_ExtExamPaperService.GetList(aTB_ExtExamPaper, ref ap);
            // Only a return of 0 updates the pager and repeater; any other value leaves the page
            // showing what it had before.
            if (re == 0)
            {
                Pager.RecordCount = ap.iRecordCount;
                this.rptInfo.DataSource = ap.dt;
                this.rptInfo.DataBind();
                // The query text is kept in view state under TABLE so it survives postbacks.
                this.ViewState["TABLE"] = ap.sSQL;
            }
        }
        #endregion
        #region 查询
        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            // When UsIsMoveFirstPage returns true, this handler only resets the pager index to 1
            // and does not bind.
            if (this.UsIsMoveFirstPage()) { Pager.CurrentPageIndex = 1; }
            else
            {
                this.BindRepeater();
            }
        }
        #endregion
        #region 增删改查数据方法
        protected void SkyLnkBAMD_Click(object sender, System.EventArgs e)
        {
            LinkButton lnk = (LinkButton)sender;
            string lnkid = lnk.ID.ToLower();
            int iPageIndex = this.Pager.CurrentPageIndex;
            switch (lnkid)
            {
                case "lnkbadd": //添加
                    if (pDefault.sAddUrl != "")
                    {
                        this.Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit": //修改
                    break;
                case "lnkbdelete": //删除
                    this.UsDeleteList(); //删除数据
                    break;
                case "lnkbexcel": //导出Excel
                    this.UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 回调函数
        //分页回调函数
        protected void Pager_PageChanged(object sender, System.EventArgs e)
        {
            this.BindRepeater();
        }
        #endregion
        #region 删除数据方法
        /// <summary>
        /// Parameterless form used by the delete link; it passes the sTName and sTInfo values set
        /// in Page_Load.
        /// </summary>
        protected void UsDeleteList()
        {
            this.UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Deletes through the base method with the NotLogInfo flag and the repeater, then
            // rebinds so the removed rows disappear.
            this.UsDeleteList(FuncID.NotLogInfo, sTName, sLogInfo, rptInfo);
            this.BindRepeater();
        }
        #endregion
    }
}
