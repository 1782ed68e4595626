/*
 * Creates or edits a single training registration. On the first request it fills the dropdowns and
 * copies the plan named by PlanID into the plan fields. It then either loads the record named by
 * id into the form or prefills applicant data from the logged-in user. The record ID kept in
 * ViewState decides whether btnSubmit_Click inserts or updates. GetShowState returns "hide" or an
 * empty string from the record state, the IsPass parameter and sAction.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.FrameWork;
using LanviRen.Extend;
using Us.Entity;

namespace LanviRen.Extend.admin.exttrain
{
    public partial class exttrainregmanager : BasePageV5
    {
        private Us.BLL.Extend.exttrain.TB_ExtTrainRegService srv = new Us.BLL.Extend.exttrain.TB_ExtTrainRegService() ;
        public Us.Entity.Extend.TB_ExtTrainReg entity = new Us.Entity.Extend.TB_ExtTrainReg();
        /// <summary>
        /// sAction is set only inside UsLoadDefault, which runs only on the first request, so on
        /// postbacks it stays "".
        /// </summary>
        public string sAction = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "示例单位师生ETC进出校卡办理申请记录表";

            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();   //绑定默认显示参数
                UsToolsInitSkyProfessional(drpSkyPID , false); //初始化专业
                UsToolsInitRoleID(drpRoleID , false); //初始化角色
                SkyInitSalaryRule(drpRuleID); //工资标准
                this.UsLoadDefaultplan();
                this.UsLoadDefault();
            }
        }
        //计划规定时间
        protected void UsLoadDefaultplan() {
            string sID = string.Empty;
            // A missing PlanID falls back to "0", which still goes through UsToolsMath_IsInt and
            // the lookup.
            sID = Request["PlanID"] ?? "0";
            if (!string.IsNullOrEmpty(sID))
            {
                Us.Entity.Extend.TB_ExtTrainPlan p = new Us.Entity.Extend.TB_ExtTrainPlan();
                sID = base.UsToolsMath_IsInt(sID);
                p.iID = sID;
                p = (Us.Entity.Extend.TB_ExtTrainPlan)srv.dbTools.GetEntityByEntity(p);
                txtTrainID.Text = p.sTrainID;
                txtTrainName.Text = p.sTrainName;
                txtTrainInfo.Text = p.sTrainInfo;
                txtBMModey.Text = p.sBMModey;
                txtBMDate.Text = p.sBMDate;
                txtJFDate.Text = p.sJFDate;
                txtBMEndDate.Text = p.sBMEndDate;
                txtJFEndDate.Text = p.sJFEndDate;
                txtMaxNumber.Text = p.iMaxNumber;
                txtMinNumber.Text = p.iMinNumber;
                try
                {
                    // Today is cut to midnight through the yyyy-MM-dd round trip. When the plan
                    // dates carry no time part, the start and end days both count as open.
                    DateTime dtS = Convert.ToDateTime(p.sBMDate);
                    DateTime dtE = Convert.ToDateTime(p.sBMEndDate);
                    DateTime dtNow = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
                    if (dtNow < dtS || dtNow > dtE)
                    {
                        btnSubmit.Enabled = false;
                        btnSubmit.ToolTip = "时间已截止，不能申请！";
                        btnSubmit.Text = "时间已截止";
                    }
                }
                catch (Exception)
                { }
            }


        }
        //加载默认页面
        protected void UsLoadDefault()
        {
            string sID = string.Empty;
            // An id in the query string means edit mode. Its value is kept in ViewState for the
            // save handler.
            sID = Request.QueryString["id"] ?? "";
            if (!string.IsNullOrEmpty(sID))
            {
                //修改记录	
                sID = base.UsToolsMath_IsInt(sID);
                entity.iID = sID;
                entity = srv.GetEntityByEntity(entity); 
                EntityToForm(Page, entity); 
                ViewState["iID"] = sID;
            }
            else {
                txtUserID.Text = LoginUserInfo.sUserID;
                txtUserName.Text = LoginUserInfo.sUserName;
                // For role "0" the form is prefilled from the student profile. The call's return
                // value is not used, so the fields read below come from s itself.
                if (LoginUserInfo.sRoleID == "0") {
                    Us.BLL.Extend.extjob.TB_ExtStudentProfileService stu = new Us.BLL.Extend.extjob.TB_ExtStudentProfileService() ;
                    Us.Entity.Extend.SkyStudent s = new Us.Entity.Extend.SkyStudent();
                    s.sUserID = LoginUserInfo.sUserID;
                    stu.GetEntityByEntitySQL(s);

                    EntityToForm(Page,s);
                    UsToolsDrpSetDefaultValue(drpRoleID,LoginUserInfo.sRoleID);
                    UsToolsDrpSetDefaultValue(drpSkyPID,s.sSkyPID);
                    txtUserID.Text = s.sUserID;
                    txtUserName.Text = s.sUserName;
                    txtUserDate.Text = s.sSAge;
                    UsToolsDrpSetDefaultValue(drpUserSex, s.sSSex);
                    txtUserPic.Text = s.sSPic;
                    txtUserInd.Text = s.sSInd;
                    UsToolsDrpSetDefaultValue(drpUserMZ, s.sSNational);
                    UsToolsDrpSetDefaultValue(drpUserZZMM, s.sSZhengzhi);
                    UsToolsDrpSetDefaultValue(drpUserBJZW, s.sSUClassPosition);
                    txtUserJTDZ.Text = s.sSFAddr;
                    txtUserTel.Text = s.sSPTel;
                    txtSPEmail.Text = s.sSPEmail;
                    txtSGuoBie.Text = s.sSGuoBie;
                }
            }

            // Request.Params also checks form fields and cookies. For action=show, inputs are
            // disabled and submit is hidden, giving a read-only view.
            sAction = Request.Params["action"] ?? "";
            if (sAction.ToLower() == "show") {
                UsToolsSetTxtDrpEnable(Page.Controls);
                btnSubmit.Visible = false;
                drpSkyPID.Enabled = false;
            }
        }
        //保存记录
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();  //防止抓屏
            // Nothing is saved or logged unless PageAuthentication accepts the page controls.
            if (PageAuthentication(Page.Controls))
            {
                string sID = string.Empty;
                string sOperateInfo = "";
                int iInfo = 0;
                entity = (Us.Entity.Extend.TB_ExtTrainReg)base.FormToEntity(Page, entity);

                sID = Convert.ToString(ViewState["iID"]);
                // Convert.ToString of a missing ViewState entry gives "", so a page opened without
                // id inserts a new record.
                if (sID == "")
                {
                    //插入记录
                    sOperateInfo = "增加"; //附加名称
                    entity.iID = null; //主键
                    // New records get a generated serial number and both states "0". The flow ID
                    // "5" is what LeaveQuit later copies into the workflow detail.
                    entity.sSTNumber = SkyAutoIDGetSet("ExtTrainReg");
                    entity.sBMState = "0";
                    entity.sWFState = "0";
                    entity.sFlowID = "5";
                    iInfo = srv.AddByEntity(entity);
                }
                else
                {
                    //更新记录
                    sOperateInfo = "编辑"; //附加名称
                    entity.iID = sID;
                    iInfo = srv.UpdateByEntity(entity);
                }
                sOperateInfo = sOperateInfo + pDefault.sTInfo;
                // As in the list page, a service result of 0 means success.
                if (iInfo == 0)
                {
                    sOperateInfo = sOperateInfo + "成功！";
                }
                else {
                    sOperateInfo = sOperateInfo + "失败！";
                }
                //记录日志
                Log(FuncID.t68, sOperateInfo, entity);
                // The service result is mapped for the alert: 0 becomes 1 and anything else
                // becomes 2.
                if (iInfo == 0) { iInfo = 1; }
                else { iInfo = 2; }

                UsToolMessageArtAlert(sOperateInfo, iInfo);
            }

        }
        /// <summary>
        /// Returns "" when BMState equals the IsPass parameter, is "2", or the page is in show
        /// mode, and "hide" otherwise. For example, with IsPass=1, a BMState of "1" gives "" and
        /// "0" gives "hide". Without IsPass, only an empty BMState or "2" matches.
        /// </summary>
        public string GetShowState(string BMState) {
            string hide = "hide";
            string tmp= Request.Params["IsPass"] ?? "";
            if (BMState == tmp || BMState == "2") {
                hide = "";
            }
            if (sAction.ToLower() == "show")
            {
                hide = "";
            }
            return hide;

        }
    }
}
