/*
 * Shows a paged list of student payments, as either a repeater list or a chart, filtered by
 * department, class, term, name text and payment state. On first load, Page_Load fills the
 * department and term lists. It then uses SkyValue, SkyDID and SkyCID from the request to
 * preselect term, department and class before binding. BindRepeater copies the filters into
 * mEntity, asks mDal.GetList for one page, binds rptInfo and Pager, keeps the table in Session and
 * the SQL in ViewState, and draws the chart only while UsChart1 is visible. Search, paging, delete
 * and the list and report switches all rebind through it.
 */
using System;
using System.Data;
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
/// extstudentpaysumspid class file
/// </summary>
namespace LanviRen.Extend.admin.extpay
{
    /// <summary>
    /// extstudentpaysumspid
    /// </summary>
    public partial class extstudentpaysumspid : BasePageV5
    {
        #region Var Memory Init
        //@Memory & Declare Var Area    声明变量区

        //Default Obj Init 
        private TB_ExtStudentPayService mDal = new TB_ExtStudentPayService();
        /// <summary>
        /// mEntity is reused as the filter object, and BindRepeater overwrites the filter fields it
        /// sets on every call.
        /// </summary>
        private TB_ExtStudentPay mEntity = new TB_ExtStudentPay();

        private string jqPostString = "";

        //type default param
        public string sSPID = "";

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
            // Runs on every request, postbacks included, because the delete and Excel handlers
            // read pDefault after a postback.
            pDefault.sSize = UsSystem.SkyTxt(338);
            pDefault.sTInfo = UsSystem.SkyTxt(134898);
            pDefault.sAddUrl = UsSystem.SkyTxt(133238);
            pDefault.sExcelTitle = UsSystem.SkyTxt(134914);
            pDefault.sExcelValue = UsSystem.SkyTxt(134980);
            pDefault.sTName = mEntity.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

            if (!Page.IsPostBack)
            {
                //Club Bind Search
                UsShowDefaultInfo();
                // The lists are filled before the request values are applied, so
                // UsToolsDrpSetDefaultValue has items to choose from.
                UsToolsInitDepartmentInfo(drpSkyDID);
                UsToolsInitTermInfoSelect(drpSkyTID);

                // Request.Params yields null for a missing key; ?? turns that into an empty
                // string, so the checks below skip absent values.
                string sTerm = Request.Params["SkyValue"] ?? "";
                string sSkyDID = Request.Params["SkyDID"] ?? "";
                string sSkyCID = Request.Params["SkyCID"] ?? "";

                if (!string.IsNullOrEmpty(sTerm))
                {
                    // The term is preselected only when SkyValue is given; otherwise the list
                    // keeps what UsToolsInitTermInfoSelect chose.
                    UsToolsDrpSetDefaultValue(drpSkyTID, sTerm);
                }
                if (!string.IsNullOrEmpty(sSkyDID))
                {
                    // Order matters: select the department, load its classes by calling the change
                    // handler directly with null arguments (it never reads them), then select the
                    // class. SkyCID is applied only inside this branch, so it is ignored unless
                    // SkyDID is also given.
                    UsToolsDrpSetDefaultValue(drpSkyDID, sSkyDID);
                    //Load Class
                    drpSkyDID_SelectedIndexChanged(null, null);
                    //Default set
                    UsToolsDrpSetDefaultValue(drpSkyCID, sSkyCID);
                }

                UsLoadDefault();
                // BindRepeater runs last so the first query uses any preselected term, department
                // and class.
                BindRepeater();

            }
        }

        /// <summary>
        /// UsLoadDefault
        /// </summary>
        protected void UsLoadDefault() { }


        #region Default View Area

