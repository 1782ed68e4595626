/*
 * Admin summary page that groups sign-up records and shows the totals either as a paged list in
 * rptInfo or as a chart in UsChart1. BindRepeater fills the filter entity from two text boxes,
 * calls TB_ExtSignUpService.GetListSum for one page, and binds the list and pager. It draws the
 * chart only while the chart control is visible. The list and report link buttons switch which of
 * the two controls is visible and then rebind, so those visibility flags decide the output.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extsignup;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.signup
{
    /// <summary>
    /// extsignupsum
    /// </summary>
    public partial class extsignupsum : BasePageV5
    {
        TB_ExtSignUpService TB_ExtSignUpService = new TB_ExtSignUpService();
        TB_ExtSignUp TB_ExtSignUp = new TB_ExtSignUp();

        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "管理员查看扩展报名汇总";
            // With an empty add URL, the lnkbadd case never redirects.
            pDefault.sAddUrl = "";
            pDefault.sTName = TB_ExtSignUp.GetType().Name;
            // The three Excel titles line up with the three columns SSUTID, iValueNumBack and
            // vCount.
            pDefault.sExcelTitle = "报名分类,数值合计,人数";
            pDefault.sExcelValue = "SSUTID,iValueNumBack,vCount";


            pDefault.sEditUrl = pDefault.sAddUrl;

            if (Page.IsPostBack)
            {
                return;
            }

            UsShowDefaultInfo();
            BindRepeater();
        }

        /// <summary>
        /// BindRepeater
        /// </summary>
        protected override void BindRepeater()
        {
            TB_ExtSignUp.sSUTID = UsToolsBadCharSQL(txtSUTID.Text.Trim());
            // The txtSUTName text is passed to GetListSum as sAdmingNote on the entity.
            TB_ExtSignUp.sAdmingNote = UsToolsBadCharSQL(txtSUTName.Text.Trim());

            Us.FrameWork.PaginationPage PageInfo = new Us.FrameWork.PaginationPage();
            PageInfo.iPageIndex = Pager.CurrentPageIndex;
            PageInfo.iPageSize = Pager.PageSize;

            SkySortInit(ref PageInfo);

            // GetListSum fills PageInfo by ref. A return of 0 means success; otherwise neither the
            // list nor the chart is touched.
            int i = TB_ExtSignUpService.GetListSum(TB_ExtSignUp, ref PageInfo);
            if (i == 0)
            {
                Pager.RecordCount = PageInfo.iRecordCount;
                rptInfo.DataSource = PageInfo.dt;
                rptInfo.DataBind();
                ViewState["sSQLExcel"] = PageInfo.sSQL;

                // The list is bound on every successful query, but when the chart is hidden the
                // method returns here and no chart is built.
                if (false == UsChart1.Visible)
                {
                    return;
                }

                UserInitChart1(PageInfo.dt);
            }
        }

        /// <summary>
        /// Wraps the same DataTable the repeater shows in a UsChartSet, with an empty title and
        /// three config names, and passes it to UsChart1.
        /// </summary>
        private void UserInitChart1(System.Data.DataTable dt)
        {
            UsChartSet UsChartSet = new UsChartSet();

            UsChartSet.dt = dt;
            UsChartSet.sTitle = "";
            UsChartSet.sConfigCName = "FrameWork_UsChartKeyFunc";
            UsChartSet.sConfigGroupName = "ChartCNGroup";
            UsChartSet.sConfigGroupEN = "ChartENGroup";

            UsChart1.UsCharts(UsChartSet);

        }

        /// <summary>
        /// btnSearch
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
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
        /// LnkBAMD_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            // The command is the sender's ID in lower case, matching LnkBList, LnkBReport and
            // LnkBExcel from the markup.
            LinkButton MyLnkB = (LinkButton)sender;
            string sCmd = MyLnkB.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;

            switch (sCmd)
            {
                case "lnkbadd":
                    if ("" != pDefault.sAddUrl)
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
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                // List mode shows rptInfo and hides the chart before rebinding, so BindRepeater
                // returns before any chart work.
                case "lnkblist":
                    rptInfo.Visible = true;
                    UsChart1.Visible = false;

                    BindRepeater();

                    break;
                // Report mode hides rptInfo and shows the chart before rebinding, so
                // UserInitChart1 draws the same page of data.
                case "lnkbreport":
                    rptInfo.Visible = false;
                    UsChart1.Visible = true;
                    
                    BindRepeater();

                    break;
            }
        }

        /// <summary>
        /// Pager_PageChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        /// <summary>
        /// UsDeleteList
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName,pDefault.sTInfo);
        }
        /// <summary>
        /// This overload only rebinds the list and chart with the current filters and page.
        /// </summary>
        protected void UsDeleteList(string sTName,string sLogInfo)
        {
            BindRepeater();
        }
    }
}
