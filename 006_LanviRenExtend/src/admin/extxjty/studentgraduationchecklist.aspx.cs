/*
 * Lists students for leave-school checking and lets staff filter, export, delete and update their
 * records. The criteria come from the cascading department, professional and class dropdowns, a
 * name box, a state dropdown and a date box, and the results are paged through Pager. Searching,
 * paging, deleting and each update button all end by calling BindRepeater, so the grid is reloaded
 * after every change. The list and update calls go through one SkyStudentUndergraduateService
 * instance, and the criteria are collected in the sSearch field.
 */
using Us.BLL.Extend.extxjty;
using Us.Entity;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extxjty
{
    public class studentgraduationchecklist : LanviRen.Extend.BasePageV5
    {
        /// <summary>
        /// Created in the constructor and shared by BindRepeater and the three update handlers.
        /// </summary>
        SkyStudentUndergraduateService sSt = null;
        /// <summary>
        /// Overwritten from the form controls at the start of every BindRepeater call.
        /// </summary>
        S_SkyStudent sSearch;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.DropDownList drpSkyDID;
        protected System.Web.UI.WebControls.DropDownList drpSkyPID;
        protected System.Web.UI.WebControls.DropDownList drpSkyCID;
        protected System.Web.UI.WebControls.TextBox txtUserName;
        protected System.Web.UI.WebControls.DropDownList drpSState;
        protected System.Web.UI.WebControls.TextBox txtSWJSDate;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.LinkButton LnkBAdd;
        protected System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected System.Web.UI.WebControls.Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;
        protected System.Web.UI.WebControls.TextBox byDate;
        protected System.Web.UI.WebControls.Button btnNumber;
        protected System.Web.UI.WebControls.Button btnSave2;
        protected System.Web.UI.WebControls.DropDownList drpSCheckType1;
        protected System.Web.UI.WebControls.Button btnSave;

        /// <summary>
        /// The pDefault title, table name and URLs are set on every request, postbacks included,
        /// because the delete and Excel paths read sTName and sTInfo during postbacks.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            pDefault.sTInfo = "学生离校管理";
            pDefault.sAddUrl = "studentgraduationcheck_A.aspx";
            pDefault.sTName = "SkyStudentUndergraduate_FZRK";
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!IsPostBack)
            {
                // Sets a 24-hour "yyyy-MM-dd HH:mm:ss" timestamp on first load only;
                // btnNumber_Click later sends this text to UpdateSRegistrationZS, so any edit the
                // user makes is kept.
                byDate.Text = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                this.UsShowDefaultInfo();
                this.UsToolsInitDepartmentInfo(drpSkyDID);
                this.BindRepeater();
            }
        }

        /// <summary>
        /// Builds the search from the current form values, asks the service for one page of rows,
        /// and shows that page in rptInfo.
        /// </summary>
        protected override void BindRepeater()
        {
            this.sSearch.sSkyDID = this.drpSkyDID.SelectedItem.Value.ToString();
            this.sSearch.sSkyPID = this.drpSkyPID.SelectedItem.Value.ToString();
            this.sSearch.sSkyCID = this.drpSkyCID.SelectedItem.Value.ToString();
            // The free-text name and date inputs pass through UsToolsBadCharSQL, while the state
            // value comes from a dropdown and is only trimmed.
            this.sSearch.sSAdd1 = this.UsToolsBadCharSQL(this.txtUserName.Text.Trim());
            this.sSearch.sSAdd2 = this.drpSState.SelectedItem.Value.Trim();
            this.sSearch.sSAdd3 = this.UsToolsBadCharSQL(this.txtSWJSDate.Text.Trim());
            // Users who are not SysAdmin have the search limited to their own sUserID, and
            // SysAdmin users search without that filter.
            if (this.SkyGetLoginUserType() != UserType.SysAdmin)
            {
                this.sSearch.sUserID = base.LoginUserInfo.sUserID;
            }
            // The page index and size come from Pager, and SkySortInit applies the sort order
            // before the query runs.
            Us.FrameWork.PaginationPage page = new Us.FrameWork.PaginationPage();
            page.iPageIndex = this.Pager.CurrentPageIndex;
            page.iPageSize = this.Pager.PageSize;
            this.SkySortInit(ref page);
            int iResult = this.sSt.GetListStudent(this.sSearch, ref page);
            // The record count, grid and stored SQL change only when the service returns 0; on any
            // other result the previous display stays.
            if (iResult == 0)
            {
                this.Pager.RecordCount = page.iRecordCount;
                this.rptInfo.DataSource = page.dt;
                this.rptInfo.DataBind();
                base.ViewState["SkyBandSql"] = page.sSQL;
            }
        }

        /// <summary>
        /// When UsIsMoveFirstPage returns true, this handler only moves Pager back to page 1 and
        /// does not call BindRepeater itself; otherwise it rebinds at the current page.
        /// </summary>
        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            if (this.UsIsMoveFirstPage())
            {
                this.Pager.CurrentPageIndex = 1;
            }
            else
            {
                this.BindRepeater();
            }
        }

        /// <summary>
        /// Shared click handler for the four link buttons, which picks the action from the sender's
        /// ID in lower case, so "LnkBExcel" matches "lnkbexcel".
        /// </summary>
        protected void SkyLnkBAMD_Click(object sender, System.EventArgs e)
        {
            System.Web.UI.WebControls.LinkButton lnk = (System.Web.UI.WebControls.LinkButton)sender;
            string sID = lnk.ID.ToLower();
            int iPageIndex = this.Pager.CurrentPageIndex;
            string text = sID;
            switch (text)
            {
                case "lnkbadd":
                    {
                        // The redirect happens only when an add URL is configured.
                        if (pDefault.sAddUrl != "")
                        {
                            base.Response.Redirect(pDefault.sAddUrl);
                        }
                        break;
                    }
                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    {
                        this.UsDeleteList();
                        break;
                    }
                case "lnkbexcel":
                    {
                        // The export is titled with the school name, the page title and the
                        // current time string.
                        string sSchoolName = base.SkyGetSoftConfig().sSchoolName.ToString();
                        string sDate = base.UsToolsGetNowString();
                        Us.FrameWork.UsExcelSet usExcelSet = new Us.FrameWork.UsExcelSet();
                        usExcelSet.Landscape = true;
                        // Row 3 is the row repeated on each printed page.
                        usExcelSet.iReapterRow = 3;
                        usExcelSet.bIsPrintPage = true;
                        usExcelSet.sExcelTitleKey = "姓名";
                        usExcelSet.sExcelValueKey = "USSH.SName";
                        usExcelSet.sExcelWidthKey = "10.63";
                        usExcelSet.sExcelTitleKey = "学号";
                        usExcelSet.sExcelValueKey = "USSH.SUserID";
                        usExcelSet.sExcelWidthKey = "15.63";
                        usExcelSet.sShowName = sSchoolName + pDefault.sTInfo + sDate;
                        usExcelSet.sTitle = sSchoolName + pDefault.sTInfo;
                        usExcelSet.sTitleSub = sSchoolName + "   " + pDefault.sTInfo + "   (" + sDate;
                        base.UsExcelDataTable2016(usExcelSet);
                        // UsPageDefaultExcel fills the sExcelTitle and sExcelValue fields of
                        // pDefault, which the next call then uses, so these two calls must stay in
                        // this order.
                        base.UsPageDefaultExcel(ref pDefault);
                        base.UsExcelALL2013(pDefault.sExcelTitle, pDefault.sExcelValue);
                        break;
                    }
                default:
                    break;
            }
        }

        protected void Pager_PageChanged(object sender, System.EventArgs e)
        {
            this.BindRepeater();
        }

        protected void UsDeleteList()
        {
            // Reads the table name and log text from pDefault, which Page_Load set on this
            // request.
            this.UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Deletes the rows selected in rptInfo under the FuncID.离校管理 function, then reloads so
            // the removed rows disappear.
            base.UsDeleteList(FuncID.离校管理, sTName, sLogInfo, this.rptInfo);
            this.BindRepeater();
        }

        protected void drpSkyDID_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Fills the professional list for the chosen department, then the class list for the
            // newly selected professional, so the class list never belongs to an old professional.
            base.UsToolsInitProfessional(this.drpSkyPID, this.drpSkyDID.SelectedItem.Value.ToString());
            base.UsToolsInitClass(this.drpSkyCID, this.drpSkyPID.SelectedItem.Value.ToString());
        }

        protected void drpSkyPID_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            base.UsToolsInitClass(this.drpSkyCID, this.drpSkyPID.SelectedItem.Value.ToString());
        }

        protected void drpSkyCID_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            // The value of the chosen check type goes to the service, which applies it to the rows
            // in rptInfo; the result text is logged and shown to the user.
            string sSCheckType = this.drpSCheckType1.SelectedItem.Value.ToString();
            string sExe = this.sSt.UpdateStateStudent(sSCheckType, this.rptInfo);
            this.BindRepeater();
            base.Log(FuncID.离校审核, sExe, null);
            base.UsToolMessage(sExe);
        }

        protected void btnSave2_Click(object sender, System.EventArgs e)
        {
            // Sends the current rptInfo rows to the service, reloads, then logs and shows the
            // returned text.
            string sExe = this.sSt.UpdateSRegistrationtudent(this.rptInfo);
            this.BindRepeater();
            base.Log(FuncID.离校审核, sExe, null);
            base.UsToolMessage(sExe);
        }

        protected void btnNumber_Click(object sender, System.EventArgs e)
        {
            string sClass = this.drpSkyCID.SelectedItem.Value;
            // Without a selected class this shows a message and returns before calling the service
            // or reloading.
            if (string.IsNullOrEmpty(sClass))
            {
                base.UsToolMessage("请选择班级！");
                return;
            }
            string sExe = this.sSt.UpdateSRegistrationZS(sClass, this.byDate.Text.Trim());
            this.BindRepeater();
            base.Log(FuncID.离校审核, sExe, null);
            base.UsToolMessage(sExe);
        }

        /// <summary>
        /// Creates the service and resets the search criteria before any page event runs.
        /// </summary>
        public studentgraduationchecklist()
        {
            this.sSt = new SkyStudentUndergraduateService();
            this.sSearch = default(S_SkyStudent);
        }
    }
}
