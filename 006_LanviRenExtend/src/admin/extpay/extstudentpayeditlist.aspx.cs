/*
 * Filterable, paged list of student payments. Page_Load sets the titles, Excel columns and table
 * name, fills the department and term lists and binds the first page. BindRepeater copies every
 * filter control into a TB_ExtStudentPay entity, some of them into fields with unrelated names,
 * and passes it to GetList together with the paging state. Search, the pager and delete all rebind
 * through BindRepeater. Changing the department only refills the class list; the results change on
 * the next search.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.Entity;
using ICSharpCode.SharpZipLib.Zip;
using Wuqi.Webdiyer;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extpay
{
    public partial class extstudentpayeditlist : BasePageV5
    {
        #region 初始化
        /// <summary>
        /// 定义application
        /// </summary>
        Us.BLL.Extend.extpay.TB_ExtStudentPayService service = new Us.BLL.Extend.extpay.TB_ExtStudentPayService();

        Us.Entity.Extend.TB_ExtStudentPay entity = new Us.Entity.Extend.TB_ExtStudentPay();
        #endregion

        #region 页面加载及初始化信息
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "12";
            pDefault.sTInfo = "学生缴费";
            pDefault.sAddUrl = "b_base_student.aspx";
            // Excel titles and field names pair by position: the eleven titles match the eleven
            // fields.
            pDefault.sExcelTitle = "学期,年级,专业,班级,002姓名,学号,缴费状态,审批状态,审批人员,审批时间,计算规则";
            pDefault.sExcelValue = "sSkyTName,gradename,kindname,sSkyCName,sSPName,sSPPID,sSPState,sCheckState,sCheckBy,checSPDate,checkstate";
            pDefault.sTName = entity.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
            //页面初如化
            if (!Page.IsPostBack)
            {
                //用户信息
                UsShowDefaultInfo();
                UsToolsInitDepartmentInfo(drpSkyDID);
                //学年学期
                UsToolsInitTermInfoSelect(drpSkyTID);
                // The last department item is preselected, so the first list shows that
                // department.
                drpSkyDID.SelectedIndex = drpSkyDID.Items.Count - 1;
                drpSkyDID.Enabled = true;
                // Removes the second status option, so drpSPState must hold at least two items
                // before this runs.
                drpSPState.Items.RemoveAt(1);
                BindRepeater();
            }
        }
        #endregion

        #region 加载数据
        /// <summary>
        /// 绑定实体
        /// </summary>
        protected override void BindRepeater()
        {
            // The department is carried in iID and the class in sSkyCID.
            entity.iID = UsToolsBadCharSQL(drpSkyDID.SelectedItem.Value);
            entity.sSkyCID = UsToolsBadCharSQL(drpSkyCID.SelectedItem.Value);
            entity.sSkyTID = UsToolsBadCharSQL(drpSkyTID.SelectedItem.Value);
            // Reused entity fields: the user-name box goes into sCreateBy and the class-name box
            // into sIsDel.
            entity.sCreateBy = UsToolsBadCharSQL(txtUserName.Text.Trim());
            entity.sIsDel = UsToolsBadCharSQL(txtSkyCName.Text.Trim());
            entity.sSPState = drpSPState.SelectedItem.Value.ToString();
            entity.sSPName = UsToolsBadCharSQL(txtSPName.Text.Trim());
            // Users whose role ID is anything other than "3" get their own user ID in sUpdateBy,
            // which narrows the query to them.
            if (base.LoginUserInfo.sRoleID != "3")
            {
                entity.sUpdateBy = base.LoginUserInfo.sUserID;
            }
            // The begin date goes into dCreateDate and the end date into sSkyYID. Unparsable text
            // becomes empty, so that bound is dropped.
            entity.dCreateDate = UsToolsDateText(txtBeginDate.Text.Trim());
            entity.sSkyYID = UsToolsDateText(txtEndDate.Text.Trim());

            PaginationPage paging = new PaginationPage();
            paging.iPageIndex = this.Pager.CurrentPageIndex;
            paging.iPageSize = this.Pager.PageSize;
            base.SkySortInit(ref paging);

            // The list is bound only when GetList returns 0; on any other code the repeater keeps
            // its previous rows.
            int iRes = service.GetList(entity, ref paging);
            if (iRes == 0)
            {
                this.Pager.RecordCount = paging.iRecordCount;
                this.rptInfo.DataSource = paging.dt;
                this.rptInfo.DataBind();
                this.ViewState["sSQL"] = paging.sSQL;
            }
        }
        #endregion

        #region 列表事件
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When the base class reports that paging should reset, only the page index is set to
            // 1; otherwise the current page is rebound at once.
            if (base.UsIsMoveFirstPage())
            {
                this.Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        /// <summary>
        /// 添加、删除、导出共用事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton _this = (LinkButton)sender;
            // Lower-casing the sender ID lets LnkBAdd, LnkBDelete and LnkBExcel match the
            // lower-case cases.
            string strKey = _this.ID.ToLower();

            //记录选择页
            int iPageIndex = this.Pager.CurrentPageIndex;
            switch (strKey)
            {
                case "lnkbadd":
                    //添加
                    if (pDefault.sAddUrl != "")
                    {
                        // Add navigates away to sAddUrl, and the check skips the redirect when
                        // that URL is empty.
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;

                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    //删除                    
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }
        }
        #endregion

        #region 站内方法
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        /// <summary>
        /// 删除列表中选中的记录
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        /// <summary>
        /// 表名，内容
        /// </summary>
        /// <param name="sTName"></param>
        /// <param name="sLogInfo"></param>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The base method removes the rows selected in rptInfo and logs the removal. Rebinding
            // afterwards refreshes the visible page.
            base.UsDeleteList(FuncID.Web_Log_SetUp, sTName, sLogInfo, this.rptInfo);
            //重新绑定数据
            BindRepeater();
        }
        #endregion

        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The class list is refilled without rebinding, so the results update only on the next
            // search.
            UsToolsInitClassByDeptID(this.drpSkyCID, this.drpSkyDID.SelectedItem.Value);
        }

        /// <summary>
        /// 日期条件：仅接受可解析的日期，否则视为空
        /// </summary>
        private static string UsToolsDateText(string sValue)
        {
            DateTime dValue;
            // The original text is returned unchanged when it parses under the current culture.
            // Text such as "abc" returns "", and so does an empty box.
            return DateTime.TryParse(sValue, out dValue) ? sValue : "";
        }

    }
}
