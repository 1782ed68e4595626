/*
 * Shows per-user work-daily totals for a chosen semester, either as a paged list or as a bar
 * chart, with Excel export. BindRepeater copies the filter boxes into the entity, calls
 * GetListUser for one page and binds the repeater. When the chart control is visible, it then
 * draws the chart from the same rows. The list and report links switch which of the two controls
 * is visible and rebind, and search, paging and the delete path also rebind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace LanviRen.admin.workdaily
{
    public partial class workdailyselfsumuser : Us.FrameWork.UserBasePage
    {
        #region  成员变量定义
        Us.BLL.work.TB_WorkDailyService BllTB_WorkService = new Us.BLL.work.TB_WorkDailyService();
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
            // pDefault is set on every request, before the IsPostBack check, because the export
            // handler runs after Page_Load on a postback and reads these values.
            pDefault.sTInfo = "导出个人汇总报表" + pDefault.sTDay;
            pDefault.sAddUrl = "";
            pDefault.sTName = Model.GetType().Name;
            pDefault.sExcelTitle = "导出报表-教师工作日志汇总";
            pDefault.sExcelValue = "序号|8,学期|10,所属单位|14,姓名|10,职称|10,教研活动条目数|14,风格榜相关条目数|13 ,校园文化相关条目数|13";

            // Export columns are comma-separated header|width entries, giving seven columns here,
            // starting with 序号|8.
            pDefault.sExcelTitle = "导出报表-个人";
            pDefault.sExcelValue = "序号|8,学期|10,所属单位|14,姓名|10,职称|10,教研活动条目数|14,风格榜相关条目数|13";
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                // The semester dropdown is filled and the first bind happens only on the first
                // request; on postbacks the controls keep their state.
                UsToolsInitDate(drpDateID, false);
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
            // The post, department and user-name boxes are carried in sWorkState, sIsDel and
            // sUpdateBy, and the logged-in user's ID goes in sCreateBy.
            Model.sWorkState = UsToolsBadCharSQL(txtPostID.Text.Trim());
            Model.sIsDel = UsToolsBadCharSQL(txtDeptName.Text.Trim());
            Model.sUpdateBy = UsToolsBadCharSQL(txtUserName.Text.Trim());
            Model.dCreateDate = UsDateText(txtBeginDate.Text.Trim());
            Model.dUpdateDate = UsDateText(txtEndDate.Text.Trim());
            Model.sDateID = drpDateID.SelectedItem.Value.Trim();
            Model.sCreateBy = LoginUserInfo.sUserID;
            Us.FrameWork.PaginationPage page = new Us.FrameWork.PaginationPage();
            page.iPageIndex = Pager.CurrentPageIndex;
            page.iPageSize = Pager.PageSize;
            // The pager supplies index and size, SkySortInit adds sorting, and GetListUser fills
            // the same object by reference with rows, count and SQL text.
            SkySortInit(ref page);
            int iRet = BllTB_WorkService.GetListUser(Model, ref page);
            // Only a return of 0 refreshes the pager, repeater, view state and chart; any other
            // value leaves the previous output in place.
            if (iRet == 0)
            {
                Pager.RecordCount = page.iRecordCount;
                this.rptInfo.DataSource = page.dt;
                this.rptInfo.DataBind();
                this.ViewState["sSQL"] = page.sSQL;
                // The chart is drawn from the same DataTable that was just bound to the repeater,
                // and only while the chart control is visible.
                if (UsChart1.Visible)
                {
                    UsShowChartBar(page.dt);//绘制柱状图
                }
            }
        }
        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender">系统自带参数</param>
        /// <param name="e">系统自带参数</param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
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
            // The cast requires a LinkButton sender, and its lower-cased ID picks the case; for
            // example, LnkBReport becomes lnkbreport, and an unmatched ID falls to the empty
            // default.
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
                    // The export title starts with the selected semester's display text, then 学期,
                    // then sTInfo.
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, drpDateID.SelectedItem.Text + "学期" + pDefault.sTInfo);
                    break;
                case "lnkblist":
                    // Visibility is switched before BindRepeater because BindRepeater decides from
                    // UsChart1.Visible whether to draw the chart.
                    rptInfo.Visible = true;
                    UsChart1.Visible = false;
                    BindRepeater();
                    break;
                case "lnkbreport":
                    rptInfo.Visible = false;
                    UsChart1.Visible = true;
                    BindRepeater();
                    break;
                default:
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
            // This overload rebinds the list with the current filters and takes no other action.
            BindRepeater();
        }
        #endregion

        /// <summary>
        /// 绘制柱状图
        /// </summary>
        /// <param name="dt">数据源</param>
        private void UsShowChartBar(DataTable dt)
        {
            // sConfigCName names the sGroupCName column, and sConfigGroupName lists two series
            // columns separated by a bar, while sConfigGroupEN has one comma-separated entry per
            // series, data for each.
            Us.FrameWork.UsChartSet ChartSet = new Us.FrameWork.UsChartSet();
            ChartSet.dt = dt;
            ChartSet.sTitle = "";
            ChartSet.sConfigCName = "sGroupCName";
            ChartSet.sConfigGroupName = "transProblemSum|transWorkSum";
            ChartSet.sConfigGroupEN = "data,data";
            UsChart1.UsCharts(ChartSet);
        }

        /// <summary>
        /// 日期文本：有效日期原样返回，否则返回空
        /// </summary>
        private static string UsDateText(string sText)
        {
            DateTime dValue;
            // Returns the text unchanged when it parses as a date, so "abc" yields "" and so does
            // an empty box.
            return DateTime.TryParse(sText, out dValue) ? sText : "";
        }
        #endregion
    }
}
