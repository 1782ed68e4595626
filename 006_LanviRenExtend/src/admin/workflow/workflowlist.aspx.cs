/*
 * Lists TB_WorkFlow records with filters, paging, and add, delete and Excel actions. Page_Load
 * sets the pDefault settings on every request and binds data only on the first load. BindRepeater
 * builds a filter model from the search controls and hands GetList a PaginationPage holding the
 * pager position and sort. When GetList succeeds, the repeater and pager are bound from the
 * result. Search, page change and delete all end in BindRepeater.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Us.FrameWork;
using Us.BLL;
using Us.BLL.Extend;
using Us.BLL.Extend.workflow;
using Us.Entity.Extend;


namespace LanviRen.Extend.admin.workflow
{
    public partial class workflowlist : BasePageV5
    {
        TB_WorkFlowService workflowService = new TB_WorkFlowService();
        TB_WorkFlow workflowModel = new TB_WorkFlow();

        protected void Page_Load(object sender, EventArgs e)
        {
            // The page size is given as a string, here 10 rows.
            pDefault.sSize = "10";
            // *** 基本信息 ***
            pDefault.sTInfo = "流程设计";
            pDefault.sAddUrl = "workflowmanager.aspx?iState=Add";
            // Titles and field names are comma-separated and matched by position: three of each,
            // so "sFlowName" goes under the first title.
            pDefault.sExcelTitle = "密级名称,状态,创建日期";
            pDefault.sExcelValue = "sFlowName,sFlowState,dtCreate";

            // *** 用于系统处理 ***
            pDefault.sTName = workflowModel.GetType().Name;
            // Editing and adding use the same URL.
            pDefault.sEditUrl = pDefault.sAddUrl;


            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();

                BindRepeater();
            }
        }

       
        protected override void BindRepeater()
        {
            // Text filters go through UsToolsBadCharSQL before use. Dropdown values are passed as
            // they are.
            workflowModel.sFlowID = UsToolsBadCharSQL(txtFlowID.Text.Trim());
            workflowModel.sFLowName = UsToolsBadCharSQL(txtFLowName.Text.Trim());
            workflowModel.sFlowState = drpFlowState.SelectedItem.Value.ToString();
            workflowModel.sFormName = UsToolsBadCharSQL(txtFormName.Text.Trim());
            workflowModel.sFlowType = drpFlowType.SelectedItem.Value.ToString();

            PaginationPage clsPP = new PaginationPage();
            clsPP.iPageIndex = Pager.CurrentPageIndex;
            clsPP.iPageSize = Pager.PageSize;
            SkySortInit(ref clsPP);
            
            // GetList fills clsPP with the record count, a data table and the SQL it ran. A
            // nonzero result leaves the repeater and pager unchanged.
            int iResult = workflowService.GetList(workflowModel, ref clsPP);

            if (iResult == 0)
            {
                Pager.RecordCount = clsPP.iRecordCount;
                rptInfo.DataSource = clsPP.dt;
                rptInfo.DataBind();
                // Keeps the query text across postbacks.
                ViewState["sSQL"] = clsPP.sSQL;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // One branch resets the pager to page 1; the other rebinds the current page directly.
            if (UsIsMoveFirstPage())
                Pager.CurrentPageIndex = 1;
            else
                BindRepeater();
        }

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton objSender = (LinkButton)sender;

            // Dispatch uses the lowercased control ID, so "LnkBAdd" becomes "lnkbadd".
            string iActionState = objSender.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;

            switch (iActionState)
            {
                case "lnkbadd":
                    // Redirects only when an add URL is configured.
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;

                // Edit does nothing on this page.
                case "lnkbedit":
                    // *** 处理在编辑页面内 ***
                    break;

                case "lnkbdelete":
                    UsDeleteList();
                    break;

                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }
        }

       
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

       
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
       
        /// <summary>
        /// Deletes through the base overload with rptInfo, then rebinds so the list no longer shows
        /// the removed rows.
        /// </summary>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            UsDeleteList(0, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }


    }
}
