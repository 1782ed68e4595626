/*
 * Renders a chosen term's calendar into TabCourse using the term selected in drpSkyTID. The term
 * record supplies both the text for TermInfoHtml and the start and end dates that bound the
 * calendar query. The rows from that query go to ShowCalendar. Changing the term or pressing
 * btnSearch2 repeats the load, and btnSearch hands the term ID to ExportXL.
 */
using System;
using System.Xml.XPath;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;



using Us.BLL.Extend.extcalendar;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extcalendar
{
    //行事曆_子功能_營管系統
    public partial class extcalendarviewsearch : clsextcalendar
    {
        TB_ExtCalendarService InstextcalendarService = new TB_ExtCalendarService();
        TB_ExtCalendar InstTB_ExtCalendar = new TB_ExtCalendar();

        public string TermInfoHtml = "";//教務行事事項中文
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "臺經院行事曆_子功能_營管系統";
            if (!IsPostBack)
            {
                UsShowDefaultInfo();
                // UsLoadDefault depends on this call: it reads drpSkyTID.SelectedItem, which is
                // null while the list is empty.
                UsToolsInitTermInfo(drpSkyTID);
                UsLoadDefault();
            }
        }
        protected void UsLoadDefault()
        {
            #region 初始化(Initailze)學年度學期
            Us.BLL.ver3.clsV3Basic.SkyTermService SkyTermService_I = new Us.BLL.ver3.clsV3Basic.SkyTermService();
            Us.Entity.SkyTerm SkyTerm_I = new Us.Entity.SkyTerm();
            SkyTerm_I.sSkyTID = drpSkyTID.SelectedItem.Value;
            SkyTermService_I.GetEntityByEntitySQL(SkyTerm_I);
            TermInfoHtml = SkyTerm_I.sTInfo;
            // For example, a term running from sStartDateT to sEndDateT limits the calendar rows
            // to that span.
            DataTable dtT = InstextcalendarService.UsGetCalendar(SkyTerm_I.sStartDateT, SkyTerm_I.sEndDateT);
            ShowCalendar(SkyTerm_I, TabCourse, dtT);
            #endregion
        }
        /// <summary>
        /// The table is rebuilt here because the first-request load is skipped on postbacks and
        /// rows created in code are not restored.
        /// </summary>
        protected void drpSkyTID_SelectedIndexChanged(object sender, EventArgs e)
        {
            UsLoadDefault();
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            ExportXL(drpSkyTID.SelectedItem.Value);
        }

        /// <summary>
        /// 回上次進度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch2_Click(object sender, EventArgs e)
        {
            UsLoadDefault();
        }
    }
}
