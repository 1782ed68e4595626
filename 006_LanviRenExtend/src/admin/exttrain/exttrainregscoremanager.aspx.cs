/*
 * Edits one training registration record. On first load it fills the form from the training plan
 * named by ipid. It then fills it either from an existing registration (iID in the query string)
 * or, for a new entry, from the logged-in user and, for role "1", that user's student profile. On
 * submit the form is read back into a TB_ExtTrainReg and saved through TB_ExtTrainRegService: it
 * inserts when no iID was kept in view state and updates otherwise. The outcome is logged and
 * shown in an alert; the iID kept in view state during the first load is the only state carried
 * from load to submit.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.Entity;
using Us.Entity.Extend;
using Us.BLL.Extend.exttrain;
using Us.BLL.Extend.extjob;
using Us.FrameWork;
using System.Web.Services;

namespace LanviRen.Extend.admin.exttrain
{
    public class exttrainregscoremanager : BasePageV5
    {
        /// <summary>
        /// Service used for the plan lookup (through its dbTools) and for reading, inserting and
        /// updating the registration.
        /// </summary>
        TB_ExtTrainRegService oExtTrainRegService = new TB_ExtTrainRegService();
        /// <summary>
        /// Working registration entity; the page object is rebuilt on each request, so on submit it
        /// starts empty and is filled by FormToEntity.
        /// </summary>
        TB_ExtTrainReg exttrainreg = new TB_ExtTrainReg();

        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected TextBox txtTrainID;
        protected TextBox txtTrainName;
        protected DropDownList drpBMType;
        protected DropDownList drpRoleID;
        protected DropDownList drpSkyPID;
        protected TextBox txtUserID;
        protected TextBox txtUserName;
        protected DropDownList drpUserSex;
        protected TextBox txtUserDate;
        protected TextBox txtUserInd;
        protected TextBox txtUserPic;
        protected TextBox txtUserJTDZ;
        protected TextBox txtUserTel;
        protected TextBox txtSPEmail;
        protected TextBox txtSGuoBie;
        protected DropDownList drpUserMZ;
        protected DropDownList drpUserBJZW;
        protected DropDownList drpUserZZMM;
        protected DropDownList drpCJState;
        protected TextBox txtBMScore;
        protected DropDownList drpCertIsHave;
        protected TextBox txtCertName;
        protected TextBox txtCertNumber;
        protected TextBox txtCertAddr;
        protected DropDownList drpCertSendState;
        protected TextBox txtCertSendDate;
        protected TextBox txtCertReceive;
        protected Button btnSubmit;
        protected Button btnExit;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request, postbacks included, because the submit handler appends it to
            // the log text.
            pDefault.sTInfo = "ExtTrainReg";
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                // The drop-downs are filled before the two load methods run so that the values
                // those methods select, from the record or the student profile, already exist as
                // items.
                UsToolsInitSkyProfessional(drpSkyPID, false);
                UsToolsInitRoleID(drpRoleID, false);
                UsLoadDefaultplan();
                UsLoadDefault();
            }
        }
        protected void UsLoadDefaultplan()
        {
            string sID = string.Empty;
            // A missing ipid falls back to plan 1, so the else branch below only runs when ipid is
            // sent but empty.
            sID = Request["ipid"] ?? "1";
            if (!string.IsNullOrEmpty(sID))
            {
                TB_ExtTrainPlan model = new TB_ExtTrainPlan();
                // The raw query value goes through UsToolsMath_IsInt before it is used as the plan
                // key.
                sID = UsToolsMath_IsInt(sID);
                model.iID = sID;
                model = (TB_ExtTrainPlan)oExtTrainRegService.dbTools.GetEntityByEntity(model);

                txtTrainID.Text = model.sTrainID;
                txtTrainName.Text = model.sTrainName;
            }
            else
            {
                txtCertSendDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            }

        }

        protected void UsLoadDefault()
        {
            string sID = string.Empty;
            sID = Request.QueryString["iID"] ?? "";
            if (!string.IsNullOrEmpty(sID))
            {
                sID = UsToolsMath_IsInt(sID);
                exttrainreg.iID = sID;
                exttrainreg = oExtTrainRegService.GetEntityByEntity(exttrainreg) as TB_ExtTrainReg;
                // EntityToForm copies the loaded registration into the page's controls; the key is
                // then kept in view state so the postback updates this record instead of inserting
                // a new one.
                EntityToForm(Page, exttrainreg);
                ViewState["iID"] = sID;
            }
            else
            {
                txtUserID.Text = LoginUserInfo.sUserID;
                txtUserName.Text = LoginUserInfo.sUserName;
                //如果是学生
                if (LoginUserInfo.sRoleID == "1")
                {
                    TB_ExtStudentProfileService objEx = new TB_ExtStudentProfileService();
                    Us.Entity.Extend.SkyStudent objStudent = new Us.Entity.Extend.SkyStudent();
                    objStudent.sUserID = LoginUserInfo.sUserID;
                    // The profile is looked up by the sUserID set just above and filled into
                    // objStudent in place.
                    objEx.GetEntityByEntitySQL(objStudent);
                    EntityToForm(Page, objStudent);
                    UsToolsDrpSetDefaultValue(drpRoleID, LoginUserInfo.sRoleID);
                    UsToolsDrpSetDefaultValue(drpSkyPID, objStudent.sSkyPID);
                    //赋值
                    txtUserID.Text = objStudent.sUserID;
                    txtUserName.Text = objStudent.sUserName;
                    // The profile's field names differ from the control names, e.g. sSAge fills
                    // txtUserDate and sSSex selects drpUserSex, so these are copied by hand after
                    // EntityToForm.
                    txtUserDate.Text = objStudent.sSAge;
                    UsToolsDrpSetDefaultValue(drpUserSex, objStudent.sSSex);
                    txtUserPic.Text = objStudent.sSPic;
                    txtUserInd.Text = objStudent.sSInd;
                    UsToolsDrpSetDefaultValue(drpUserMZ, objStudent.sSNational);
                    UsToolsDrpSetDefaultValue(drpUserZZMM, objStudent.sSZhengzhi);
                    UsToolsDrpSetDefaultValue(drpUserBJZW, objStudent.sSUClassPosition);
                    txtUserJTDZ.Text = objStudent.sSFAddr;
                    txtUserTel.Text = objStudent.sSPTel;
                    txtSPEmail.Text = objStudent.sSPEmail;
                    txtSGuoBie.Text = objStudent.sSGuoBie;
                }
            }

            string sPageType = Request.Params["sPageType"] ?? "";
            // Compared in lower case, so "VIEW" or "View" also opens the form read-only; drpSkyPID
            // is disabled on its own in addition to the bulk disable.
            if (sPageType.ToLower() == "view")
            {
                UsToolsSetTxtDrpEnable(Page.Controls);
                btnSubmit.Visible = false;
                drpSkyPID.Enabled = false;
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            //防止用户直接多次快速输入表单
            UsThreading();

            if (PageAuthentication(Page.Controls))
            {

                string sID = string.Empty;
                string sLogInfo = "";
                int iReturn = 0;
                exttrainreg = FormToEntity(Page, exttrainreg) as TB_ExtTrainReg;
                // Empty when the page was first opened without iID, which selects the insert
                // branch.
                sID = Convert.ToString(ViewState["iID"]);
                if (sID == "")
                {
                    sLogInfo = "Insert";
                    // A new record is sent without a key; its sSTNumber comes from the
                    // "exttrainreg" auto-ID sequence, and its state and flow fields start with
                    // fixed values.
                    exttrainreg.iID = null;
                    exttrainreg.sSTNumber = SkyAutoIDGetSet("exttrainreg");
                    exttrainreg.sBMState = "是";
                    exttrainreg.sWFState = "是";
                    exttrainreg.sFlowID = "TB_ExtTrainReg";
                    iReturn = oExtTrainRegService.AddByEntity(exttrainreg);
                }
                else
                {
                    sLogInfo = "Update";
                    exttrainreg.iID = sID;
                    iReturn = oExtTrainRegService.UpdateByEntity(exttrainreg);
                }

                // Builds text such as "InsertExtTrainRegSuccess" or "UpdateExtTrainRegFronntError"
                // for the log and the alert.
                sLogInfo += pDefault.sTInfo;

                if (iReturn == 0)
                {
                    sLogInfo += "Success";
                }
                else
                {
                    sLogInfo += "FronntError";
                }
                Log(FuncID.Manager_ExtTrainReg, sLogInfo, exttrainreg);
                // The service returns 0 on success, while the alert takes 1 for success and 2 for
                // failure; a return of 0 becomes 1 and any other value becomes 2.
                if (iReturn == 0)
                {
                    iReturn = 1;
                }
                else
                {
                    iReturn = 2;
                }
                UsToolMessageArtAlert(sLogInfo, iReturn);
            }
        }
    }
}
