/*
 * Shows the time-slot rows of one attendance rule in a paged, sortable repeater, and handles
 * search, add, delete and Excel export. Page_Load fills the shared pDefault settings. On the first
 * request it then binds the list. Search, paging and delete all end in BindRepeater. The CRID from
 * the query string goes into the search box and into the add link, so
 * extcheckruledetailmanager.aspx opens tied to the same rule.
 */
using System;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace LanviRen.Extend.admin.extpay
{
    /// <summary>
    /// 考勤规则-时间段设置(list)
    /// </summary>
    public class extcheckruledetaillist : BasePageV5
    {
        Us.BLL.Extend.extpay.TB_ExtCheckRuleDetailService srv = new Us.BLL.Extend.extpay.TB_ExtCheckRuleDetailService();
        Us.Entity.Extend.TB_ExtCheckRuleDetail Entity = new Us.Entity.Extend.TB_ExtCheckRuleDetail();

        protected HtmlForm Form1;
        protected TextBox txtCRID;
        protected DropDownList drpWeekID;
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
            // These settings are assigned on every request, postbacks included, because
            // SkyLnkBAMD_Click and UsDeleteList read pDefault after Page_Load has run.
            pDefault.sSize = "6815086";
            pDefault.sTInfo = "考勤规则-时间段设置";
            // A missing CRID becomes an empty string. The add URL is then
            // extcheckruledetailmanager.aspx?CRID= with no value. With ?CRID=R1 the add URL
            // becomes extcheckruledetailmanager.aspx?CRID=R1.
            string sUrlParam = Request.Params["CRID"] ?? "";
            pDefault.sAddUrl = "extcheckruledetailmanager.aspx?CRID=" + sUrlParam;
            // The title list and the value list each hold ten pipe-separated entries. A column
            // added to one needs its partner at the same position in the other.
            pDefault.sExcelTitle = "规则编码|周序号|上班打卡是否启用|上班时间1|上班时间2|上班迟到|下班打卡是否启用|下班最早打卡|下班时间1|下班时间2";
            pDefault.sExcelValue = "CRID|WeekID|InTimeEnable|InTimeS|InTimeE|InTimeC|OutTimeEnable|OutTimeZ|OutTimeS|OutTimeE";
            pDefault.sTName = Entity.GetType().Name;
            pDefault.sEditUrl = "extcheckruledetailmanager.aspx";

            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                if (!string.IsNullOrEmpty(sUrlParam))
                {
                    txtCRID.Text = sUrlParam;
                }
                this.BindRepeater();
            }
        }

        #endregion

        #region 绑定数据

        protected override void BindRepeater()
        {
            #region 查询数据

            Entity.sCRID = UsToolsBadCharSQL(txtCRID.Text.Trim());
            Entity.sWeekID = UsToolsBadCharSQL(drpWeekID.SelectedItem.Value);
            Us.FrameWork.PaginationPage pageInfo = new Us.FrameWork.PaginationPage();
            pageInfo.iPageIndex = Pager.CurrentPageIndex;
            pageInfo.iPageSize = Pager.PageSize;

            // SkySortInit takes pageInfo by reference, so it runs after the index and size are set
            // and before GetList reads them.
            this.SkySortInit(ref pageInfo);

            int returnInt = srv.GetList(Entity, ref pageInfo);
            // The list is bound only when GetList returns 0. On any other value the repeater, the
            // pager count and the stored SQL stay as they were.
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
            // When UsIsMoveFirstPage is true, this method only resets the index to 1 and binds
            // nothing itself. Otherwise the current page is rebound with the new filters.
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
            // The cast throws if this handler is wired to anything other than a LinkButton. IDs
            // are compared in lowercase, so LnkBDelete matches lnkbdelete.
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
            // Rebinding after the delete makes the repeater and the pager count match the rows
            // that remain.
            this.UsDeleteList(Us.FrameWork.FuncID._Null, sTName, sLogInfo, rptInfo);
            this.BindRepeater();
        }

        #endregion
    }
}
