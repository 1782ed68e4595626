/*
 * Shows a course timetable as an HTML table for a chosen term and department, and exports the same
 * data to Excel. On the first request the term and department lists are filled and the table is
 * built. After that, changing the term or clicking search rebuilds the table from the current
 * selections, while changing the show type redirects to a related page. The table and the export
 * both read rows from SkyAutoCourseService.GetAllAutoCourse with the same term and department
 * arguments, so they reflect the same selections.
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
    public class viewschoolcourse_xj : clsautocoursexj
    {
        /// <summary>
        /// A new service instance is created for each page request; the on-screen table and the
        /// export both query through it.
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

            // The lists are filled only on the first request; on postbacks they keep their items,
            // and the event handlers rebuild the table instead.
            if (!Page.IsPostBack)
            {
                base.UsShowDefaultInfo();

                // Both lists must be filled before UsLoadDefault runs, because it reads
                // drpSkyDID.SelectedItem.Value, which throws if the list has no selected item.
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

            // The rows are cleared first so each rebuild replaces the previous timetable rather
            // than adding to it; a show type other than 1 or 2 leaves the table empty.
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

            // The values 1, 2 and 4 each select a different page, and Response.Redirect ends the
            // current response once it is called.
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

        protected void btnExport_Click(object sender, EventArgs e)
        {
            UsExcelStudent();
        }

        private void UsExcelStudent()
        {
            DataTable _DataTable = new DataTable();

            // This is the same query as in UsLoadDefault, so the exported rows match the table for
            // the current term and department.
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

            // The configuration record with ID "0" supplies the default course date values used in
            // the key below.
            myConfigXML = scServer.BasicGetConfigXMLByID(myGuid);



            Us.BLL.clsPublic.WebSoftConfig scSoftServer = new Us.BLL.clsPublic.WebSoftConfig();

            S_DorteVexConfig _SS = scSoftServer.BasicGetSoftConfigByID("0");

            string sTitle = _SS.sSchoolName;

            mExcelSet.sExcelTypeKey = "sExcelType";

            // The key is the default date, a dash, then half the date number rounded down by
            // integer division; for example 5 and 8 give "5-4", while 5 and 7 give "5-3".
            mExcelSet.sExcelTypeKey = myConfigXML.iCourseDefaultDate + "-" + (Convert.ToInt32(myConfigXML.iCourseDefaultDateNumber) / 2).ToString();

            mExcelSet.Landscape = true;
            mExcelSet.bExcelToClient = true;
            mExcelSet.sTitle = sTitle + "上课时间表";
            mExcelSet.sTitleSub = this.UsGetTermString(drpSkyTID.SelectedItem.Value);

            // Joins the selected term's text with the school name; for term text T and school S
            // the result is "T,共有S上课时间表".
            mExcelSet.sShowName = drpSkyTID.SelectedItem.Text.ToString() + ",共有" + sTitle + "上课时间表";

            string myDemoPath = UsConfig.UsAppSettingsGet("Tid_DemoPath");

            // The settings are passed by ref together with the data table and the Tid_DemoPath app
            // setting, so the export call can read and change them.
            mExcel.UsExcelDataTableCourse_XJDZ(ref mExcelSet, _DataTable, myDemoPath);
        }
    }
}
