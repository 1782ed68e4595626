/*
 * Admin edit page for one course-ware record. On the first request it fills the course drop-down
 * and, when a PID is given, selects that course and locks the list. It then either loads the
 * record named by the ID query value into the form, or puts a generated value in the ID box for a
 * new record. On submit, after PageAuthentication passes, the form is read back into the entity
 * and the course's two IDs are copied onto it. The record is then added or updated, depending on
 * whether an ID was kept in ViewState["ManageID"], and the result is logged and shown in an alert.
 */
using System;

namespace LanviRen.Extend.admin.extjpcourse
{
    public class extjpcoursewaremanager : BasePageV5
    {
        Us.BLL.Extend.extjpcourse.TB_ExtJPCourseWareService pBLL = new Us.BLL.Extend.extjpcourse.TB_ExtJPCourseWareService();

        /// <summary>
        /// Entity shared by load and submit: UsLoadDefault replaces it with the loaded record, and
        /// btnSubmit_Click refills it from the form.
        /// </summary>
        Us.Entity.Extend.TB_ExtJPCourseWare pRow = new Us.Entity.Extend.TB_ExtJPCourseWare();

        /*业务分类别设置 开始*/
        public string sPCourseID = "";

        public string sPCourseName = "";
        /*业务分类别设置 结束*/

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Literal litregscript;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox txtEECID;
        protected System.Web.UI.WebControls.TextBox txtEECName;
        protected System.Web.UI.WebControls.DropDownList drpEECState;
        protected System.Web.UI.WebControls.TextBox txtShowID;
        protected System.Web.UI.WebControls.DropDownList drpEECType;
        protected System.Web.UI.WebControls.DropDownList drpEECISLocal;
        protected System.Web.UI.WebControls.TextBox txtEECAddr;
        protected System.Web.UI.WebControls.DropDownList drpWareType;
        protected System.Web.UI.WebControls.TextBox txtWareSize;
        protected System.Web.UI.WebControls.DropDownList drpEECGrade;
        protected System.Web.UI.WebControls.DropDownList drpEECSource;
        protected System.Web.UI.WebControls.DropDownList drpCourseID;
        protected System.Web.UI.WebControls.TextBox txtEECInfo;
        protected System.Web.UI.WebControls.Button btnSubmit;
        protected System.Web.UI.WebControls.Button btnExit;

        /// <summary>
        /// Setup runs only on the first request, so the form is filled once and postbacks keep what
        /// the user entered.
        /// </summary>
        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
            pDefault.sTInfo = "编辑网站图片";
            if ((!this.Page.IsPostBack))
            {
                this.UsShowDefaultInfo();
                // The list is filled before the PID value is selected below, since selecting a
                // value needs the items to be present.
                this.UsToolsInitExtJPCourse(drpCourseID, false);

                //初始化业务类别参数
                this.sPCourseID = this.Request.Params["PID"] ?? "";
                this.sPCourseName = this.Request.Params["PName"] ?? "";

                if (!string.IsNullOrEmpty(sPCourseID))
                {
                    // Disabling the list keeps a page opened for one course from moving the record
                    // to another course.
                    this.drpCourseID.Enabled = false;
                    this.UsToolsDrpSetDefaultValue(drpCourseID, this.sPCourseID);
                }

                this.UsLoadDefault();
            }
        }

        /// <summary>
        /// Chooses edit or add from the ID query value. With ?ID=12, record 12 is loaded and "12"
        /// is stored under ManageID. With no ID, ManageID stays unset and submit adds a record.
        /// </summary>
        protected void UsLoadDefault()
        {
            string strID = System.String.Empty;

            strID = this.Request.QueryString["ID"] ?? "";
            if ((!System.String.IsNullOrEmpty(strID)))
            {
                // The value returned here, not the raw query string, is used for the lookup and
                // kept for the later update.
                strID = this.UsToolsMath_IsInt(strID);

                this.pRow.iID = strID;
                this.pRow = this.pBLL.GetEntityByEntity(this.pRow);
                this.EntityToForm(this.Page, this.pRow);
                
                // ViewState carries the ID to the submit postback; without it btnSubmit_Click
                // would take the form as a new record.
                this.ViewState["ManageID"] = strID;
            }
            else
            {
                // A new record gets a value from SkyAutoIDGetSet with the "ExtDefault" key, shown
                // in the ID box.
                this.txtEECID.Text = this.SkyAutoIDGetSet("ExtDefault");
            }
        }

        /// <summary>
        /// Nothing is saved and no alert is shown unless PageAuthentication accepts the page's
        /// controls.
        /// </summary>
        protected void btnSubmit_Click(Object sender, EventArgs e)
        {
            this.UsThreading();
            if (this.PageAuthentication(this.Page.Controls))
            {
                string strID = System.String.Empty;
                string sTip = "";
                int iRet = 0;

                pRow = (Us.Entity.Extend.TB_ExtJPCourseWare)this.FormToEntity(this.Page, this.pRow);
                //获取相关的栏目ID赋值给主表
                Us.BLL.Extend.extjpcourse.TB_ExtJPCourseService pCourseBLL = new Us.BLL.Extend.extjpcourse.TB_ExtJPCourseService();
                Us.Entity.Extend.TB_ExtJPCourse pCourseRow = new Us.Entity.Extend.TB_ExtJPCourse();
                pCourseRow.sCourseID = this.pRow.sCourseID;
                // Looks up the course chosen in the form so that its sSkyDID and sSkyPID can be
                // copied onto this record.
                pCourseRow = pCourseBLL.GetEntityByEntitySQL(pCourseRow);
                this.pRow.sSkyDID = pCourseRow.sSkyDID;
                this.pRow.sSkyPID = pCourseRow.sSkyPID;

                // Convert.ToString turns a missing ViewState entry into "", which selects the add
                // branch.
                strID = System.Convert.ToString(this.ViewState["ManageID"]);

                if (strID == "")
                {
                    sTip = "添加";

                    // The key is cleared on add so that no ID read from the form is passed to
                    // AddByEntity.
                    this.pRow.iID = null;

                    // New records start with a hit count of "0".
                    this.pRow.sEECHit = "0";

                    iRet = this.pBLL.AddByEntity(this.pRow);
                }
                else
                {
                    sTip = "修改";

                    // Update uses the ID kept at load time, not any ID from the form.
                    this.pRow.iID = strID;

                    iRet = this.pBLL.UpdateByEntity(this.pRow);
                }

                sTip += this.pDefault.sTInfo;

                // Add and update return 0 on success, and any other value counts as failure.
                if (iRet == 0)
                {
                    sTip += "成功";
                }
                else
                {
                    sTip += "失败";
                }

                // The log receives the finished tip text and the entity as it was passed to the
                // save call.
                this.Log(0, sTip, this.pRow);

                // Maps the result onto alert codes: 1 for success, 2 for failure.
                if (iRet == 0) { iRet = 1; }
                else { iRet = 2; }

                this.UsToolMessageArtAlert(sTip, iRet);
            }
        }
    }
}
