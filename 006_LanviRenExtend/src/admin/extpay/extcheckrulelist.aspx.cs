/*
 * Lists attendance rules in a paged, sortable repeater, with search by code, name, target role and
 * display order. Add and Excel export are also handled here, and delete goes through UsDeleteList.
 * Page_Load sets the pDefault configuration. On the first request it binds the list. Searching,
 * paging and deleting each end in a BindRepeater call that rebuilds the filter entity from the
 * controls.
 */
using System;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace LanviRen.Extend.admin.extpay
{
    /// <summary>
    /// 考勤规则(list)
    /// </summary>
    public class extcheckrulelist : BasePageV5
    {
        Us.BLL.Extend.extpay.TB_ExtCheckRuleService srv = new Us.BLL.Extend.extpay.TB_ExtCheckRuleService();
        Us.Entity.Extend.TB_ExtCheckRule Entity = new Us.Entity.Extend.TB_ExtCheckRule();

        protected HtmlForm Form1;
        protected TextBox txtCRID;
        protected TextBox txtCRName;
        protected DropDownList drpRoleID;
        protected TextBox txtShowID;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        #region 页面加载

        protected void Page_Load(object sender, EventArgs e)
        {
            // These settings are assigned before the IsPostBack test, so click handlers on
            // postbacks can read them too.
            pDefault.sSize = "6311206";
            pDefault.sTInfo = "考勤规则";
            pDefault.sAddUrl = "extcheckrulemanager.aspx";
            // Four titles pair by position with the four field names on the next line.
            pDefault.sExcelTitle = "规则编码|规则名称|适应对象|显示顺序";
            pDefault.sExcelValue = "CRID|CRName|RoleID|ShowID";
            pDefault.sTName = Entity.GetType().Name;
            // Editing uses the same manager page as adding. Which of the two happens is decided
            // there by the id parameter.
            pDefault.sEditUrl = pDefault.sAddUrl;

            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                this.BindRepeater();
            }
        }

        #endregion

        #region 绑定数据

        protected override void BindRepeater()
        {
            #region 查询数据

            // Filters are read from the controls on every bind, so changing page keeps whatever
            // the search boxes hold at that moment.
            Entity.sCRID = UsToolsBadCharSQL(txtCRID.Text.Trim());
            Entity.sCRName = UsToolsBadCharSQL(txtCRName.Text.Trim());
            Entity.sRoleID = drpRoleID.SelectedItem.Value.ToString();
            Entity.sShowID = UsToolsBadCharSQL(txtShowID.Text.Trim());
            Us.FrameWork.PaginationPage pageInfo = new Us.FrameWork.PaginationPage();
            pageInfo.iPageIndex = Pager.CurrentPageIndex;
            pageInfo.iPageSize = Pager.PageSize;

            // pageInfo is passed by reference and must reach GetList after SkySortInit has run.
            this.SkySortInit(ref pageInfo);

            int returnInt = srv.GetList(Entity, ref pageInfo);
            // Only a 0 return refreshes the repeater and the pager count. On failure the previous
            // display stays.
            if (returnInt == 0)
            {
                Pager.RecordCount = pageInfo.iRecordCount;
                this.rptInfo.DataSource = pageInfo.dt;
                this.rptInfo.DataBind();
                this.ViewState["sSQL"] = pageInfo.sSQL;
            }

            #endregion
        }

        #endregion

        #region 查询点击检查数据

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // The true branch only moves the pager back to page 1 and does not call BindRepeater
            // here.
            if (this.UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                this.BindRepeater();
            }
        }

        #endregion

        #region 添加修改删除导出 事件

        // 未知一般处理
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            // Dispatch uses the lowercase control ID. An ID not listed, such as lnkbedit, falls
            // through without action.
            LinkButton btn = (LinkButton)sender;
            string sBtnType = btn.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;

            switch (sBtnType)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        this.Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    this.UsDeleteList();
                    break;
                case "lnkbexcel":
                    this.UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }
        }

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            this.BindRepeater();
        }

        #endregion

        #region 删除

        /// <summary>
        /// 删除
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sTName">表名</param>
        /// <param name="sLogInfo">日志信息</param>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The list is rebound so the deleted rules disappear and the record count is updated.
            this.UsDeleteList(Us.FrameWork.FuncID._Null, sTName, sLogInfo, rptInfo);
            this.BindRepeater();
        }

        #endregion
    }
}
