/*
 * Lists fee items in the admin area with filters, paging, add, delete and Excel export. Page_Load
 * fills the shared pDefault settings on every request, and on first load only it fills the
 * department and term dropdowns and binds the first page. BindRepeater copies the filter controls
 * into iModel, asks TB_ExtStudentPayService.GetList for one sorted page and binds it. Search, page
 * changes and deletes all end in BindRepeater, and the four link buttons share one handler that
 * switches on the clicked control's ID.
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
    /// 机构缴费情况系统 - 缴费商品列表
    /// </summary>
    public partial class extstudentpaylist : BasePageV5
    {
        private TB_ExtStudentPayService iProc = new TB_ExtStudentPayService();
        private TB_ExtStudentPay iModel = new TB_ExtStudentPay();

        protected void Page_Load(object sender, EventArgs e)
        {
            // These settings sit outside the IsPostBack check, so postback handlers such as the
            // Add redirect, delete and Excel export find them filled on every request.
            pDefault.sSize = "8,9,10"; //设置本页面的默认页码信息为
            pDefault.sTInfo = "缴费商品";
            pDefault.sAddUrl = "extstudentpaymanager.aspx";// 设置添加我的默认URL
            // The titles and field keys are comma lists of 12 entries each that line up one to
            // one, so adding or removing an export column means editing both strings.
            pDefault.sExcelTitle = "缴费商品ID,skyyid,学校ID,班级ID,学费总额,住宿费总额,操作人ID,操作人姓名,创建时间,是否删除,是否归档,状态";
            pDefault.sExcelValue = "iid,sskyyid,sskydid,sskycid,i学费总额,i住宿费总额,screateby,screateusername,dcreatedate,sisdel,sisarchiving,sstate";
            // The entity's runtime type name, here TB_ExtStudentPay, is the table name later
            // passed to the delete helper.
            pDefault.sTName = iModel.GetType().Name; // 当前的表名
            pDefault.sEditUrl = pDefault.sAddUrl;// 设置添加我的默认URL

            if (!this.Page.IsPostBack)
            {
                UsShowDefaultInfo();
                // The dropdowns are filled before BindRepeater because it reads their selected
                // values.
                UsToolsInitDepartmentInfo(drpSkyDID);
                UsToolsInitTermInfoSelect(drpSkyTID);
                BindRepeater();
            }
        }
        /// <summary>
        /// 重载实现
        /// </summary>
        protected override void BindRepeater()
        {
            // Every DropDownList read here needs at least one item: with none, SelectedItem is
            // null and .Value throws. Typed text is trimmed and passed through UsToolsBadCharSQL
            // before it becomes a filter.
            iModel.iID = UsToolsBadCharSQL(drpSkyDID.SelectedItem.Value);
            iModel.sSkyCID = UsToolsBadCharSQL(drpSkyCID.SelectedItem.Value);
            iModel.sSkyTID = UsToolsBadCharSQL(drpSkyTID.SelectedItem.Value);
            iModel.sCreateBy = UsToolsBadCharSQL(txtUserName.Text.Trim());
            iModel.sIsDel = UsToolsBadCharSQL(txtSkyCName.Text.Trim());
            iModel.sSPState = drpSPState.SelectedItem.Value.ToString();
            iModel.sSPName = UsToolsBadCharSQL(txtSPName.Text.Trim());
            iModel.dCreateDate = txtBeginDate.Text.Trim();
            iModel.sSkyYID = txtEndDate.Text.Trim();

            PaginationPage pPage = new PaginationPage();
            pPage.iPageIndex = Pager.CurrentPageIndex;
            pPage.iPageSize = Pager.PageSize;
            SkySortInit(ref pPage);

            // GetList fills pPage with the rows, the total count and the SQL text. The page binds
            // only when the result is 0; any other value leaves the repeater and pager as they
            // were.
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
            // When UsIsMoveFirstPage is true, only the pager index is reset to 1; this branch does
            // not call BindRepeater itself.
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
            // IDs such as LnkBAdd are lowercased so that they match the lowercase case labels.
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
            // After the shared helper deletes through rptInfo, the list is rebound so that it
            // reflects the deletion.
            UsDeleteList(FuncID.基本数据, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }

        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This only refills the class dropdown for the chosen department; the list is not
            // rebound until the next search or page change.
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }
    }
}
