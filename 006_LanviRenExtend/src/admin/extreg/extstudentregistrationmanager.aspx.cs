/*
 * Edits or views one extended student registration record in an ASP.NET Web Forms page. On the
 * first request, Page_Load fills the two department lists and calls UsLoadDefault. If the query
 * string has an iID, UsLoadDefault loads that record, copies it into the controls and keeps its id
 * in ViewState. When sAction is "view", it also locks the inputs. On submit, btnSubmit_Click
 * copies the controls back into the entity and checks the ViewState id: an empty id adds a new
 * record, and any other id updates the stored one. In both cases the result is logged and shown in
 * an alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Us.Entity;
using Us.Entity.Extend;
using Us.BLL;
using Us.BLL.Extend;
using Us.BLL.Extend.extreg;
using Us.FrameWork;
using Us.FrameWork.WebTools;
namespace LanviRen.Extend.admin.extreg
{
    public class extstudentregistrationmanager : BasePageV5
    {
        /// <summary>
        /// Service used to load, add and update records; the new identity after an insert is also
        /// read through its dbTools.
        /// </summary>
        TB_ExtStudentRegistrationService entityTab = new TB_ExtStudentRegistrationService();
        /// <summary>
        /// Holds the record shown on the page: the loaded record on the first request, or the
        /// submitted form values on submit.
        /// </summary>
        public TB_ExtStudentRegistration entity = new TB_ExtStudentRegistration();
        /// <summary>
        /// Set from the FDetailID request parameter on every request; empty when the parameter is
        /// absent.
        /// </summary>
        public string FDetailID = "";
        /// <summary>
        /// Set only inside UsLoadDefault, which runs only on non-postback requests, so on postbacks
        /// it stays empty.
        /// </summary>
        public string sAction = "";
        /// <summary>
        /// Set to "visibility:hidden" when the IsUserNameDlg setting is any value other than "0",
        /// and left empty otherwise.
        /// </summary>
        public string isDispaly = "";

        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm Form1;
        protected TextBox txtFlowID;
        protected DropDownList drpSkyDID;
        protected Image imaSpic;
        protected DropDownList drpSkyPID;
        protected DropDownList drpSkyCID;
        protected Button btnClass;
        protected DropDownList drpSSex;
        protected TextBox txtUserID;
        protected TextBox txtSpic;
        protected TextBox txtUserName;
        protected DropDownList drpUState2013;
        protected TextBox txtSCYM;
        protected TextBox txtSAge;
        protected DropDownList drpSZhengzhi;
        protected TextBox txtSZMoney;
        protected TextBox txtSDMoney;
        protected TextBox txtSGuoBie;
        protected DropDownList drpSNational;
        protected TextBox txtSEntryDate;
        protected TextBox txtSRXSchool;
        protected DropDownList drpSBJ2;
        protected TextBox txtsInd;
        protected TextBox txtSFAddr;
        protected DropDownList drpSState;
        protected TextBox txtIssuedAt;
        protected TextBox txtEffectedDate;
        protected TextBox txtSPTel;
        protected DropDownList drpSEntryWay;
        protected DropDownList drpSSystem;
        protected DropDownList drpSForms;
        protected DropDownList drpSJType;
        protected DropDownList drpSIsOutMoney;
        protected TextBox txtSSuShe;
        protected TextBox txtSZName;
        protected DropDownList drpSkyStudentType;
        protected DropDownList drpRuleID;
        protected DropDownList drpSkyHoldover;
        protected DropDownList drpSLevel;
        protected TextBox txtSJName;
        protected DropDownList drpSTuiMian;
        protected DropDownList drpSIsOut;
        protected TextBox txtSPaymentNumber;
        protected DropDownList drpSIsPayment;
        protected DropDownList drpSAccount;
        protected HtmlSelect selProvince;
        protected HtmlSelect selCity;
        protected TextBox txtSBJ8;
        protected TextBox txtSBJ9;
        protected TextBox txtSJNote;
        protected TextBox txtSDNote;
        protected TextBox txtSPEmail;
        protected TextBox txtSCPost;
        protected TextBox txtSShengyuandi;
        protected TextBox txtSHuochezhan;
        protected TextBox txtSCName;
        protected TextBox txtSBDate;
        protected DropDownList drpSUClassPosition;
        protected TextBox txtSUClassGroup;
        protected TextBox txtSRegistration;
        protected TextBox txtSRegistrationDate;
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
        protected TextBox txtSSelfIdentification;
        protected TextBox txtSSchoolIdentification;
        protected TextBox txtSFace;
        protected TextBox txtSAward;
        protected TextBox txtSChanges;
        protected TextBox txtSClassIdentification;
        protected TextBox txtSAdd1;
        protected TextBox txtSAdd2;
        protected TextBox txtSAdd3;
        protected TextBox txtSAdd4;
        protected TextBox txtSAdd5;
        protected TextBox txtSAdd6;
        protected DropDownList drpSZhuce;
        protected TextBox txtSOutDate;
        protected DropDownList drpSOutAgree;
        protected TextBox txtSOutReason;
        protected TextBox txtSZhiwu;
        protected TextBox txtSZuopin;
        protected TextBox txtSTechang;
        protected TextBox txtSZonghe;
        protected TextBox txtSJiafang;
        protected TextBox txtSQita;
        protected DropDownList drpSkyDSDID;
        protected DropDownList drpSkyDSUserID;
        protected DropDownList drpStudentInType;
        protected TextBox txtSBenKeZhuanye;
        protected TextBox txtSCTel;
        protected TextBox txtSCengren;
        protected TextBox txtSZkZeng;
        protected TextBox txtSCompany;
        protected TextBox txtSPositions;
        protected TextBox txtSCAddr;
        protected TextBox txtSFTel;
        protected TextBox txtSBJ1;
        protected TextBox txtSBJ2;
        protected TextBox txtSBJ3;
        protected TextBox txtSBJ4;
        protected TextBox txtSBJ5;
        protected TextBox txtSBJ6;
        protected TextBox txtSBJ7;
        protected DropDownList drpSSchoolType;
        protected TextBox txtSJMoney;
        protected DropDownList drpSZType;
        protected TextBox txtSZNote;
        protected DropDownList drpSDType;
        protected TextBox txtSDName;
        protected Button btnSubmit;
        protected Button btnExit;

        protected void Page_Load(object sender, EventArgs e)
        {
            FDetailID = this.Request.Params["FDetailID"] == null ? "" : this.Request.Params["FDetailID"];
            pDefault.sTInfo = "学生报名情况";
            if (Us.FrameWork.UsConfig.UsAppSettingsGet("IsUserNameDlg") != "0")
            {
                isDispaly = "visibility:hidden";
            }
            // List setup and record loading run only on the first request; on postbacks the
            // controls keep their values through view state, and refilling them would overwrite
            // what the user chose.
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                //固定教学系
                UsToolsInitDepartmentInfo(drpSkyDID);
                // Fills the second department list, whose change handler fills drpSkyDSUserID with
                // teachers.
                UsToolsInitDepartmentInfo(drpSkyDSDID);

                UsLoadDefault();
            }
        }

        /// <summary>
        /// Prepares the form on the first request: fills the rule list, then loads an existing
        /// record when an iID is given, and finally applies view mode.
        /// </summary>
        protected void UsLoadDefault()
        {
            string FIndex = string.Empty;
            FIndex = this.Request.QueryString["iID"] == null ? "" : this.Request.QueryString["iID"];
            // Looks the rule list up by ID first, so the rule list is filled only when a control
            // with that ID is found on the page.
            DropDownList drpCobRuleID = (DropDownList)this.FindControl("drpRuleID");
            if (drpCobRuleID != null)
            {
                SkyInitSalaryRule(this.drpRuleID); 
            }
            if (!string.IsNullOrEmpty(FIndex))//修改
            {
                FIndex = UsToolsMath_IsInt(FIndex);
                entity.iID = FIndex;
                // Replaces the entity with the stored record matching the iID.
                entity = entityTab.GetEntityByEntity(entity);
                EntityToForm(Page, entity);

                // With the id in ViewState, a later submit takes the update branch instead of
                // adding a new record.
                this.ViewState["id"] = FIndex;

                // Rebuilds the professional and class lists for the department just selected from
                // the record; the handler ignores its arguments, so nulls are passed.
                drpSkyDID_SelectedIndexChanged(null, null);

                // Copies the record into the form a second time; the professional and class lists
                // now hold that department's options, so their saved values can be selected.
                EntityToForm(Page,entity);

                imaSpic.ImageUrl = entity.sSPic;
            }

            sAction = this.Request.Params["sAction"] == null ? "" : this.Request.Params["sAction"];
            // The comparison is case-insensitive, so "View" and "VIEW" also disable the inputs and
            // hide the submit button.
            if (sAction.ToLower() == "view")
            {
                
                UsToolsSetTxtDrpEnable(Page.Controls);
                btnSubmit.Visible = false;
            }
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            // Nothing is saved, logged or shown unless PageAuthentication accepts the page's
            // controls.
            if (this.PageAuthentication(Page.Controls))
            {
            #region 添加入口
                string FIndex = string.Empty;
                string sLogMessage = "";
                int ret = 0;

                entity = (TB_ExtStudentRegistration)FormToEntity(Page, entity);

                // Convert.ToString turns a missing ViewState entry into an empty string, so a page
                // opened without an iID takes the add branch.
                FIndex = Convert.ToString(this.ViewState["id"]);
                if (FIndex == "") //add
                {
                    sLogMessage = "添加"; 
                    // The id is cleared before the insert, which leaves the database to assign the
                    // new iID.
                    entity.iID = null; 
                    entity.sWFState = "0"; //未报名-暂存状态（iID=null 时，流程Manager不能带出附加表的entity信息）
                    entity.sExtRegState = "0"; //未报名-暂存状态
                    // Generates the sUserID for the new row from the TB_ExtStudentRegistration
                    // table name.
                    entity.sUserID = SkyAutoIDGetSet("TB_ExtStudentRegistration");
                    ret = entityTab.AddByEntity(entity);

                    // @@IDENTITY returns the last identity value created on the connection; the
                    // entity's iID is then set from it, so the log entry carries the new id.
                    sSQL = "  SELECT iID FROM " + entity.GetType().Name + " WHERE iID = @@IDENTITY ";
                    object objID = new object();
                    entityTab.dbTools.ExecuteSQL(sSQL, ref objID);
                    entity.iID = objID.ToString();
                }
                else //update
                {
                    sLogMessage = "修改";
                    entity.iID = FIndex; 
                    ret = entityTab.UpdateByEntity(entity);
                }
                // Appends the page title to the action word; for example, an add becomes
                // "添加学生报名情况" before the result word is added.
                sLogMessage += pDefault.sTInfo;
                // A zero return from Add or Update counts as success; any other value counts as
                // failure.
                if (ret == 0)
                {
                    sLogMessage += "成功";
                }
                else
                {
                    sLogMessage += "失败";
                }
                // Logs the final message together with the saved entity.
                Log((FuncID)66, sLogMessage, entity);
                // The result is turned into the alert type: 1 on success, 2 on failure. For
                // example, an update returning 0 shows "修改学生报名情况成功" with type 1.
                if (ret == 0)
                {
                    ret = 1;
                }
                else
                {
                    ret = 2;
                }
                #endregion
            // The alert is shown only inside the authentication check, so a rejected page shows no
            // message.
            UsToolMessageArtAlert(sLogMessage, ret);
            }
        }
        /// <summary>
        /// Refills the professional and class lists from the selected department; UsLoadDefault
        /// also calls it directly, so it must not rely on sender or e.
        /// </summary>
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value.ToString());
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }
        protected void drpSkyDSDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fills the teacher list for the department chosen in drpSkyDSDID.
            SkyInitTeacherInfo(this.drpSkyDSUserID, this.drpSkyDSDID.SelectedItem.Value);
        }
        /// <summary>
        /// Returns an inline style that hides an element unless its detail id matches the FDetailID
        /// request parameter. For example, with FDetailID=3 the call GetShowState("3") returns ""
        /// and GetShowState("4") returns "style='display:none;'". In view mode every element is
        /// shown.
        /// </summary>
        public string GetShowState(string sFDetailID)
        {
            string ret = "style='display:none;'";
            string id = this.Request.Params["FDetailID"] == null ? "" : this.Request.Params["FDetailID"];
            if (sFDetailID == id)
            {
                ret = "";
            }
            if (sAction.ToLower() == "view")
            {
                ret = ""; // 不隐藏 查看状态都全部显示
            }
            return ret;
        }

        /// <summary>
        /// Refills the rule list filtered by the selected department, professional and class. It
        /// then registers a startup script that calls loadProvince on the province select, so the
        /// province list is refilled after the postback.
        /// </summary>
        public void initRule()
        {
            DropDownList drpCobRuleID = (DropDownList)this.FindControl("drpRuleID");
            if (drpCobRuleID != null)
            {
                SkyInitSalaryRule(this.drpRuleID, this.drpSkyDID.SelectedItem.Value, this.drpSkyPID.SelectedItem.Value, this.drpSkyCID.SelectedItem.Value, "", "");
            }
            Page.ClientScript.RegisterStartupScript(GetType(), "0", "<script language=javascript>loadProvince(document.forms[0].selProvince);</script>");
        }

        protected void btnClass_Click(object sender, EventArgs e)
        {
            // The class button only triggers the rule refresh in initRule.
            initRule();
        }
    }
}
