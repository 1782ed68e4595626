/*
 * Lists students in a paged, filterable grid. Each search turns the filter controls into one SQL
 * statement in the shared sSQL field. That statement is counted to size the pager, then read one
 * page at a time into gvInfo. On first load the department, professional and class drop-downs are
 * filled as a cascade, then narrowed by the admin's department and by did, pid, cid and sgrade
 * query-string values before the first search runs. SkyBindSQL must run before SkyBindCount or
 * BindRepeater reads sSQL, and it also narrows rows and disables controls for class-restricted
 * admins and teacher logins.
 */
namespace LanviRen.admin.student
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using LanviRen;
    using Us.Entity;
    using Us.BLL;

    public class newstudentsearchlist : NewBasicWeb
    {
        /// <summary>
        /// Rebuilt from scratch by each SkyBindSQL call; both the count query and the page query
        /// read it, so it must be built before either runs.
        /// </summary>
        public string sSQL = string.Empty;

        /// <summary>
        /// Runs the count and paged queries against sSQL.
        /// </summary>
        public SkyTools res = new SkyTools();

        protected HtmlHead Head1;
        protected HtmlForm Form1;
        protected TextBox txtID;
        protected TextBox txtName;
        protected TextBox txtInd;
        protected DropDownList drpSkyDID;
        protected DropDownList drpSkyPID;
        protected DropDownList drpSkyCID;
        protected DropDownList drpSState;
        protected DropDownList drpSZhuce;
        protected DropDownList drpSIsPayment;
        protected DropDownList drpUState2013;
        protected DropDownList drpSGrade;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected GridView gvInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;
        protected global::System.Web.UI.WebControls.Literal LiteralScript;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request, postbacks included, because the add redirect and the delete
            // table and log names are read from these base-class fields.
            P_Sky_Redirect = "/admin/student/studentmanage.aspx";
            P_Sky_STName = "Student";
            P_Sky_STInfo = "Stuinfo";

            if (!Page.IsPostBack)
            {
                // Checks access for this module before any control is bound.
                SkyIsGoFunction(SkyRegisterModel.学生管理系统01);

                SkyShowDefaultInfo();

                // Order matters: SkyProfessional reads the department selection and SkyClass reads
                // the professional selection, so each list is filled from the one above it.
                SkyInitDepartmentInfo(drpSkyDID);
                SkyProfessional();
                SkyClass();


                string sAdmindid = SkyAdminDID();

                // An empty or "0" admin department leaves the department list open; any other
                // value locks it.
                if (sAdmindid != "" && sAdmindid != "0")
                {
                    string sFZadminClass = getFZadminClass();

                    // When getFZadminClass returns class names, no department is forced here;
                    // SkyBindSQL restricts rows by those class names instead.
                    if (sFZadminClass != "")
                    {
                        //do nothing
                    }
                    else
                    {
                    // Selects the admin's department, then calls the change handler directly to
                    // refill professionals and classes for it.
                    SkyInitDropDownList(drpSkyDID, sAdmindid);
                    drpSkyDID_SelectedIndexChanged(null, null);
                    }
                    drpSkyDID.Enabled = false;

                    // Unless SkyConfig.iStudentYX is "0", add and delete are also disabled for
                    // department-bound admins.
                    if (SkyConfig.iStudentYX != "0") { LnkBDelete.Enabled = false; LnkBAdd.Enabled = false; }
                }
                // Preselection runs top-down: a pid first refreshes professionals from the
                // selected department, and a cid first refreshes classes from the selected
                // professional. For example, ?did=3&pid=7 selects department 3, reloads its
                // professionals, then selects 7.
                string sDID = Request.QueryString["did"] ?? "";
                if (!string.IsNullOrEmpty(sDID))
                {
                    UsToolsDrpSetDefaultValue(drpSkyDID, sDID);
                }
                string sPID = Request.QueryString["pid"] ?? "";
                if (!string.IsNullOrEmpty(sPID))
                {
                    drpSkyDID_SelectedIndexChanged(null, null);
                    UsToolsDrpSetDefaultValue(drpSkyPID, sPID);
                }
                string sCID = Request.QueryString["cid"] ?? "";
                if (!string.IsNullOrEmpty(sCID))
                {
                    drpSkyPID_SelectedIndexChanged(null, null);
                    UsToolsDrpSetDefaultValue(drpSkyCID, sCID);
                }
                string sSGrade = Request.QueryString["sgrade"] ?? "";
                if (!string.IsNullOrEmpty(sSGrade))
                {
                    UsToolsDrpSetDefaultValue(drpSGrade, sSGrade);
                }

                // First search, using whatever filters were preselected above.
                BtnSearch();
            }
        }

        /// <summary>
        /// Fills drpSkyPID from the professionals of the currently selected department, with
        /// P_Sky_Select passed to SkyInitDropDownList.
        /// </summary>
        protected void SkyProfessional()
        {
            Us.BLL.clsPublic.WebProfessional res = new Us.BLL.clsPublic.WebProfessional();
            DataTable dt = res.BasicGetProfessionalByDID(drpSkyDID.SelectedValue);

            SkyInitDropDownList(drpSkyPID, dt, P_Sky_Select);
        }

        /// <summary>
        /// Fills drpSkyCID from the classes of the currently selected professional.
        /// </summary>
        protected void SkyClass()
        {
            Us.BLL.clsPublic.WebClass cla = new Us.BLL.clsPublic.WebClass();
            DataTable dt = cla.BasicGetClassByPID(drpSkyPID.SelectedValue);
            SkyInitDropDownList(drpSkyCID, dt, P_Sky_Select);
        }

        /// <summary>
        /// Builds sSQL in a fixed order: base select, text and drop-down filters,
        /// class/professional/department scope, class-admin and teacher restrictions, then
        /// ordering. Every fragment starts with "and" after "where 1=1", so any subset of filters
        /// still yields a valid statement.
        /// </summary>
        public void SkyBindSQL()
        {
            // tblexam is computed from the ninth character of sstudentstatement2013stu together
            // with ExamNum_xkmark4; the drpUState2013 filter repeats the same expression so it can
            // match this column.
            sSQL = @"
select (case  when substring(sstudentstatement2013stu,9,1)='0' and (ExamNum_xkmark4<>'044951124011' or ExamNum_xkmark4<>'044951124005') then '1'   when substring(sstudentstatement2013stu,9,1)='1' and ExamNum_xkmark4<>'044951124005'  then '3' when substring(sstudentstatement2013stu,9,1)='1' and ExamNum_xkmark4='044951124005'  then '4'  else '2' end) as tblexam, * from T_skystudent where 1=1 ";

            string sFilter = string.Empty;

            string filter = string.Empty;

            filter = txtID.Text.ToString();
            filter = SkyTool_String_ReplaceBadChar(filter);
            if (filter != "")
            {
                // Text filters are partial matches wrapped in % on both sides, after passing
                // through SkyTool_String_ReplaceBadChar.
                sFilter += "and stuid like '%" + filter + "%'";
            }
            filter = txtName.Text.ToString(); filter = SkyTool_String_ReplaceBadChar(filter);
            if (filter != "")
            {
                sFilter = sFilter + "and sstuname like '%" + filter + "%'";
            }
            filter = txtInd.Text.ToString(); filter = SkyTool_String_ReplaceBadChar(filter);
            if (filter != "")
            {
                sFilter = sFilter + "and sstucardnumber like '%" + filter + "%'";
            }
            // Compares the chosen value to the computed tblexam code with LIKE; only an empty
            // value skips it, unlike the later lists where "0" also skips.
            filter = drpUState2013.SelectedItem.Value.ToString(); filter = SkyTool_String_ReplaceBadChar(filter);
            if (filter != "")
            {
                sFilter = sFilter + "and (case  when substring(sstudentstatement2013stu,9,1)='0' and (ExamNum_xkmark4<>'044951124011' or ExamNum_xkmark4<>'044951124005') then '1'   when substring(sstudentstatement2013stu,9,1)='1' and ExamNum_xkmark4<>'044951124005'  then '3' when substring(sstudentstatement2013stu,9,1)='1' and ExamNum_xkmark4='044951124005'  then '4'  else '2' end) like '%" + filter + "%'";
            }
            filter = drpSState.SelectedItem.Value.ToString(); filter = SkyTool_String_ReplaceBadChar(filter);
            // For state and grade, both empty and "0" mean no filter.
            if (filter != "" && filter != "0")
            {
                sFilter = sFilter + "and sstate like '%" + filter + "%'";
            }
            filter = drpSGrade.SelectedItem.Value.ToString(); filter = SkyTool_String_ReplaceBadChar(filter);
            if (filter != "" && filter != "0")
            {
                sFilter = sFilter + "and  sstugrade like '%" + filter + "%' ";
            }
            // Three-way choice: "0" or empty skips, "1" matches rows whose sisAppointment contains
            // 1, and any other value selects rows where it is "0" or null. Only fixed text or the
            // literal "1" reaches the SQL here.
            filter = drpSIsPayment.SelectedValue;
            if (filter != "0" && filter != "")
            {
                if (filter == "1")
                {
                    sFilter = sFilter + "and sisAppointment like '%" + filter + "%'";
                }
                else
                {
                    sFilter = sFilter + "and (sisAppointment='0' or sisAppointment is null) ";
                }
            }
            // Same three-way pattern as the payment filter, applied to sseatnumber.
            filter = drpSZhuce.SelectedValue;
            if (filter != "0" && filter != "")
            {
                if (filter == "1")
                {
                    sFilter = sFilter + "and sseatnumber like '%" + filter + "%'";
                }
                else
                {
                    sFilter = sFilter + "and (sseatnumber='0' or sseatnumber is null) ";
                }
            }
            // Only the most specific scope is applied: class beats professional, which beats
            // department. For example, choosing class 12 adds only sstuclass='12'. Empty and "0"
            // skip the class, but for professional and department only "0" skips.
            filter = SkyTool_String_ReplaceBadChar(drpSkyCID.SelectedValue);
            if (filter != "0" && filter != "")
            {
                sFilter = sFilter + " and sstuclass='" + filter + "' ";
            }
            else
            {
                filter = SkyTool_String_ReplaceBadChar(drpSkyPID.SelectedValue);
                if (filter != "0")
                {
                    sFilter = sFilter + " and sstuprofessional='" + filter + "' ";
                }
                else
                {
                    filter = SkyTool_String_ReplaceBadChar(drpSkyDID.SelectedValue);
                    if (filter != "0")
                    {
                        sFilter = sFilter + " and sstudepartment='" + filter + "' ";
                    }
                }
            }

            sSQL += sFilter;

            // bUseAddDel is true only when the sXSGL_AddDel app setting equals the exact text
            // compared below; otherwise add and delete are removed for restricted users.
            bool bUseAddDel = false;
            string sXSGL_AddDel = WebConfigGetAppSettings("sXSGL_AddDel");
            if (sXSGL_AddDel == "ćŻ")
            {
                bUseAddDel = true;
            }

            // For a class-restricted admin, rows are limited to the class names from
            // getFZadminClass, placed inside one quoted IN entry, and the professional and class
            // lists are locked.
            string falsClassName = getFZadminClass();
            if (falsClassName != "")
            {
                sSQL = sSQL + "and sCName in ('" + falsClassName + "') " + " ";
                drpSkyPID.Enabled = false;
                drpSkyCID.Enabled = false;

                if (bUseAddDel)
                {

                }
                else
                {
                    LnkBAdd.Enabled = false;
                    // Clearing Attributes removes every attribute set on the link, not just its
                    // enabled state.
                    LnkBAdd.Attributes.Clear();
                    LnkBDelete.Enabled = false;
                    LnkBDelete.Attributes.Clear();
                }

            }

            Us.Entity.UserType s = SkyGetLoginUserType();

            // Teachers with one of the two listed numbers see the classes in their sSkyCID; every
            // other teacher sees only students whose sstumaster is their Userid.
            if (s == UserType.Teacher)
            {
                S_SkyLoginUser m = SkyGetLoginUser();
                if (m.sNumber == "201201001460" || m.sNumber == "0101008623")
                {
                    sSQL = sSQL + " and sstuclass in ('" + m.sSkyCID + "') ";
                }
                else
                {
                    sSQL = sSQL + " and sstumaster='" + Userid + "' ";
                }
                drpSkyPID.Enabled = false;
                drpSkyCID.Enabled = false;

                if (bUseAddDel)
                {
                }
                else
                {
                    // Hides grid columns by position, so reordering columns in the markup changes
                    // which ones are hidden.
                    gvInfo.Columns[11].Visible = false;
                    gvInfo.Columns[14].Visible = false;
                    LnkBAdd.Enabled = false;
                    LnkBAdd.Attributes.Clear();
                    LnkBDelete.Enabled = false;
                    LnkBDelete.Attributes.Clear();
                }
            }

            // Ordering goes last, after every filter, because the count and paging helpers receive
            // the whole statement.
            sSQL += " order by stuid ";

            SkyToolMessageJS("");
        }

        /// <summary>
        /// Handles the Add/Edit/Delete/Excel link buttons
        /// </summary>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            // One handler serves several link buttons, so the sender's lowercased ID picks the
            // action; an unrecognised ID does nothing.
            LinkButton lb = (LinkButton)sender;
            string lb_id = lb.ID.ToLower();
            int pageindex = Pager.CurrentPageIndex;

            switch (lb_id)
            {
                case "lnkbadd":
                    if (P_Sky_Redirect == "") { }
                    else Response.Redirect(P_Sky_Redirect);
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    SkyDelete();
                    break;
                case "lnkbexcel":
                    SkyExcelGridView(gvInfo);
                    break;
                default:
                    break;
            }
        }

        protected void SkyDelete()
        {
            SkyDeleteList(P_Sky_STName, P_Sky_STInfo);
        }

        /// <summary>
        /// Deletes the rows chosen in gvInfo under the student log function ID, then reruns the
        /// full search so the count and page reflect the removal.
        /// </summary>
        protected void SkyDeleteList(string sTName, string sLogInfo)
        {
            SkyDelteList(SkyWriteLog_FuncID.SkyStudent, sTName, sLogInfo, gvInfo);
            BtnSearch();
        }

        /// <summary>
        /// Rebuilds sSQL from the current controls before binding the new page; the record count is
        /// not recomputed here.
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            SkyBindSQL();
            BindRepeater();
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BtnSearch();
        }

        /// <summary>
        /// Full search: build the SQL, set the pager's record count, then bind the current page.
        /// </summary>
        public void BtnSearch()
        {
            SkyThreading();

            SkyBindSQL();
            SkyBindCount();
            BindRepeater();
        }


        public void SkyBindCount()
        {
            // The pager derives its page count from this total and PageSize.
            int i = Convert.ToInt32(res.SkyGetSQLCount(sSQL));
            Pager.RecordCount = i;
        }


        /// <summary>
        /// Rebuilds sSQL itself, so it still works when called without SkyBindSQL first, then
        /// fetches only the rows for Pager.CurrentPageIndex and PageSize.
        /// </summary>
        protected override void BindRepeater()
        {

            SkyBindSQL();
            SkyThreading();

            DataTable dt = res.SkyDataTablePage(sSQL, Pager.CurrentPageIndex, Pager.PageSize);


            gvInfo.DataSource = dt;
            gvInfo.DataBind();

            // Applied by column index to columns 5 through 8, after DataBind so it sees the bound
            // rows.
            SkyGroupRows(gvInfo, 5);
            SkyGroupRows(gvInfo, 6);
            SkyGroupRows(gvInfo, 7);
            SkyGroupRows(gvInfo, 8);
        }

        /// <summary>
        /// A department change refills professionals and then classes, since classes follow the new
        /// professional selection.
        /// </summary>
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            SkyProfessional();
            SkyClass();
        }

        protected void drpSkyPID_SelectedIndexChanged(object sender, EventArgs e)
        {
            SkyClass();
        }
       

    }
}
