/*
 * Code-behind for a page that adds or edits one student record. On the first request, Page_Load
 * calls SkyIsGoFunction and SkyMustAdministrator, then SkyLoadDefault. SkyLoadDefault fills the
 * cascading department, professional and class dropdowns. When the request carries a record ID, it
 * also loads that student into the form and keeps the ID in ViewState. The change handlers rebuild
 * every list below the dropdown that changed. btnSubmit_Click reads the form back, uses the
 * ViewState ID to choose between insert and update, validates and hashes any password, and passes
 * the model to WebStudent.BasicUpdateStudentByID.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using Us.BLL;
using Us.Entity;
using LanviRen;
using System.Data;
using System.Data.SqlClient;

namespace LanviRen.admin.student
{
    public partial class studentmanagebj01 : NewBasicWeb
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request, because rebinding the dropdowns on a postback
            // would replace the selections the user made.
            if (!Page.IsPostBack)
            {
                SkyIsGoFunction(SkyRegisterModel.学生管理系统01);
                SkyMustAdministrator();
                SkyLoadDefault();
                string sStar = "1995-1-1";
                txtSAge.Attributes.Add("Onfocus", sStar);
                txtSEntryDate.Attributes.Add("Onfocus", sStar);
                SkyShowDefaultInfo();
                // The client-side SkyPutImage runs when the picture path box loses focus.
                txtSpic.Attributes.Add("onblur", "SkyPutImage(this);");
            }
        }

        #region "基础      =================================================="

        /// <summary>
        /// load下拉框默认值
        /// </summary>
        protected void SkyLoadDefault()
        {
            UsToolsInitDepartmentInfo(DepartmentDropDown);

            // The professional list is filtered by DepartmentDropDown.SelectedValue, so it must be
            // filled after the departments.
            SkyProfessional();

            string iID = string.Empty;
            iID = Request[p_Sky_iID];//修改记录

            // A non-null ID means edit mode, so the user ID and all three placement lists are
            // locked.
            if (iID != null)
            {
                txtUserID.ReadOnly = true;

                DepartmentDropDown.Enabled = false;
                drpSkyPID.Enabled = false;
                ClassDropDown.Enabled = false;

                iID = SkyTool_Math_IsInt(iID);

                Us.BLL.clsStudent.WebStudent xbll = new Us.BLL.clsStudent.WebStudent();
                Us.Entity.S_SkyStudent xinfo = new Us.Entity.S_SkyStudent();
                xinfo = xbll.BasicGetStudentByID(iID);

                // SkySSetForm runs three times because each level must be rebound before its saved
                // value can be selected. The department is set first, then the professionals are
                // rebuilt and set, then the classes are rebuilt and set.
                SkySSetForm(this.Page, xinfo);
                UsToolsDrpSetDefaultValue(DepartmentDropDown, xinfo.sSkyDID);

                SkyProfessional();

                SkySSetForm(this.Page, xinfo);

                SkyClass();

                SkySSetForm(this.Page, xinfo);
                UsToolsDrpSetDefaultValue(ClassDropDown, xinfo.sSkyCID); UsToolsDrpSetDefaultValue(SexDropDown, xinfo.sSSex);
                IdNumberTextBox.Text = xinfo.sSInd; UsToolsDrpSetDefaultValue(PoliticalStatusDropDown, xinfo.sSZhengzhi);

                // btnSubmit_Click reads this back, and an empty value there means a new record.
                ViewState["iID"] = iID;//用于记录的修改和增加
            }
            else
            {
                txtUserPwd.CssClass = p_Sky_Empty;
            }

            string sTMPDID = SkyAdminDID();
            // When SkyAdminDID returns a department, the department list is limited to it and
            // locked.
            if (sTMPDID != "" && sTMPDID != p_Sky_Null)
            {
                SkyInitDropDownList(DepartmentDropDown, sTMPDID);
                if (iID == null)
                {
                    // For new records the professional and class lists are rebuilt for that
                    // department, while edit mode has already bound them above.
                    drpSkyDID_SelectedIndexChanged(null, null);
                }
                DepartmentDropDown.Enabled = false;

                if (iID != null)
                {
                    // In edit mode, name and ID number are locked when iStudentYXModifyNameInd
                    // equals p_Sky_indexone.
                    if (SkyConfig.iStudentYXModifyNameInd == p_Sky_indexone)
                    {
                        txtUserName.Enabled = false;
                        IdNumberTextBox.Enabled = false;
                    }
                }
                else
                {
                    // In add mode, unless iStudentYX equals p_Sky_indexone, UsToolMessageEnd is
                    // called with p_Sky_yx.
                    if (SkyConfig.iStudentYX != p_Sky_indexone)
                    {
                        UsToolMessageEnd(p_Sky_yx);
                    }
                }
            }
        }


        /// <summary>
        /// 初始化专业
        /// </summary>
        protected void SkyProfessional()
        {
            Us.BLL.clsPublic.WebProfessional wfpro = new Us.BLL.clsPublic.WebProfessional();
            DataTable dtpro = wfpro.BasicGetProfessionalByDID(DepartmentDropDown.SelectedValue);
            SkyInitDropDownList(drpSkyPID, dtpro, P_Sky_Select);
        }

        #endregion

        #region "修改      =================================================="

        /// <summary>
        /// 保存修改
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            SkyThreading();

            // Nothing is saved unless PageAuthentication accepts the page's controls.
            if (PageAuthentication(this.Page.Controls))
            {
                Button btnSubmit = (Button)sender;
                string sIDTMP = string.Empty;

                Us.BLL.clsStudent.WebStudent xbll = new Us.BLL.clsStudent.WebStudent();
                Us.Entity.S_SkyStudent model = new Us.Entity.S_SkyStudent();
                model = (S_SkyStudent)SkySGetForm(this.Page, model);
                // 院系、班级、性别、身份证号、政治面貌的控件不以字段名命名，SkySGetForm 取不到
                model.sSkyDID = DepartmentDropDown.SelectedValue; model.sSkyCID = ClassDropDown.SelectedValue; model.sSSex = SexDropDown.SelectedValue;
                model.sSInd = IdNumberTextBox.Text.Trim(); model.sSZhengzhi = PoliticalStatusDropDown.SelectedValue;

                sIDTMP = Convert.ToString(this.ViewState["iID"]);
                // An empty ViewState ID means insert, so creation time, client IP and state "1"
                // are set. Otherwise the stored ID is copied so the existing record is updated.
                if (sIDTMP == "")
                {
                    model.dCreateDate = DateTime.Now.ToString();
                    model.sIP = UserToolsIP();
                    model.sSState = "1";
                }
                else
                {
                    model.iID = sIDTMP;
                }
                // Department, professional and class must all be chosen, and the class must not be
                // p_Sky_Null.
                if (model.sSkyCID == "" || model.sSkyDID == ""
                    || model.sSkyPID == "" || model.sSkyCID == p_Sky_Null)
                {
                    SkyToolMessage(p_Sky_SelectDIDYES);
                    return;
                }

                if (SkyConfig.iIsMustStudentAdd == p_Sky_indexone)
                {
                    // The user ID must contain the class ID and differ from it. With class
                    // "2021A", "2021A05" passes, while "2021A" and "X05" fail. IndexOf accepts the
                    // class ID anywhere in the string, not only as a prefix.
                    if (model.sUserID.IndexOf(model.sSkyCID) < 0 || model.sUserID == model.sSkyCID)
                    {
                       
                        SkyToolMessage("ID格式不对（学号=班级号+序号）");
                        return;
                    }
                }

                // An empty box, or one whose text equals its tooltip, counts as no password and
                // leaves the model's password null.
                if (string.IsNullOrEmpty(model.sUserPwd) || model.sUserPwd == txtUserPwd.ToolTip)
                {
                    model.sUserPwd = null;
                }

                if (!string.IsNullOrEmpty(model.sUserPwd))
                {
                    // For example, "ab" is rejected here and "abc" goes on to be hashed.
                    if (model.sUserPwd.Length < 3)
                    {
                        string sMsg = p_Sky_PwdOverLength;
                        base.UsToolMessageArtAlert(sMsg, 2);
                        return;
                    }
                    model.sUserPwd = Us.FrameWork.UsBasePage.MD5Encrypt2013(model.sUserPwd, "");


                }

                // A new record must have a password, while an edit may leave it null.
                if (sIDTMP == "")
                {
                    if (string.IsNullOrEmpty(model.sUserPwd))
                    {
                        string sMsg = p_Sky_PwdNullErr;
                        base.UsToolMessageArtAlert(sMsg, 2);
                        return;
                    }
                }

               

                // The string returned by the business layer is the message shown to the user.
                string ssr = xbll.BasicUpdateStudentByID(model, Userid, SkyConfig);

                // The preview image is refreshed from the submitted picture path.
                imaSpic.ImageUrl = model.sSPic;
                int iTmpImage = 0;
                if (iTmpImage == 0)
                {
                    iTmpImage = 1;
                }
                else
                {
                    iTmpImage = 2;
                }

                base.UsToolMessageArtAlert(ssr, iTmpImage);
            }
        }
        #endregion

        #region "二级      =================================================="
        /// <summary>
        /// 院系改变触发
        /// </summary>
        /// <param name="sender">引发对象</param>
        /// <param name="e">变量</param>
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Order matters here, because SkyClass filters by drpSkyPID.SelectedValue, so the
            // professionals must be rebuilt first.
            SkyProfessional();
            SkyClass();
            SkyAjaxScript();
        }


        /// <summary>
        /// 专业改变触发
        /// </summary>
        /// <param name="sender">引发对象</param>
        /// <param name="e">变量</param>
        protected void drpSkyPID_SelectedIndexChanged(object sender, EventArgs e)
        {
            SkyClass();
            SkyAjaxScript();
        }

        /// <summary>
        /// 班级
        /// </summary>
        protected void SkyClass()
        {
            Us.BLL.clsPublic.WebClass wclass = new Us.BLL.clsPublic.WebClass();
            // Classes are filtered by the currently selected professional.
            DataTable dtclass = wclass.BasicGetClassByPID(drpSkyPID.SelectedValue);
            SkyInitDropDownList(ClassDropDown, dtclass, P_Sky_Select);
        }

        /// <summary>
        /// 班级改变触发
        /// </summary>
        /// <param name="sender">引发对象</param>
        /// <param name="e">变量</param>
        protected void drpSkyCID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The class value seeds the user ID, matching the class-number-plus-sequence format
            // checked on save when iIsMustStudentAdd equals p_Sky_indexone.
            txtUserID.Text = ClassDropDown.SelectedValue;
            SkyAjaxScript();
        }
        #endregion
    }


}
