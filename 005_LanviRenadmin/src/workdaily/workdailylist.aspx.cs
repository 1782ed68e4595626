/*
 * Lists only the logged-in user's work daily records, with the same filters, paging, month
 * grouping and Excel export as workdailyalllist. Page_Load rebuilds pDefault on each request and
 * fills the dropdowns and first page only on the initial load. Search, paging, deletion and
 * big-type changes all return to BindRepeater through the shared ent. It differs from that page in
 * scoping rows by sCreateBy, adding a query string to the add link and overriding UsDeleteEnd with
 * no action.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.Entity;
using Us.FrameWork;

namespace LanviRen.admin.workdaily
{
    public partial class workdailylist : BasePageV5
    {     
        /* 
         * 定义
        */
        private Us.BLL.work.TB_WorkDailyService ser = new Us.BLL.work.TB_WorkDailyService();
        /// <summary>
        /// Rewritten by each BindRepeater call; its type name also serves as the table name for
        /// deletion.
        /// </summary>
        private Us.Entity.TB_WorkDaily ent = new Us.Entity.TB_WorkDaily();

        #region 页面加载
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "small";
            pDefault.sTInfo = "工作日报列表";
            pDefault.sAddUrl = "workdailymanager.aspx";
            pDefault.sExcelTitle = "编号|月份|工作名称|目标分类|价值分类|阶段状态|阶段编号|阶段申请人|专员审核人及通过日期|项目管理人审核人及通过日期|创建日期|评级平台|评价指标体系";
            pDefault.sExcelValue = "iID|sDateID|sWorkName|sITypeName|sBITypeName|sPStepName|sEvalStatus|sPUserName|sPFInfo|sFinfo|dCreateDate|sEvalAddr|sEvalInfo";
            pDefault.sTName = ent.GetType().Name;
            // sEditUrl is copied before the suffix is appended. As a result, edit opens
            // workdailymanager.aspx while add opens
            // workdailymanager.aspx?worktype=straightworkflow; swapping the two lines would give
            // both the query string.
            pDefault.sEditUrl = pDefault.sAddUrl;
            // sAddUrl is reassigned from scratch earlier in every Page_Load, so the suffix is
            // added once per request rather than piling up.
            pDefault.sAddUrl += "?worktype=straightworkflow";

            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsToolsInitDate(drpDateID, true);
                UsToolsInitInnovateTypeBig(drpBITypeID, true);
                // Runs last because it reads SelectedItem.Value from the dropdowns filled just
                // above.
                BindRepeater();
            }
        }
        #endregion

        #region 填充列表
        /// <summary>
        /// 填充列表
        /// </summary>
        protected override void BindRepeater()
        {
            ent.sWorkID = base.UsToolsBadCharSQL(txtWorkID.Text.Trim());
            ent.sWorkName = base.UsToolsBadCharSQL(txtWorkName.Text.Trim());
            ent.sBITypeID = drpBITypeID.SelectedItem.Value.ToString();
            ent.sSITypeID = drpSITypeID.SelectedItem.Value.ToString();
            ent.sWorkState = drpWorkState.SelectedItem.Value.ToString();
            ent.sPUserName = base.UsToolsBadCharSQL(txtPUserName.Text.Trim());
            ent.sPFUserName = base.UsToolsBadCharSQL(txtPFUserName.Text.Trim());
            ent.sDateID = drpDateID.SelectedItem.Value;
            // Scopes the list to the current user by sCreateBy, where workdailyalllist sends a
            // UsGetKPDeptAndUserIDStr result in sIsDel instead.
            ent.sCreateBy = LoginUserInfo.sUserID;
            ent.dCreateDate = txtBeginDate.Text.Trim();
            ent.dUpdateDate = txtEndDate.Text.Trim();
            ent.sEvalAddr = base.UsToolsBadCharSQL(txtDeptID.Text.Trim());
            // Text filters go through UsToolsBadCharSQL, and the dates travel in dCreateDate and
            // dUpdateDate as typed.
            ent.sEvalInfo = base.UsToolsBadCharSQL(txtPostID.Text.Trim());

            PaginationPage page = new PaginationPage();
            page.iPageIndex = Pager.CurrentPageIndex;
            page.iPageSize = Pager.PageSize;
            SkySortInit(ref page);

            // GetList fills page with the count, DataTable and SQL; the caller only trusts these
            // when the result is zero.
            int iRes = ser.GetList(ent, ref page);
            // On a nonzero result nothing is rebound and the pager count is unchanged.
            if (iRes == 0)
            {
                Pager.RecordCount = page.iRecordCount;
                rptInfo.DataSource = page.dt;
                rptInfo.DataBind();
                ViewState["sSQL"] = page.sSQL;

                // Must follow DataBind, since it groups the bound rows by sDateID.
                UsGroupRowsRepeater(rptInfo, "sDateID");
            }
        }
        #endregion

        #region 查询
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // The first branch only moves the pager to page 1 without binding here; the second
            // rebinds the current page.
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

        #region 底部按钮
        /// <summary>
        /// 底部按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton obj = (LinkButton)sender;
            // Lowercasing lets LnkBAdd, LnkBDelete and LnkBExcel match their cases.
            string sID = obj.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;

            switch (sID)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        // Opens the add URL including the worktype query string.
                        Response.Redirect(pDefault.sAddUrl);
                    }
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
        #endregion

        #region 分页控件触发事件
        /// <summary>
        /// 分页控件触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        #endregion

        #region 删除列表
        /// <summary>
        /// 删除列表
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        /// <summary>
        /// 删除列表
        /// </summary>
        /// <param name="sTName">表名</param>
        /// <param name="sLogInfo">日志信息</param>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            UsDeleteList(FuncID.workdailylist, sTName, sLogInfo, rptInfo);
            // Rebinding after the base deletion removes the deleted rows from the list.
            BindRepeater();
        }

        #endregion 
        protected void drpBITypeID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills the small-type filter for the chosen big type.
            UsToolsInitInnovateTypeSmall(drpSITypeID, drpBITypeID.SelectedItem.Value, true);
        }
        #region 删除后维护
        /// <summary>
        /// 删除后维护
        /// </summary>
        public override void UsDeleteEnd(string sID)
        {
        }
        #endregion
    }
}
