/*
 * Edits one good-student application, either creating it or updating it. UsLoadDefault picks the
 * mode on first load. With an iID query value it loads that record into the form and keeps the ID
 * in view state. Without one, and for login role ID "31", it prefills the form from the user's
 * SkyStudent record and locks the department, professional and class lists. btnSubmit_Click reads
 * the view state ID to choose add or update, then logs the outcome and shows a message carrying a
 * DirectView call.
 */
namespace LanviRen.Extend.admin.workflow
{
    //文件名：extgoodstudentmanager.cs
    //文件功能描述：优秀学生编辑

    #region using

    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    //其他
    using Us.FrameWork;
    using Us.Entity.Extend;
    using Us.BLL.Extend.workflow;
    #endregion

    public class extgoodstudentmanager : BasePageV5
    {
        //数据库操作类
        private TB_ExtGoodStudentService tbService = new TB_ExtGoodStudentService();
        private TB_ExtGoodStudent entity = new TB_ExtGoodStudent();

        /// <summary>
        /// Flow ID string stamped on every record this page saves, on both add and update.
        /// </summary>
        public string sFlowID = "1,2,3,4";

        //页面控件
        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected DropDownList drpSkyDID;
        protected DropDownList drpSkyPID;
        protected DropDownList drpSkyCID;
        protected TextBox txtSQDate;
        protected TextBox txtUserID;
        protected TextBox txtUserName;
        protected DropDownList drpUserSex;
        protected TextBox txtUserDate;
        protected TextBox txtUserInd;
        protected TextBox txtUserPic;
        protected DropDownList drpUserMZ;
        protected DropDownList drpUserZZMM;
        protected DropDownList drpUserBJZW;
        protected TextBox txtUserSYD;
        protected TextBox txtUserJTDZ;
        protected TextBox txtUserTel;
        protected TextBox txtUserBRJL;
        protected TextBox txtUserZYSJ;
        protected TextBox txtUserHJQK;
        protected TextBox txtUserAttach;
        protected Button btnSubmit;
        protected Button btnExit;

