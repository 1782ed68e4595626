/*
 * Edits one default course record. On first load it either fills the form from the record named by
 * the iid query value or pre-fills a course code for a new record. On submit it saves the form as
 * an add or an update. The record's ID is kept in ViewState between load and submit, and whether
 * it is present decides add versus update. Linked book rows are read into two pairs of
 * semicolon-joined boxes by LoadData and written back from those boxes by btnSubmit_Click after a
 * successful save; an update also copies the course type into the two plan tables.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;

using Us.BLL.Extend.extcourse;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extcourse
{
    public class defaultcoursemanager : BasePageV5
    {

        /// <summary>
        /// Service used for the entity lookup and save, and, through its res member, for raw SQL
        /// and book-row inserts.
        /// </summary>
        SkyDefaultCourseService courseService;
        /// <summary>
        /// Reused entity: it carries the lookup key on load, and on submit it receives the form
        /// values before being saved.
        /// </summary>
        SkyDefaultCourse course;

        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected TextBox txtCourseID;
        protected TextBox txtCourseName;
        protected DropDownList drpCourseType;
        protected DropDownList drpCourseSType;
        protected TextBox txtCourseHours;
        protected DropDownList drpCourseCredit;
        protected TextBox txtCCode;
        protected DropDownList drpRoomType;
        protected TextBox txtCourseHoursAll;
        protected DropDownList drpCourseBasic;
        protected TextBox txtCourseTermNumber;
        protected TextBox txtUserName;
        protected TextBox txtBName;
        protected TextBox txtUserID;
        protected TextBox txtISBN;
        protected TextBox txtCourseInfo;
        protected Button btnSubmit;
        protected Button btnExit;

        public defaultcoursemanager()
        {
            courseService = new SkyDefaultCourseService();
            course = new SkyDefaultCourse();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "课程资料";

            // Only the first request loads from the database; on a postback the boxes keep what
            // the user typed.
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
                // The two name boxes drop focus as soon as they get it, so the user can't type in
                // them; the saved values come from the matching ID boxes.
                txtUserName.Attributes.Add("onfocus","this.blur();" );
                txtBName.Attributes.Add("onfocus", "this.blur();");
            }
        }
        protected void UsLoadDefault()
        {

            string id = string.Empty;
            id = Request["iid"];
            if (id != null)
            {
                id = UsToolsMath_IsInt(id);
                course.iID = id;
                course = courseService.GetEntityByEntity(course);
                base.EntityToForm(Page, course);

                // Remembered for the postback: a non-empty ID here makes the submit an update of
                // this record, and an empty one makes it an add.
                this.ViewState["ID"] = id;
                LoadData(course.sCourseID);
            }
            else
            {
                txtCourseID.Text = SkyAutoIDGetSet("getid_kxygkcb");
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null stays null, and string.Format writes it as empty.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            if (PageAuthentication(Page.Controls))
            {
                string ID = string.Empty;
                string sLogInfo = "";
                int rowAffect = 0;
                // Form values are copied onto the entity; the key is set below from ViewState, not
                // from the form.
                course = (SkyDefaultCourse)base.FormToEntity(Page, course);
                // Convert.ToString turns a missing ViewState entry into "", which selects the add
                // branch.
                ID = Convert.ToString(this.ViewState["ID"]);
                if (ID == "")
                {
                    sLogInfo = "新增";
                    // The key is cleared so an add never carries over an old ID.
                    course.iID = null;
                    rowAffect = courseService.AddByEntity(course);
                }
                else
                {
                    sLogInfo = "修改";
                    course.iID = ID;
                    rowAffect = courseService.UpdateByEntity(course);

                    // Keeps the plan and plan-time rows in step with the edited course type,
                    // matched by course code.
                    string sSQL = "update TB_ExtCoursePlan set sCourseType='{0}' where sCourseid='{1}'";
                    sSQL = string.Format(sSQL, SqlText(course.sCourseType), SqlText(course.sCourseID));
                    courseService.res.ExecuteSQL(sSQL);
                    sSQL = "update TB_ExtCoursePlanTime set sCourseType='{0}' where sCourseid='{1}'";
                    sSQL = string.Format(sSQL, SqlText(course.sCourseType), SqlText(course.sCourseID));
                    courseService.res.ExecuteSQL(sSQL);
                }
                sLogInfo = sLogInfo + pDefault.sTInfo;
                // Zero from the service means success in this code.
                if (rowAffect != 0)
                {
                    sLogInfo = sLogInfo + "失败！";
                }
                else
                {
                    sLogInfo = sLogInfo + "成功！";
                }
                base.Log(FuncID.删除, sLogInfo, course);
                // Maps the result (0 for success) to the alert kind: 1 for success, 2 for failure.
                if (rowAffect == 0)
                {
                    rowAffect = 1;
                }
                else
                {
                    rowAffect = 2;
                }
                base.UsToolMessageArtAlert(sLogInfo, rowAffect);
                // Book rows are rewritten only after a successful save; after the mapping above, 1
                // means success.
                if (rowAffect != 1) return;

                // Books are replaced as a whole: every book row for the course is deleted, then
                // rebuilt from the boxes. This runs after a saved add or update.
                sSQL = "delete from TB_ExtCourseTBooks where sCourseid='" + SqlText(course.sCourseID) + "' ";
                courseService.res.ExecuteSQL(sSQL);

                string sTemp1 = txtUserID.Text.Trim();
                // Each semicolon-separated ID becomes one row, e.g. "A;B" gives rows 1 and 2. An
                // empty box still splits into one empty string, so it adds one row with an empty
                // ID.
                string[] sTemp2 = sTemp1.Split(';');

                // One entity is reused for every insert, and each pass changes only the order,
                // type and ID.
                Us.Entity.Extend.TB_ExtCourseTBooks SkyBooks = new TB_ExtCourseTBooks();
                SkyBooks.sCourseID = course.sCourseID;
                for (int cCount1 = 0; cCount1 < sTemp2.Length; cCount1++)
                {
                    // Numbering restarts at 1 for each type, so a 教材 row and a 图书 row can share an
                    // order number.
                    SkyBooks.iShowID = (cCount1 + 1).ToString();
                    SkyBooks.sTBType = "教材";
                    SkyBooks.sUserID = sTemp2[cCount1];

                    courseService.res.AddByEntity(SkyBooks);

                }
                sTemp1 = txtISBN.Text.Trim();
                sTemp2 = sTemp1.Split(';');
                for (int cCount1 = 0; cCount1 < sTemp2.Length; cCount1++)
                {
                    SkyBooks.iShowID = (cCount1 + 1).ToString();
                    SkyBooks.sTBType = "图书";
                    SkyBooks.sUserID = sTemp2[cCount1];
                    courseService.res.AddByEntity(SkyBooks);
                }
            }
        }




        /// <summary>
        /// Reads the course's linked rows and splits them by sTBType into the two box pairs. IDs
        /// and names are joined with ";" in table order, so entry i in an ID box matches entry i in
        /// its name box, which is the format btnSubmit_Click splits again.
        /// </summary>
        public void LoadData(string sCourseID)
        {
            DataTable Dt = new DataTable();
            Dt = courseService.GetDefaultByCourseID(sCourseID);
            DataRow[] drArr = Dt.Select("sTBType='教材'");
            string sValue = "";
            string sText = "";
            for (int i = 0; i < drArr.Length; i++)
            {
                sValue = sValue + drArr[i]["sUserID"].ToString() + ";";
                sText = sText + drArr[i]["sUserName"].ToString() + ";";
            }
            // Trim drops the separator left after the last value, e.g. "A;B;" becomes "A;B".
            sValue = sValue.Trim(';');
            sText = sText.Trim(';');
            txtUserID.Text = sValue;
            txtUserName.Text = sText;

            drArr = Dt.Select("sTBType='图书'");
            sValue = "";
            sText = "";
            for (int i = 0; i < drArr.Length; i++)
            {
                sValue = sValue + drArr[i]["sUserID"].ToString() + ";";
                sText = sText + drArr[i]["sUserName"].ToString() + ";";
            }
            sValue = sValue.Trim(';');
            sText = sText.Trim(';');
            txtISBN.Text = sValue;
            txtBName.Text = sText;

        }
    }
}
