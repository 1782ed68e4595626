/*
 * Admin page for creating or editing one extended student profile record. On the first request,
 * Page_Load fills the department list and calls UsLoadDefault. UsLoadDefault either loads an
 * existing record named by the ProID query value or prefills the form from the logged-in user's
 * student data. The record id is kept in ViewState between requests, and btnSubmit_Click checks
 * whether it is there to choose between inserting a new record and updating the loaded one. The
 * department, program and class lists are chained: the department must be selected before the
 * other two lists are filled, and they must be filled before their values can be selected.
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
    public class extstudentprofilemanager : BasePageV5
    {
        /// <summary>
        /// Service used for the reads and writes of profile records; ASP.NET creates a new page
        /// instance, and so a new service, for each request.
        /// </summary>
        private TB_ExtStudentProfileService ordal = new TB_ExtStudentProfileService();
        /// <summary>
        /// Working entity, filled from the database in UsLoadDefault and from the form in
        /// btnSubmit_Click; it does not survive between requests, so only the id kept in ViewState
        /// links a postback to the loaded record.
        /// </summary>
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
        protected Button btnSubmit;
        protected Button btnExit;

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            // Reset on every request, postbacks included, before btnSubmit_Click appends it to its
            // log message.
            pDefault.sTInfo = "";
            // Setup runs only on the first load; on postback the controls keep their values from
            // view state and are not refilled.
            if (Page.IsPostBack != true)
            {
                base.UsShowDefaultInfo();
                base.SkyIsGoFunction(SkyRegisterModel.就业信息系统22);
                // The department list must be filled before UsLoadDefault selects a department in
                // it.
                this.UsToolsInitDepartmentInfo(drpSkyDID);
                UsLoadDefault();
            }
        }
        #endregion

        #region drpSkyDID_SelectedIndexChanged
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fills the program and class lists for the selected department; UsLoadDefault also
            // calls this directly with null arguments, which works because neither argument is
            // read.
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
            // A missing ProID becomes an empty string, which sends the load into the new-record
            // branch below.
            QueryStringProID = Request.QueryString["ProID"] ?? "";
            //如果是修改状态传入id信息,设置控见的隐藏输入框input控件
            if (!string.IsNullOrEmpty(QueryStringProID))
            {
                // The checked value replaces the raw query value and serves both as the lookup key
                // and as the id kept for the later update.
                QueryStringProID = this.UsToolsMath_IsInt(QueryStringProID);
                entities.iID = QueryStringProID;
                // The lookup result replaces the working entity, so the form starts from the
                // stored record.
                entities = ordal.GetEntityByEntity(entities);
                // The first fill sets the department selection, but the program and class lists
                // are still unfilled at this point.
                this.EntityToForm(Page, entities);
                //ViewState为freebackcontrol后台记录项目id信息的隐藏文本框input赋值
                ViewState["hifQueryStringProID"] = QueryStringProID;
                // Rebuilds the program and class lists for the department just set from the
                // record.
                this.drpSkyDID_SelectedIndexChanged(null, null);
                // The second fill can now select the record's program and class in the lists built
                // by the previous call; without it those two lists would not show the stored
                // values.
                this.EntityToForm(Page, entities);
                // An existing record's student id and name are locked; only the new-record branch
                // fills them from the login.
                txtUserID.Enabled = false;
                txtUserName.Enabled = false;
            }
            else
            {
                Us.Entity.Extend.SkyStudent entities2 = new Us.Entity.Extend.SkyStudent(); //实例化学工程信息实体类
                // Student data is looked up by the logged-in user's id, so a new profile is
                // prefilled for the current user.
                entities2.sUserID = this.LoginUserInfo.sUserID; //获取当前用户ID
                //根据实体获取学工程信息实体类
                ordal.GetEntityByEntitySQL(entities2);
                // Order matters: the department is selected first, then the dependent lists are
                // rebuilt, then program and class can be selected in them.
                this.UsToolsDrpSetDefaultValue(drpSkyDID, entities2.sSkyDID); //设置学生所属的系
                this.drpSkyDID_SelectedIndexChanged(null, null);
                this.UsToolsDrpSetDefaultValue(drpSkyPID, entities2.sSkyPID); //设置学生所属的专业
                this.UsToolsDrpSetDefaultValue(drpSkyCID, entities2.sSkyCID); //设置学生所属的班级      
                txtUserID.Text = entities2.sUserID;
                txtUserName.Text = entities2.sUserName;
                txtUserDate.Text = entities2.sSAge;//出生年月
                this.UsToolsDrpSetDefaultValue(drpUserSex, entities2.sSSex);//性别
                txtUserPic.Text = entities2.sSPic; //证件照文件路径
                txtUserInd.Text = entities2.sSInd; //身份证号码
                this.UsToolsDrpSetDefaultValue(drpUserMZ, entities2.sSNational); //民族
                this.UsToolsDrpSetDefaultValue(drpUserZZMM, entities2.sSZhengzhi); //政治面貌
                this.UsToolsDrpSetDefaultValue(drpUserBJZW, entities2.sSUClassPosition);//班级职务
                txtUserSYD.Text = entities2.sSShengyuandi; //生源地
                txtUserJTDZ.Text = entities2.sSFAddr;      //家庭地址
                txtUserTel.Text = entities2.sSPTel;//手机
                this.UsToolsDrpSetDefaultValue(drpSsystem, entities2.sSSystem); //学制
                this.UsToolsDrpSetDefaultValue(drpSEntryWay, entities2.sSEntryWay);//入学方式
                this.UsToolsDrpSetDefaultValue(drpSAccount, entities2.sSAccount);//户口类型
                this.UsToolsDrpSetDefaultValue(drpSIsPayment, entities2.sSIsPayment);//是否交费
                txtSPEmail.Text = entities2.sSPEmail;    //email
                txtSGuoBie.Text = entities2.sSGuoBie;    //国别               
                txtSEntryDate.Text = entities2.sSEntryDate; //入学日期
                txtSZMoney.Text = entities2.sSZMoney;      //减免金额
                txtSBJ8.Text = entities2.sSBJ8;         //备注信息
                txtSBJ9.Text = entities2.sSBJ9;         //备注信息2
                txtSJNote.Text = entities2.sSJNote;           //简短评述
                txtSCPost.Text = entities2.sSCPost;          //邮政编码

                txtSStudentAdd1.Text = entities2.sSStudentAdd1;  //占位字段1
                txtSStudentAdd2.Text = entities2.sSStudentAdd2;  //占位字段2
                txtSStudentAdd3.Text = entities2.sSStudentAdd3;  //占位字段3
                txtSStudentAdd4.Text = entities2.sSStudentAdd4;  //占位字段4
                txtSStudentAdd5.Text = entities2.sSStudentAdd5;  //占位字段5
                txtSStudentAdd6.Text = entities2.sSStudentAdd6;  //占位字段6
                txtSStudentAdd7.Text = entities2.sSStudentAdd7;  //占位字段7
                txtSStudentAdd8.Text = entities2.sSStudentAdd8;  //占位字段8
                txtSStudentAdd9.Text = entities2.sSStudentAdd9;  //占位字段9
                txtSStudentAdd10.Text = entities2.sSStudentAdd10; //占位字段10
                txtSStudentAdd11.Text = entities2.sSStudentAdd11; //占位字段11
                txtSStudentAdd12.Text = entities2.sSStudentAdd12; //占位字段12
                txtSStudentAdd13.Text = entities2.sSStudentAdd13; //占位字段13
                txtSStudentAdd14.Text = entities2.sSStudentAdd14; //占位字段14
                txtSStudentAdd15.Text = entities2.sSStudentAdd15; //占位字段15
                txtSStudentAdd16.Text = entities2.sSStudentAdd16; //占位字段16
                txtSStudentAdd17.Text = entities2.sSStudentAdd17; //占位字段17
                txtSStudentAdd18.Text = entities2.sSStudentAdd18; //占位字段18
                txtSStudentAdd19.Text = entities2.sSStudentAdd19; //占位字段19
                txtSStudentAdd20.Text = entities2.sSStudentAdd20; //占位字段20
                txtSStudentAdd21.Text = entities2.sSStudentAdd21; //占位字段21
                txtSStudentAdd22.Text = entities2.sSStudentAdd22; //占位字段22
                txtSStudentAdd23.Text = entities2.sSStudentAdd23; //占位字段23
                txtSStudentAdd24.Text = entities2.sSStudentAdd24; //占位字段24
                txtSStudentAdd25.Text = entities2.sSStudentAdd25; //占位字段25
                txtSStudentAdd26.Text = entities2.sSStudentAdd26; //占位字段26
                txtSStudentAdd27.Text = entities2.sSStudentAdd27; //占位字段27
                txtSStudentAdd28.Text = entities2.sSStudentAdd28; //占位字段28
                txtSStudentAdd29.Text = entities2.sSStudentAdd29; //占位字段29
                txtSStudentAdd30.Text = entities2.sSStudentAdd30; //占位字段30

                // The default title is the student's name followed by a fixed suffix.
                txtProName.Text = entities2.sUserName + "顶岗实习资料";
            }
            // In both branches the three placement lists end up disabled, so the user cannot
            // change department, program or class on this page.
            drpSkyDID.Enabled = false;
            drpSkyPID.Enabled = false;
            drpSkyCID.Enabled = false;
        }

        /// <summary>
        /// 数据操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            this.UsThreading();
            // Nothing is saved unless PageAuthentication accepts the page's controls.
            if (base.PageAuthentication(Page.Controls))
            {
                string QueryStringProID = string.Empty;
                string sLogInfo = "";
                int isOK = 0;
                // Form values are copied onto the working entity, which is a fresh object on this
                // postback.
                entities = (TB_ExtStudentProfile)this.FormToEntity(Page, entities);
                // Convert.ToString turns a missing ViewState entry into an empty string, so a page
                // first opened without ProID takes the insert branch.
                QueryStringProID = Convert.ToString(ViewState["hifQueryStringProID"]);
                if (QueryStringProID == "")
                {
                    sLogInfo = "标准添加新项目信息";
                    // A new record gets no numeric id from the page and a fresh GUID as its ProID.
                    entities.iID = null;
                    entities.sProID = UsToolsGUID();
                    isOK = ordal.AddByEntity(entities); //执行新增
                }
                else
                {
                    sLogInfo = "标准进行项目信息修改";
                    // The update targets the id saved in ViewState on first load, not any value
                    // posted in the form.
                    entities.iID = QueryStringProID;
                    isOK = ordal.UpdateByEntity(this.entities); //执行修改
                }
                sLogInfo += pDefault.sTInfo;
                // A result of 0 is treated as success here; any other value as failure.
                if (isOK == 0)
                {
                    sLogInfo += "数据操作执行！";
                }
                else
                {
                    sLogInfo += "数据操作失败！";
                }
                // The log entry gets the full message and the entity that was saved or attempted.
                base.Log(FuncID.admin_stdUser_addPro_190, sLogInfo, this.entities);
                // Maps the result to the alert kind: 0 becomes 1 and any other value 2, so an add
                // returning 0 shows the success text with kind 1.
                if (isOK == 0)
                {
                    isOK = 1;
                }
                else
                {
                    isOK = 2;
                }
                this.UsToolMessageArtAlert(sLogInfo, isOK);
            }
        }
    }
}
