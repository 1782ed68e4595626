/*
 * Lists book stock-out records with search filters, paging, Excel export and batch delete.
 * Page_Load sets the page size, title, add and edit page, and the Excel column layout on every
 * request. On the first load it also takes an "isbn" request value into the ISBN filter and binds
 * the list. BindRepeater builds a filter entity from the search controls, queries one page into
 * rptInfo, and updates the pager. The search button, the pager and the link buttons all lead back
 * to BindRepeater or to a redirect.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.FrameWork;
using Us.FrameWork.WebTools;

namespace LanviRen.Extend.admin.extbook
{
    public partial class extbookoutlist : BasePageV5
    {
        Us.BLL.Extend.extbook.TB_ExtBookOutService tbService = new Us.BLL.Extend.extbook.TB_ExtBookOutService();
        Us.Entity.Extend.TB_ExtBookOut tbModel = new Us.Entity.Extend.TB_ExtBookOut();

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "32";
            pDefault.sTInfo = "EXT出库管理" ;
            pDefault.sAddUrl = "extbookoutmanager.aspx";
            // Titles and field names are pipe-separated and paired by position, 11 of each, so
            // adding a column means adding to both strings in the same place.
            pDefault.sExcelTitle = "序号|备课本包ID|备课本预约ID|用户ID|真实姓名|学号(或学工号)|出库日期/目的地|出库数量|出库单价|出库总价|备注";
            pDefault.sExcelValue = "row1|sBOID|sBSID|sUserID|sName|sSchoolCode|cOutDate/sLocation|sOutCount|sOutPrice|sOutALLPrice|sRemark";
            pDefault.sTName = tbModel.GetType().Name;        // 列表页面默认使用的数据实体名
            pDefault.sEditUrl = pDefault.sAddUrl;            // 列表页面默认编辑页面
            if (!Page.IsPostBack)
            {
                // Read only on the first load; after that the ISBN box keeps whatever the user
                // enters.
                txtISBN.Text = Request.Params["isbn"] ?? "";
                UsShowDefaultInfo();
                BindRepeater();
            }
        }

        protected override void BindRepeater()       //查询
        {
            // Each text filter is trimmed and passed through UsToolsBadCharSQL before it reaches
            // the query.
            tbModel.sBOID = UsToolsBadCharSQL(txtBOID.Text.Trim());
            tbModel.sBSID = UsToolsBadCharSQL(txtBSID.Text.Trim());
            tbModel.sISBN = UsToolsBadCharSQL(txtISBN.Text.Trim());
            tbModel.sBName = UsToolsBadCharSQL(txtBName.Text.Trim());
            // sOutState is fixed at "0", so only rows with that state are listed.
            tbModel.sOutState = "0";
            // Reads SelectedItem directly, so the drop-down needs at least one item.
            tbModel.sOutType = drpOutType.SelectedItem.Value ;

            PaginationPage mentity = new PaginationPage();
            mentity.iPageIndex = this.Pager.CurrentPageIndex;
            mentity.iPageSize = this.Pager.PageSize;
            SkySortInit(ref mentity);
            int iResult = tbService.GetList(tbModel, ref mentity);
            // A non-zero result leaves the repeater and pager showing their previous contents.
            if (iResult == 0)
            {
                Pager.RecordCount = mentity.iRecordCount;
                this.rptInfo.DataSource = mentity.dt;
                this.rptInfo.DataBind();
                // Keeps the SQL of the last query in ViewState.
                ViewState["sSQL"] = mentity.sSQL;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)   //查询按钮
        {
            // Either moves the pager to page 1 or rebinds at the current page; only one of the two
            // runs here.
            if (UsIsMoveFirstPage())
                this.Pager.CurrentPageIndex = 1;
            else
                BindRepeater();
        }
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lb = (LinkButton)sender;
            // Lower-casing the ID lets LnkBAdd, LnkBDelete and the others match the case labels.
            string sMethod = lb.ID.ToLower();
            int iSelectNum = this.Pager.CurrentPageIndex;

            switch (sMethod)
            {
                case "lnkbadd":
                    //新增
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                // The edit link does nothing in this handler.
                case "lnkbedit":
                    //修改
                    break;
                case "lnkbdelete":
                    //删除
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    //导出
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                default:
                    break;
            }
        }
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        protected void UsDeleteList()   // 批量删除操作
        {
            UsDeleteList(pDefault.sTName,pDefault.sTInfo);
        }

        /// <summary>
        /// Rebinds after the delete so the list no longer shows the removed rows.
        /// </summary>
        protected void UsDeleteList(string sTName, string sLogInfo)   // 批量删除操作
        {
            UsDeleteList(FuncID.EXT课程表, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
    }
}
