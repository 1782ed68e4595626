/*
 * Shows a classroom timetable for a chosen term and room type as an HTML table, and exports the
 * same data to Excel. On the first request only the term list is filled before the table is built.
 * After that, changing the term or clicking search rebuilds the table, and changing the show type
 * redirects to a related page. The table and the export both read rows from GetAllAutoCourseRoom
 * with the same term and room type, so they always match.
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
    public class viewschoolcourse_xj_room : clsautocoursexj
    {
        /// <summary>
        /// A new service instance is created for each page request and is shared by the table and
        /// the export.
        /// </summary>
        SkyAutoCourseService SkyAutoCourseserver = new SkyAutoCourseService();
        Us.Entity.SkyAutoCourse mySkyAutoCourse = new Us.Entity.SkyAutoCourse();

        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected DropDownList drpSkyTID;
        protected DropDownList drpRoomType;
        protected DropDownList drpShowType;
        protected Button btnSearch;
        protected Button btnExport;
        protected Table TabCourse;
        protected Literal litJavaScript;

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "调课排课管理";

            // Setup runs only on the first request; on postbacks the lists keep their items, and
            // the event handlers rebuild the table instead.
            if (!Page.IsPostBack)
            {
                base.UsShowDefaultInfo();

                // drpRoomType is not filled here, yet UsLoadDefault reads
                // drpRoomType.SelectedItem.Value, so that list must already have a selected item
                // when this runs.
                UsToolsInitTermInfo(drpSkyTID);

                UsLoadDefault();
            }
        }


        protected void UsLoadDefault()
        {
            System.Data.DataTable _DataTable = new DataTable();
            _DataTable = SkyAutoCourseserver.GetAllAutoCourseRoom(drpSkyTID.SelectedValue, true, drpRoomType.SelectedItem.Value);

            string _ShowType = drpShowType.SelectedItem.Value;

            // The rows are cleared first so each rebuild replaces the previous timetable; only
            // show type 4 draws anything, and any other value leaves the table empty.
            TabCourse.Rows.Clear();

            //上课时间表
            if (_ShowType == "4")
            {
                ShowSchoolCourse_newRoom(TabCourse, _DataTable);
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

            // The values 1, 2 and 4 each map to a page; value 4 reloads this same page.
            // Response.Redirect ends the current response.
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

            // This is the same query as in UsLoadDefault, so the exported rows match the table for
            // the current term and room type.
            _DataTable = SkyAutoCourseserver.GetAllAutoCourseRoom(drpSkyTID.SelectedItem.Value.ToString(), true, drpRoomType.SelectedItem.Value);


            UsExcel mExcel = new UsExcel();

            UsExcelSet mExcelSet = new UsExcelSet();
            mExcelSet.dt = _DataTable;

            mExcelSet.sExcelTitleKey = "sExcel";
            mExcelSet.sExcelWidthKey = "sExcelWidth";

            string myGuid = string.Empty;
            myGuid = "0";
            Us.BLL.clsPublic.WebConfigXML scServer = new Us.BLL.clsPublic.WebConfigXML();
            S_SkyConfigXML myConfigXML = new S_SkyConfigXML();

            // The configuration record with ID "0" holds the default course date values used for
            // the key below.
            myConfigXML = scServer.BasicGetConfigXMLByID(myGuid);



            Us.BLL.clsPublic.WebSoftConfig scSoftServer = new Us.BLL.clsPublic.WebSoftConfig();

            S_DorteVexConfig _SS = scSoftServer.BasicGetSoftConfigByID("0");

            string sTitle = _SS.sSchoolName;

            mExcelSet.sExcelTypeKey = "sExcelType";

            // The key is the default date, a dash, then half the date number rounded down by
            // integer division; for example 6 and 10 give "6-5", while 6 and 9 give "6-4".
            mExcelSet.sExcelTypeKey = myConfigXML.iCourseDefaultDate + "-" + (Convert.ToInt32(myConfigXML.iCourseDefaultDateNumber) / 2).ToString();

            mExcelSet.Landscape = true;
            mExcelSet.bExcelToClient = true;
            mExcelSet.sTitle = sTitle + "教室上课时间表";
            mExcelSet.sTitleSub = this.UsGetTermString(drpSkyTID.SelectedItem.Value);

            // Joins the selected term's text with the school name, giving for example
            // "T,共有S教室上课时间表" for term T and school S.
            mExcelSet.sShowName = drpSkyTID.SelectedItem.Text.ToString() + ",共有" + sTitle + "教室上课时间表";

            string myDemoPath = UsConfig.UsAppSettingsGet("Tid_DemoPath");

            // The settings are passed by ref together with the data table and the Tid_DemoPath app
            // setting.
            mExcel.UsExcelDataTableCourse_XJRoom(ref mExcelSet, _DataTable, myDemoPath);
        }

        protected void btnExport_Click(object sender, EventArgs e)
        {
            UsExcelStudent();
        }
    }
}
