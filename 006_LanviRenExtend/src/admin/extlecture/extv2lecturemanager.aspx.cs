/*
 * Adds or edits one lecture record. On first load it fills the department and term lists, sets
 * both date boxes to today, loads an existing record when an id parameter is present, and applies
 * the type-based section visibility. Submit maps the form onto the entity and blanks the fields
 * the chosen type doesn't use. For a new type "11" record it first rejects a same-day conflict;
 * otherwise it adds or updates depending on whether ViewState holds an id, then logs and shows an
 * alert. The dropdown handlers cascade department to class to course to sections and teacher, for
 * both the primary and the "N" control sets.
 */
#define TRACE
#define DEBUG
namespace LanviRen.Extend.admin.extlecture
{
    using Us.Entity.Extend;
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

    using Us.FrameWork.WebTools;
    using Us.BLL.Extend.extlecture;

    public class extv2lecturemanager : BasePageV5
    {
        private TB_ExtV2LectureService lectureService = new TB_ExtV2LectureService();
        private TB_ExtV2Lecture lecture = new TB_ExtV2Lecture();

        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected DropDownList drpSkyTID;
        protected TextBox txtLecName;
        protected DropDownList drpLecType;
        protected TextBox txtLecDate;
        protected DropDownList drpSkyDID;
        protected DropDownList drpSkyCID;
        protected HtmlGenericControl tbody1;
        protected DropDownList drpSkyDepartCourseID;
        protected TextBox txtUserID;
        protected TextBox txtUserName;
        protected DropDownList drpLecJie;
        protected TextBox txtLecJie;
        protected TextBox txtLecCount;
        protected TextBox txtLecJieName;
        protected TextBox txtLecJieNameN;
        protected HtmlGenericControl tbody2;
        protected TextBox txtLecDateN;
        protected DropDownList drpSkyDepartCourseIDN;
        protected TextBox txtUserIDN;
        protected TextBox txtUserNameN;
        protected DropDownList drpLecJieN;
        protected TextBox txtLecJieN;
        protected TextBox txtLecInfo;
        protected Button btnSubmit;
        protected Button btnExit;

