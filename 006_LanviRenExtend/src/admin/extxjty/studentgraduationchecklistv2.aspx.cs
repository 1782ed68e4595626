/*
 * A paged admin list of students that filters by a department, professional and class cascade plus
 * name, state and date boxes. Every rebind goes through BindRepeater, which copies the filters
 * into the shared S_SkyStudent model and sends it to
 * SkyStudentUndergraduateService.GetListStudent. The three save buttons pass the repeater to
 * service update methods and then rebind. After a rebind, each save button logs the returned
 * string and shows it to the user. One link-button handler covers add, delete and Excel export.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.BLL.Extend.extxjty;
using Us.Entity;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extxjty
{
    public class studentgraduationchecklistv2 : BasePageV5
    {
        /// <summary>
        /// One service instance is shared by the list query and all three update buttons.
        /// </summary>
        SkyStudentUndergraduateService eee = new SkyStudentUndergraduateService();
        /// <summary>
        /// BindRepeater fills this filter model from the search controls before each query.
        /// </summary>
        S_SkyStudent m;

        protected HtmlForm Form1;
        protected DropDownList drpSkyDID;
        protected DropDownList drpSkyPID;
        protected DropDownList drpSkyCID;
        protected TextBox txtUserName;
        protected DropDownList drpSState;
        protected TextBox txtSWJSDate;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;
        protected TextBox byDate;
        protected Button btnNumber;
        protected Button btnSave2;
        protected DropDownList drpSCheckType1;
        protected Button btnSave;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The page defaults come from BaseConstant. The edit URL is set to the same target as
            // the add URL.
            pDefault.sTInfo = BaseConstant.const_TInfo;
            pDefault.sAddUrl = BaseConstant.const_add_url;
            pDefault.sTName = BaseConstant.const_TName;
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                // Defaults to today in yyyy-MM-dd form. btnNumber_Click later reads this box as
                // the date argument.
                byDate.Text = DateTime.Now.ToString("yyyy-MM-dd");

                UsShowDefaultInfo();
                // Only the department list is filled here. The professional and class lists are
                // filled by the SelectedIndexChanged handlers below.
                UsToolsInitDepartmentInfo(drpSkyDID);
                BindRepeater();
            }
        }

        /// <summary>
        /// Reads every filter control on each call, so search, paging, delete and save all query
        /// with the current on-screen filters.
        /// </summary>
        protected override void BindRepeater()
        {
            m.sSkyDID = drpSkyDID.SelectedItem.Value.ToString();
            m.sSkyPID = drpSkyPID.SelectedItem.Value.ToString();
            m.sSkyCID = drpSkyCID.SelectedItem.Value.ToString();
            m.sSAdd1 = txtUserName.Text.Trim();
            m.sSAdd2 = drpSState.SelectedItem.Value.Trim();
            m.sSAdd3 = txtSWJSDate.Text.Trim();
            // Any user who is not of type UserType.Teacher sees only records tied to their own user
            // ID. Teacher users get no user restriction.
            if (SkyGetLoginUserType() != UserType.Teacher)
            {
                m.sUserID = LoginUserInfo.sUserID;
            }
            PaginationPage page = new PaginationPage();
            // The page index and size come from the pager, and SkySortInit then adds the current
            // sort settings to the same PaginationPage.
            page.iPageIndex = Pager.CurrentPageIndex;
            page.iPageSize = Pager.PageSize;
            SkySortInit(ref page);
            int iResult = eee.GetListStudent(m, ref page);
            // Rows are bound only when the service returns 0. Any other result leaves the pager
            // and repeater showing their previous data.
            if (iResult == 0)
            {
                Pager.RecordCount = page.iRecordCount;
                rptInfo.DataSource = page.dt;
                rptInfo.DataBind();
                // The SQL returned in page.sSQL is kept in ViewState under SortExp so it survives
                // later postbacks.
                ViewState["SortExp"] = page.sSQL;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, this branch only resets the pager index to 1 and
            // makes no direct BindRepeater call.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }

        /// <summary>
        /// A single handler for the four link buttons, which dispatches on the lower-cased control
        /// ID. The edit case does nothing.
        /// </summary>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnkbtn = (LinkButton)sender;
            string sCommand = lnkbtn.ID.ToLower();
            switch (sCommand)
            {
                case "lnkbadd":
                    // Redirects only when an add URL is set. With an empty URL the click does
                    // nothing.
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
                    // The export builds a landscape UsExcelSet whose show name, title and subtitle
                    // combine the school name, sTInfo and the current time string. It passes this
                    // set to UsExcelDataTable2016, and then also runs the 2013 export with the
                    // default title and value lists.
                    string str_SchoolName = this.SkyGetSoftConfig().sSchoolName.ToString();
                    string str_Time = UsToolsGetNowString();
                    var ES = new UsExcelSet();
                    ES.Landscape = true;
                    ES.iReapterRow = 3;
                    ES.bIsPrintPage = true;
                    ES.sExcelTitleKey = "sExcelStudentAddInfoTitle";
                    ES.sExcelValueKey = "sExcelStudentAddInfoKey";
                    ES.sExcelWidthKey = "sExcelStudentAddInfoWidth";
                    ES.sShowName = str_SchoolName + pDefault.sTInfo + str_Time;
                    ES.sTitle = str_SchoolName + pDefault.sTInfo;
                    ES.sTitleSub = str_SchoolName + "(" + pDefault.sTInfo + "," + str_Time;
                    UsExcelDataTable2016(ES);
                    UsPageDefaultExcel(ref pDefault);
                    UsExcelALL2013(pDefault.sExcelTitle, pDefault.sExcelValue);
                    break;
                default:
                    break;
            }
        }

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Rebinds after the delete so removed rows drop out of the grid and the pager count.
            UsDeleteList(FuncID.FunDelete, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }

        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The professional list is refilled first, because the class list is then built from
            // the professional selected after that refill.
            UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value.ToString());
            UsToolsInitClass(drpSkyCID, drpSkyPID.SelectedItem.Value.ToString());
        }

        protected void drpSkyPID_SelectedIndexChanged(object sender, EventArgs e)
        {
            UsToolsInitClass(drpSkyCID, drpSkyPID.SelectedItem.Value.ToString());
        }

        protected void drpSkyCID_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The chosen check type is applied through UpdateStateStudent to the rows in rptInfo.
            // The grid is rebound before the result is logged and shown, so the message appears
            // over updated data.
            string drp = drpSCheckType1.SelectedItem.Value.ToString();
            string result = eee.UpdateStateStudent(drp, rptInfo);
            BindRepeater();
            Log(FuncID.FunInsert, result, null);
            UsToolMessage(result);
        }

        protected void btnSave2_Click(object sender, EventArgs e)
        {
            string result = eee.UpdateSRegistrationtudent(rptInfo);
            BindRepeater();
            Log(FuncID.FunInsert, result, null);
            UsToolMessage(result);
        }

        protected void btnNumber_Click(object sender, EventArgs e)
        {
            // The serial-number update works on the selected class value. An empty value warns the
            // user and stops before any service call.
            string did = drpSkyCID.SelectedItem.Value;
            if (string.IsNullOrEmpty(did))
            {
                UsToolMessage("含班号为空，无法获取流水号!");
                return;
            }
            // Passes the class value and the trimmed date text to UpdateSRegistrationZS, then
            // rebinds, logs and reports as the save buttons do.
            string result = eee.UpdateSRegistrationZS(did, byDate.Text.Trim());
            BindRepeater();
            Log(FuncID.FunInsert, result, null);
            UsToolMessage(result);
        }

    }
}
