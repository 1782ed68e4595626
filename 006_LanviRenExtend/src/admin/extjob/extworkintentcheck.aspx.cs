/*
 * Admin page for reviewing one student's work-intent record. On the first request it loads the
 * student profile named by sProID and the work-intent named by ID into the form, and locks most
 * fields. On submit it writes the chosen employment status, the feedback text and today's date
 * back to that intent. When the status is "待就业" it also builds and inserts a student-direction row
 * and a certificate row, using the company, job offer and student records. For "是" or "待就业" it
 * also sends the student a message. ViewState["SkyID"] carries the intent ID from the load to the
 * submit.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.FrameWork;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extjob
{
    public partial class extworkintentcheck : BasePageV5
    {
        Us.BLL.Extend.extjob.TB_ExtStudentProfileService aidc = new Us.BLL.Extend.extjob.TB_ExtStudentProfileService();
        /// <summary>
        /// Holds the loaded student profile only during the first request; on a postback the page
        /// is a new instance, so this is a freshly constructed, empty entity.
        /// </summary>
        Us.Entity.Extend.TB_ExtStudentProfile aidm = new Us.Entity.Extend.TB_ExtStudentProfile();

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "活动信息跟踪";
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                // Fills the department list before UsLoadDefault runs, so EntityToForm can select
                // the stored department.
                UsToolsInitDepartmentInfo(drpSkyDID);
                UsLoadDefault();
                this.drpEmploymentStatus.Enabled = true;
            }
        }

        protected void drpSkyDID_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Repopulates the professional and class lists for the selected department.
            // UsLoadDefault also calls this handler directly with null arguments.
            UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value.ToString());
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }

        /// <summary>
        /// 默认加载
        /// </summary>
        protected void UsLoadDefault()
        {
            string sID = string.Empty;
            // Request[...] searches the query string, form, cookies and server variables, unlike
            // the QueryString-only read of "ID" further down.
            sID = Request["sProID"];
            if (!string.IsNullOrEmpty(sID))
            {
                sID = UsToolsBadCharSQL(sID);
                aidm.sProID = sID;
                // Replaces aidm with the entity the service returns, so later code uses the loaded
                // record rather than the key-only probe.
                aidm = aidc.GetEntityByEntitySQL(aidm);
                // The first binding sets the department value that the dependent-list call below
                // reads.
                EntityToForm(this.Page, aidm);

                ViewState["SkyID"] = sID;
                // Fills the professional and class lists for the loaded department, then binds a
                // second time so those newly filled lists can take their stored values.
                drpSkyDID_SelectedIndexChanged(null, null);
                EntityToForm(Page, aidm);

                txtUserID.Enabled = false;
                txtUserName.Enabled = false;
                UsToolsSetTxtDrpEnable(Page.Controls);
            }
            else
            {
                // Response.End stops the request here, so the page never renders without a
                // profile.
                Response.End();
            }
            // Department, professional and class are display-only on this page.
            drpSkyDID.Enabled = false;
            drpSkyPID.Enabled = false;
            drpSkyCID.Enabled = false;

            // Overwrites the sProID just stored in ViewState["SkyID"]. btnSubmit_Click reads this
            // later work-intent ID, not the profile ID.
            sID = Request.QueryString["ID"] ?? "";
            if (!string.IsNullOrEmpty(sID))
            {
                sID = UsToolsBadCharSQL(sID);
                Us.Entity.Extend.TB_ExtWorkIntent tmpEntity = new Us.Entity.Extend.TB_ExtWorkIntent();
                tmpEntity.iID = sID;
                tmpEntity = (Us.Entity.Extend.TB_ExtWorkIntent)aidc.dbTools.GetEntityByEntity(tmpEntity);
                ViewState["SkyID"] = sID;
                UsToolsDrpSetDefaultValue(drpEmploymentStatus, tmpEntity.sEmploymentStatus);
                this.txtAdmitFeedback.Text = tmpEntity.sAdmitFeedback;
                // Re-enabled after UsToolsSetTxtDrpEnable, so the feedback box stays editable.
                this.txtAdmitFeedback.Enabled = true;
                //状态为已就业或者已审核，就不能再操作了
                if (tmpEntity.sEmploymentStatus == "是" || tmpEntity.sEmploymentStatus == "待就业")
                {
                    this.btnSubmit.Enabled = false;
                    this.drpEmploymentStatus.Enabled = false;
                }
            }
            else
            {
                // Without an intent ID the response ends, leaving nothing to submit.
                Response.End();
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            if (PageAuthentication(Page.Controls))
            {
                string iID = string.Empty;
                string sTInfo = "";
                int r = 0;
                Us.Entity.Extend.TB_ExtWorkIntent tmpEntity = new Us.Entity.Extend.TB_ExtWorkIntent();
                // Convert.ToString turns a missing ViewState entry into an empty string rather
                // than null.
                iID = Convert.ToString(this.ViewState["SkyID"]);
                tmpEntity.iID = iID;
                // The return value is discarded; the lines below use tmpEntity itself, including
                // iCID, iJID, sUserID and sUserName.
                aidc.dbTools.GetEntityByEntity(tmpEntity);
                tmpEntity.sFeedbackDate = DateTime.Now.ToString("yyyy-MM-dd");
                tmpEntity.sEmploymentStatus = drpEmploymentStatus.SelectedItem.Value;
                tmpEntity.sAdmitFeedback = txtAdmitFeedback.Text.Trim();
                // A result of 0 is the only case treated as success; every other value goes to the
                // error branch.
                r = aidc.dbTools.UpdateByEntity(tmpEntity);
                if (r == 0)
                {
                    sTInfo = "更新工作意向登记";
                    //报名已就业
                    if (tmpEntity.sEmploymentStatus == "待就业")
                    {
                        //证书
                        Us.Entity.Extend.TB_ExtRegCertificate ExtRegCert_Model = new Us.Entity.Extend.TB_ExtRegCertificate();
                        // The key is left null for the new certificate row.
                        ExtRegCert_Model.iID = null;
                        ExtRegCert_Model.iCID = tmpEntity.iCID;            //-课程ID
                        ExtRegCert_Model.iJID = tmpEntity.iJID;            //-职位ID
                        ExtRegCert_Model.sUserID = tmpEntity.sUserID;      //-学号
                        ExtRegCert_Model.sUserName = tmpEntity.sUserName;
                        Us.Entity.Extend.TB_ExtJobCompany JobCompany_Model = new Us.Entity.Extend.TB_ExtJobCompany();
                        // The company is looked up by the intent's iCID, and its name also fills
                        // the direction record below.
                        JobCompany_Model.iID = ExtRegCert_Model.iCID;
                        aidc.dbTools.GetEntityByEntity(JobCompany_Model);
                        ExtRegCert_Model.sCName = JobCompany_Model.sCName;  //-企业名称
                        ExtRegCert_Model.sCAddr = JobCompany_Model.sCAddr;  //-企业地址
                        ExtRegCert_Model.sRCInfo = "为考察专业理论掌握及实际动手验证，继续深造学习的能力，特在此颁发本证书！";
                        // The certificate year, and the start and end dates below, all come from
                        // the current clock year, giving yyyy-01-01 to yyyy-12-31.
                        ExtRegCert_Model.sRCYear = DateTime.Now.ToString("yyyy");
                        ExtRegCert_Model.sSchoolName = getConfig().sSchoolName;
                        Us.Entity.Extend.SkyStudent SkyStudent_Model = new SkyStudent();
                        SkyStudent_Model.sUserID = ExtRegCert_Model.sUserID;
                        Us.BLL.Extend.extjob.TB_ExtStudentProfileService StudentService = new Us.BLL.Extend.extjob.TB_ExtStudentProfileService();
                        // Sex, programme, system, photo and contact fields for both new records
                        // are read from the SkyStudent entity passed here.
                        StudentService.GetEntityByEntitySQL(SkyStudent_Model);
                        ExtRegCert_Model.sUserSex = SkyStudent_Model.sSSex;   //-学生性别
                        ExtRegCert_Model.sSkyPID = SkyStudent_Model.sSkyPID;
                        ExtRegCert_Model.sSsystem = SkyStudent_Model.sSSystem;//-学制
                        ExtRegCert_Model.sRCXZ = "寄语";             //-证书备注
                        ExtRegCert_Model.sStartDate = DateTime.Now.ToString("yyyy") + "-01-01";    //-工作开始日期
                        ExtRegCert_Model.sEndDate = DateTime.Now.ToString("yyyy") + "-12-31";
                        ExtRegCert_Model.sRCHead = "见习证书";
                        ExtRegCert_Model.sRCNumber = "";  //-证书编号
                        ExtRegCert_Model.sRCIsVersion = "否";  //-旧版证书否
                        ExtRegCert_Model.sRCIsExport = "否";   //-是否已加入证书
                        // The sequence number is drawn using the certificate table's name as the
                        // key.
                        ExtRegCert_Model.sRCSEQ = SkyAutoIDGetSet("TB_ExtRegCertificate");  //工作证书-流水号
                        Us.Entity.Extend.TB_ExtStudentDirection StuDir_Model = new Us.Entity.Extend.TB_ExtStudentDirection();
                        StuDir_Model.iID = null;  //-主键
                        StuDir_Model.iCID = tmpEntity.iCID;            //-课程ID
                        StuDir_Model.iJID = tmpEntity.iJID;            //-职位ID
                        StuDir_Model.sUserID = tmpEntity.sUserID;      //-学号
                        StuDir_Model.sUserName = tmpEntity.sUserName;  //-姓名
                        StuDir_Model.sCName = JobCompany_Model.sCName;  //-企业名称
                        Us.Entity.Extend.TB_ExtJobOffers JobOffers_Model = new Us.Entity.Extend.TB_ExtJobOffers();
                        // The job offer is looked up by the intent's iJID; it supplies the job
                        // name, nature, salary, place and message.
                        JobOffers_Model.iID = tmpEntity.iJID;
                        aidc.dbTools.GetEntityByEntity(JobOffers_Model);
                        StuDir_Model.sJName = JobOffers_Model.sOName;  //-职位名称
                        StuDir_Model.sWNature = JobOffers_Model.sWNature;//-工作性质
                        StuDir_Model.sWSalary = JobOffers_Model.sWSalary;//-薪资待遇
                        StuDir_Model.sWPlace = JobOffers_Model.sWPlace; //-工作地点（最小行政区划）
                        StuDir_Model.sUInfo = JobOffers_Model.sUInfo;  //-寄语
                        StuDir_Model.sUserSex = SkyStudent_Model.sSSex;     //-学生性别
                        StuDir_Model.sUserPic = SkyStudent_Model.sSPic;     //-个人免冠白底照
                        StuDir_Model.sSkyDID = SkyStudent_Model.sSkyDID;    //-所属学院ID
                        StuDir_Model.sSkyPID = SkyStudent_Model.sSkyPID;    //-所属专业ID
                        StuDir_Model.sSkyCID = SkyStudent_Model.sSkyCID;    //-班级ID
                        StuDir_Model.sUserInd = SkyStudent_Model.sSInd;     //-身份证号
                        StuDir_Model.sUserDate = SkyStudent_Model.sSAge;    //-出生年月
                        StuDir_Model.sSBJ8 = SkyStudent_Model.sSBJ8;        //-QQ号
                        StuDir_Model.sUserTel = SkyStudent_Model.sSPTel;    //-手机号
                        StuDir_Model.sUserZZMM = SkyStudent_Model.sSZhengzhi;  //-政治面貌
                        StuDir_Model.sSEntryDate = SkyStudent_Model.sSEntryDate;//-入学时间
                        // The badge number is the intent's iCID followed by a sequence value drawn
                        // for TB_ExtStudentDirection.
                        StuDir_Model.sDNumber = StuDir_Model.iCID + SkyAutoIDGetSet("TB_ExtStudentDirection");   //-工作牌号
                        StuDir_Model.sPracticeLevel = "否";     //-四级阶层
                        StuDir_Model.sDirectionStatus = "否";  //-计划状态
                        StuDir_Model.sStateSelf = "否";        //-学员自评
                        StuDir_Model.sStateTeacher = "否";     //-教师点评
                        StuDir_Model.sStateCompany = "否";     //-合作企业考核
                        // The direction row is inserted before the certificate, and neither
                        // insert's return value is checked.
                        aidc.dbTools.AddByEntity(StuDir_Model);
                        // Work nature is copied onto the certificate just before its insert.
                        ExtRegCert_Model.sWNature = JobOffers_Model.sWNature;
                        aidc.dbTools.AddByEntity(ExtRegCert_Model);
                    }
                    //已就业 或 已审核 则给学生发短消息
                    if (tmpEntity.sEmploymentStatus == "是" || tmpEntity.sEmploymentStatus == "待就业")
                    {
                        string sTitle = "";
                        string sAttach = "";
                        string ByRoleID = "";   //接收方角色
                        string ByUserID = "";   //接收方学号
                        ByRoleID = "学生";
                        // The recipient is the student ID bound into the form on the first load.
                        ByUserID = txtUserID.Text.Trim();
                        object obj = new object();
                        // The company name for the message is read from the intent's iCID.
                        Us.Entity.Extend.TB_ExtJobCompany MsgCompany_Model = new Us.Entity.Extend.TB_ExtJobCompany();
                        MsgCompany_Model.iID = tmpEntity.iCID;
                        aidc.dbTools.GetEntityByEntity(MsgCompany_Model);
                        // A missing company name becomes an empty string in the message text.
                        obj = MsgCompany_Model.sCName ?? "";
                        sTitle = "您2014年的招聘信息 " + txtUserName.Text.Trim() + "企业，已与“" + Convert.ToString(obj) + "”达成协议。证书已生成，请带好证件资料去取证，也可用电子证书";
                        SendMessage(ByRoleID, ByUserID, sTitle, sAttach);
                    }
                }
                else
                {
                    sTInfo = "更新工作意向登记操作出错";
                }
                // Logs the outcome text with the aidm field.
                Log(Us.FrameWork.FuncID.意向登记, sTInfo, aidm);
                // Maps the update result for the alert: 0 becomes 1, and any other value becomes
                // 2.
                if (r == 0)
                {
                    r = 1;
                }
                else
                {
                    r = 2;
                }
                UsToolMessageArtAlert(sTInfo, r);
            }
        }
    }
}
