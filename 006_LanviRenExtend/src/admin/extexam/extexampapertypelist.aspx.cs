/*
 * Lists exam paper types in a paged, filterable repeater, with add, delete and Excel export
 * actions. Page_Load fills the pDefault settings on every request. On the first request it also
 * fills the type drop-down, copies the ID parameter into the paper number box and binds.
 * BindRepeater rebuilds the filter entity from the search controls on each call, so searching,
 * paging and deleting all rebind with the current filter values.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extexam;
using Us.Entity.Extend;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.Entity;

namespace LanviRen.Extend.admin.extexam
{
    public partial class extexampapertypelist : BasePageV5
    {
        TB_ExtExamPaperTypeService p_Service = new TB_ExtExamPaperTypeService();
        TB_ExtExamPaperType p_Entity = new TB_ExtExamPaperType();
        protected void Page_Load(object sender, EventArgs e) //Page_Load
        {
            // Request.Params also searches form fields, cookies and server variables, and the ??
            // turns a missing ID into an empty string, which leaves the paper filter open.
            string sID = HttpContext.Current.Request.Params["ID"] ?? "";
            pDefault.sSize = "--";
            pDefault.sTInfo = "试卷分类";
            // The ID is passed on so the manager page starts with the same paper number filled in.
            pDefault.sAddUrl = "extexampapertypemanager.aspx?ID=" + sID;
            pDefault.sExcelTitle = "试卷分类" + "|" + "分类编号"
                                + "|" + "试卷要求类型"
                                + "|" + "试卷名称"
                                + "|" + "试卷编号"
                                + "|" + "试卷描述"
                                + "|" + "试卷类型"
                                + "|" + "试题编号"
                                + "|" + "试题数量"
                                + "|" + "试题总分"
                                + "|" + "试题单分"
                                + "|" + "显示编号";
            // The leading '|' gives this string an empty first segment in line with the title's
            // first segment, so both split into 12 parts and, for example, the header 分类编号 sits in
            // the same position as sTID.
            pDefault.sExcelValue = "|" + "sTID"
                                + "|" + "sTTypeName"
                                + "|" + "sEPTName"
                                + "|" + "sEPID"
                                + "|" + "sEPTInfo"
                                + "|" + "sEPTypeName"
                                + "|" + "sEPTID"
                                + "|" + "sEPTCount"
                                + "|" + "sEPTSumScore"
                                + "|" + "sEPTScore"
                                + "|" + "sShowID";
            pDefault.sTName = p_Entity.GetType().Name;
            pDefault.sEditUrl = "extexampapertypelist.aspx?ID=";
            if (!Page.IsPostBack)
            {
                UsToolsInitExtExamType(drpTID, true);
                txtEPID.Text = sID;
                // With an ID the paper number box is locked, so every later search stays filtered
                // to that paper.
                if (!string.IsNullOrEmpty(sID))
                {
                    txtEPID.Enabled = false;
                }
                UsShowDefaultInfo();
                BindRepeater();

            }
        }
        protected override void BindRepeater()
        {
            // SelectedItem is null on an empty list, so both drop-downs must hold at least one
            // item here.
            p_Entity.sTID = drpTID.SelectedItem.Value.ToString();
            p_Entity.sEPTName = UsToolsBadCharSQL(txtEPTName.Text.Trim());
            p_Entity.sEPID = UsToolsBadCharSQL(txtEPID.Text.Trim());
            p_Entity.sEPTInfo = UsToolsBadCharSQL(txtEPTInfo.Text.Trim());
            p_Entity.sEPCType = drpEPCType.SelectedItem.Value.ToString();

            PaginationPage p_PagerPage = new PaginationPage();
            p_PagerPage.iPageIndex = Pager.CurrentPageIndex;
            p_PagerPage.iPageSize = Pager.PageSize;
            // Runs before GetList so whatever it sets on the pager object goes into the query.
            SkySortInit(ref p_PagerPage);
            int fResult = p_Service.GetList(p_Entity, ref p_PagerPage);
            // Only a result of 0 updates the pager count, the repeater and the stored SQL; any
            // other result leaves them as they were.
            if (fResult == 0)
            {
                Pager.RecordCount = p_PagerPage.iRecordCount;
                rptInfo.DataSource = p_PagerPage.dt;
                rptInfo.DataBind();
                ViewState["sExcelSQL"] = p_PagerPage.sSQL;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e) //搜索
        {
            // When this returns true only the page index is reset to 1, and no bind is made in
            // this branch.
            if (UsIsMoveFirstPage()) //页码问题处理
            {
                Pager.CurrentPageIndex = 1;
            }
            else //默认执行
            {
                BindRepeater();
            }
        }


        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton l_LnkBAMD = (LinkButton)sender;
            // The case is chosen from the clicked control's ID in lower case, for example
            // LnkBExcel becomes lnkbexcel.
            string sArg = l_LnkBAMD.ID.ToLower();
            int iCurPage = Pager.CurrentPageIndex;
            switch (sArg)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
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

                default:
                    break;
            }
        }
        protected void Pager_PageChanged(object sender, EventArgs e) //翻页
        {
            BindRepeater();
        }
        #region 删除方法
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Rebinding after the base delete drops the removed rows and refreshes the record
            // count.
            base.UsDeleteList(FuncGrant.FD_Delete, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
        #endregion
    }
}
