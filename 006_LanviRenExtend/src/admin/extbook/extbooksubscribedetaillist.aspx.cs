/*
 * Lists book subscription detail rows in a filtered, paged repeater. Page_Load sets the shared
 * pDefault values on every request. On first load only, it also prefills the filters from the
 * Param, Param1 and Param2 request values and does the first bind. BindRepeater turns the filter
 * controls into a TB_ExtBookSubscribeDetail query, asks the service for one page and fills the
 * repeater and pager. Search, paging and delete all end by calling BindRepeater again, and the
 * link buttons share one click handler keyed on the sender's ID.
 */
using System;
using Us.Entity;


using Us.Entity.Extend;
using Us.BLL.Extend.extbook;



using System.Web.UI;
using System.Web.UI.WebControls;
using Us.FrameWork;
using Us.FrameWork.WebTools;


using Us.BLL;
using Wuqi.Webdiyer;
 
namespace LanviRen.Extend.admin.extbook
{
    public class extbooksubscribedetaillist : BasePageV5
    {
        /// <summary>
        /// A new page object is built for each request, so this service and the query entity start
        /// fresh each time; filter state is carried only by the controls and the pager.
        /// </summary>
        TB_ExtBookSubscribeDetailService detailService = new TB_ExtBookSubscribeDetailService();
 	    TB_ExtBookSubscribeDetail detailEntity = new TB_ExtBookSubscribeDetail();
 	
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.TextBox txtBSID;
        protected global::System.Web.UI.WebControls.TextBox txtISBN;
        protected global::System.Web.UI.WebControls.TextBox txtBName;
        protected global::System.Web.UI.WebControls.DropDownList drpSDDetail;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton LnkBAdd;
        protected global::System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected global::System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;

        #region protected void Page_Load(object sender, EventArgs e)
        protected void Page_Load(object sender, EventArgs e)
        {
            // These assignments sit outside the IsPostBack check because the click handlers read
            // sAddUrl, sExcelTitle, sExcelValue, sTInfo and sTName during postbacks.
            pDefault.sSize = LangHelper.SkyLang("java.msg.67782");
            pDefault.sTInfo = LangHelper.SkyLang("java.msg.211042");
            pDefault.sAddUrl = LangHelper.SkyLang("java.msg.217510");
            pDefault.sExcelTitle = LangHelper.SkyLang("java.msg.212502");
            pDefault.sExcelValue = LangHelper.SkyLang("java.msg.212590");
            
            pDefault.sTName = detailEntity.GetType().Name;
            // Copied before sAddUrl is overwritten below, so the edit URL keeps the plain
            // looked-up text while the add URL gains the Param suffix.
            pDefault.sEditUrl = pDefault.sAddUrl;

            string sidTemp = Request.Params["Param"] ?? "";

            // The looked-up text is used as a URL prefix. With Param=12 the add link ends in 12;
            // with no Param nothing is appended.
            pDefault.sAddUrl = LangHelper.SkyLang("java.msg.217612") + sidTemp;

            if (!this.Page.IsPostBack)
            {
                UsShowDefaultInfo();

                txtBSID.Text = sidTemp;
                txtISBN.Text = Request.Params["Param1"] ?? "";
                var drpParam = Request.Params["Param2"] ?? "";
                // An empty Param2 leaves the dropdown on its default item.
                if (!string.IsNullOrEmpty(drpParam))
                {
                    UsToolsDrpSetDefaultValue(drpSDDetail, drpParam);
                }

                BindRepeater();
            }
        }
        #endregion
        #region protected override void BindRepeater()
        protected override void BindRepeater()
        {
            // Free-text filters pass through UsToolsBadCharSQL, but the dropdown value is taken as
            // is. SelectedItem is null on an empty list, so drpSDDetail needs at least one item.
            detailEntity.sBSID = UsToolsBadCharSQL(txtBSID.Text.Trim());
            detailEntity.sISBN = UsToolsBadCharSQL(txtISBN.Text.Trim());
            detailEntity.sBName = UsToolsBadCharSQL(txtBName.Text.Trim());
            detailEntity.sSDDetail = drpSDDetail.SelectedItem.Value.ToString();

            PaginationPage paginationPage = new PaginationPage();
            paginationPage.iPageIndex = Pager.CurrentPageIndex;
            paginationPage.iPageSize = Pager.PageSize;
            // Passed by ref so the base page can change the request before the query runs.
            base.SkySortInit(ref paginationPage);
            int iResult = detailService.GetList(detailEntity, ref paginationPage);
            // A result of 0 is treated as success. Any other value leaves the repeater and pager
            // showing what they had before.
            if (iResult == 0)
            {
                Pager.RecordCount = paginationPage.iRecordCount;
                rptInfo.DataSource = paginationPage.dt;
                rptInfo.DataBind();
                // The SQL the service built is kept in ViewState so it survives into later
                // postbacks.
                ViewState["SQL"] = paginationPage.sSQL;
            }
        }
        #endregion

        #region protected void btnSearch_Click(object sender, EventArgs e)
        protected void btnSearch_Click(object sender, EventArgs e)
        {

            // When UsIsMoveFirstPage returns true, only the pager index goes back to 1 and no bind
            // runs here. Otherwise the current page is rebound with the new filters.
            if (this.UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        #endregion
        #region protected void SkyLnkBAMD_Click(object sender,EventArgs e)
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnkbutton = (LinkButton)sender;
            string sCmdtype = lnkbutton.ID.ToLower();

            int twoPageIndex = Pager.CurrentPageIndex;

            switch (sCmdtype)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "") Response.Redirect(pDefault.sAddUrl);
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
        #region protected void Pager_PageChanged(object sender, EventArgs e)
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            this.BindRepeater();
        }
        #endregion
        #region delete
        #region protected void UsDeleteList()
        protected void UsDeleteList()
        {
            // Passes the entity type name set in Page_Load, and sTInfo as the log text.
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        #endregion
        #region protected void UsDeleteList()
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            UsDeleteList(FuncID.Delete, sTName, sLogInfo, rptInfo);
            // Rebinding after the base delete keeps the rows and the record count in step with the
            // table.
            BindRepeater();
        }
        #endregion
        #endregion

    }
}
