/*
 * Lists workflow activity steps in a paged repeater, filtered by flow id, form name, step id, step
 * name and role, with toolbar actions to add, delete and export to Excel. Page_Load sets the
 * shared pDefault values on every request and binds only on the first. BindRepeater copies the
 * five trimmed filter boxes into ent, asks entService for the current page, and rebinds only when
 * the service returns 0. Paging and deletes go back through BindRepeater, so the current filter
 * boxes apply to every rebind they cause.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.FrameWork;
using System.Web.Services;
using Us.Entity;
using Us.BLL;
using Us.BLL.Extend;
using Us.BLL.Extend.workflow;
using Us.Entity.Extend;
using Wuqi.Webdiyer;

namespace LanviRen.Extend.admin.workflow
{
    public class workflowactivitydetaillist : BasePageV5
    {
        /// <summary>
        /// ent serves as the search filter, and its class name, "TB_WorkFlowActivityDetail", is the
        /// table name used by delete.
        /// </summary>
        TB_WorkFlowActivityDetailService entService = new TB_WorkFlowActivityDetailService();
        TB_WorkFlowActivityDetail ent = new TB_WorkFlowActivityDetail();

        protected HtmlForm Form1;
        protected TextBox txtFlowID;
        protected TextBox txtFormName;
        protected TextBox txtFDetailID;
        protected TextBox txtFDetailName;
        protected TextBox txtRoleID;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected AspNetPager Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            // These settings are assigned on every request, postbacks included, so the toolbar
            // handlers can read them.
            pDefault.sSize = "10";

            pDefault.sTInfo = "审核步骤";
            pDefault.sAddUrl = "workflowactivitydetailmanager.aspx?type=Add";

            // Six titles and six field names in the same order, for example "步骤编码" with
            // sFDetailID. Change both strings together.
            pDefault.sExcelTitle = "主流程编码|流程名称|步骤编码|步骤名称|申请角色列表|Url地址";
            pDefault.sExcelValue = "sFlowID|sFormName|sFDetailID|sFDetailName|sRoleID|sFormAddr";

            pDefault.sTName = ent.GetType().Name;
            // Edit reuses the add URL, although the lnkbedit case does nothing.
            pDefault.sEditUrl = pDefault.sAddUrl;
            // Only the first request binds here; later requests rebind through the event handlers.
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                BindRepeater();
            }

        }
        protected override void BindRepeater()
        {
            // Each filter is trimmed and passed through UsToolsBadCharSQL. An empty box still sets
            // its property, using the result for "".
            ent.sFlowID = UsToolsBadCharSQL(txtFlowID.Text.Trim());
            ent.sFormName = UsToolsBadCharSQL(txtFormName.Text.Trim());
            ent.sFDetailID = UsToolsBadCharSQL(txtFDetailID.Text.Trim());
            ent.sFDetailName = UsToolsBadCharSQL(txtFDetailName.Text.Trim());
            ent.sRoleID = UsToolsBadCharSQL(txtRoleID.Text.Trim());
            
            PaginationPage pPage = new PaginationPage();
            // The pager's index and size choose the page, and SkySortInit then adds the sort
            // settings to pPage.
            pPage.iPageIndex = Pager.CurrentPageIndex;
            pPage.iPageSize = Pager.PageSize;
            SkySortInit(ref pPage);
            // GetList fills pPage by ref with the count, table and SQL. A non-zero return leaves
            // the repeater and pager showing their previous data.
            long l = entService.GetList(ent, ref pPage);
            if (l == 0)
            {
                Pager.RecordCount = pPage.iRecordCount;
                rptInfo.DataSource = pPage.dt;
                rptInfo.DataBind();
                // The query's SQL is kept in ViewState under a shared key so it survives to the
                // next postback.
                ViewState[SkyKeyVal.sSkyBindRepeaterSQL] = pPage.sSQL;

            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, only the pager index is reset to 1 and BindRepeater
            // isn't called here. Otherwise the list is rebound with the new filters at the current
            // page.
            if (this.UsIsMoveFirstPage()) { Pager.CurrentPageIndex = 1; }
            else
            {
                BindRepeater();
            }

        }
        /// <summary>
        /// Shared toolbar handler keyed on the lower-cased control ID. lnkbedit does nothing here,
        /// and an unknown ID is ignored.
        /// </summary>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            // Lower-casing lets "LnkBDelete" match "lnkbdelete". A sender that isn't a LinkButton
            // throws InvalidCastException.
            LinkButton lnk = (LinkButton)sender;//LinkButton
            String sTag = lnk.ID.ToLower();//修改\删除\添加
            int iCurrentPageIndex = Pager.CurrentPageIndex;
            switch (sTag)
            {
                case "lnkbadd":
                    // Redirects only when the add URL is non-empty, and Page_Load always sets it.
                    if (pDefault.sAddUrl != "") { Response.Redirect(pDefault.sAddUrl); }
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    this.UsDeleteList();
                    break;
                case "lnkbexcel":
                    // The export uses the six paired titles and fields, with sTInfo as its
                    // caption.
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }


        }

        /// <summary>
        /// Rebinds at the new page with whatever is currently in the five filter boxes.
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        /// <summary>
        /// Supplies the table name and log text that Page_Load placed in pDefault.
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The base class deletes using rptInfo and logs with sLogInfo. BindRepeater then
            // reloads the list so it reflects the delete.
            base.UsDeleteList(FuncID.NoLimit, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
    }
}
