/*
 * Builds and shows a paged cost summary from the view skyv_planmoney_part, filtered by term,
 * department, professional and class dropdowns. On the first request Page_Load checks the login,
 * fills the dropdowns and runs BtnSearch. BtnSearch writes the query into the shared field sSQL,
 * uses it to set Pager.RecordCount, then binds one page of rows to gvInfo. Changing a dropdown
 * clears the grid and refills the lists that depend on it, so results appear again only after a
 * search or a page change. SkyBindSQL must run before SkyBindCount and before each page is
 * fetched, since both read sSQL.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.Entity;
using Us.BLL;


using Wuqi.Webdiyer;


namespace LanviRen.admin.examplan
{
    public partial class planmoneysumbyclass : NewBasicWeb
    {
        /// <summary>
        /// Query text written by SkyBindSQL and read by SkyBindCount and BindRepeater; it holds
        /// whatever the last SkyBindSQL call produced.
        /// </summary>
        public string sSQL = string.Empty;
        public string sUsed = "3";
        public string sNoUsed = "1";

        public SkyTools res = new SkyTools();
        protected void Page_Load(object sender, EventArgs e)
        {
            // These are set on every request, before the postback check, so the link-button and
            // delete handlers still see them on postbacks.
            P_Sky_Redirect = "planmoneysumbyclass.aspx";
            P_Sky_STName = "实训费用统计表";
            P_Sky_STInfo = "实训费用统计表";
            if (!Page.IsPostBack)
            {
                skyUserisLogin();
                SkyShowDefaultInfo();
                SkyLoadDefault();
                BtnSearch();
            }
        }
        //初始化学期
        protected void SkyLoadDefault()
        {
            SkyInitDepartmentInfo(drpSkyDID);
            SkyInitTermInfo(drpSkyTID);
            // If the admin has a department (neither "" nor "0"), the department list is fixed to
            // it, its dependent lists are filled and it is disabled so the user cannot change it.
            string tID = SkyAdminDID();
            if (tID != "" && tID != "0")
            {
                SkyInitDropDownList(drpSkyDID, tID);
                // The change handler is called directly with null arguments; it does not use them
                // and only clears the grid and refills the lists.
                this.drpSkyDID_SelectedIndexChanged(null, null);
                this.drpSkyDID.Enabled = false;
            }
        }
        /// <summary>
        /// Refills the professional list from the department currently selected.
        /// </summary>
        protected void SkyProfessional()
        {
            Us.BLL.clsPublic.WebProfessional clsP = new Us.BLL.clsPublic.WebProfessional();
            DataTable dt = clsP.BasicGetProfessionalByDID(drpSkyDID.SelectedValue);
            SkyInitDropDownList(drpSkyPID, dt, P_Sky_Select);
        }
        /// <summary>
        /// Refills the class list from the professional currently selected, so it must run after
        /// SkyProfessional when the department changes.
        /// </summary>
        protected void SkyClass()
        {
            Us.BLL.clsPublic.WebClass clsP = new Us.BLL.clsPublic.WebClass();
            DataTable dt = clsP.BasicGetClassByPID(drpSkyPID.SelectedValue);
            SkyInitDropDownList(drpSkyCID, dt, P_Sky_Select);
        }
        /// <summary>
        /// Returns the value unchanged only if every character is a digit or a comma, otherwise
        /// "-1": "12,15" stays "12,15" and "12a" becomes "-1". An empty string passes through as
        /// "", which callers treat as no filter, while "-1" still adds a filter.
        /// </summary>
        private static string SkySafeID(string sValue)
        {
            foreach (char c in sValue)
            {
                if ((c < '0' || c > '9') && c != ',')
                {
                    return "-1";
                }
            }
            return sValue;
        }
        public void SkyBindSQL()
        {
            // "0=0" and "1=1" keep the WHERE clause valid, so each optional condition can begin
            // with " and ".
            sSQL = " SELECT * from skyv_planmoney_part WHERE 0=0 ";
            sSQL += " AND 1=1";
            string sWhereSQL = string.Empty;
            // The term value is cleaned by SkyTool_String_ReplaceBadChar and added as a quoted
            // literal; the numeric ids below go through SkySafeID and are added unquoted.
            string strValue = SkyTool_String_ReplaceBadChar(drpSkyTID.SelectedValue.ToString());
            if (strValue != "" && strValue != "0")
            {
                sWhereSQL = sWhereSQL + " and EntitySkyTermSkyID ='" + strValue + "'";
            }

            strValue = SkySafeID(drpSkyDID.SelectedValue.ToString());
            if (strValue != "" && strValue != "0")
            {
                // Keeps professionals that are '专业' rows whose skyDepartmentmanag equals the
                // chosen level-1 department's skyannotationfield and whose skyannotationfieldid
                // starts with that department's id as text. For example, department 7 matches ids
                // such as "701".
                sWhereSQL = sWhereSQL + " and EntitySkyProfessionalSkyID in (select m.skyid from tbadmindepartmentmanage m where m.skyannotationfield='专业' and exists(select 1 from tbadmindepartmentmanage d where d.skyid=" + strValue + " and d.skylevel=1 and  m.skyDepartmentmanag = d.skyannotationfield and  m.skyannotationfieldid like cast(d.skyid as char) ||'%'))";
            }
            strValue = SkySafeID(drpSkyPID.SelectedValue.ToString());
            if (strValue != "" && strValue != "0")
            {
                // When both are chosen, the professional test is ANDed with the department test.
                sWhereSQL = sWhereSQL + " and EntitySkyProfessionalSkyID =" + strValue + "";
            }
            strValue = SkySafeID(drpSkyCID.SelectedValue.ToString());
            if (strValue != "" && strValue != "0")
            {
                // SkySafeID allows commas, so the value may be a list such as "3,5", which fits
                // the IN clause.
                sWhereSQL = sWhereSQL + " and EntitySkyClassSkyID in (" + strValue + ")";
            }
            if (sWhereSQL != "")
            {
                sSQL += sWhereSQL;
            }
            sSQL += " ORDER BY EntitySkyProfessionalSkyID";
            SkyToolMessageJS("ManageSQL");
        }

        protected void gvInfo_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Only data rows are passed on; header, footer and pager rows are left as they
                // are.
                SkyGridViewRow(e);
            }
        }

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lb = (LinkButton)sender;
            // The clicked control's ID is lowercased for the switch, so LnkBAdd gives "lnkbadd".
            string sKeyWord = lb.ID.ToLower();
            int iPage = Pager.CurrentPageIndex;
            switch (sKeyWord)
            {
                case "lnkbadd":
                    if (P_Sky_Redirect == "") break;
                    Response.Redirect(P_Sky_Redirect);
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    SkyDelete();
                    break;
                case "lnkbexcel":
                    SkyExcelGridView(gvInfo);
                    break;
                default: break;
            }
        }

        
        protected void SkyDelete()
        {
            SkyDeleteList(P_Sky_STName, P_Sky_STInfo);
        }
        protected void SkyDeleteList(string sTName, string sLogInfo)
        {
            SkyDelteList(SkyWriteLog_FuncID.SkyExamPlay, sTName, sLogInfo, gvInfo);
            // The search runs again so that the record count and the shown page reflect the
            // deleted rows.
            BtnSearch();
        }
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            // The query is rebuilt from the current dropdowns, but the record count is not
            // recomputed on a page change.
            this.SkyBindSQL();

            BindRepeater();
        }
        
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BtnSearch();
        }
        public void BtnSearch()
        {
            // Order matters: the SQL is built first, then the count is set on the pager, then the
            // current page is bound.
            SkyThreading();
            SkyBindSQL();
            SkyBindCount();
            this.BindRepeater();
        }
        public void SkyBindCount()
        {
            int RecordCount = Convert.ToInt32(res.SkyGetSQLCount(sSQL));
            this.Pager.RecordCount = RecordCount;
        }
        protected override void BindRepeater()
        {
            // The query is rebuilt here as well, so this method works even when it is called
            // without a prior SkyBindSQL.
            SkyBindSQL();
            SkyThreading();
            DataTable dt;
            string strValue = "";
            strValue = drpSkyPID.SelectedValue.ToString();
            // If the professional or class list has an empty selected value, nothing is bound and
            // the grid keeps its current contents, for example the empty state left by
            // SetGridViewNull.
            if (strValue == "")
            {
                return;
            }
            strValue = drpSkyCID.SelectedValue.ToString();
            if (strValue == "")
            {
                return;
            }
            // Fetches only the rows of the pager's current page, using its page size.
            dt = res.SkyDataTablePage(sSQL, this.Pager.CurrentPageIndex, this.Pager.PageSize);
            gvInfo.DataSource = dt;
            gvInfo.DataBind();
        }
        /// <summary>
        /// Empties the grid so rows from an earlier filter are not shown after a filter changes.
        /// </summary>
        protected void SetGridViewNull()
        {
            gvInfo.DataSource = null;
            gvInfo.DataBind();
        }
        protected void drpSkyTID_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetGridViewNull();
        }

        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetGridViewNull();
            // The professionals are refilled before the classes, because SkyClass reads the
            // professional selection.
            SkyProfessional();
            SkyClass();
        }

        protected void chkTrue_CheckedChanged(object sender, EventArgs e)
        {
            SetGridViewNull();
        }

        protected void drpSkyPID_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetGridViewNull();
            SkyClass();
        }

        protected void drpSkyCID_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetGridViewNull();
        }
        protected void gvInfo_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            string sSkyID = "";
            // CommandArgument is read as a row index within the grid's current page, and the id is
            // taken from that row's first cell; a non-numeric argument makes Convert.ToInt32 throw
            // a FormatException.
            sSkyID = this.gvInfo.Rows[Convert.ToInt32(e.CommandArgument.ToString())].Cells[0].Text.ToString();
            string thePath = "";

            switch (e.CommandName.ToLower())
            {
                case "lnkbupdplan":
                    thePath = "examplancaminfoformclass.aspx";
                    break;
                case "lnkbupdprogram":
                    thePath = "examplanprogramformclass.aspx";
                    break;
                case "lnkbupdrecord":
                    thePath = "examplancamvieworaddform.aspx";
                    break;
                // Any command name not listed opens the plan form.
                default:
                    thePath = "examplancaminfoformclass.aspx";
                    break;
            }
            // The id is passed to the target page as the SkyID query parameter.
            Response.Redirect(thePath + "?SkyID=" + sSkyID);
            return;
        }
    }
}
