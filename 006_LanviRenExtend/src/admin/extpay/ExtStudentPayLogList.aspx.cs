/*
 * Lists fee-item detail records with text filters, a state dropdown, paging, add, delete and Excel
 * export. Page_Load sets the pDefault settings on every request and binds the first page only on
 * first load. BindRepeater copies the filters into iModel, asks TB_ExtStudentPayLogService.GetList
 * for one sorted page and binds it. Search, page changes and deletes all end in BindRepeater.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.BLL.Extend.extpay;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extpay
{
    /// <summary>
    /// 机构缴费情况系统 - 缴费商品详情列表
    /// </summary>
    public partial class extstudentpayloglist : BasePageV5
    {
        private TB_ExtStudentPayLogService iProc = new TB_ExtStudentPayLogService();
        private TB_ExtStudentPayLog iModel = new TB_ExtStudentPayLog();

        protected void Page_Load(object sender, EventArgs e)
        {
            // These values are set on postbacks too, because the delete, export and Add handlers
            // read them.
            pDefault.sSize = "8,9,10"; //设置本页面的默认页码信息为
            pDefault.sTInfo = "缴费商品详情";
            pDefault.sAddUrl = "extstudentpaylogmanager.aspx";// 设置添加我的默认URL
            // Nine titles pair one to one with nine field keys; changing one list without the
            // other misaligns the export.
            pDefault.sExcelTitle = "缴费商品详情ID,缴费商品ID,学生ID,班级ID,科目名称,缴费金额,缴费类型,缴费状态,备注";
            pDefault.sExcelValue = "iid,sspid,sskyyid,sskycid,skyname,f缴费金额,s缴费类型,sstate,spinfo";
            // The runtime type name, TB_ExtStudentPayLog, serves as the table name for deletes.
            pDefault.sTName = iModel.GetType().Name; // 当前的表名
            pDefault.sEditUrl = pDefault.sAddUrl;// 设置添加我的默认URL

            if (!this.Page.IsPostBack)
            {
                UsShowDefaultInfo();
                BindRepeater();
            }
        }
        /// <summary>
        /// 重载实现
        /// </summary>
        protected override void BindRepeater()
        {
            // Text filters are trimmed and passed through UsToolsBadCharSQL. drpSPState is read
            // directly, and it must hold an item, or SelectedItem is null and .Value throws.
            iModel.sSPID = UsToolsBadCharSQL(txtSPID.Text.Trim());
            iModel.sSkyYID = UsToolsBadCharSQL(txtSkyYID.Text.Trim());
            iModel.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            iModel.sRoleID = UsToolsBadCharSQL(txtRoleID.Text.Trim());
            iModel.sPLState = UsToolsBadCharSQL(txtPLState.Text.Trim());
            iModel.sSPState = drpSPState.SelectedItem.Value.ToString();
            PaginationPage pPage = new PaginationPage();
            pPage.iPageIndex = Pager.CurrentPageIndex;
            pPage.iPageSize = Pager.PageSize;
            SkySortInit(ref pPage);

            // Only a result of 0 rebinds the pager count, the rows and the stored SQL text; any
            // other value leaves the old page showing.
            int i = iProc.GetList(iModel, ref pPage);
            if (i == 0)
            {
                Pager.RecordCount = pPage.iRecordCount;
                rptInfo.DataSource = pPage.dt;
                rptInfo.DataBind();

                ViewState["sSQL"] = pPage.sSQL;
            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // This branch only resets the pager to page 1 and does not call BindRepeater itself.
            if (UsIsMoveFirstPage())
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
            LinkButton lb = (LinkButton)sender;
            // Lowercasing lets IDs like LnkBDelete match the case labels.
            string sID = lb.ID.ToLower();
            int iCurrentPageIndex = Pager.CurrentPageIndex;

            switch (sID)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                        Response.Redirect(pDefault.sAddUrl);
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
        /// <summary>
        /// 当点击分页控件的时候发生
        /// 重新绑定数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The list is rebound after the delete so that removed rows no longer show.
            UsDeleteList(FuncID.基本数据, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }

    }
}
