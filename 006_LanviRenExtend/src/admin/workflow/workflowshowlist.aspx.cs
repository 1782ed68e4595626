/*
 * Admin list page for workflow definitions, filtered by ID, name, state, type and form name and
 * shown one page at a time in rptInfo. On first load both dropdowns are set to the empty value
 * before the first bind. Later searches, pager moves and link-button commands rebind through
 * BindRepeater. The pDefault settings are assigned before the postback check, so the add, delete
 * and Excel handlers can read them on every request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend.workflow;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.workflow
{
    public partial class workflowshowlist : BasePageV5
    {
        TB_WorkFlowService TB_WorkFlowService = new TB_WorkFlowService();
        TB_WorkFlow TB_WorkFlow = new TB_WorkFlow();

        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "A4横排";
            pDefault.sTInfo = "管理员访问工作流列表";
            pDefault.sAddUrl = "workflowmanager.aspx";

            // The two Excel titles line up with the two columns sFLowName and sFlowInfo.
            pDefault.sExcelTitle = "名称,简介";
            pDefault.sExcelValue = "sFLowName,sFlowInfo";

            pDefault.sTName = TB_WorkFlow.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

            if (Page.IsPostBack)
            {
                return;
            }

            // Both dropdowns are set to the empty value before BindRepeater reads them in the
            // first bind.
            UsToolsDrpSetDefaultValue(drpFlowState, "");
            UsToolsDrpSetDefaultValue(drpFlowType, "");
            UsShowDefaultInfo();
            BindRepeater();
        }

        /// <summary>
        /// BindRepeater
        /// </summary>
        protected override void BindRepeater()
        {
            // Text filters are trimmed and passed through UsToolsBadCharSQL, while the two
            // dropdown values are used as selected.
            TB_WorkFlow.sFlowID = UsToolsBadCharSQL(txtFlowID.Text.Trim());
            TB_WorkFlow.sFLowName = UsToolsBadCharSQL(txtFLowName.Text.Trim());
            TB_WorkFlow.sFlowState = drpFlowState.SelectedItem.Value.ToString();
            TB_WorkFlow.sFormName = UsToolsBadCharSQL(txtFormName.Text.Trim());
            TB_WorkFlow.sFlowType= drpFlowType.SelectedItem.Value.ToString();

            Us.FrameWork.PaginationPage PageInfo = new Us.FrameWork.PaginationPage();
            PageInfo.iPageIndex = Pager.CurrentPageIndex;
            PageInfo.iPageSize = Pager.PageSize;

            SkySortInit(ref PageInfo);

            // GetList fills PageInfo by ref. Only a return of 0 updates the pager count, the rows
            // and the stored SQL.
            int i = TB_WorkFlowService.GetList(TB_WorkFlow, ref PageInfo);
            if (i == 0)
            {
                Pager.RecordCount = PageInfo.iRecordCount;
                rptInfo.DataSource = PageInfo.dt;
                rptInfo.DataBind();
                ViewState["sSQLExcel"] = PageInfo.sSQL;
            }
        }

        /// <summary>
        /// btnSearch
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // If UsIsMoveFirstPage is true, only the pager index is reset to 1 here and
            // BindRepeater is not called.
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
            LinkButton MyLnkB = (LinkButton)sender;
            string sCmd = MyLnkB.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;

            // sCmd is the sender's ID in lower case, matching LnkBAdd, LnkBEdit, LnkBDelete and
            // LnkBExcel from the markup.
            switch (sCmd)
            {
                case "lnkbadd":
                    // Redirects to workflowmanager.aspx, the add URL set in Page_Load.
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
        protected void UsDeleteList(string sTName,string sLogInfo)
        {
            // Deletes through the base overload with FuncID.None and rptInfo, then rebinds with
            // the current filters and page.
            UsDeleteList(FuncID.None,sTName, sLogInfo, rptInfo);

            BindRepeater();
        }
    }
}
