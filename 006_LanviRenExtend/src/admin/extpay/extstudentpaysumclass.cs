/*
 * Shows a filterable, paged summary grid of per-teacher figures (its export headers name teacher
 * name, class count, student count and assessment-plan count), with a chart view, Excel export and
 * delete. Page_Load sets the shared pDefault configuration on every request. On the first load it
 * also fills the dropdowns, applies query-string presets and binds once. Every view change funnels
 * into BindRepeater, which turns the filters and pager state into a query and binds the result to
 * the repeater, and to the chart when it is visible.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.FrameWork;
using Us.BLL;
using Us.BLL.Extend.extpay;
using Us.Entity;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extpay
{
    public class extstudentpaysumclass : BasePageV5
    {
        TB_ExtStudentPayService SkyBLL = new TB_ExtStudentPayService();
        TB_ExtStudentPay SkyEntity = new TB_ExtStudentPay();


        string SkyID = "";
        public string sSPID = "";

        protected HtmlForm Form1;
        protected DropDownList drpSkyDID;
        protected DropDownList drpSkyCID;
        protected DropDownList drpSkyTID;
        protected TextBox txtSPName;
        protected Button btnSearch;
        protected LinkButton LnkBList;
        protected LinkButton LnkBReport;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected UsChart UsChart1;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            // These settings are assigned outside the IsPostBack check, so postback handlers such
            // as delete and export see them on every request.
            pDefault.sSize = Const.PageSizeAll;
            pDefault.sTInfo = "列表";
            pDefault.sAddUrl = Const.UrlTeaMain;
            pDefault.sExcelTitle = "教师姓名|开课数量|学生数量|考核计划数量";
            pDefault.sExcelValue = "UserName|JZSL|STSL|SPNum";

            // The entity's type name becomes sTName, which UsDeleteList passes to the base delete.
            pDefault.sTName = SkyEntity.GetType().Name;

            pDefault.sEditUrl = pDefault.sAddUrl;

            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsToolsInitDepartmentInfo(drpSkyDID);
                UsToolsInitTermInfoSelect(drpSkyTID);

                // Optional query parameters preselect the term and department. Missing values
                // become "" and are skipped.
                string sTermSource = Request.Params["sTermSource"] ?? "";
                string sDID = Request.Params["sDID"] ?? "";
                if (!string.IsNullOrEmpty(sTermSource))
                {
                    UsToolsDrpSetDefaultValue(drpSkyTID, sTermSource);
                }
                if (!string.IsNullOrEmpty(sDID))
                {
                    UsToolsDrpSetDefaultValue(drpSkyDID, sDID);
                    // The handler is called directly because setting the value does not raise the
                    // event. It fills the class dropdown for the preset department before
                    // BindRepeater reads drpSkyCID. The handler ignores its null arguments.
                    drpSkyDID_SelectedIndexChanged(null, null);
                }
                UsLoadDefault();
                BindRepeater();
            }
        }

        protected void UsLoadDefault()
        {
        }

        /// <summary>
        ///绑定Repeater
        /// </summary>
        protected override void BindRepeater()
        {
            // SelectedItem is dereferenced, so each dropdown needs at least one item by this
            // point. The department value goes into sSkyYID.
            SkyEntity.sSkyCID = drpSkyCID.SelectedItem.Value;
            SkyEntity.sSkyTID = drpSkyTID.SelectedItem.Value;
            SkyEntity.sSkyYID = drpSkyDID.SelectedItem.Value;

            // The name filter is trimmed and passed through UsToolsBadCharSQL before it reaches
            // the query.
            SkyEntity.sSPName = base.UsToolsBadCharSQL(txtSPName.Text.Trim());

            PaginationPage SkyPage = new PaginationPage();
            SkyPage.iPageIndex = Pager.CurrentPageIndex;
            SkyPage.sKeyID = "SPNum";
            SkyPage.iPageSize = Pager.PageSize;
            // SkySortInit receives the page settings by ref and may change them after iPageIndex,
            // sKeyID and iPageSize are set.
            base.SkySortInit(ref SkyPage);

            // A return of 0 is treated as success. Any other value leaves the pager, repeater,
            // Session and ViewState as they were.
            int iTemp = SkyBLL.GetListStudentSumClass(SkyEntity, ref SkyPage);

            if (iTemp == 0)
            {
                this.Pager.RecordCount = SkyPage.iRecordCount;
                
                this.rptInfo.DataSource = SkyPage.dt;
                rptInfo.DataBind();
                // The bound table and its SQL are kept under fixed keys, so later requests can
                // read the last result.
                Session["c2790699-8086-46ca-9b13-aa1e7a47c09a"] = SkyPage.dt;
                ViewState["be21b3b0-173b-4e05-8553-ad899dc12d49"] = SkyPage.sSQL;
                // The repeater is bound even when hidden, but the chart is built only while it is
                // visible.
                if (!UsChart1.Visible) return;
                UsBindChart(SkyPage.dt);
            }
        }
        /// <summary>
        /// 绑定dt 到 UsChart1
        /// </summary>
        /// <param name="dtTemp"></param>
        private void UsBindChart(DataTable dtTemp)
        {
            UsChartSet UsChartSet1 = new UsChartSet();
            UsChartSet1.dt = dtTemp;
            UsChartSet1.sTitle = pDefault.sTInfo;
            // The three numeric columns become the chart series, and each UserName forms one
            // group.
            UsChartSet1.sConfigCName = "JZSL,STSL,SPNum";
            UsChartSet1.sConfigGroupName = "UserName";
            UsChartSet1.sConfigGroupEN = "UserName";

            UsChart1.UsCharts(UsChartSet1);
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // This branch only resets the pager index and does not call BindRepeater itself.
            if (base.UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton SkyLinkB = (LinkButton)sender;
            // The lowercased control ID picks the action. For example, LnkBExcel becomes
            // "lnkbexcel". The "lnkbedit" case and unknown IDs do nothing.
            string sSkyLnkID = SkyLinkB.ID.ToLower();
            int iTemp = Pager.CurrentPageIndex;
            UsExcelSet SkyExcelSet;
            switch (sSkyLnkID)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    SkyExcelSet = UsExcelDataTable2017Get();
                    SkyExcelSet.sExcelTitleKey = pDefault.sExcelTitle;
                    SkyExcelSet.sExcelValueKey = pDefault.sExcelValue;
                    // "50" is the width setting handed to the export helper.
                    SkyExcelSet.sExcelWidthKey = "50";
                    SkyExcelSet.sTitle = pDefault.sTInfo;

                    UsExcelDataTable2017(SkyExcelSet);
                    break;
                // These two cases switch between table and chart, then rebind so the chosen view
                // gets data.
                case "lnkbdourpt":
                    rptInfo.Visible = true;
                    UsChart1.Visible = false;

                    BindRepeater();
                    break;
                case "lnkbdoublieuschart1":
                    rptInfo.Visible = false;
                    UsChart1.Visible = true;
                    BindRepeater();
                    break;
                default:
                    break;
            }
        }

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            // The pager has already updated CurrentPageIndex, which BindRepeater reads.
            BindRepeater();
        }

        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Rows are deleted through the base helper, which is given the repeater. Rebinding
            // afterwards removes them from the display.
            base.UsDeleteList(0, sTName, sLogInfo, rptInfo);

            BindRepeater();
        }
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This cascades the department choice into the class dropdown and replaces its items.
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }
    }
}
