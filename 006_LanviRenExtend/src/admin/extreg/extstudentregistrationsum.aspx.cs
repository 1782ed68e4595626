/*
 * Shows enrollment counts per professional in a paged list or as a chart, and can export the data
 * to Excel. BindRepeater puts the search box values into entity fields, builds the paging request
 * and asks the service for the summary. Only a zero result binds the rows and the pager, and the
 * chart is built only when it is visible. SkyLnkBAMD_Click serves several link buttons, telling
 * them apart by ID: it switches between the list and the chart, or starts an export.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Us.Entity;
using Us.Entity.Extend;
using Us.BLL;
using Us.BLL.Extend.extreg;

using Us.FrameWork;
using Us.FrameWork.WebTools;
namespace LanviRen.Extend.admin.extreg
{
    public class extstudentregistrationsum : BasePageV5
    {
        TB_ExtStudentRegistrationService entityTab = new TB_ExtStudentRegistrationService();
        TB_ExtStudentRegistration entity = new TB_ExtStudentRegistration();

        protected Literal litregscript;
        protected HtmlForm Form1;
        protected extstudentregistrationsumnav extstudentregistrationsumnav;
        protected TextBox txtTrainID;
        protected TextBox txtTrainName;
        protected TextBox txtBeginDate;
        protected TextBox txtEndDate;
        protected Button btnSearch;
        protected LinkButton LnkBList;
        protected LinkButton LnkBReport;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Us.FrameWork.UsChart UsChart1;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "学生招生情况统计";
            // The add URL is empty, so the "lnkbadd" case never redirects.
            pDefault.sAddUrl = "";
            pDefault.sTName = entity.GetType().Name;
            // The titles and the value columns pair up by position: 16 each, so "专业代码" goes with
            // sSkyDPID and "待报名" with A0. Adding a column means adding to both lists at the same
            // position.
            pDefault.sExcelTitle = "专业代码,专业,系,学院,待报名,待审核,审核不通过,名额已满,已确定录取,录取转出,已确认报名,已注册,已退回,未报名,放弃录取,其他";
            pDefault.sExcelValue = "sSkyDPID,DPName,DNAME,CNAME,A0,A1,A2,A3,A4,A5,A6,A7,A8,A9,A10,others";
            pDefault.sEditUrl = pDefault.sAddUrl;;
            if (!Page.IsPostBack)
            {
                //按钮权限
                UsShowDefaultInfo();
                //功能权限
                SkyIsGoFunction(SkyRegisterModel.招生入学系统28);
                BindRepeater();
            }
        }
        #region 传值、绑定
        /// <summary>
        ///数据绑定
        /// </summary>
        protected override void BindRepeater()
        {
            // The search values travel in entity fields. The code and name boxes pass through
            // UsToolsBadCharSQL, while the two date boxes are only trimmed.
            entity.sSkyDID = UsToolsBadCharSQL(txtTrainID.Text.Trim()); //专业代码
            entity.sIsDel = UsToolsBadCharSQL(txtTrainName.Text.Trim()); //专业名
            entity.dCreateDate = txtBeginDate.Text.Trim();
            entity.iID = txtEndDate.Text.Trim();

            Us.FrameWork.PaginationPage page = new Us.FrameWork.PaginationPage();
            page.iPageIndex = Pager.CurrentPageIndex; //传当前页
            page.iPageSize = Pager.PageSize;
            // The default order is by sSkyDPID; SkySortInit may then change the sort rule.
            page.sOrder = "sSkyDPID"; 
            SkySortInit(ref page); //排序规则

            int count = entityTab.GetListSum(entity, ref page);
            // Only a zero return binds the results; on any other value the repeater, pager and
            // chart keep what they last showed.
            if (count == 0)
            {
                Pager.RecordCount = page.iRecordCount;
                this.rptInfo.DataSource = page.dt;
                this.rptInfo.DataBind();
                this.ViewState["sql"] = page.sSQL;

                // In list mode the chart is hidden, so building the chart data is skipped.
                if (!(UsChart1.Visible))
                {
                    return;
                }
                //图表
                UsExcelChartDataTable(page.dt);
            }
        }

        /// <summary>
        /// Feeds the summary table to the chart, grouping by DPName and taking the STypeName and
        /// Amount fields from the named XML template.
        /// </summary>
        private void UsExcelChartDataTable(DataTable dt)
        {
            Us.FrameWork.UsChartSet svse = new Us.FrameWork.UsChartSet();
            svse.dt = dt;
            svse.sTitle = "";
            svse.sConfigCName = "SkyATemplates_CJ_TotleWorkTime.xml";
            svse.sConfigGroupName = "DPName";
            svse.sConfigGroupEN = "STypeName,Amount";

            UsChart1.UsCharts(svse);
        }

        #endregion

        #region  页面事件
        /// <summary>
        /// 查询
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            //跳转到第一页 1
            if (UsIsMoveFirstPage())
            {
                // When UsIsMoveFirstPage is true, this handler only resets the pager to page 1 and
                // does not call BindRepeater itself.
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnkOprator = (LinkButton)sender;
            // One handler serves several link buttons; it chooses the action from the lower-cased
            // control ID, and IDs that match no case do nothing.
            string sOpratorName = lnkOprator.ID.ToLower();

            int iCurPage = Pager.CurrentPageIndex;
            switch (sOpratorName)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                        Response.Redirect(pDefault.sAddUrl);
                    break;
                case "lnkbedit":

                    break;
                case "lnkbdel":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                case "lnkblist":
                    // List mode shows the repeater and hides the chart, and rebinding then skips
                    // the chart data.
                    rptInfo.Visible = true;
                    this.UsChart1.Visible = false;
                    BindRepeater();
                    break;
                case "lnkbreport":
                    // Report mode hides the repeater and shows the chart, so the rebind also
                    // builds the chart data.
                    rptInfo.Visible = false;
                    this.UsChart1.Visible = true;
                    BindRepeater();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 分页
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            BindRepeater();
        }
        #endregion

    }
}
