/*
 * Lists attendance cloud sync log entries in a paged, sortable repeater. The entries can be
 * filtered by sync type, sent data, received data and returned message. Add, delete and Excel
 * export are handled here too. Page_Load sets the shared pDefault values. On the first request it
 * binds the list. Searching, paging and deleting all end in BindRepeater, which builds the filters
 * from the current control values.
 */
using System;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace LanviRen.Extend.admin.extpay
{
    /// <summary>
    /// 考勤云端同步日志(list)
    /// </summary>
    public class extchecksyncloglist : BasePageV5
    {
        Us.BLL.Extend.extpay.TB_ExtCheckSyncLogService srv = new Us.BLL.Extend.extpay.TB_ExtCheckSyncLogService();
        Us.Entity.Extend.TB_ExtCheckSyncLog Entity = new Us.Entity.Extend.TB_ExtCheckSyncLog();

        protected HtmlForm Form1;
        protected DropDownList drpSyncType;
        protected TextBox txtSData;
        protected TextBox txtRData;
        protected TextBox txtSReturn;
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
            // These values are assigned on every request, because SkyLnkBAMD_Click and
            // UsDeleteList read pDefault on postbacks.
            pDefault.sSize = "6817612";
            pDefault.sTInfo = "考勤云端同步日志";
            pDefault.sAddUrl = "extchecksynclogmanager.aspx";
            // The export has five columns matched by position to the field names below. AddTime is
            // exported but has no search filter on this page.
            pDefault.sExcelTitle = "同步类型|发送数据|接收数据|返回信息|添加时间";
            pDefault.sExcelValue = "SyncType|SData|RData|SReturn|AddTime";
            pDefault.sTName = Entity.GetType().Name;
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

            // The sync type comes straight from the selected dropdown item. The three text filters
            // are trimmed and passed through UsToolsBadCharSQL.
            Entity.sSyncType = drpSyncType.SelectedItem.Value.ToString();
            Entity.sSData = UsToolsBadCharSQL(txtSData.Text.Trim());
            Entity.sRData = UsToolsBadCharSQL(txtRData.Text.Trim());
            Entity.sSReturn = UsToolsBadCharSQL(txtSReturn.Text.Trim());
            Us.FrameWork.PaginationPage pageInfo = new Us.FrameWork.PaginationPage();
            pageInfo.iPageIndex = Pager.CurrentPageIndex;
            pageInfo.iPageSize = Pager.PageSize;

            // SkySortInit gets pageInfo by reference after the page index and size are set, and
            // before GetList reads it.
            this.SkySortInit(ref pageInfo);

            int returnInt = srv.GetList(Entity, ref pageInfo);
            // A return value of 0 is the only case in which rows, the record count and the SQL
            // text are taken from pageInfo.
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
            // When UsIsMoveFirstPage is true, this handler only sets the pager to page 1. In the
            // other case it rebinds the current page directly.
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
            // The sender must be a LinkButton or the cast throws. Its ID is lowercased before
            // matching the case labels.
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
            // A rebind follows the delete so the repeater and the pager count show the remaining
            // log rows.
            this.UsDeleteList(Us.FrameWork.FuncID._Null, sTName, sLogInfo, rptInfo);
            this.BindRepeater();
        }

        #endregion
    }
}