        protected void Page_Load(object sender, EventArgs e)
        {
            // sTInfo is appended to every result message built in btnSubmit_Click.
            pDefault.sTInfo = "直播管理";

            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                this.UsToolsInitDepartmentInfo(this.drpSkyDID);
                this.UsToolsInitTermInfo(this.drpSkyTID);
                // Both dates start at today; UsLoadDefault may then overwrite them with the stored
                // record's values.
                this.txtLecDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
                this.txtLecDateN.Text = this.txtLecDate.Text;
                this.UsLoadDefault();
                // Called directly with null arguments, which the handler never reads, to apply
                // visibility for whatever type is selected after loading.
                this.drpLecType_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
        /// EntityToForm is repeated because each cascade handler rebuilds a dependent dropdown's
        /// items, and a stored value can only be selected once its list exists: department
        /// selected, classes loaded, class selected, courses loaded, course selected, sections and
        /// teacher loaded, then a final fill.
        /// </summary>
        protected void UsLoadDefault()
        {
            string pID = string.Empty;
            pID = Request["id"];
            if (pID != null)
            {
                pID = this.UsToolsMath_IsInt(pID);
                this.lecture.iID = pID;
                this.lecture = this.lectureService.GetEntityByEntity(this.lecture);
                this.EntityToForm(this.Page, this.lecture);

                this.drpSkyDID_SelectedIndexChanged(null, null);
                this.EntityToForm(this.Page, this.lecture);

                this.drpSkyCID_SelectedIndexChanged(null, null);
                this.EntityToForm(this.Page, this.lecture);

                this.drpSkyDepartCourseID_SelectedIndexChanged(null, null);
                this.drpSkyDepartCourseIDN_SelectedIndexChanged(null, null);
                this.EntityToForm(this.Page, this.lecture);

                // The id kept here is what makes btnSubmit_Click update instead of add.
                this.ViewState["UsGetUpdateID"] = pID;
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            this.UsThreading();

            // Nothing is saved, logged or alerted unless PageAuthentication returns true.
            if (this.PageAuthentication(this.Page.Controls) == true)
            {
                string pUpdateID = string.Empty;
                string info = "";

                int iResult = 0;

                this.lecture = (TB_ExtV2Lecture)this.FormToEntity(this.Page, this.lecture);
                // Both section values are taken from the text boxes after FormToEntity, replacing
                // whatever it mapped into them.
                this.lecture.sLecJie = this.txtLecJie.Text.Trim();
                this.lecture.sLecJieN = this.txtLecJieN.Text.Trim();

                // Type "11" keeps only the shared fields: course, section, teacher and
                // second-session fields are emptied and iLecCount becomes "0", which matches both
                // sections being hidden for this type.
                if (this.lecture.sLecType == "11")
                {
                    this.lecture.sSkyDepartCourseID = "";
                    this.lecture.sSkyDepartCourseIDN = "";
                    this.lecture.sLecJie = "";
                    this.lecture.sLecJieName = "";
                    this.lecture.sLecJieN = "";
                    this.lecture.sLecJieNameN = "";
                    this.lecture.iLecCount = "0";
                    this.lecture.sLecDateN = "";
                    this.lecture.sUserID = "";
                    this.lecture.sUserIDN = "";
                }

                // Types "01" and "02" keep the first session but clear the whole "N" set, matching
                // tbody2 being hidden for them; types "12" and "14" keep both sets.
                if (this.lecture.sLecType == "01" || this.lecture.sLecType == "02")
                {
                    this.lecture.sSkyDepartCourseIDN = "";
                    this.lecture.sLecJieN = "";
                    this.lecture.sLecJieNameN = "";
                    this.lecture.sLecDateN = "";
                    this.lecture.sUserIDN = "";
                }

                // Convert.ToString of a missing ViewState entry (null) gives "", so a page opened
                // without an id takes the add path.
                pUpdateID = Convert.ToString(this.ViewState["UsGetUpdateID"]);
                if (pUpdateID == "")
                {
                    info = "添加";
                    // iID is cleared so any value FormToEntity put there is not passed to
                    // AddByEntity.
                    this.lecture.iID = null;

                    //同一地点 同一时间内 只能上一节课，若类型为录播，则先获取本次新增课程的开始时间的 同一地点的所有课程，如果有一门符合，则提示不允许上课
                    if (this.lecture.sLecType == "11")
                    {
                        // Fetches every type "11" record whose sLecDate, cut to yyyy-mm-dd by
                        // convert style 120, equals the new record's date text, with single quotes
                        // doubled inside the literal.
                        sSQL = "select  convert(varchar(10),sLecDate,120) as sLecDate,sSkyDID,sSkyCID from tb_ExtV2Lecture where sLecType='11'" +
                                    " and convert(varchar(10),sLecDate,120)= '" + (this.lecture.sLecDate ?? "").Replace("'", "''") + "'";
                        DataTable dtT = new DataTable();
                        this.lectureService.res.ExecuteSQL(sSQL, ref dtT);
                        DataRow[] dr;
                        // The new record conflicts when it has no department and any same-day row
                        // has an empty department; when it has a class and a row has that class;
                        // or when it has only a department and a row has that department or none.
                        // For example, department D1 with no class is blocked by rows with sSkyDID
                        // D1 or '', but not by D2.
                        if (string.IsNullOrEmpty(this.lecture.sSkyDID)) 
                        {
                            dr = dtT.Select(" sSkyDID=''");
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(this.lecture.sSkyCID))
                            {
                                dr = dtT.Select(" sSkyCID='" + this.lecture.sSkyCID + "'");
                            }
                            else 
                            {
                                dr = dtT.Select(" sSkyDID='" + this.lecture.sSkyDID + "' or sSkyDID=''");
                            }
                        }
                        if (dr.Length > 0)
                        {
                            info = this.lecture.sLecDate + ",该场地在此时间段内已有课程,不能添加录播课程！";
                            // Alert type 2, then return, so nothing is added or logged.
                            this.UsToolMessageArtAlert(info,2);
                            return;
                        }
                    }

                    iResult = this.lectureService.AddByEntity(this.lecture);
                }
                else
                {
                    info = "修改";
                    this.lecture.iID = pUpdateID;
                    iResult = this.lectureService.UpdateByEntity(this.lecture);
                }
                // The message reads action, then title, then outcome, for example "添加" + "直播管理" +
                // "操作成功！".
                info += this.pDefault.sTInfo;
                if (iResult == 0)
                {
                    info += "操作成功！";
                }
                else
                {
                    info += "操作失败！";
                }

                // The log entry is written for both success and failure.
                this.Log(0, info, this.lecture);

                // A service result of 0 becomes alert type 1, and any other result becomes type 2,
                // the same type the conflict alert uses.
                if (iResult == 0)
                {
                    iResult = 1;
                }
                else
                {
                    iResult = 2;
                }
                this.UsToolMessageArtAlert(info, iResult);
            }
        }

        /// <summary>
        /// 系别下拉列表改变
        /// </summary>
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the class list is reloaded here; the course lists follow when the class
            // changes.
            this.UsToolsInitClassByDeptID(this.drpSkyCID, this.drpSkyDID.SelectedItem.Value);
        }

