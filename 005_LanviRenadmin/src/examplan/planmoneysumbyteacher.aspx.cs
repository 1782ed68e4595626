/*
 * Builds and shows a paged cost summary from the view skyv_planmoney_part, filtered by term and
 * department. On the first request Page_Load checks the login, fills the term and department lists
 * and runs BtnSearch, which writes the query into sSQL, sets the pager's record count from it and
 * binds one page to gvInfo. Changing the department clears the grid and fills the teacher list for
 * that department. Changing the other filters only clears the grid. Results appear again after a
 * search or a page change, both of which rebuild sSQL before they read it.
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
    public partial class planmoneysumbyteacher : NewBasicWeb
    {
        /// <summary>
        /// Query text written by SkyBindSQL and read by SkyBindCount and BindRepeater.
        /// </summary>
        public string sSQL = string.Empty;
        public string sUsed = "3";
        public string sNoUsed = "1";

        public SkyTools res = new SkyTools();
        protected void Page_Load(object sender, EventArgs e)
        {
            // The Add link redirects to this path, which is the class summary page. The name
            // values are passed to the delete and log call.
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
            string tID = SkyAdminDID();
            // An admin tied to a department (neither "" nor "0") gets the department list fixed to
            // it, the teacher list filled for it, and the department list disabled.
            if (tID != "" && tID != "0")
            {
                SkyInitDropDownList(drpSkyDID, tID);
                this.drpSkyDID_SelectedIndexChanged(null, null);
                this.drpSkyDID.Enabled = false;
            }
        }
        /// <summary>
        /// Returns the value unchanged only if it consists of digits and commas, otherwise "-1".
        /// For example, "8" stays "8" and "8;x" becomes "-1". An empty value stays "" and so adds
        /// no filter.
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
            sSQL = " SELECT * from skyv_planmoney_part ";
            // "1=1" lets each optional condition start with " and ".
            sSQL += " where 1=1";
            string sWhereSQL = string.Empty;
            // The term is cleaned by SkyTool_String_ReplaceBadChar and compared as a quoted
            // string.
            string strValue = SkyTool_String_ReplaceBadChar(drpSkyTID.SelectedValue.ToString());
            if (strValue != "" && strValue != "0")
            {
                sWhereSQL = sWhereSQL + " and EntitySkyTermSkyID ='" + strValue + "'";
            }

            strValue = SkySafeID(drpSkyDID.SelectedValue.ToString());
            if (strValue != "" && strValue != "0")
            {
                // The inner tbadmindepartmentmanage has no alias, so columns qualified with the
                // table name refer to the inner row (the chosen level-1 department) and m is the
                // outer '专业' row. The row matches when m's skyDepartmentmanag equals the
                // department's skyannotationfield and m's id field starts with the department id
                // as text.
                sWhereSQL = sWhereSQL + " and EntitySkyProfessionalSkyID in (select m.skyid from tbadmindepartmentmanage m where m.skyannotationfield='专业' and exists(select 1 from tbadmindepartmentmanage where skyid=" + strValue + " and skylevel=1 and  m.skyDepartmentmanag = tbadmindepartmentmanage.skyannotationfield and  m.skyannotationfieldid like cast(tbadmindepartmentmanage.skyid as char) ||'%'))";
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
                SkyGridViewRow(e);
            }
        }

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lb = (LinkButton)sender;
            // The switch uses the lowercased ID of the clicked link button.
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
            // After deleting, the search runs again so that the count and the page are refreshed.
            BtnSearch();
        }
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            // The page change rebuilds the query but keeps the record count from the last search.
            this.SkyBindSQL();

            BindRepeater();
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BtnSearch();
        }
        public void BtnSearch()
        {
            // SkyBindCount needs the sSQL from SkyBindSQL before BindRepeater fetches the page.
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
            SkyBindSQL();
            SkyThreading();
            DataTable dt;
            string strValue = "";
            
            // The page is bound without any check on the selected values, so an empty filter lists
            // rows for all teachers and departments the query allows.
            dt = res.SkyDataTablePage(sSQL, this.Pager.CurrentPageIndex, this.Pager.PageSize);
            gvInfo.DataSource = dt;
            gvInfo.DataBind();
        }
        protected void SetGridViewNull()
        {
            // Binding a null source empties the grid until the next search.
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
            // The teacher list follows the department, so it is refilled every time the department
            // changes.
            SkyTeacher();
        }

        protected void chkTrue_CheckedChanged(object sender, EventArgs e)
        {
            SetGridViewNull();
        }

        protected void drpSkyPID_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetGridViewNull();
        }

        protected void drpSkyCID_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetGridViewNull();
        }
        protected void gvInfo_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            string sSkyID = "";
            // The argument is read as a row index on the grid's current page; the first cell's
            // text becomes the id passed on.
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
                // Unknown command names open the plan form.
                default:
                    thePath = "examplancaminfoformclass.aspx";
                    break;
            }
            Response.Redirect(thePath + "?SkyID=" + sSkyID);
            return;
        }
        public void SkyTeacher()
        {
            // Loads the teachers of the selected department into drpUserID, using P_Sky_Select as
            // the third argument to SkyInitDropDownList.
            Us.BLL.clsStudent.WebTeacher clsT = new Us.BLL.clsStudent.WebTeacher();
            DataTable dt = clsT.BasicGetTeacherByDepartmentID(drpSkyDID.SelectedValue);
            SkyInitDropDownList(drpUserID, dt, P_Sky_Select);
        }
    }
}
