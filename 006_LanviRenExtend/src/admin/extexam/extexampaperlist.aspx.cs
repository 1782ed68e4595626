/*
 * Lists extExam papers in a paged repeater filtered by ID, name, author, type and category, and
 * handles add, delete and Excel export from the same page. Page_Load sets the pDefault settings
 * that the add redirect, the delete and the export read, then binds the first page on the initial
 * request. BindRepeater builds the filter entity and a page query from the pager. The search
 * button, page changes and deletes all rebind through it.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.FrameWork;
using Us.Entity.Extend;
using Us.BLL.Extend.extexam;

namespace  LanviRen.Extend.admin.extexam
{
    public class extexampaperlist : BasePageV5
    {
        TB_ExtExamPaperService otbExtExamPaperService = new TB_ExtExamPaperService();
        TB_ExtExamPaper otbExtExamPaper = new TB_ExtExamPaper();

        protected HtmlForm Form1;
        protected TextBox txtEPID;
        protected TextBox txtEPName;
        protected TextBox txtEPAuthor;
        protected DropDownList drpEPType;
        protected DropDownList drpEPCType;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;


        protected void Page_Load(object sender, EventArgs e)
        { 
            pDefault.sSize = "800px";
            pDefault.sTInfo = "extExam试卷";
            pDefault.sAddUrl = "extexampapermanager.aspx";
            // sExcelTitle and sExcelValue are comma lists that pair by position, with 16 entries
            // each; for example, the third title 试卷名称 heads the sEPName column.
            pDefault.sExcelTitle = "ID,试卷编码,试卷名称,试卷来源,试卷分数,试卷配置,试卷考试时间,合格分数,抽题方式,试卷说明,试卷类型,试卷分类,试卷标签,试卷作者,试卷创建部门,试卷创建时间";
            pDefault.sExcelValue = "iID,sEPID,sEPName,sEPSource,sEPAllScore,sEPStructure,sEPTime,sEPPassScore,sEPGetType,sEPRemark,sEPType,sEPCType,sEPTag,sEPAuthor,sEPADID,sEPADDate";
            // The entity's class name, TB_ExtExamPaper, is what the delete call receives as
            // sTName.
            pDefault.sTName = otbExtExamPaper.GetType().Name;

            // Edits open the same page as adds.
            pDefault.sEditUrl = pDefault.sAddUrl; 

            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                this.BindRepeater();
            }
        }
        protected override void BindRepeater()
        {
            // Text filters are trimmed and passed through UsToolsBadCharSQL, while the dropdown
            // values are used as they are.
            otbExtExamPaper.sEPID =this.UsToolsBadCharSQL(this.txtEPID.Text.Trim());
            otbExtExamPaper.sEPName = this.UsToolsBadCharSQL(this.txtEPName.Text.Trim());
            otbExtExamPaper.sEPAuthor =this.UsToolsBadCharSQL(this.txtEPAuthor.Text.Trim());
            otbExtExamPaper.sEPType = this.drpEPType.SelectedItem.Value.ToString();
            otbExtExamPaper.sEPCType = this.drpEPCType.SelectedItem.Value.ToString();
            var pageQuery = new PaginationPage();
            pageQuery.iPageIndex = Pager.CurrentPageIndex;
            pageQuery.iPageSize = Pager.PageSize;
            // SkySortInit takes the query by ref before GetList fills in the record count, table
            // and SQL.
            this.SkySortInit(ref pageQuery);
            int rt = otbExtExamPaperService.GetList(otbExtExamPaper, ref pageQuery);
            // For GetList, 0 means success, as for the add and update results on the edit
            // pages. On any other value, the repeater and pager keep their previous contents.
            if (rt == 0)
            {
                this.Pager.RecordCount = pageQuery.iRecordCount;
                rptInfo.DataSource = pageQuery.dt;
                rptInfo.DataBind();
                // The SQL behind the shown page is kept in ViewState after each successful bind.
                this.ViewState["SkySql"] = pageQuery.sSQL;
            }

        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, only the pager index is reset to 1 here; otherwise
            // the current page is rebound with the new filters.
            if (this.UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1; 
            }
            else
            {
                BindRepeater();
            }
        }
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton sAMTemp = (LinkButton)sender;
            // The handler is shared by the link buttons and dispatches on the lowercased control
            // ID, so LnkBDelete matches "lnkbdelete".
            string suMethod = sAMTemp.ID.ToLower();
            int iPindex = Pager.CurrentPageIndex;
            switch (suMethod)
            {
                case "lnkbadd":
                    // The redirect happens only when an add page is configured.
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl); 
                    }
                    break;
                // The edit case takes no action on this page.
                case "lnkbedit":

                    break;
                case "lnkbdelete":
                    this.UsDeleteList();
                    break;
                case "lnkbexcel":
                    // The export uses the paired title and field lists set in Page_Load.
                    this.UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }

        }
        protected void Pager_PageChanged(object sender, System.EventArgs e)
        {
            BindRepeater();
        }
        protected void UsDeleteList()
        {
            this.UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The repeater is handed to the base delete, which logs under FuncID.EditClick;
            // rebinding afterwards refreshes the shown list.
            this.UsDeleteList(FuncID.EditClick, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }

    }
}
