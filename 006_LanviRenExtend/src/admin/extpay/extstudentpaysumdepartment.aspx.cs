/*
 * Shows a paged report of student payment sums per department, as either a repeater list or a
 * chart, filtered by class, term, department and a name text. Page_Load fills pDefault on every
 * request. On first load it also fills the department and term lists, picks the last department
 * and calls BindRepeater. BindRepeater is the one path to data: it copies the filter controls into
 * mEntity, asks mDal for one page, binds rptInfo and Pager, keeps the table in Session and the SQL
 * in ViewState, and draws the chart only while UsChart1 is visible. Search, paging, delete and the
 * list and report switches all end by rebinding.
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
/// extstudentpaysumdepartment class file
/// </summary>
namespace LanviRen.Extend.admin.extpay
{
    /// <summary>
    /// extstudentpaysumdepartment
    /// </summary>
    public partial class extstudentpaysumdepartment : BasePageV5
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
            // These assignments sit outside the IsPostBack check, so they run on postbacks too;
            // the delete and Excel handlers read sTInfo, sTName and the Excel keys from pDefault
            // after a postback.
            pDefault.sSize = UsSystem.SkyTxt(338);
            pDefault.sTInfo = UsSystem.SkyTxt(134762);
            pDefault.sAddUrl = UsSystem.SkyTxt(133238);
            pDefault.sExcelTitle = UsSystem.SkyTxt(134778);
            pDefault.sExcelValue = UsSystem.SkyTxt(134830);
            // The entity's runtime type name becomes sTName, which UsDeleteList later receives as
            // the table name.
            pDefault.sTName = mEntity.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

            if (!Page.IsPostBack)
            {
                //Club Bind Search
                UsShowDefaultInfo();
                // Both lists must be filled before BindRepeater, which reads SelectedItem.Value
                // from them; on a list with no items SelectedItem is null and that read throws.
                UsToolsInitDepartmentInfo(drpSkyDID);
                UsToolsInitTermInfoSelect(drpSkyTID);
                
                // Selects the last department; with 5 items, Count - 1 = 4 picks the fifth.
                drpSkyDID.SelectedIndex = drpSkyDID.Items.Count - 1;
                drpSkyDID.Enabled = true;
                // UsLoadDefault is empty, so BindRepeater runs with the filters exactly as set
                // above.
                UsLoadDefault();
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
            // The selected department value is stored in sSkyYID for this query.
            mEntity.sSkyYID = drpSkyDID.SelectedItem.Value;
            // The name text is trimmed and passed through UsToolsBadCharSQL before it reaches the
            // query.
            mEntity.sSPName = UsToolsBadCharSQL(txtSPName.Text.Trim());

            //Set Params Area
            PaginationPage mPPage = new PaginationPage();
            // Page index and size come from Pager, so only the current page is requested.
            mPPage.iPageIndex = Pager.CurrentPageIndex;
            // sKeyID is set to "SkyDID" here; the spid page leaves it unset.
            mPPage.sKeyID = "SkyDID";
            mPPage.iPageSize = Pager.PageSize;

            //sort
            SkySortInit(ref mPPage);


            // GetListStudentSumDepartment fills mPPage by reference with dt, iRecordCount and
            // sSQL. Only a result of 0 is handled; any other value leaves the repeater, pager and
            // stored values as they were.
            int iResult = mDal.GetListStudentSumDepartment(mEntity, ref mPPage);
            if (iResult == 0)
            {
                // RecordCount lets Pager work out how many pages there are.
                Pager.RecordCount = mPPage.iRecordCount;
                rptInfo.DataSource = mPPage.dt;
                rptInfo.DataBind();

                //global param
                Session[UsSystem.SkyTxt(125964)] = mPPage.dt;
                // Keeps this page's table in Session and its SQL in ViewState, under SkyTxt keys,
                // so both outlive this request.
                ViewState[UsSystem.SkyTxt(452)] = mPPage.sSQL;

                //Show Chart
                if (!UsChart1.Visible)
                {
                    // In list view the chart is hidden, so the bind ends here and no chart is
                    // built.
                    return;
                }
                ChartPage(mPPage.dt);

            }
        }

        /// <summary>
        /// ShowChart
        /// </summary>
        /// <param name="dt"></param>
        private void ChartPage(DataTable dt) {

            // The chart uses the same page of rows bound to rptInfo and takes its title from
            // pDefault.sTInfo; one SkyTxt value fills both group fields.
            UsChartSet mUsChartSet = new UsChartSet();
            mUsChartSet.dt = dt;
            mUsChartSet.sTitle = pDefault.sTInfo;
            mUsChartSet.sConfigCName = UsSystem.SkyTxt(134684);
            mUsChartSet.sConfigGroupName = UsSystem.SkyTxt(134692);
            mUsChartSet.sConfigGroupEN = UsSystem.SkyTxt(134692);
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
            // sender must be a LinkButton or the cast throws; the ID is lowercased, so an ID of
            // LnkBList matches "lnkblist".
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
                    // Starts from the settings returned by the base page, then sets the title,
                    // value and width keys and the title before exporting.
                    sSend.sExcelTitleKey = pDefault.sExcelTitle;
                    sSend.sExcelValueKey = pDefault.sExcelValue;
                    sSend.sExcelWidthKey = UsSystem.SkyTxt(134724);
                    sSend.sTitle = pDefault.sTInfo;
                    UsExcelDataTable2017(sSend);
                    break;
                case "lnkblist":

                    // Visibility is switched before BindRepeater so that its UsChart1.Visible
                    // check sees the new view; list view binds rows only.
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
            // rebinds so the list is reloaded after the deletion.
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
