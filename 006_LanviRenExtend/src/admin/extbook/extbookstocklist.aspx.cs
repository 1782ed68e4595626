/*
 * Shows a paged, sortable list of book stock records filtered by ISBN and a second text box, and
 * handles add, delete and Excel export from link buttons. Page_Load fills the shared pDefault
 * settings on every request, and on the first request shows the permission notice and binds the
 * list. BindRepeater is the only path that queries the service and fills the repeater and pager,
 * and search, paging and delete all end by calling it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extbook;
using Us.Entity.Extend;
using Us.FrameWork;
using Us.Entity;

namespace LanviRen.Extend.admin.extbook
{
    public partial class extbookstocklist : BasePageV5
    {
        /// <summary>
        /// Both fields are created with each request's page instance; entity is the filter object
        /// that BindRepeater overwrites before every query.
        /// </summary>
        TB_ExtBookStockService bll = new TB_ExtBookStockService();
        TB_ExtBookStock entity = new TB_ExtBookStock();
            
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // These values are set on every request, postbacks included, so SkyLnkBAMD_Click and
            // the delete path see them; all five take the same UserAuthority value here.
            pDefault.sSize = UserAuthority.sFuncNeadWrite;
            pDefault.sTInfo = UserAuthority.sFuncNeadWrite;
            pDefault.sAddUrl = UserAuthority.sFuncNeadWrite;
            pDefault.sExcelTitle = UserAuthority.sFuncNeadWrite;
            pDefault.sExcelValue = UserAuthority.sFuncNeadWrite;
            // The entity's type name is what UsDeleteList later passes on as the table name.
            pDefault.sTName = entity.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

            if (!Page.IsPostBack)
            {
                //提示是否有权限删除,修改,增加
                UsShowDefaultInfo();

                //加载函数
                BindRepeater();
            }
        }
        /// <summary>
        /// 绑定数据列表
        /// </summary>
        protected override void BindRepeater()
        {
            // The second search box fills sIsDel; both texts are trimmed and passed through
            // UsToolsBadCharSQL before reaching the query.
            entity.sISBN = UsToolsBadCharSQL(txtISBN.Text.Trim());
            entity.sIsDel = UsToolsBadCharSQL(txtCName.Text.Trim());

            PaginationPage pOut = new PaginationPage();
            pOut.iPageIndex = Pager.CurrentPageIndex;
            pOut.iPageSize = Pager.PageSize;
            SkySortInit(ref pOut);
            // A return of 0 counts as success; any other value leaves the repeater, pager and
            // stored SQL as they were.
            int i = bll.GetList(entity, ref pOut);
            if (i == 0)
            {
                Pager.RecordCount = pOut.iRecordCount;
                rptInfo.DataSource = pOut.dt;
                rptInfo.DataBind();
                this.ViewState["uszd"] = pOut.sSQL;
            }
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            //判断是否上移到第一页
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
        /// 批量处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton LnkTemp = (LinkButton)sender;
            // The switch matches the lower-cased control ID, so LnkBAdd arrives as lnkbadd;
            // lnkbedit and any unknown ID do nothing.
            string sQuest = LnkTemp.ID.ToLower();
            int PageIndex = Pager.CurrentPageIndex;
            switch (sQuest)
            {
                case "lnkbadd"://新增
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete"://删除
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 改变页码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        /// <summary>
        /// 删除处理
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        /// <summary>
        /// 删除处理
        /// </summary>
        /// <param name="sTName">表名</param>
        /// <param name="sLogInfo">日志信息</param>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Rebinding after the base delete makes the list and record count reflect the change
            // on the same postback.
            UsDeleteList(FuncID.extbook_pid, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
    }
}
