/*
 * Lists work items for self-evaluation, filtered by search boxes, year and type dropdowns, and the
 * logged-in user, in a repeater paged by an AspNetPager. Page_Load sets the shared pDefault
 * settings on every request. On the first request it also fills the year and big-type dropdowns,
 * sets the default sort and binds. BindRepeater is the single route to the data: it copies the
 * filter controls into the ModelInstance field, asks TB_WorkService.GetList for one page, and
 * binds the result. Search, paging and delete all end by calling it. The four link buttons share
 * one click handler that dispatches on the button ID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.Entity;
using LanviRen;
using Us.BLL.work;
using Us.FrameWork;

namespace LanviRen.admin.work
{
    public class workpflist : BasePageV5
    {

        #region Instance

        /// <summary>
        /// Created with the page object, so each request gets its own service and model;
        /// BindRepeater reuses this one model for every bind in the request.
        /// </summary>
        TB_WorkService tBllInstance = new TB_WorkService();
        /// <summary>
        /// Holds the filter values BindRepeater writes before each query; its runtime type name
        /// also becomes pDefault.sTName for delete logging.
        /// </summary>
        TB_Work ModelInstance = new TB_Work();

        #endregion

        #region 控件
        protected HtmlForm Form1;
        protected DropDownList drpDateID;
        protected TextBox txtWorkID;
        protected TextBox txtWorkName;
        protected DropDownList drpBITypeID;
        protected DropDownList drpSITypeID;
        protected DropDownList drpWorkState;
        protected TextBox txtPUserName;
        protected TextBox txtPFUserName;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;
        #endregion

        #region 页面加载
        protected void Page_Load(object sender, System.EventArgs e)
        {        
            /*公共需要初始化的变量*/
            pDefault.sSize = "980px";
            // This label is reused as the log text passed by UsDeleteList and as the third
            // argument of UsExcelDataTable.
            pDefault.sTInfo = "自评";
            pDefault.sAddUrl = "workpfmanager.aspx";
            //导出设置定义
            pDefault.sExcelTitle = @"";
            pDefault.sExcelValue = @"";
            //记录日志实际操作的表名,一个实体只操作一个表的情况
            pDefault.sTName = ModelInstance.GetType().Name;
            //编辑链接是基于添加，修改用编辑的，则需要修改此处
            pDefault.sEditUrl = pDefault.sAddUrl;

            // The pDefault settings above run on postbacks too, because the redirect, delete and
            // export handlers read them; control filling and the first bind happen only on the
            // initial GET.
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();

               
                //初始化绑定年份
                UsToolsInitDate(drpDateID, true);
                //初始化绑定创新类型
                UsToolsInitInnovateTypeBig(drpBITypeID, true);

                // The sort column and direction go into ViewState before the first BindRepeater,
                // whose SkySortInit call fills pageModel; they persist across postbacks under the
                // entity key names.
                ViewState[entity.sortKeyID] = "dCreateDate";
                ViewState[entity.sortOrder] = "desc";
                BindRepeater();
            }

        }
        #endregion

        #region 重写函数BindRepeater
        protected override void BindRepeater()
        {
            // Text filters are trimmed and passed through UsToolsBadCharSQL; dropdowns supply
            // SelectedItem.Value, so each dropdown needs at least one item or SelectedItem is
            // null.
            ModelInstance.sWorkID = UsToolsBadCharSQL(txtWorkID.Text.Trim());
            ModelInstance.sWorkName = UsToolsBadCharSQL(txtWorkName.Text.Trim());
            ModelInstance.sBITypeID = drpBITypeID.SelectedItem.Value.ToString();
            ModelInstance.sSITypeID = drpSITypeID.SelectedItem.Value.ToString();
            ModelInstance.sWorkState = drpWorkState.SelectedItem.Value.ToString();
            ModelInstance.sPUserName = UsToolsBadCharSQL(txtPUserName.Text.Trim());
            ModelInstance.sPFUserName = UsToolsBadCharSQL(txtPFUserName.Text.Trim());
         
            //部门登录查看(除了数据服务中心),普通用户(项目负责)
            ModelInstance.sPUserID = LoginUserInfo.sUserID;
            // Both user fields take the logged-in user's ID on every bind, whatever is typed in
            // the name boxes, so GetList always receives the current user.
            ModelInstance.sPFUserID = LoginUserInfo.sUserID;
            ModelInstance.sDateID = drpDateID.SelectedItem.Value;
            // sIsDel is fixed to "0" for each query.
            ModelInstance.sIsDel = "0";

            // pageModel carries the pager's index and size in, and comes back through ref with the
            // record count, the page's DataTable and the SQL text.
            PaginationPage pageModel = new PaginationPage();
            pageModel.iPageIndex = Pager.CurrentPageIndex;
            pageModel.iPageSize = Pager.PageSize;
            SkySortInit(ref pageModel);       

            // Only a result of 0 rebinds; any other value leaves the repeater and pager showing
            // the previous page.
            int iResult = tBllInstance.GetList(ModelInstance, ref pageModel);
            if (iResult == 0)
            {
                //绑定导航
                Pager.RecordCount = pageModel.iRecordCount;
                rptInfo.DataSource = pageModel.dt;
                rptInfo.DataBind();
                ViewState["sPagerSql"] = pageModel.sSQL;
                // Runs after DataBind, on the items just bound, with "1" as its argument.
                UsGroupRowsRepeater(rptInfo, "1");
            }
        }
        #endregion

        #region 搜索
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            //点击查询时需要判断退回是从第几页开始
            //利用 hidCurrentPageIndex.Value 记录当前页
            //比较会第几页退回，存在的话，停留在退回的页面
            //不存在的话停留在第一页
            if (UsIsMoveFirstPage() == true)
            {
                // This branch only moves the pager to page 1 and does not call BindRepeater
                // itself.
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        #endregion

        #region SkyLnkBAMD_Click
        protected void SkyLnkBAMD_Click(object sender, System.EventArgs e)
        {
            // The cast assumes a LinkButton sender; IDs are lower-cased so "LnkBAdd" matches
            // "lnkbadd".
            LinkButton lBtn = (LinkButton)sender;
            string sBtnID = lBtn.ID.ToLower();
            int iTempCurrentPageIndex = Pager.CurrentPageIndex;
            switch (sBtnID)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        // Guarded so an empty add URL keeps the user on the list.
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
        #endregion

        #region Pager_PageChanged
        protected void Pager_PageChanged(object sender, System.EventArgs e)
        {
            BindRepeater();
        }
        #endregion

        #region UsDeleteList()
        protected void UsDeleteList()
        {
            // The overloads chain from the pDefault values to the base UsDeleteList with
            // FuncID.WorkMonthList and rptInfo.
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            //基础权限验证
            UsDeleteList(FuncID.WorkMonthList, sTName, sLogInfo, rptInfo);
            // Rebinds after deleting so the repeater and record count reflect the removed rows.
            BindRepeater();
        }
        #endregion

        #region drpBITypeID_SelectedIndexChanged
        protected void drpBITypeID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // drpSITypeID is filled only here, from the chosen big type's value, each time that
            // selection changes.
            UsToolsInitInnovateTypeSmall(drpSITypeID, drpBITypeID.SelectedItem.Value.ToString(), true);
        }
        #endregion
    }
}