        /// <summary>BindRepeater
        /// BindRepeater
        /// </summary>
        protected override void BindRepeater()
        {
            //this is search parameter

            mEntity.sSkyCID = drpSkyCID.SelectedItem.Value;
            mEntity.sSkyTID = drpSkyTID.SelectedItem.Value;
            // The selected department value is passed in iID for this query.
            mEntity.iID = drpSkyDID.SelectedItem.Value;
            // The name text is trimmed and passed through UsToolsBadCharSQL before it reaches the
            // query.
            mEntity.sSPName = UsToolsBadCharSQL(txtSPName.Text.Trim());
            // The payment-state filter comes from drpSPState, which the department page does not
            // have.
            mEntity.sSPState = drpSPState.SelectedItem.Value;

            //Set Params Area
            PaginationPage mPPage = new PaginationPage();
            // Page index and size come from Pager, so only the current page is requested.
            mPPage.iPageIndex = Pager.CurrentPageIndex;
            mPPage.iPageSize = Pager.PageSize;
            

            //sort
            SkySortInit(ref mPPage);


            // GetList fills mPPage by reference. Only a result of 0 is handled; any other value
            // leaves the repeater, pager and stored values unchanged.
            int iResult = mDal.GetList(mEntity, ref mPPage);
            if (iResult == 0)
            {
                // RecordCount lets Pager work out how many pages there are.
                Pager.RecordCount = mPPage.iRecordCount;
                rptInfo.DataSource = mPPage.dt;
                rptInfo.DataBind();

                //global param
                Session[UsSystem.SkyTxt(125964)] = mPPage.dt;
                // Keeps the table in Session and the SQL in ViewState under SkyTxt keys, the same
                // keys the department page uses.
                ViewState[UsSystem.SkyTxt(452)] = mPPage.sSQL;

                //Show Chart
                if (!UsChart1.Visible)
                {
                    // In list view the chart is hidden, so no chart is built.
                    return;
                }
                ChartPage(mPPage.dt);

            }
        }

        /// <summary>
        /// ChartPage
        /// </summary>
        /// <param name="dt"></param>
        private void ChartPage(DataTable dt) {

            // The chart draws the same page of rows shown in the list; one SkyTxt value fills both
            // group fields.
            UsChartSet mUsChartSet = new UsChartSet();
            mUsChartSet.dt = dt;
            mUsChartSet.sTitle = pDefault.sTInfo;
            mUsChartSet.sConfigCName = UsSystem.SkyTxt(135070);
            mUsChartSet.sConfigGroupName = UsSystem.SkyTxt(135086);
            mUsChartSet.sConfigGroupEN = UsSystem.SkyTxt(135086);
            UsChart1.UsCharts(mUsChartSet);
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
                // When UsIsMoveFirstPage is true, only the pager index is reset to 1, and this
                // branch does not call BindRepeater itself.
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
            // sender must be a LinkButton or the cast throws; the ID is lowercased, so LnkBReport
            // matches "lnkbreport".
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
                case "lnkbexcel":
                    //export
                    UsExcelSet sSend = UsExcelDataTable2017Get();
                    sSend.sExcelTitleKey = pDefault.sExcelTitle;
                    sSend.sExcelValueKey = pDefault.sExcelValue;
                    // The width key uses the same SkyTxt entry as the department page, while the
                    // title and value keys come from pDefault.
                    sSend.sExcelWidthKey = UsSystem.SkyTxt(134724);
                    sSend.sTitle = pDefault.sTInfo;
                    UsExcelDataTable2017(sSend);
                    break;
                case "lnkblist":

                    // Visibility is switched before BindRepeater so its chart check sees the new
                    // view.
                    rptInfo.Visible = true;
                    UsChart1.Visible = false;
                    BindRepeater();
                    break;
                case "lnkbreport":

                    // Report view hides the repeater and shows the chart, so BindRepeater goes on
                    // to ChartPage.
                    rptInfo.Visible = false;
                    UsChart1.Visible = true;
                    BindRepeater();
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

        #region drp Edit Event Area

        //cascading dropdownlist SelectedIndexChanged func
        /// <summary>
        /// Base drp_SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void drpSkyDID_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //cascading class data
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }

        #endregion

        #endregion
    }
}
