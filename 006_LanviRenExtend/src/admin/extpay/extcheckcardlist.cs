/*
 * Serves an admin list page for check-card records. BindRepeater runs on first load and again on
 * search, paging and delete: it copies the filter controls into a TB_ExtCheckCard entity, asks
 * TB_ExtCheckCardService.GetList for one page of rows and binds them to the repeater. Page_Load
 * fills the shared pDefault settings on every request. The link-button handler reads those
 * settings to redirect to the manager page, delete rows or export to Excel. Each successful bind
 * also leaves its query text in ViewState.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.Entity;
using Us.Entity.Extend;
using Us.BLL.Extend.extpay;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.BLL;

namespace LanviRen.Extend.admin.extpay
{
    /// <summary>
    /// 功能描述:Extend.Job->extcheckcardlist
    /// 创建日期: 2016/1/25 08:21:39
    /// <summary>
    public class extcheckcardlist : BasePageV5
    {
        /// <summary>
        ///  实例化BLL层
        /// </summary>
        TB_ExtCheckCardService usBLL = new TB_ExtCheckCardService();
        /// <summary>
        ///  实例化Entity层
        /// </summary>
        TB_ExtCheckCard usEntity = new TB_ExtCheckCard();
        protected HtmlForm Form1;
        protected TextBox txtKeyID;
        protected DropDownList drpRoleID;
        protected TextBox txtUserID;
        protected TextBox txtEName;
        protected DropDownList drpEState;
        protected DropDownList drpEType;
        protected TextBox txtBeginDate;
        protected TextBox txtEndDate;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;
        /// <summary>
        /// 功能描述:加载事件
        /// 创建日期:2016/1/25 08:21:39
        /// 参数说明:
        ///          object sender        [输入参数.当前事件的发送者]
        ///          EventArgs e          [输入参数.当前事件状态]
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            #region [Page Load]
            // 当前页参数设置
            pDefault.sSize = Resources.Resource.C_tb_page_size;
            // These pDefault values are set before the IsPostBack check, so they also exist on
            // postbacks. The export and delete handlers read sExcelTitle, sExcelValue, sTInfo and
            // sTName there.
            pDefault.sTInfo = Resources.Resource.C_extend_job_tb_extcheckcard_list;
            pDefault.sAddUrl = Resources.Resource.job_url_tb_extcheckcard_manager;
            pDefault.sExcelTitle = Resources.Resource.job_excel_tb_extcheckcard;
            pDefault.sExcelValue = Resources.Resource.job_excel_value_tb_extcheckcard;
            // sTName is the entity's runtime class name, TB_ExtCheckCard, and the delete path
            // passes it on as the table name.
            pDefault.sTName = usEntity.GetType().Name;
            // Edit reuses the add URL, so one manager page handles both cases; that page tells
            // them apart by whether an id is supplied.
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                // Only the first GET binds here. Postbacks rebind from their own event handlers.
                UsShowDefaultInfo();
                BindRepeater();
            }
            #endregion
        }
        /// <summary>
        /// 功能描述:重载重绑,可按自己的特点再进行实现
        /// 创建日期:2016/1/25 08:21:39
        /// 参数说明:无
        /// </summary>
        protected override void BindRepeater()
        {
            #region [BindRepeater]
            // 初始化实体类变量.数据库中与实体类对应的属性.传参
            usEntity.sKeyID = UsToolsBadCharSQL(txtKeyID.Text.Trim());
            // Dropdown values are taken as they are, while free-text boxes pass through
            // UsToolsBadCharSQL. SelectedItem must be non-null, so each dropdown needs at least
            // one item.
            usEntity.sRoleID = drpRoleID.SelectedItem.Value.ToString();
            usEntity.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            usEntity.sEName = UsToolsBadCharSQL(txtEName.Text.Trim());
            usEntity.sEState = drpEState.SelectedItem.Value.ToString();
            usEntity.sEType = drpEType.SelectedItem.Value.ToString();
            // The entity's fields carry filters rather than a record: the begin date text goes
            // into dCreateDate and the end date text into iID.
            usEntity.dCreateDate = UsToolsBadCharSQL(txtBeginDate.Text.Trim());
            usEntity.iID = UsToolsBadCharSQL(txtEndDate.Text.Trim());
            // 分页设置
            PaginationPage usPage = new PaginationPage();
            // Page index and size come from the AspNetPager, so the query returns only the rows
            // for the page currently shown.
            usPage.iPageIndex = Pager.CurrentPageIndex;
            usPage.iPageSize = Pager.PageSize;
            // 表头排序初始化设置
            // 1.表头转换数据
            // 2.首次显示排序方式
            SkySortInit(ref usPage);
            // A return of 0 means success. Any other code leaves the repeater, the pager count and
            // the stored SQL from the previous successful bind untouched.
            int iMsgNo = usBLL.GetList(
                                             usEntity,
                                             ref usPage
                                             );
            // 是否有错误
            // 显示数据
            if (iMsgNo == 0)
            {
                // RecordCount is the total across all pages, from which the pager works out its
                // page links; e.g. 45 records with a page size of 20 give 3 pages.
                Pager.RecordCount = usPage.iRecordCount;
                rptInfo.DataSource = usPage.dt;
                rptInfo.DataBind();
                // excel需要的sql
                ViewState[Resources.Resource.C_NAME_excel_SQL] = usPage.sSQL;
            }
            #endregion
        }
        /// <summary>
        /// 功能描述:查询
        /// 创建日期:2016/1/25 08:21:39
        /// 参数说明:
        ///          object sender        [输入参数.当前事件的发送者]
        ///          EventArgs e          [输入参数.当前事件状态]
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            #region [btnSearch]
            // When UsIsMoveFirstPage is true, only the pager index is reset to 1 and this handler
            // binds nothing. Otherwise the list is rebound with the new filters at the current
            // page.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
            #endregion
        }
        /// <summary>
        /// 功能描述:增删改导
        /// 创建日期:2016/1/25 08:21:39
        /// 参数说明:
        ///          object sender        [输入参数.当前事件的发送者]
        ///          EventArgs e          [输入参数.当前事件状态]
        /// </summary>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            #region [增删改导]
            // One handler serves all four link buttons. The sender's ID is lowercased so that
            // "LnkBAdd" matches "lnkbadd"; any other ID falls through and does nothing.
            LinkButton lb = (LinkButton)sender;
            string eId = lb.ID.ToLower();
            int iCurrentPageIndex = Pager.CurrentPageIndex;
            switch (eId)
            {
                case "lnkbadd":
                    #region [增加]
                    if (pDefault.sAddUrl != "")
                    {
                        // An empty sAddUrl skips the redirect and the postback simply finishes.
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    #endregion
                    break;
                case "lnkbedit":
                    #region [修改]
                    #endregion
                    break;
                case "lnkbdelete":
                    #region [删除]
                    UsDeleteList();
                    #endregion
                    break;
                case "lnkbexcel":
                    #region [导出]
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    #endregion
                    break;
            }
            #endregion
        }
        /// <summary>
        /// 功能描述:事件_导航_页码改变
        /// 创建日期:2016/1/25 08:21:39
        /// 参数说明:
        ///          object sender        [输入参数.当前事件的发送者]
        ///          EventArgs e          [输入参数.当前事件状态]
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            #region [Pager_PageChanged]
            // AspNetPager has already updated CurrentPageIndex when this event fires, so the
            // rebind picks up the new page.
            BindRepeater();
            #endregion
        }
        /// <summary>
        /// 功能描述:删除_无特殊说明
        /// 创建日期:2016/1/25 08:21:39
        /// 参数说明:无
        /// </summary>
        protected void UsDeleteList()
        {
            #region [UsDeleteList]
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
            #endregion
        }
        /// <summary>
        /// 功能描述:删除_有特殊说明
        /// 创建日期:2016/1/25 08:21:39
        /// 参数说明:
        ///          string sTName        [输入参数.表名]
        ///          string sLogInfo      [输入参数.摘要记录]
        /// </summary>
        protected void UsDeleteList(
                                            string sTName,
                                            string sLogInfo
                                            )
        {
            #region [UsDeleteList]
            // Hands the repeater to the base five-argument UsDeleteList, with the same FuncID the
            // manager page logs under. The rebind that follows drops deleted rows from the list
            // and updates the pager count.
            UsDeleteList(
                               FuncID.students_on_post_manager,
                               sTName,
                               sLogInfo,
                               rptInfo,
                               true
                               );
            BindRepeater();
            #endregion
        }
    }
}
