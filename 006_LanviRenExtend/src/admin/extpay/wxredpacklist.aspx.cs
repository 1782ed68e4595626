/*
 * Lists TB_WXRedPack records in a paged repeater, filtered by user, state, rule, type, agent,
 * title, sequence number, a data text and begin and end date texts. Page_Load sets pDefault on
 * every request and binds once on first load. BindRepeater copies the filter controls into
 * mEntity, asks mDal.GetList for the current page, binds rptInfo and Pager, and keeps the query
 * SQL in ViewState. Search, paging and delete all rebind through BindRepeater, and the link
 * handler adds, deletes or exports to Excel.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.BLL.Extend.extpay;
using Us.Entity.Extend;
using Us.FrameWork;


/// <summary>
/// wxredpacklist class file
/// </summary>
namespace LanviRen.Extend.admin.extpay
{
    /// <summary>
    /// wxredpacklist
    /// </summary>
    public partial class wxredpacklist : BasePageV5
    {
        #region Var Memory Init
        //@Memory & Declare Var Area    声明变量区

        //Default Obj Init 
        private TB_WXRedPackService mDal = new TB_WXRedPackService();
        /// <summary>
        /// mEntity is reused as the filter object, and BindRepeater overwrites each filter field on
        /// every call.
        /// </summary>
        private TB_WXRedPack mEntity = new TB_WXRedPack();

        #endregion

        //Default View Code Area
        #region Default View Code Area

        /// <summary>
        /// Page_Load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Runs on postbacks too, because the delete and Excel handlers read pDefault after a
            // postback.
            pDefault.sSize = UsSystem.SkyTxt(80770);
            pDefault.sTInfo = UsSystem.SkyTxt(135122);
            pDefault.sAddUrl = UsSystem.SkyTxt(135136);
            pDefault.sExcelTitle = UsSystem.SkyTxt(135210);
            pDefault.sExcelValue = UsSystem.SkyTxt(135318);
            pDefault.sTName = mEntity.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

            if (!Page.IsPostBack)
            {
                //Club Bind Search
                UsShowDefaultInfo();
                // No list is filled here, so drpRPState, drpRPRuleID and drpRPType must already
                // hold items; otherwise SelectedItem is null in BindRepeater and the read throws.
                BindRepeater();
            }
        }


        #region Default View Area


        /// <summary>BindRepeater
        /// BindRepeater
        /// </summary>
        protected override void BindRepeater()
        {
            //this is search parameter

            mEntity.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            // Each text filter is trimmed and passed through UsToolsBadCharSQL.
            mEntity.sUserName = UsToolsBadCharSQL(txtUserName.Text.Trim());
            // Dropdown values are passed as they are, without UsToolsBadCharSQL.
            mEntity.sRPState = drpRPState.SelectedItem.Value.ToString();
            mEntity.sRPRuleID = drpRPRuleID.SelectedItem.Value.ToString();
            mEntity.sRPType = drpRPType.SelectedItem.Value.ToString();
            mEntity.sAgentID = UsToolsBadCharSQL(txtAgentID.Text.Trim());
            mEntity.sRPTitle = UsToolsBadCharSQL(txtRPTitle.Text.Trim());
            mEntity.sRPSeqNO = UsToolsBadCharSQL(txtRPSeqNO.Text.Trim());
            mEntity.sSData = UsToolsBadCharSQL(txtSData.Text.Trim());
            // The begin-date text goes into dCreateDate and the end-date text into iID, both as
            // cleaned strings.
            mEntity.dCreateDate = UsToolsBadCharSQL(txtBeginDate.Text.Trim());
            mEntity.iID = UsToolsBadCharSQL(txtEndDate.Text.Trim());

            //Set Params Area
            PaginationPage mPPage = new PaginationPage();
            // Page index and size come from Pager, so only the current page is requested.
            mPPage.iPageIndex = Pager.CurrentPageIndex;
            mPPage.iPageSize = Pager.PageSize;
            

            //sort
            SkySortInit(ref mPPage);


            // Only a result of 0 updates the pager and repeater; any other value leaves them
            // unchanged.
            int iResult = mDal.GetList(mEntity, ref mPPage);
            if (iResult == 0)
            {
                // Only the SQL is kept, in ViewState; unlike the pay-sum pages, no table goes into
                // Session and no chart is drawn.
                Pager.RecordCount = mPPage.iRecordCount;
                rptInfo.DataSource = mPPage.dt;
                rptInfo.DataBind();

                //global param
                ViewState[UsSystem.SkyTxt(452)] = mPPage.sSQL;

            }
        }

        #endregion

        #region Default Button Event Area

        /// <summary>
        /// btnSearch_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            //need Return oldPage
            if (UsIsMoveFirstPage())
            {
                // When UsIsMoveFirstPage is true, only the pager index is reset, and BindRepeater
                // is not called here.
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                //must be bindind list data
                BindRepeater();
            }
        }

        /// <summary>
        /// SkyLnkBAMD_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, System.EventArgs e)
        {
            // sender must be a LinkButton or the cast throws; its ID is lowercased before the case
            // labels are compared.
            LinkButton lbSend = (LinkButton)sender;
            string sName = lbSend.ID.ToLower();
            int iPage = Pager.CurrentPageIndex;
            switch (sName)
            {
                case "lnkbadd":
                    // Redirects only when an add address is set.
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdel":
                    UsDeleteList();
                    break;
                // Exports through the three-argument UsExcelDataTable with the title keys, value
                // keys and page title, not the settings object the pay-sum pages use.
                case "lnkbexcel":
                    //export
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Pager Tool Event Area
        /// <summary>
        /// Pager_PageChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Pager_PageChanged(object sender, System.EventArgs e)
        {
            // Rebinds using Pager.CurrentPageIndex as it stands when the event fires.
            BindRepeater();
        }

        #endregion

        #region Default Delete Func Area

        /// <summary>
        /// UsDeleteList
        /// </summary>
        protected void UsDeleteList()
        {

            // Passes this page's entity type name and title text to the overload below.
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        /// <summary>
        /// UsDeleteList
        /// </summary>
        /// <param name="sTName"></param>
        /// <param name="sLogInfo"></param>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {

            // Deletes through the base UsDeleteList with a user-operation log id and rptInfo, then
            // rebinds to reload the list.
            UsDeleteList(FuncID.LogUserOperation, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
        #endregion

        #endregion
    }
}