        protected void Page_Load(object sender, EventArgs e)
        {
            //页面默认显示信息
            #region 页面默认显示信息

            pDefault.sTInfo = "优秀学生";

            #endregion

            if (!Page.IsPostBack)
            {
                // In a .NET custom format, the / is replaced by the current culture's date
                // separator, so the default text may show another separator.
                txtSQDate.Text = DateTime.Now.ToString("yyyy/MM/dd");

                UsToolsInitDepartmentInfo(drpSkyDID);

                UsShowDefaultInfo();
                UsLoadDefault();
            }
        }
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both dependent lists are rebuilt from the department's value, which drops any
            // earlier selection in them; every caller here sets those lists only after this runs.
            UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value.ToString());
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }
        protected void UsLoadDefault()
        {

            string iID = string.Empty;

            iID = Request.QueryString["iID"] ?? "";

            if (!string.IsNullOrEmpty(iID))
            {
                // The raw query value goes through UsToolsMath_IsInt before it is used as the
                // record key.
                iID = UsToolsMath_IsInt(iID);

                entity.iID = iID;
                entity = tbService.GetEntityByEntity(entity) as TB_ExtGoodStudent;


                // The department cascade below reads drpSkyDID's selected value, so this first
                // pass comes before it. The second EntityToForm runs after the cascade has
                // refilled drpSkyPID and drpSkyCID, so those lists receive their stored values
                // too.
                EntityToForm(Page, entity);

                // This view state entry is what makes btnSubmit_Click update instead of add.
                this.ViewState["iID"] = iID;
                drpSkyDID_SelectedIndexChanged(null, null);


                EntityToForm(Page, entity);
            }
            else
            {
                // For login role ID "31", new records are prefilled from the SkyStudent row found
                // by the login user ID.
                if (LoginUserInfo.sRoleID == "31")
                {
                    SkyStudent ssEntity = new SkyStudent();
                    ssEntity.sUserID = LoginUserInfo.sUserID;
                    // The return value is not used; the fields below are read from ssEntity
                    // itself.
                    tbService.GetEntityByEntitySQL(ssEntity);
                    UsToolsDrpSetDefaultValue(drpSkyDID, ssEntity.sSkyDID);
                    drpSkyDID_SelectedIndexChanged(null, null);

                    UsToolsDrpSetDefaultValue(drpSkyPID, ssEntity.sSkyPID);
                    // Set after the cascade call, because the cascade refills these two lists.
                    UsToolsDrpSetDefaultValue(drpSkyCID, ssEntity.sSkyCID);

                    txtUserID.Text = ssEntity.sUserID;
                    txtUserName.Text = ssEntity.sUserName;
                    txtUserDate.Text = ssEntity.sSAge;
                    UsToolsDrpSetDefaultValue(drpUserSex, ssEntity.sSSex);
                    txtUserPic.Text = ssEntity.sSPic;
                    txtUserInd.Text = ssEntity.sSInd;
                    UsToolsDrpSetDefaultValue(drpUserMZ, ssEntity.sSNational);
                    UsToolsDrpSetDefaultValue(drpUserZZMM, ssEntity.sSZhengzhi);
                    UsToolsDrpSetDefaultValue(drpUserBJZW, ssEntity.sSUClassPosition);
                    txtUserSYD.Text = ssEntity.sSShengyuandi;
                    txtUserJTDZ.Text = ssEntity.sSFAddr;
                    txtUserTel.Text = ssEntity.sSPTel;



                    // Locked after filling, so the user cannot change the department, professional
                    // or class taken from the student record.
                    drpSkyDID.Enabled = false;
                    drpSkyPID.Enabled = false;
                    drpSkyCID.Enabled = false;
                }
            }

            // Request.Params also searches form, cookie and server values, not just the query
            // string. Show mode makes text boxes and lists read-only and hides the submit button.
            string sShow = Request.Params["vt"] ?? "";
            if (sShow.ToLower() == "show")
            {
                UsToolsSetTxtDrpReadOnly(this.Page.Controls);

                btnSubmit.Visible = false;
                drpSkyDID.Enabled = false;
                drpSkyPID.Enabled = false;
                drpSkyCID.Enabled = false;
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {

            UsThreading();
            if (PageAuthentication(Page.Controls))
            {
                string iID = string.Empty;
                string opTip = "";
                int result = 0;

                // On a postback, entity is a new empty object, so only what FormToEntity copies
                // and what the lines below set reach the service.
                entity = FormToEntity(Page, entity) as TB_ExtGoodStudent;

                iID = Convert.ToString(ViewState["iID"]);
                // An empty view state ID means no record was loaded, so the branch adds a new one.
                if (iID == "")
                {
                    opTip = "增加";
                    entity.iID = null;
                    entity.sWFState = "True";
                    entity.sFLowID = sFlowID;
                    entity.sCreateBy = LoginUserInfo.sUserID;
                    entity.sUpdateBy = LoginUserInfo.sRoleID;
                    result = tbService.AddByEntity(entity);

                    // After the insert, this stamps sFormSN on the row with the highest iID, taken
                    // as the one just added, and returns that iID. SQL Server style 102 gives
                    // yyyy.mm.dd, so iID 57 yields 'p' + that date + '-00057'.
                    sSQL = "update " + entity.GetType().Name + " set sFormSN = ('p' + convert(varchar, getdate(), 102) +'-000'+ cast(iID as varchar(50))) where iID = (select max(iID) from " + entity.GetType().Name + "); select max(iID) from " + entity.GetType().Name;
                    object objID = new object();
                    tbService.dbTools.ExecuteSQL(sSQL, ref objID);
                    // This returned ID, not anything from AddByEntity, is what the log and the
                    // DirectView call use.
                    entity.iID = objID.ToString();
                }
                else
                {
                    opTip = "修改";
                    entity.iID = iID;
                    entity.sFLowID = sFlowID;
                    entity.sUpdateBy = LoginUserInfo.sRoleID;
                    result = tbService.UpdateByEntity(entity);
                }
                opTip += pDefault.sTInfo;
                // A service result of 0 means success; further down, 0 becomes 1 and any other
                // value becomes 2 for UsToolMessageArtAlert.
                if (result == 0)
                {
                    opTip += "成功！";
                    if (iID == "") { }
                }
                else
                {
                    opTip += "失败！";
                }
                opTip += "操作。";
                Log(FuncID.Null, opTip, entity);

                // JavaScriptStringEncode escapes quotes and backslashes in the name, e.g. a '
                // becomes \', so the name cannot end the quoted argument early.
                string sAlert = "DirectView('" + entity.iID + "','" + entity.sFLowID + "','" +
                    HttpUtility.JavaScriptStringEncode(entity.sUserName) + "');";

                if (result == 0)
                {
                    result = 1;
                }
                else
                {
                    result = 2;
                }
                UsToolMessageArtAlert(opTip, result, sAlert);
            }
        }

    }
}
