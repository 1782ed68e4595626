/*
 * Lists work-daily entries with filters, paging, deletion and Excel export, passing the logged-in
 * user's ID along with the filters. Page_Load fills the shared pDefault settings on every request.
 * On first load only, it also fills the dropdowns and binds the list. Searching, paging and
 * deleting all end in BindRepeater, which rebuilds the filter entity from the controls, asks
 * TB_WorkDailyService.GetList for one page and binds the repeater. Picking a big innovation
 * category reloads the small-category dropdown.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace LanviRen.admin.workdaily
{
    public partial class workdailyselflist : BasePageV5
    {
        #region  成员变量定义
        Us.BLL.work.TB_WorkDailyService BllTB_WorkService = new Us.BLL.work.TB_WorkDailyService();
        /// <summary>
        /// Model is reused as the filter carrier, and each BindRepeater call overwrites the fields
        /// it sets before querying.
        /// </summary>
        Us.Entity.TB_WorkDaily Model = new Us.Entity.TB_WorkDaily();
        #endregion
        #region 页面初始化
        /// <summary>
        /// 页面加载初始化
        /// </summary>
        /// <param name="sender">系统自带参数</param>
        /// <param name="e">系统自带参数</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // These settings sit before the IsPostBack check because click handlers run after
            // Page_Load on a postback and read pDefault for the export title, the column list and
            // the delete log text.
            pDefault.sSize = "15";
            pDefault.sTInfo = "导出参评情况表" + pDefault.sTDay;
            pDefault.sAddUrl = "kxcg/kxcg_ktlw_gx.aspx";
            pDefault.sExcelTitle = "导出报表-个人";
            // Export columns are comma-separated header|width entries; for example, 序号|8 is the
            // row-number column with width 8.
            pDefault.sExcelValue = "序号|8,日期|11,教研活动主题|15,条目编号|12,创新类别（大类）|12,创新类别（小类）|12,申请人|10,申请部门|10,申请时间|10,状态|6,更新人单位|15,更新人|10,更新时间|10 ";
            pDefault.sTName = Model.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsToolsInitDate(drpDateID, true);
                UsToolsInitInnovateTypeBig(drpBITypeID, true);
                BindRepeater();
            }
        }
        #endregion
        #region 数据绑定，分页，搜索，增删改查
        /// <summary>
        /// 绑定页面数据
        /// </summary>
        protected override void BindRepeater()
        {
            // Free-text boxes are trimmed and passed through UsToolsBadCharSQL, while dropdown
            // values are used as they are; each dropdown needs a selected item, or SelectedItem is
            // null.
            Model.sWorkID = UsToolsBadCharSQL(txtWorkID.Text.Trim());
            Model.sWorkName = UsToolsBadCharSQL(txtWorkName.Text.Trim());
            Model.sBITypeID = drpBITypeID.SelectedItem.Value.ToString();
            Model.sSITypeID = drpSITypeID.SelectedItem.Value.ToString();
            Model.sWorkState = drpWorkState.SelectedItem.Value.ToString();
            Model.sPUserName = UsToolsBadCharSQL(txtPUserName.Text.Trim());
            Model.sPFUserName = UsToolsBadCharSQL(txtPFUserName.Text.Trim());
            Model.sDateID = drpDateID.SelectedItem.Value;
            Model.dCreateDate = UsDateText(txtBeginDate.Text.Trim());
            Model.dUpdateDate = UsDateText(txtEndDate.Text.Trim());
            Model.sEvalAddr = UsToolsBadCharSQL(txtDeptID.Text.Trim());
            Model.sEvalInfo = UsToolsBadCharSQL(txtPostID.Text.Trim());
            // The logged-in user's ID is sent in sUpdateBy together with the search filters.
            Model.sUpdateBy = LoginUserInfo.sUserID;
            Us.FrameWork.PaginationPage page = new Us.FrameWork.PaginationPage();
            page.iPageIndex = Pager.CurrentPageIndex;
            page.iPageSize = Pager.PageSize;
            // The pager supplies index and size, SkySortInit adds sorting to the same object, and
            // GetList fills it by reference with rows, total count and SQL text.
            SkySortInit(ref page);
            int iRet = BllTB_WorkService.GetList(Model, ref page);
            // Only a return of 0 updates the pager, repeater and view state; any other value
            // leaves the previous rows on screen.
            if (iRet == 0)
            {
                Pager.RecordCount = page.iRecordCount;
                this.rptInfo.DataSource = page.dt;
                this.rptInfo.DataBind();
                this.ViewState["sSQL"] = page.sSQL;
                // Grouping on the sDateID column is given the repeater after DataBind has filled
                // it.
                UsGroupRowsRepeater(rptInfo, "sDateID");
            }
        }
        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender">系统自带参数</param>
        /// <param name="e">系统自带参数</param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, this handler only resets the pager to page 1 and
            // binds nothing; otherwise it rebinds at the current page with the new filters.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        /// <summary>
        /// 添加修改删除的鼠标事件
        /// </summary>
        /// <param name="sender">系统自带参数</param>
        /// <param name="e">系统自带参数</param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            // The cast requires a LinkButton sender, and its lower-cased ID picks the action, so
            // LnkBExcel becomes lnkbexcel; an ID with no matching case does nothing.
            LinkButton lbut = (LinkButton)sender;
            string sActive = lbut.ID.ToLower();
            int pageIndex = Pager.CurrentPageIndex;
            switch (sActive)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "") Response.Redirect(pDefault.sAddUrl);
                    break;
                case "lnkbdel":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }
        }
        /// <summary>
        /// 翻页
        /// </summary>
        /// <param name="sender">系统自带参数</param>
        /// <param name="e">系统自带参数</param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        #endregion

        #region 自定义的函数
        #region 删除数据函数
        /// <summary>
        /// 删除数据（调用自己内部的删除函数）
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        /// <summary>
        /// 删除指定表中指定Rep数据
        /// </summary>
        /// <param name="sTName">指定表的名称</param>
        /// <param name="sLogInfo">删除操作的描述信息</param>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Deletes through the base overload with the TEACH_WORK_ALL_DEL function ID and the
            // repeater, then rebinds so the list is re-queried after the deletion.
            UsDeleteList(Us.FrameWork.FuncID.TEACH_WORK_ALL_DEL, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
        #endregion

        #endregion

        protected void drpBITypeID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The small-category list is refilled for the chosen big category, but the entry list
            // is not rebound until the next search or page change.
            UsToolsInitInnovateTypeSmall(drpSITypeID, drpBITypeID.SelectedItem.Value, true);
        }

        /// <summary>
        /// 日期文本：有效日期原样返回，否则返回空
        /// </summary>
        private static string UsDateText(string sText)
        {
            DateTime dValue;
            // Text that parses is returned unchanged, not reformatted; "abc" fails TryParse and
            // yields "", and so does an empty box.
            return DateTime.TryParse(sText, out dValue) ? sText : "";
        }

    }
}
