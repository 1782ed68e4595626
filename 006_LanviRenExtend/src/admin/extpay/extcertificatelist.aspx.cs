/*
 * Lists certificate records in a paged, filterable repeater and runs add, delete and Excel export
 * from one shared link handler. Page_Load sets the pDefault settings on every request. On the
 * first request only, it also presets the filters from the sUserID and sUserK0 query values before
 * the first bind. BindRepeater copies the filter controls into cTB_ExtCertificate and gets one
 * page from GetList; on a zero result it binds the rows and keeps the SQL in ViewState. Paging and
 * delete rebind through BindRepeater, and search does too unless UsIsMoveFirstPage sends it to
 * page 1 instead.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Us.Entity;
using Us.Entity.Extend;
using Us.BLL.Extend;
using System.Timers;
using Us.FrameWork;
using Us.BLL.Extend.extpay;

namespace LanviRen.Extend.admin.extpay
{
    /// <summary>
    /// 证书列表
    /// </summary>
    public class extcertificatelist : BasePageV5
    {
        #region 定义
        TB_ExtCertificateService cTB_ExtCertificateService = new TB_ExtCertificateService();
        TB_ExtCertificate cTB_ExtCertificate = new TB_ExtCertificate();
        #endregion

        #region 控件
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.TextBox txtCID;
        protected System.Web.UI.WebControls.TextBox txtCName;
        protected System.Web.UI.WebControls.DropDownList drpCerType;
        protected System.Web.UI.WebControls.DropDownList drpCerUser;
        protected System.Web.UI.WebControls.TextBox txtUserID;
        protected System.Web.UI.WebControls.DropDownList drpCerGrade;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.LinkButton LnkBAdd;
        protected System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected System.Web.UI.WebControls.Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;
        #endregion

        #region 继承
        /// <summary>
        /// 窗口初始化
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 参数
            pDefault.sSize = "120";
            pDefault.sTInfo = "证书";
            // The base URL ends in '?', so the user parameters appended below form its query
            // string.
            pDefault.sAddUrl = "extcertificatemanager.aspx?";
            // Caret-separated export header whose 11 titles line up by position with the 11 field
            // names in sExcelValue; both go together to UsExcelDataTable, so a new column must be
            // added to both lists at the same position.
            pDefault.sExcelTitle = "机构编码^学员编码^学员姓名^报名方式^证书类型^证书编码^证书名称^证书颁发时间^取证地点^证书说明^相关附件";
            pDefault.sExcelValue = "sSkyDID^sUserID^sRealName^sSignWay^sCerType^sCID^sCName^dCTime^sCAddr^sCInfo^sCPath";
            // Yields "TB_ExtCertificate", the table name that UsDeleteList passes on.
            pDefault.sTName = cTB_ExtCertificate.GetType().Name;
            // Copied before the user parameters are appended below, so sEditUrl keeps the bare
            // "extcertificatemanager.aspx?" and only sAddUrl carries sUserID, sUserName and
            // sUserK0.
            pDefault.sEditUrl = pDefault.sAddUrl;
            #endregion

            string sUserID = Request.Params["sUserID"] ?? "";
            string sUserName = Request.Params["sUserName"] ?? "";
            string sUserK0 = Request.Params["sUserK0"] ?? "";
            // On every load, as the add link posts back: for example, sUserID=12, no name and
            // sUserK0=3 give "extcertificatemanager.aspx?sUserID=12&sUserName=&sUserK0=3".
            pDefault.sAddUrl = pDefault.sAddUrl + "sUserID=" + sUserID + "&sUserName=" + sUserName + "&sUserK0=" + sUserK0;
            if (!Page.IsPostBack)
            {
                // The filters must be set before BindRepeater, which reads them: sUserK0
                // preselects the certificate holder dropdown and sUserID fills the user ID box.
                UsToolsDrpSetDefaultValue(drpCerUser, sUserK0);

                txtUserID.Text = sUserID;
               
                UsShowDefaultInfo();
                BindRepeater();
            }
        }
        /// <summary>
        /// 绑定显示
        /// </summary>
        protected override void BindRepeater()
        {
            #region 条件
            // Typed text goes through UsToolsBadCharSQL, while the three dropdown values are
            // copied as they are; SelectedItem is null on a dropdown with no items, so each list
            // needs an entry or this method throws.
            cTB_ExtCertificate.sCID = UsToolsBadCharSQL(txtCID.Text.Trim());
            cTB_ExtCertificate.sCName = UsToolsBadCharSQL(txtCName.Text.Trim());
            cTB_ExtCertificate.sCerUser = drpCerUser.SelectedItem.Value.ToString();
            cTB_ExtCertificate.sCerType = drpCerType.SelectedItem.Value.ToString();
            cTB_ExtCertificate.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            cTB_ExtCertificate.sCerGrade = drpCerGrade.SelectedItem.Value.ToString();
            #endregion

            PaginationPage cPaginationPage = new PaginationPage(); // 分页
            cPaginationPage.iPageIndex = Pager.CurrentPageIndex;
            cPaginationPage.iPageSize = Pager.PageSize;
            // SkySortInit gets the pagination by ref after index and size are set, so any sort it
            // applies goes into the GetList call.
            SkySortInit(ref cPaginationPage);
            int iFlag = cTB_ExtCertificateService.GetList(cTB_ExtCertificate, ref cPaginationPage);
            // Only a zero result updates the pager, repeater and saved SQL; any other value leaves
            // all three as they were.
            if (iFlag == 0)
            {
                Pager.RecordCount = cPaginationPage.iRecordCount;
                rptInfo.DataSource = cPaginationPage.dt;
                rptInfo.DataBind();
                ViewState["sSQL"] = cPaginationPage.sSQL; // 保存SQL,刪除時有用
            }
        }
        #endregion

        #region 用户事件
        /// <summary>
        /// 查询事件
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            #region  if 查询条件检查 if
            // When UsIsMoveFirstPage returns true, this handler only moves the pager back to page
            // 1 and does not call BindRepeater itself.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1; // 显示时为首页
            }
            else
            {
                #region 初始化
                BindRepeater();
                #endregion
            }
            #endregion
        }
        /// <summary>
        /// 功能分离处理
        /// </summary>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            // The case is chosen from the sender's ID in lower case, so LnkBDelete gives
            // "lnkbdelete"; an ID that matches no case does nothing.
            LinkButton cLinkButton = ((LinkButton)sender);
            string sCommandName = cLinkButton.ID.ToLower();
            int iCurrentPageIndex = Pager.CurrentPageIndex;
            switch (sCommandName)
            {
                case "lnkbadd":
                    #region 添加
                    // Holds the query-string URL that Page_Load rebuilt on this same postback.
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl); // 转向编辑窗体
                    }
                    break;
                #endregion
                case "lnkbedit":
                    #region 修改
                    // 用户自定义功能
                    break;
                #endregion
                case "lnkbdelete":
                    #region 删除
                    UsDeleteList();
                    break;
                #endregion
                case "lnkbexcel":
                    #region Excel
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                #endregion
            }
        }
        /// <summary>
        /// 分页事件
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            #region 初始化
            // Rebinds with the pager's new index and whatever the filter boxes hold now.
            BindRepeater();
            #endregion
        }
        #endregion

        #region 定义函数
        /// <summary>
        /// 删除记录
        /// </summary>
        protected void UsDeleteList()
        {
            #region 记录删除
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
            #endregion
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            #region 删除记录
            // The base overload gets the function ID, table name, log label and rptInfo;
            // BindRepeater runs after it returns, so the list is reloaded.
            UsDeleteList(FuncID.WebFunc_View, sTName, sLogInfo, this.rptInfo);
            #endregion

            #region 初始化
            BindRepeater();
            #endregion
        }
        #endregion
    }
}
