/*
 * Admin list of book subscriptions, filtered by the text boxes and dropdowns below and shown one
 * page at a time in a repeater. Page_Load fills the shared pDefault settings on every request and
 * binds once on first load. Search, page changes and delete all rebind through BindRepeater. Add,
 * delete and Excel export go through one link-button handler that branches on the control ID.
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
    public class extbooksubscribelist : BasePageV5
    {
        TB_ExtBookSubscribeService subscribeService = new TB_ExtBookSubscribeService();
 	    TB_ExtBookSubscribe subscribeEntity = new TB_ExtBookSubscribe();
 	
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.TextBox txtBSID;
        protected global::System.Web.UI.WebControls.TextBox txtBSName;
        protected global::System.Web.UI.WebControls.DropDownList drpBSType;
        protected global::System.Web.UI.WebControls.TextBox txtSkyDID;
        protected global::System.Web.UI.WebControls.TextBox txtBSUser;
        protected global::System.Web.UI.WebControls.TextBox txtBSUserTel;
        protected global::System.Web.UI.WebControls.DropDownList drpBSState;
        protected global::System.Web.UI.WebControls.DropDownList drpWFState;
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
            // Assigned outside the IsPostBack check because each postback builds a new page, and
            // the add, delete and Excel branches of SkyLnkBAMD_Click read these values.
            pDefault.sSize = LangHelper.SkyLang("java.msg.218237");
            pDefault.sTInfo = LangHelper.SkyLang("java.msg.217308");
            pDefault.sAddUrl = LangHelper.SkyLang("java.msg.217320");
            pDefault.sExcelTitle = LangHelper.SkyLang("java.msg.217410");
            pDefault.sExcelValue = LangHelper.SkyLang("java.msg.213098");
            
            // The entity's type name, TB_ExtBookSubscribe, is what the delete helper later
            // receives as its sTName argument.
            pDefault.sTName = subscribeEntity.GetType().Name;
            // Edit URL and add URL are the same looked-up text here.
            pDefault.sEditUrl = pDefault.sAddUrl;

            if (!this.Page.IsPostBack)
            {
                UsShowDefaultInfo();

                BindRepeater();
            }
        }
        #endregion
        #region protected override void BindRepeater()
        protected override void BindRepeater()
        {
            subscribeEntity.sBSID = UsToolsBadCharSQL(txtBSID.Text.Trim());
            subscribeEntity.sBSName = UsToolsBadCharSQL(txtBSName.Text.Trim());
            // Dropdown values go into the query without UsToolsBadCharSQL, unlike the text
            // filters. Each of the three dropdowns needs at least one item, or SelectedItem is
            // null.
            subscribeEntity.sBSType = drpBSType.SelectedItem.Value.ToString();
            subscribeEntity.sSkyDID = UsToolsBadCharSQL(txtSkyDID.Text.Trim());
            subscribeEntity.sBSUser = UsToolsBadCharSQL(txtBSUser.Text.Trim());
            subscribeEntity.sBSUserTel = UsToolsBadCharSQL(txtBSUserTel.Text.Trim());
            subscribeEntity.sBSState = drpBSState.SelectedItem.Value.ToString();
            subscribeEntity.sWFState = drpWFState.SelectedItem.Value.ToString();

            PaginationPage paginationPage = new PaginationPage();
            // AspNetPager page indexes start at 1, so the first page requests index 1 with
            // PageSize rows.
            paginationPage.iPageIndex = Pager.CurrentPageIndex;
            paginationPage.iPageSize = Pager.PageSize;
            base.SkySortInit(ref paginationPage);
            int iResult = subscribeService.GetList(subscribeEntity, ref paginationPage);
            // Only a 0 result updates the pager count, the repeater and the saved SQL. On any
            // other result the previous page stays on screen.
            if (iResult == 0)
            {
                Pager.RecordCount = paginationPage.iRecordCount;
                rptInfo.DataSource = paginationPage.dt;
                rptInfo.DataBind();
                ViewState["SQL"] = paginationPage.sSQL;
            }
        }
        #endregion

        #region protected void btnSearch_Click(object sender, EventArgs e)
        protected void btnSearch_Click(object sender, EventArgs e)
        {

            // When UsIsMoveFirstPage returns true, the pager is moved back to page 1 and this
            // handler binds nothing itself. Otherwise the current page is reloaded with the new
            // filters.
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
            // The sender's ID is lower-cased, so LnkBAdd, LnkBDelete and LnkBExcel match the
            // lower-case cases below; any other ID does nothing.
            string sCmdtype = lnkbutton.ID.ToLower();

            int twoPageIndex = Pager.CurrentPageIndex;

            switch (sCmdtype)
            {
                case "lnkbadd":
                    // An empty sAddUrl makes the add button do nothing instead of redirecting to
                    // an empty URL.
                    if (pDefault.sAddUrl != "") Response.Redirect(pDefault.sAddUrl);
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    // Export takes the sExcelTitle and sExcelValue texts set in Page_Load, along
                    // with sTInfo.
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
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        #endregion
        #region protected void UsDeleteList()
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            UsDeleteList(FuncID.Delete, sTName, sLogInfo, rptInfo);
            // The list is rebound after deleting, so removed rows drop out of the repeater and the
            // pager count.
            BindRepeater();
        }
        #endregion
        #endregion

    }
}
