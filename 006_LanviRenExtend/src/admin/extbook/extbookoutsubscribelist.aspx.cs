/*
 * Lists outbound book records in a paged admin grid, filtered by student number, ISBN, book name,
 * state and detail status. Page_Load fills the shared pDefault settings on every request, because
 * the add redirect, Excel export and delete paths read them on postbacks too. BindRepeater is the
 * one rebinding point. Search, page changes and deletes all end in it; it copies the filter
 * controls into SkyModel, asks the service for one page and binds those rows to the repeater.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Us.Entity.Extend;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Wuqi.Webdiyer;

namespace LanviRen.Extend.admin.extbook
{
    public partial class extbookoutsubscribelist 
        : BasePageV5
    {
        /// <summary>
        /// One service and one filter model per page instance. BindRepeater overwrites each of the
        /// five filter fields on SkyModel before every query, so no filter from an earlier bind
        /// survives.
        /// </summary>
        Us.BLL.Extend.extbook.TB_ExtBookOutService SkyService = new Us.BLL.Extend.extbook.TB_ExtBookOutService();
        Us.Entity.Extend.TB_ExtBookOut SkyModel = new Us.Entity.Extend.TB_ExtBookOut();
        /// <summary>
        /// 数据初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "POP.Size";
            pDefault.sTInfo = "students book info";
            pDefault.sAddUrl = "extbookoutsubscribemanager.aspx";
            // Excel headers and entity field names are pipe-separated lists matched by position:
            // the first header labels sBSID and the fifth labels sSDDetailText.
            pDefault.sExcelTitle = "学号|书籍ISBN|书籍名称|状态|订单详情";
            pDefault.sExcelValue = "sBSID|sISBN|sBName|sIsDelText|sSDDetailText";
            pDefault.sTName = SkyModel.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                // Only the first load prefills the ISBN box from the bsIsSDID parameter; on
                // postbacks the box keeps what the user typed.
                txtISBN.Text = Request.Params["bsIsSDID"] ?? "";
                UsShowDefaultInfo();
                BindRepeater();
            }
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        protected override  void BindRepeater()
        {
            //条件
            SkyModel.sBSID = UsToolsBadCharSQL(txtBSID.Text.Trim());
            // Text filters are trimmed and passed through UsToolsBadCharSQL; the dropdown values
            // below are taken as they are.
            SkyModel.sISBN = UsToolsBadCharSQL(txtISBN.Text.Trim());
            SkyModel.sBName = UsToolsBadCharSQL(txtBName.Text.Trim());
            SkyModel.sIsDel = drpBSState.SelectedItem.Value;
            SkyModel.sSDDetail = drpSDDetail.SelectedItem.Value;
            //创建一个 系统分页类
            PaginationPage PPSky = new PaginationPage()
            {
                //设置当前页索引为分页控件的CurrentPageIndex属性
                iPageIndex = Pager.CurrentPageIndex,
                //设置页面大小为分页控件的PageSize属性
                iPageSize = Pager.PageSize
            };
            // SkySortInit gets the paging object by ref before the query, so whatever sort it sets
            // goes along with the page request.
            SkySortInit(ref PPSky);
            //根据条件查询
            int SkyResult = SkyService.GetListOut(SkyModel, ref PPSky);
            // A non-zero result leaves the repeater, record count and stored SQL as they were
            // after the last successful bind.
            if (SkyResult == 0)
            {
                //指定PagerControl的记录集数量
                Pager.RecordCount = PPSky.iRecordCount;
                //绑定数据
                rptInfo.DataSource = PPSky.dt;
                rptInfo.DataBind();
                //保存Sql语句
                ViewState["Sky_Sql"] = PPSky.sSQL;
            }            
        }

        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            //判断是否 要 移到第一页
            if (UsIsMoveFirstPage())
            {
                //是否是首页
                Pager.CurrentPageIndex = 1;
                // When the search should restart at page one, this branch only resets the pager
                // index and returns without calling BindRepeater itself.
                return;
            }
            else
            {
                BindRepeater();
            }
        }

        /// <summary>
        /// 添加 修改 删除 按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnkB = (LinkButton)sender;
            // Dispatch is by lower-cased control ID, so LnkBAdd matches "lnkbadd"; the edit case
            // does nothing.
            string lnkBId = lnkB.ID.ToLower();
            int PageLoad = Pager.CurrentPageIndex;
            switch (lnkBId)
            {
                case "lnkbadd":
                    // An empty add URL makes the add button do nothing instead of redirecting.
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
                    UsExcelDataTable(pDefault.sExcelTitle,pDefault.sExcelValue, pDefault.sTInfo); break;
            }
        }

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        /// <summary>
        /// 删除 数据
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The table name is the entity type name set in Page_Load, TB_ExtBookOut; the grid is
            // rebound afterwards so deleted rows leave the current page.
            base.UsDeleteList(Us.FrameWork.FuncID.Books, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
    }
}