        /// <summary>
        /// 班级下拉列表改变
        /// </summary>
        protected void drpSkyCID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both course dropdowns are filled from the same class and term, then their handlers
            // refresh the sections and teacher for whatever course ends up selected.
            this.UsToolsInitClassCourse(this.drpSkyDepartCourseID, this.drpSkyCID.SelectedItem.Value, this.drpSkyTID.SelectedItem.Value);
            this.UsToolsInitClassCourse(this.drpSkyDepartCourseIDN, this.drpSkyCID.SelectedItem.Value, this.drpSkyTID.SelectedItem.Value);
            this.drpSkyDepartCourseID_SelectedIndexChanged(null, null);
            this.drpSkyDepartCourseIDN_SelectedIndexChanged(null, null);
            // When no class is chosen, the teacher boxes and section lists are cleared explicitly,
            // because the course handlers skip refilling when their course value is empty.
            if (string.IsNullOrEmpty(drpSkyCID.SelectedItem.Value))
            {
                this.txtUserID.Text = "";
                this.txtUserName.Text = "";
                this.txtUserIDN.Text = "";
                this.txtUserNameN.Text = "";
                this.drpLecJie.Items.Clear();
                this.drpLecJieN.Items.Clear();
            }
        }

        /// <summary>
        /// 课程下拉列表改变
        /// </summary>
        protected void drpSkyDepartCourseID_SelectedIndexChanged(object sender, EventArgs e)
        {
            string pValue = "";
            // SelectedIndex is -1 when the list has no selected item, and in that case
            // SelectedItem would be null.
            if (this.drpSkyDepartCourseID.SelectedIndex >= 0)
            {
                pValue = this.drpSkyDepartCourseID.SelectedItem.Value;
            }
            if (!string.IsNullOrEmpty(pValue))
            {
                this.UsToolsInitClassCourseJIE(this.drpLecJie, pValue);
                // A chosen course fills the first-session section list and the teacher ID and name
                // boxes.
                this.UsToolsInitClassCourseTeacher(this.txtUserID, this.txtUserName, pValue);
            }
        }

        /// <summary>
        /// 课程下拉列表改变A
        /// </summary>
        protected void drpSkyDepartCourseIDN_SelectedIndexChanged(object sender, EventArgs e)
        {
            string pValue = "";
            if (this.drpSkyDepartCourseIDN.SelectedIndex >= 0)
            {
                pValue = this.drpSkyDepartCourseIDN.SelectedItem.Value;
            }
            if (!string.IsNullOrEmpty(pValue))
            {
                // Mirrors the primary course handler for the second-session "N" controls.
                this.UsToolsInitClassCourseJIE(this.drpLecJieN, pValue);
                this.UsToolsInitClassCourseTeacher(this.txtUserIDN, this.txtUserNameN, pValue);
            }
        }

        /// <summary>
        /// 类型下拉列表选项改变
        /// </summary>
        protected void drpLecType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string pLecType = this.drpLecType.SelectedItem.Value;
            // Type "11" hides both sections, "12" and "14" show both, and "01" and "02" show only
            // the first; any other value leaves visibility as it was.
            switch (pLecType)
            {
                case "11"://录播 
                    this.tbody1.Visible = false;
                    this.tbody2.Visible = false;
                    break;
                case "14":
                case "12":
                    this.tbody1.Visible = true;
                    this.tbody2.Visible = true;
                    break;
                case "01"://直播
                case "02":
                    this.tbody1.Visible = true;
                    this.tbody2.Visible = false;
                    break;
            }
        }
    }
}
