/*
 * Loads one student record for display. On the first request, a stid value from the request is
 * passed through SkyTool_Math_IsInt and fetched with WebStudent. The result is kept in the public
 * sGetWeb field, and sDisplay is cleared so the markup can show its hidden section.
 */
namespace LanviRen.admin.student
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using Wuqi.Webdiyer;
    using System.Web.UI.WebControls;
    using LanviRen;
    using Us.Entity;
    using Us.BLL;

    public class newstudentsearchmanage : NewBasicWeb
    {
        public global::Us.Entity.S_SkyStudent sGetWeb;
        public string sAction = "";
        /// <summary>
        /// Starts as "none" and becomes empty only once a student has been loaded.
        /// </summary>
        public string sDisplay = "none";

        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm Form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                string sSTID = Request.Params["stid"] ?? "";

                SkyLoadDefault();
                SkyShowDefaultInfo();
            }
        }

        protected void SkyLoadDefault()
        {
            string sAdmindid = SkyAdminDID();
            string sSTID = string.Empty;
            sSTID = Request["stid"];

            // Without stid, sGetWeb stays null and sDisplay keeps "none".
            if (sSTID != null)
            {
                sSTID = SkyTool_Math_IsInt(sSTID);

                Us.BLL.clsStudent.WebStudent res = new Us.BLL.clsStudent.WebStudent();
                Us.Entity.S_SkyStudent m = new S_SkyStudent();
                m = res.BasicGetStudentByID(sSTID);
                this.sGetWeb = m;
                sDisplay = "";
            }

        }
    }
}
