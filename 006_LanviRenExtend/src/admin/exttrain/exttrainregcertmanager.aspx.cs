/*
 * Edits the score and certificate details of one training registration, or creates a new one. On
 * first load it shows the plan's train ID and name from the PID parameter. It then either loads
 * the registration named by ID or prefills the current user, using the student profile when the
 * role is "0". The loaded key is kept in ViewState, and the submit handler reads it back to choose
 * between insert and update, then logs the outcome and shows an alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Us.BLL.Extend.exttrain;

namespace LanviRen.Extend.admin.exttrain
{
    public class exttrainregcertmanager : BasePageV5
    {
        /// <summary>
        /// Shared by the load and submit paths. Each request builds a fresh page, so on postback
        /// trainReg starts empty and gets its values only from the form.
        /// </summary>
        private Us.BLL.Extend.exttrain.TB_ExtTrainRegService trainRegService;
        private Us.Entity.Extend.TB_ExtTrainReg trainReg;

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected Literal litregscript;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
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

        public exttrainregcertmanager()
        {
            trainRegService = new Us.BLL.Extend.exttrain.TB_ExtTrainRegService();
            trainReg = new Us.Entity.Extend.TB_ExtTrainReg();
        }

        /// <summary>
        /// 设置页面标题、菜单图标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request, including postbacks, because the submit handler appends this
            // title to the log text.
            pDefault.sTInfo = "成绩证书信息管理";

            // The professional and role dropdowns are filled before the load methods run, so the
            // later selection calls on drpSkyPID and drpRoleID have items to pick from.
            if (!Page.IsPostBack)
            {
                base.UsShowDefaultInfo();
                UsToolsInitSkyProfessional(drpSkyPID, false);
                UsToolsInitRoleID(drpRoleID, false);
                UsLoadDefaultplan();
                UsLoadDefault();
            }
        }

        /// <summary>
        /// 加载培训计划信息
        /// </summary>
        protected void UsLoadDefaultplan()
        {
            string sID = string.Empty;
            // A missing PID falls back to "0", so the plan lookup runs for any request without
            // PID. The else branch that defaults the send date to today runs only when PID is
            // present but empty.
            sID = Request["PID"] ?? "0";
            if (!string.IsNullOrEmpty(sID))
            {
                Us.Entity.Extend.TB_ExtTrainPlan plan = new Us.Entity.Extend.TB_ExtTrainPlan();
                sID = base.UsToolsMath_IsInt(sID);
                plan.iID = sID;
                plan = (Us.Entity.Extend.TB_ExtTrainPlan)trainRegService.dbTools.GetEntityByEntity(plan);
                txtTrainID.Text = plan.sTrainID;
                txtTrainName.Text = plan.sTrainName;

            }
            else
            {
                this.txtCertSendDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// 加载默认信息
        /// </summary>
        protected void UsLoadDefault()
        {
            string sID = string.Empty;
            // An empty ID means a new registration. In that case no EditID is stored, and the
            // submit handler inserts.
            sID = Request.QueryString["ID"] ?? "";//如果为添加则表示为空
            if (!string.IsNullOrEmpty(sID))
            {
                sID = base.UsToolsMath_IsInt(sID);
                trainReg.iID = sID;
                // EntityToForm fills the page controls from the loaded record. EditID keeps the
                // key across the postback that submit causes.
                trainReg = trainRegService.GetEntityByEntity(trainReg);
                base.EntityToForm(Page, trainReg);
                ViewState["EditID"] = sID;
            }
            else
            {
                // The login's own ID and name are the defaults. Role "0" then replaces them, and
                // the other personal fields, with values from the student profile.
                txtUserID.Text = base.LoginUserInfo.sUserID;
                txtUserName.Text = base.LoginUserInfo.sUserName;
                if (base.LoginUserInfo.sRoleID == "0")
                {
                    Us.BLL.Extend.extjob.TB_ExtStudentProfileService sp = new Us.BLL.Extend.extjob.TB_ExtStudentProfileService();
                    Us.Entity.Extend.SkyStudent spe = new Us.Entity.Extend.SkyStudent();
                    spe.sUserID = base.LoginUserInfo.sUserID;
                    // The call's return value is not kept, and the form is filled from spe
                    // afterwards. EntityToForm runs first, then the fields are set one by one,
                    // because the profile property names (sSAge, sSSex, ...) differ from the
                    // control names.
                    sp.GetEntityByEntitySQL(spe);
                    base.EntityToForm(Page, spe);

                    base.UsToolsDrpSetDefaultValue(drpRoleID, base.LoginUserInfo.sRoleID);
                    base.UsToolsDrpSetDefaultValue(drpSkyPID, spe.sSkyPID);
                    txtUserID.Text = spe.sUserID;
                    txtUserName.Text = spe.sUserName;
                    txtUserDate.Text = spe.sSAge;
                    base.UsToolsDrpSetDefaultValue(drpUserSex, spe.sSSex);
                    txtUserPic.Text = spe.sSPic;
                    txtUserInd.Text = spe.sSInd;
                    base.UsToolsDrpSetDefaultValue(drpUserMZ, spe.sSNational);
                    base.UsToolsDrpSetDefaultValue(drpUserZZMM, spe.sSZhengzhi);
                    base.UsToolsDrpSetDefaultValue(drpUserBJZW, spe.sSUClassPosition);
                    txtUserJTDZ.Text = spe.sSFAddr;
                    txtUserTel.Text = spe.sSPTel;
                    txtSPEmail.Text = spe.sSPEmail;
                    txtSGuoBie.Text = spe.sSGuoBie;
                }
            }

            // The value is lowercased first, so any casing of browseonly matches. The check
            // applies to both add and edit.
            string sQueryState = Request.Params["State"] ?? "";//注册审核，能修改
            if (sQueryState.ToLower() == "browseonly")
            {
                base.UsToolsSetTxtDrpEnable(this.Page.Controls);
                btnSubmit.Visible = false;
                drpSkyPID.Enabled = false;
            }
        }

        /// <summary>
        /// 提交数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {

            // PageAuthentication gates the whole save; when it returns false, nothing is written,
            // logged or shown.
            base.UsThreading();//IIS02
            if (base.PageAuthentication(Page.Controls))//IIS3
            {
                string curEditID = string.Empty;
                string sLog = "";
                int i = 0;


                // Form values are copied first; the branches below then set iID and, for a new
                // record, the number, state and flow fields, so those values win over anything the
                // form supplied.
                trainReg = (Us.Entity.Extend.TB_ExtTrainReg)base.FormToEntity(Page, trainReg);


                // Convert.ToString turns a missing ViewState entry into an empty string, which
                // selects the insert branch.
                curEditID = Convert.ToString(this.ViewState["EditID"]);



                if (curEditID == "")
                {
                    sLog = LogOP.Add;
                    // A new record gets a null key, an exam number from SkyAutoIDGetSet("XYSTN"),
                    // both states set to "已报名" and flow ID "53".
                    trainReg.iID = null;
                    trainReg.sSTNumber = SkyAutoIDGetSet("XYSTN");
                    trainReg.sBMState = "已报名";//已报名
                    trainReg.sWFState = "已报名";//已报名
                    trainReg.sFlowID = "53";
                    i = trainRegService.AddByEntity(trainReg);
                }
                else
                {
                    sLog = LogOP.Edit;
                    trainReg.iID = curEditID;
                    i = trainRegService.UpdateByEntity(trainReg);
                }

                sLog += pDefault.sTInfo;
                // A service result of 0 counts as success. Example: a successful insert builds
                // LogOP.Add + "成绩证书信息管理" + LogOP.Success.
                if (i == 0)
                {
                    sLog += LogOP.Success;
                }
                else
                {
                    sLog += LogOP.Failure;
                }


                base.Log(SkyLogModule.mClassID53, sLog, trainReg);


                // The alert uses its own codes: service result 0 becomes 1 and any other result
                // becomes 2. After this point i no longer holds the service result.
                if (i == 0)
                {
                    i = 1;
                }
                else
                {
                    i = 2;
                }
                base.UsToolMessageArtAlert(sLog, i);

            }
        }
    }
}
