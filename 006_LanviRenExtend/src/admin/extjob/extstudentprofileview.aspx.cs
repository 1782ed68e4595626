/*
 * Read-only view of one extended student profile, found by its ProID value. On the first request,
 * Page_Load fills the department list, and UsLoadDefault loads the record and fills the form
 * twice, rebuilding the program and class lists in between so all three selections show. It then
 * applies UsToolsSetTxtDrpEnable to every page control. A request without ProID ends the response
 * with nothing loaded.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extjob;
using Us.Entity;
using Us.Entity.Extend;
using Us.FrameWork;
using Us.FrameWork.WebTools;


namespace LanviRen.Extend.admin.extjob
{
    public class extstudentprofileview : BasePageV5
    {
        /// <summary>
        /// Service used only for the single lookup in UsLoadDefault.
        /// </summary>
        private TB_ExtStudentProfileService ordal = new TB_ExtStudentProfileService();
        private TB_ExtStudentProfile entities = new TB_ExtStudentProfile();

        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected DropDownList drpSkyDID;
        protected DropDownList drpSkyPID;
        protected DropDownList drpSkyCID;
        protected TextBox txtProName;
        protected DropDownList drpProState;
        protected TextBox txtUserID;
        protected TextBox txtUserName;
        protected TextBox txtSQZYX;
        protected TextBox txtSAHTC;
        protected DropDownList drpUserSex;
        protected TextBox txtUserPic;
        protected TextBox txtUserDate;
        protected TextBox txtUserInd;
        protected DropDownList drpUserMZ;
        protected DropDownList drpUserZZMM;
        protected TextBox txtUserSYD;
        protected TextBox txtUserJTDZ;
        protected TextBox txtUserTel;
        protected TextBox txtSPEmail;
        protected DropDownList drpUserBJZW;
        protected DropDownList drpSsystem;
        protected TextBox txtSGuoBie;
        protected TextBox txtSEntryDate;
        protected TextBox txtSZMoney;
        protected DropDownList drpSEntryWay;
        protected DropDownList drpSAccount;
        protected DropDownList drpSIsPayment;
        protected TextBox txtSBJ8;
        protected TextBox txtSBJ9;
        protected TextBox txtSJNote;
        protected TextBox txtSCPost;
        protected TextBox txtSBZSM;
        protected TextBox txtSZJX;
        protected TextBox txtSHJQK;
        protected TextBox txtSZYJL;
        protected TextBox txtSStudentAdd1;
        protected TextBox txtSStudentAdd2;
        protected TextBox txtSStudentAdd3;
        protected TextBox txtSStudentAdd4;
        protected TextBox txtSStudentAdd5;
        protected TextBox txtSStudentAdd6;
        protected TextBox txtSStudentAdd7;
        protected TextBox txtSStudentAdd8;
        protected TextBox txtSStudentAdd9;
        protected TextBox txtSStudentAdd10;
        protected TextBox txtSStudentAdd11;
        protected TextBox txtSStudentAdd12;
        protected TextBox txtSStudentAdd13;
        protected TextBox txtSStudentAdd15;
        protected TextBox txtSStudentAdd14;
        protected TextBox txtSStudentAdd16;
        protected TextBox txtSStudentAdd17;
        protected TextBox txtSStudentAdd18;
        protected TextBox txtSStudentAdd19;
        protected TextBox txtSStudentAdd20;
        protected TextBox txtSStudentAdd21;
        protected TextBox txtSStudentAdd22;
        protected TextBox txtSStudentAdd23;
        protected TextBox txtSStudentAdd24;
        protected TextBox txtSStudentAdd25;
        protected TextBox txtSStudentAdd26;
        protected TextBox txtSStudentAdd27;
        protected TextBox txtSStudentAdd28;
        protected TextBox txtSStudentAdd29;
        protected TextBox txtSStudentAdd30;
        protected TextBox txtSZXBX;
        protected TextBox txtUserAttach;

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "";
            // Everything loads on the first request only; later postbacks keep control values from
            // view state.
            if (Page.IsPostBack != true)
            {
                base.UsShowDefaultInfo();
                this.UsToolsInitDepartmentInfo(drpSkyDID);
                UsLoadDefault();
            }
        }
        #endregion

        #region drpSkyDID_SelectedIndexChanged
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value.ToString());
            this.UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }
        #endregion

        /// <summary>
        /// 载入默认值
        /// </summary>
        protected void UsLoadDefault()
        {
            string QueryStringProID = string.Empty; //需要编辑的项目id
            // The HttpRequest indexer searches the query string, form, cookies and server
            // variables, so ProID may come from any of them, unlike the manager page, which reads
            // only the query string.
            QueryStringProID = Request["ProID"];
            //如果是修改状态传入id信息,设置控见的隐藏输入框input控件
            if (!string.IsNullOrEmpty(QueryStringProID))
            {
                // The cleaned value is matched against sProID, the key the manager page sets from
                // UsToolsGUID, not against the numeric iID the manager page uses.
                QueryStringProID = this.UsToolsBadCharSQL(QueryStringProID);
                entities.sProID = QueryStringProID;
                // Here the returned entity is used and replaces the working one.
                entities = ordal.GetEntityByEntitySQL(entities);
                this.EntityToForm(Page, entities);
                //ViewState为freebackcontrol后台记录项目id信息的隐藏文本框input赋值
                ViewState["hifQueryStringProID"] = QueryStringProID;
                // Rebuilds the program and class lists for the loaded department, so the second
                // fill can select the record's program and class in them.
                this.drpSkyDID_SelectedIndexChanged(null, null);
                this.EntityToForm(Page, entities);
                txtUserID.Enabled = false;
                txtUserName.Enabled = false;
                // Applied after both fills, across all page controls.
                this.UsToolsSetTxtDrpEnable(this.Page.Controls);
            }
            else
            {
                // Response.End stops the request here; in classic ASP.NET it aborts the thread, so
                // the lines below do not run.
                Response.End();
            }

            // Reached only when a record was loaded; the three placement lists are then disabled.
            drpSkyDID.Enabled = false;
            drpSkyPID.Enabled = false;
            drpSkyCID.Enabled = false;
        }
    }
}
