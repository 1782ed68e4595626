/*
 * Lists refund records with filters, paging, delete and Excel export, relying on helpers from
 * BasePageV5. On first load it fills the department and term lists and selects the last department
 * entry. It also copies an optional query-string value into txtRID, so the first bind is already
 * filtered by it. On every bind, each filter control is copied into a fresh refund entity, which
 * GetList turns into one page of rows.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.BLL.Extend;
using Us.FrameWork;
using Us.Entity.Extend;
using Us.FrameWork.WebTools;

namespace LanviRen.Extend.admin.extpay
{
    /// <summary>
    /// 缴费人员表页面处理类
    /// </summary>
    public partial class extstudentpayrefundlist : BasePageV5
    {
        //声明缴费人员表业务类
        Us.BLL.Extend.extpay.TB_ExtStudentPayRefundService TB_ExtStudentPayRefundService;
        //声明实体类
        TB_ExtStudentPayRefund TB_ExtStudentPayRefundEntity;

        /// <summary>
        /// 初始化
        /// </summary>
        public extstudentpayrefundlist()
            : base()
        {
            // The service and entity are recreated on every request; filters are re-read from the
            // controls on each bind.
            TB_ExtStudentPayRefundService = new Us.BLL.Extend.extpay.TB_ExtStudentPayRefundService();
            TB_ExtStudentPayRefundEntity = new TB_ExtStudentPayRefund();
        }

        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 赋值默认值
            // Set on every request because the export and delete handlers read pDefault on
            // postbacks; the edit URL has its own resource string.
            pDefault.sSize = this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_1");
            pDefault.sTInfo = this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_31");
            pDefault.sAddUrl = this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_32");
            pDefault.sExcelTitle = this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_33");
            pDefault.sExcelValue = this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_34");
            pDefault.sTName = TB_ExtStudentPayRefundEntity.GetType().Name;
            pDefault.sEditUrl = this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_35");
            #endregion
            if (!Page.IsPostBack)
            {
                #region 赋值默认值

                UsShowDefaultInfo();

                #endregion

                #region 部门班级专业学期初始化

                UsToolsInitDepartmentInfo(drpSkyDID);
                UsToolsInitTermInfoSelect(drpSkyTID);

                //默认选择班级列表全选
                drpSkyDID.SelectedIndex = drpSkyDID.Items.Count - 1;
                drpSkyDID.Enabled = true;
                #endregion

                //自动查询
                string sRID = Request.QueryString[this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_36")] ?? "";
                if (!string.IsNullOrEmpty(sRID))
                {
                    txtRID.Text = sRID;
                }

                BindRepeater();
            }
        }
        #endregion
        #region 绑定数据
        /// <summary>
        /// 绑定数据
        /// </summary>
        protected override void BindRepeater()
        {
            // Every filter is copied from the controls on each bind, so paging and searching
            // always use what is currently shown.
            TB_ExtStudentPayRefundEntity.sSkyTID = drpSkyTID.SelectedItem.Value;
            TB_ExtStudentPayRefundEntity.sSkyDID = drpSkyDID.SelectedItem.Value;
            TB_ExtStudentPayRefundEntity.sSkyCID = drpSkyCID.SelectedItem.Value;

            TB_ExtStudentPayRefundEntity.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());

            TB_ExtStudentPayRefundEntity.sCreateBy = UsToolsBadCharSQL(txtUserName.Text.Trim());

            TB_ExtStudentPayRefundEntity.sRefundType = drpRefundType.SelectedItem.Value.ToString();
            // The begin date goes into dCreateDate and the end date into iID; GetList decides how
            // these two fields form the date range.
            TB_ExtStudentPayRefundEntity.dCreateDate = txtBeginDate.Text.Trim();
            TB_ExtStudentPayRefundEntity.iID = txtEndDate.Text.Trim();
            TB_ExtStudentPayRefundEntity.sRID = txtRID.Text.Trim();

            PaginationPage pgpPage = new PaginationPage();
            pgpPage.iPageIndex = Pager.CurrentPageIndex;
            // The pager's configured page size is used as it is.
            pgpPage.iPageSize = Pager.PageSize;
            SkySortInit(ref pgpPage);

            // Only a return code of 0 binds; otherwise the previous rows remain shown.
            int sr = TB_ExtStudentPayRefundService.GetList(TB_ExtStudentPayRefundEntity, ref pgpPage);
            if (sr == 0)
            {
                Pager.RecordCount = pgpPage.iRecordCount;
                rptInfo.DataSource = pgpPage.dt;
                rptInfo.DataBind();
                ViewState[this.GetResourceStr("~\\resource\\af\\1723_file\\af25.aspx.cs_10")] = pgpPage.sSQL;
            }
        }
        #endregion
        #region 查询
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage returns true, this method only resets the pager to page 1 and
            // does not bind itself.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        #endregion
        #region 导出成excel
        /// <summary>
        /// 导出成excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            // One handler serves all link buttons and picks the action from the lower-cased
            // control ID.
            LinkButton x = (LinkButton)sender;
            string name = x.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;

            if (name == this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_2"))
            {
                if (pDefault.sAddUrl != "")
                {
                    Response.Redirect(pDefault.sAddUrl);
                }
            }
            else if (name == this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_3"))
            {
                UsDeleteList();
            }
            else if (name == this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_4"))
            {
                // Exports with the title and value keys and table description set in Page_Load.
                UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
            }
        }
        #endregion
        #region 分页事件
        /// <summary>
        /// 分页事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        #endregion
        #region 删除项
        /// <summary>
        /// 删除项
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        #endregion
        #region 删除项
        /// <summary>
        /// 删除项
        /// </summary>
        /// <param name="sTName">表名</param>
        /// <param name="sLogInfo">日志信息</param>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The base delete acts on the checked rows of rptInfo; the rebind then refreshes the
            // list.
            UsDeleteList(FuncID.none, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
        #endregion
        #region 部门改变
        /// <summary>
        /// 部门改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the class list for the chosen department.
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }
        #endregion
    }
}
