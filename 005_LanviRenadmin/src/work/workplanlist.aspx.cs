/*
 * Lists work plans filtered by year, plan type, user ID text and a name box, in a repeater paged
 * by an AspNetPager. Page_Load sets the pDefault settings on every request and, on the first
 * request, fills the year dropdown and binds. BindRepeater copies the filters into ModelInstance,
 * requests one page from TB_WorkPlanService.GetList and binds the result. Search, paging and
 * delete end in it. The link buttons share one handler keyed on the lower-cased button ID.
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
    public class workplanlist : BasePageV5
    {
        #region Instance
        /// <summary>
        /// Created per page object; BindRepeater reuses the single model for each query in the
        /// request.
        /// </summary>
        TB_WorkPlanService tBllInstance = new TB_WorkPlanService();
        TB_WorkPlan ModelInstance = new TB_WorkPlan();
        #endregion

        #region 控件
        protected HtmlForm Form1;
        protected DropDownList drpDateID;
        protected TextBox txtUserID;
        protected TextBox txtDeptName;
        protected DropDownList drpWPType;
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
            // These run on postbacks as well, since the link and delete handlers read pDefault.
            pDefault.sSize = "980px";
            pDefault.sTInfo = "工作计划";
            pDefault.sAddUrl = "workplanmanager.aspx";
            //导出设置定义
            pDefault.sExcelTitle = @"";
            pDefault.sExcelValue = @"";
            //记录日志实际操作的表名,一个实体只操作一个表的情况
            pDefault.sTName = ModelInstance.GetType().Name;
            //编辑链接是基于添加，修改用编辑的，则需要修改此处
            pDefault.sEditUrl = pDefault.sAddUrl;

            // Only the year dropdown is filled here; no default sort is written to ViewState
            // before the first bind.
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                //初始化绑定年份
                UsToolsInitDate(drpDateID, true);
                BindRepeater();
            }        
        }
        #endregion

        #region 重写函数BindRepeater
        protected override void BindRepeater()
        {
            // Each dropdown needs a selected item; the text of txtDeptName is stored in sUserName.
            ModelInstance.sDateID = drpDateID.SelectedItem.Value.ToString();
            ModelInstance.sWPType = drpWPType.SelectedItem.Value.ToString();
            ModelInstance.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            ModelInstance.sUserName = UsToolsBadCharSQL(txtDeptName.Text.Trim());

            // Page index and size go in; record count, DataTable and SQL come back through ref.
            PaginationPage pageModel = new PaginationPage();
            pageModel.iPageIndex = Pager.CurrentPageIndex;
            pageModel.iPageSize = Pager.PageSize;
            SkySortInit(ref pageModel);

            // A result other than 0 leaves the previous page displayed.
            int iResult = tBllInstance.GetList(ModelInstance, ref pageModel);
            if (iResult == 0)
            {
                //绑定导航
                Pager.RecordCount = pageModel.iRecordCount;
                rptInfo.DataSource = pageModel.dt;
                rptInfo.DataBind();
                // The page's SQL is kept in ViewState under "sPagerSql" after each successful
                // bind.
                ViewState["sPagerSql"] = pageModel.sSQL;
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
                // Only the pager moves here; BindRepeater is not called in this branch.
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
            // The cast requires a LinkButton sender; lower-casing lets "LnkBDelete" match
            // "lnkbdelete".
            LinkButton lBtn = (LinkButton)sender;
            string sBtnID = lBtn.ID.ToLower();
            int iTempCurrentPageIndex = Pager.CurrentPageIndex;
            switch (sBtnID)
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
                    // Delete ends with a rebind in the overload below.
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
            // Rebinds with whatever the filter controls hold now, even if Search was not pressed.
            BindRepeater();
        }
        #endregion

        #region UsDeleteList()  
        protected void UsDeleteList()
        {
            // Passes the table name and the label, which serves as log text, to the overload.
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            //基础权限验证
            UsDeleteList(FuncID.WorkPlanList, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
        #endregion
    }
}
