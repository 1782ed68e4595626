/*
 * Shows a course timetable for a chosen term and department as an HTML table, and exports it to
 * Excel through UsExcelDataTableCourse_XJZZ. On the first request the term and department lists
 * are filled and the table is built. On later postbacks, changing the term or clicking search
 * rebuilds the table, and a show type change redirects to another page. The on-screen table and
 * the export use identical GetAllAutoCourse arguments, so they show the same rows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.Entity;
using Us.BLL;
using Us.FrameWork;
using Us.BLL.ver3.clsAutoCourse;

namespace LanviRen.admin.autocourse
{
    public class viewschoolcourse_xj_zz : clsautocoursexj
    {
        /// <summary>
        /// A new service instance is created for each page request and is used by both the table
        /// and the export.
        /// </summary>
        SkyAutoCourseService SkyAutoCourseserver = new SkyAutoCourseService();
        Us.Entity.SkyAutoCourse mySkyAutoCourse = new Us.Entity.SkyAutoCourse();

        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected DropDownList drpSkyTID;
        protected DropDownList drpSkyDID;
        protected DropDownList drpShowType;
        protected Button btnSearch;
        protected Button btnExport;
        protected Table TabCourse;
        protected Literal litJavaScript;

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "调课排课管理";

            // The lists are filled only on the first request, because postbacks keep their items
            // and the handlers rebuild the table themselves.
            if (!Page.IsPostBack)
            {
                base.UsShowDefaultInfo();

                // The order matters: both lists must have a selection before UsLoadDefault, which
                // dereferences drpSkyDID.SelectedItem and fails on an empty list.
                UsToolsInitTermInfo(drpSkyTID);
                UsToolsInitDepartmentInfo(drpSkyDID);

                UsLoadDefault();
            }
        }

        protected void UsLoadDefault()
        {
            System.Data.DataTable _DataTable = new DataTable();
            _DataTable = SkyAutoCourseserver.GetAllAutoCourse(drpSkyTID.SelectedValue, true, drpSkyDID.SelectedItem.Value);

            string _ShowType = drpShowType.SelectedItem.Value;

            // The rows are cleared first so a rebuild replaces the old table; show types other
            // than 1 and 2 leave the table empty.
            TabCourse.Rows.Clear();

            //行政班
            if (_ShowType == "1")
            {
                ShowSchoolCourse_new(TabCourse, _DataTable);
            }

            //教学班
            if (_ShowType == "2")
            {
                ShowSchoolCourse_new2(TabCourse, _DataTable);
            }
        }


        protected void drpSkyTID_SelectedIndexChanged(object sender, EventArgs e)
        {
            UsLoadDefault();
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            UsLoadDefault();
        }

        protected void drpShowType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string _ShowType = drpShowType.SelectedItem.Value;

            string _ReturnUrl = "";

            // The values 1, 2 and 4 each pick a target page; Response.Redirect ends the current
            // response as soon as it is called.
            if (_ShowType == "1")
            {
                _ReturnUrl = "/admin/autocourse/viewschoolcourse.aspx";
            }

            if (_ShowType == "2")
            {
                _ReturnUrl = "/admin/autocourse/viewschoolcourse_2.aspx";
            }

            if (_ShowType == "4")
            {
                _ReturnUrl = "/admin/autocourse/viewschoolcourse_xj_room.aspx";
            }


            Response.Redirect(_ReturnUrl);
        }

        private void UsExcelStudent()
        {
            DataTable _DataTable = new DataTable();

            // This mirrors the UsLoadDefault query, so the export holds the rows the table shows
            // for the current term and department.
            _DataTable = SkyAutoCourseserver.GetAllAutoCourse(drpSkyTID.SelectedItem.Value.ToString(), true, drpSkyDID.SelectedItem.Value);


            UsExcel mExcel = new UsExcel();

            UsExcelSet mExcelSet = new UsExcelSet();
            mExcelSet.dt = _DataTable;

            mExcelSet.sExcelTitleKey = "sExcel";
            mExcelSet.sExcelWidthKey = "sExcelWidth";

            string myGuid = string.Empty;
            myGuid = "0";
            Us.BLL.clsPublic.WebConfigXML scServer = new Us.BLL.clsPublic.WebConfigXML();
            S_SkyConfigXML myConfigXML = new S_SkyConfigXML();

            // The configuration record with ID "0" provides the default course date values used in
            // the key below.
            myConfigXML = scServer.BasicGetConfigXMLByID(myGuid);



            Us.BLL.clsPublic.WebSoftConfig scSoftServer = new Us.BLL.clsPublic.WebSoftConfig();

            S_DorteVexConfig _SS = scSoftServer.BasicGetSoftConfigByID("0");

            string sTitle = _SS.sSchoolName;

            mExcelSet.sExcelTypeKey = "sExcelType";

            // The key is the default date, a dash, then half the date number using integer
            // division; for example 4 and 8 give "4-4", while 4 and 9 give "4-4" as well.
            mExcelSet.sExcelTypeKey = myConfigXML.iCourseDefaultDate + "-" + (Convert.ToInt32(myConfigXML.iCourseDefaultDateNumber) / 2).ToString();

            mExcelSet.Landscape = true;
            mExcelSet.bExcelToClient = true;
            mExcelSet.sTitle = sTitle + "上课时间表";
            mExcelSet.sTitleSub = this.UsGetTermString(drpSkyTID.SelectedItem.Value);

            // Combines the selected term's text with the school name, such as "T,共有S上课时间表" for
            // term T and school S.
            mExcelSet.sShowName = drpSkyTID.SelectedItem.Text.ToString() + ",共有" + sTitle + "上课时间表";

            string myDemoPath = UsConfig.UsAppSettingsGet("Tid_DemoPath");

            // The settings are passed by ref along with the data table and the value of the
            // Tid_DemoPath app setting.
            mExcel.UsExcelDataTableCourse_XJZZ(ref mExcelSet, _DataTable, myDemoPath);
        }


        protected void btnExport_Click(object sender, EventArgs e)
        {
            UsExcelStudent();
        }
    }
}
