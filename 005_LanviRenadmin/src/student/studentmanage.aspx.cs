/*
 * Creates or edits one student record from an admin page. On the first request, Page_Load checks
 * access, fills the cascading department, professional and class lists and, when an ID is in the
 * request, loads that student into the form and keeps the ID in ViewState. The selection-changed
 * handlers reload each list from the one above it: department drives professionals, professionals
 * drive classes, and a class choice seeds the student ID. btnSubmit_Click reads the form back,
 * treats an empty ViewState ID as a new record, validates class, ID format and password, hashes
 * any given password and hands the model to BasicUpdateStudentByID.
 */
using System;
using System.Data; // 使用结果集
using System.Configuration;// 使用 Configuration
using Us.BLL;// .BLL模型层
using Us.Entity; // 使用 SkyRegisterModel
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

/// <summary>
/// studentmanage 的摘要说明
/// </summary>
/// 
namespace LanviRen.admin.student
{
    /// <summary>
    /// <remarks>
    /// 描 述：学生后台管理
    /// </remarks>
    /// </summary>
    public partial class studentmanage : NewBasicWeb
    {
        #region 加载函数
        /// <summary>
        /// <remarks>
        /// 描 述：类载入时执行
        /// </remarks>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; postbacks keep control state, so the lists and
            // form values loaded here are not reloaded over user edits.
            if (!Page.IsPostBack)
            {
                string strID = Request.Params["ID"] ?? "";
                // 判断后台是否允许游客访问
                SkyIsGoFunction(SkyRegisterModel.学生管理系统01);

                // 必须后台登录
                SkyMustAdministrator();

                // 后台下拉选单
                SkyLoadDefault();

                // 日期控件
                string SkyDateForma = "yyyy-MM-dd";
                txtSAge.Attributes.Add("onfocus", SkyDateForma);
                txtSEntryDate.Attributes.Add("onfocus", SkyDateForma);
                txtSRegistrationDate.Attributes.Add("onfocus", SkyDateForma);
                txtSOutDate.Attributes.Add("onfocus", SkyDateForma);
                txtSBDate.Attributes.Add("onfocus", SkyDateForma);


                // 默认提交为待审
                drpSState.Enabled = false;

                // 后台默认设置
                SkyShowDefaultInfo();

                // 学生上传
                txtSpic.Attributes.Add("onfocus", "onfocus");

            }
        }
        #endregion

        #region 加载下拉框
        /// <summary>
        /// <remarks>
        /// 描 述：加载下拉框
        /// </remarks>
        /// </summary>
        protected void SkyLoadDefault()
        {
            // 有没有院系权限
            string adminDID = SkyAdminDID();

            // 院系
            UsToolsInitDepartmentInfo(drpSkyDID);

            // 院系
            UsToolsInitDepartmentInfo(drpSkyDSDID);

            // 专业
            SkyProfessional();

            // 编辑
            string strID = string.Empty;
            // A non-null ID in the request means edit mode; without it the page stays in new-entry
            // mode.
            strID = Request["ID"];
            if (strID != null)
            {
                // In edit mode the student ID and the department, professional and class lists are
                // locked, so the record keeps the identity and placement it was loaded with.
                txtUserID.ReadOnly = true;
                drpSkyDID.Enabled = false;
                drpSkyPID.Enabled = false;
                drpSkyCID.Enabled = false;
                strID = SkyTool_Math_IsInt(strID);


                // 必须按条件查询 ,否则 有可能覆盖前面的判断
                if (adminDID != "" && adminDID != p_Sky_Null)
                {
                    // An admin bound to one department gets that department forced into the list.
                    // Calling the change handler directly, with null arguments it does not read,
                    // reloads the professional and class lists for it.
                    SkyInitDropDownList(drpSkyDID, adminDID);
                    drpSkyDID_SelectedIndexChanged(null, null);
                    drpSkyDID.Enabled = false;
                }

                Us.BLL.clsStudent.WebStudent SkyStudent = new Us.BLL.clsStudent.WebStudent();
                S_SkyStudent SkyStudentModel = new S_SkyStudent();
                // The model returned here feeds each of the SkySSetForm passes below and the
                // address fields at the end.
                SkyStudentModel = SkyStudent.BasicGetStudentByID(strID);

                // 为表单赋值
                SkySSetForm(this.Page, SkyStudentModel);

                // The teacher list is filled from whatever the advisor-department list shows after
                // the first form fill.
                SkyInitTeacherInfo(drpSkyDSUserID, drpSkyDSDID.SelectedItem.Value);

                // 专业
                SkyProfessional();

                // 为表单赋值
                SkySSetForm(this.Page, SkyStudentModel);


                // 班级
                SkyClass();

                // 为表单赋值
                SkySSetForm(this.Page, SkyStudentModel);

                // 编辑模式
                this.ViewState["SkyStudentID"] = strID;

                // 赋值地址
                selProvince.Value = SkyStudentModel.sSBJ8;
                // The stored province and city go into the address selectors, which
                // btnSubmit_Click later reads back as the raw form fields drpSSBJ1 and drpSSBJ2.
                selCity.Value = SkyStudentModel.sSBJ9;
            }
            else
            {
                // 必须按条件查询 ,否则 有可能覆盖前面的判断
                if (adminDID != "" && adminDID != p_Sky_Null)
                {
                    SkyInitDropDownList(drpSkyDID, adminDID);
                    drpSkyDID_SelectedIndexChanged(null, null);
                    drpSkyDID.Enabled = false;
                }

                // 新入模式
                txtUserPwd.CssClass = "SkyPasswordRegister";

            }

            // Extra rules apply only to department-bound admins. When editing, the name, sInd and
            // registration boxes are locked if iStudentYXModifyNameInd equals p_Sky_indexone. When
            // adding, unless iStudentYX equals p_Sky_indexone, p_Sky_yx is shown through
            // UsToolMessageEnd.
            if (adminDID != "" && adminDID != p_Sky_Null)
            {
                if (strID != null)
                {
                    if (SkyConfig.iStudentYXModifyNameInd == p_Sky_indexone)
                    {
                        txtUserName.Enabled = false;
                        txtsInd.Enabled = false;
                        txtSRegistration.Enabled = false;
                    }
                }
                else
                {
                    if (SkyConfig.iStudentYX != p_Sky_indexone)
                    {
                        UsToolMessageEnd(p_Sky_yx);
                    }
                }
            }
        }
        #endregion

        #region 加载专业
        /// <summary>
        /// <remarks>
        /// 描 述：加载专业（验证通过）
        /// </remarks>
        /// </summary>
        protected void SkyProfessional()
        {
            Us.BLL.clsPublic.WebProfessional SkyClassModel = new Us.BLL.clsPublic.WebProfessional();
            // Professionals are filtered by the department currently selected in drpSkyDID, so
            // this must run after that selection is set.
            DataTable dt = SkyClassModel.BasicGetProfessionalByDID(drpSkyDID.SelectedValue);
            SkyInitDropDownList(drpSkyPID, dt, P_Sky_Select);
        }
        #endregion

        #region 提交注册信息
        /// <summary>
        /// <remarks>
        ///描 述：提交注册信息
        /// </remarks>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // 线程编号
            SkyThreading();

            // 防止页面刷新
            if (PageAuthentication(this.Page.Controls))
            {
                // 队列防止用户重复单击
                System.Web.UI.WebControls.Button btnSubmit = (System.Web.UI.WebControls.Button)sender;

                string strID = string.Empty;

                Us.BLL.clsStudent.WebStudent SkyStudent = new Us.BLL.clsStudent.WebStudent();

                S_SkyStudent SkyStudentModel = new S_SkyStudent();

                // 获取表单值
                SkyStudentModel = (S_SkyStudent)SkySGetForm(this.Page, SkyStudentModel);

                // 手动添加籍贯&民族
                SkyStudentModel.sSBJ9 = Request.Form["drpSSBJ2"] ?? "";
                // Province and city are taken straight from the posted form by field name rather
                // than from server controls; a missing field becomes an empty string.
                SkyStudentModel.sSBJ8 = Request.Form["drpSSBJ1"] ?? "";


                // 编辑模式
                strID = Convert.ToString(this.ViewState["SkyStudentID"]);
                // Convert.ToString on a missing ViewState entry gives an empty string, which marks
                // a new record; only new records get a creation time, the client IP and the
                // initial state.
                if (strID == "")
                {
                    // 入住时间
                    SkyStudentModel.dCreateDate = System.DateTime.Now.ToString();

                    // 来自ip
                    SkyStudentModel.sIP = UserToolsIP();

                    // 提交为待审
                    SkyStudentModel.sSState = "1";
                }
                else
                {
                    // For an edit, the ID kept in ViewState at load time is written into the
                    // model; the same update call below is used for both cases.
                    SkyStudentModel.iID = strID;
                }

                // Department, professional and class must all be chosen; a class equal to
                // p_Sky_Null also counts as none.
                if (SkyStudentModel.sSkyCID == "" || SkyStudentModel.sSkyDID == "" || SkyStudentModel.sSkyPID == "" || SkyStudentModel.sSkyCID == p_Sky_Null)
                {
                    SkyToolMessage(p_Sky_SelectDIDYES);
                }
                else
                {
                    #region
                    // 必须选择班级
                    bool SkyTFChecked = false;

                    if (SkyConfig.iIsMustStudentAdd == p_Sky_indexone)
                    {
                        // When iIsMustStudentAdd equals p_Sky_indexone, the ID must contain the
                        // class value and be longer than it. With class 2023010, the ID 202301005
                        // passes, while 2023010 alone or 202401005 fails. The check uses IndexOf,
                        // so the class value may appear anywhere in the ID.
                        SkyTFChecked = (SkyStudentModel.sUserID.IndexOf(SkyStudentModel.sSkyCID) < 0 || SkyStudentModel.sUserID == SkyStudentModel.sSkyCID);
                        if (SkyTFChecked)
                        {
                            SkyToolMessage("ID格式不对（学号=班级号+序号）");
                            return;
                        }
                    }

                    // 按要求判断密码是空
                    string strPwd = string.Empty;
                    // An empty password, or one equal to this fixed literal, becomes null, so it
                    // skips the length check and hashing below.
                    if (string.IsNullOrEmpty(SkyStudentModel.sUserPwd) || SkyStudentModel.sUserPwd == "1234asdf1234asdf1234asdf1234asdf")
                    {
                        SkyStudentModel.sUserPwd = null;
                    }

                    // 密码不为空
                    if (!string.IsNullOrEmpty(SkyStudentModel.sUserPwd))
                    {
                        // Given passwords shorter than three characters are refused; for example,
                        // "ab" stops here with p_Sky_PwdOverLength.
                        if (SkyStudentModel.sUserPwd.Length < 3)
                        {
                            strPwd = p_Sky_PwdOverLength;
                            UsToolMessageArtAlert(strPwd, 2);
                            return;
                        }
                        // The password is stored only as the output of MD5Encrypt2013, called with
                        // an empty second argument.
                        SkyStudentModel.sUserPwd = Us.FrameWork.UsBasePage.MD5Encrypt2013(SkyStudentModel.sUserPwd, "");
                    }

                    // 新增时密码不能为空
                    if (strID == "")
                    {
                        // A new record needs a password after the clearing above, while an edit
                        // may leave it null.
                        if (string.IsNullOrEmpty(SkyStudentModel.sUserPwd))
                        {
                            strPwd = "请输入密码";
                            UsToolMessageArtAlert(strPwd, 2);
                            return;
                        }
                    }

                    // 编辑学生
                    strPwd = SkyStudent.BasicUpdateStudentByID(SkyStudentModel, Userid, SkyConfig);

                    // iTarget ends as 1 here and is passed with the text returned by
                    // BasicUpdateStudentByID to the alert.
                    int iTarget = 0; 
                    if (iTarget == 0)
                    {
                        iTarget = 1;
                    }
                    else
                    {
                        iTarget = 2;
                    }
                    // 执行提示  
                    UsToolMessageArtAlert(strPwd, iTarget);
                    #endregion
                }
            }

        }
        #endregion

        #region 院系
        /// <summary>
        /// <remarks>
        /// 描 述：院系
        /// </remarks>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 专业
            SkyProfessional();
            // 班级
            SkyClass();
            // 密码
            SkyAjaxScript();
        }
        #endregion

        #region 专业
        /// <summary>
        /// <remarks>
        /// 描 述：专业
        /// </remarks>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void drpSkyPID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 班级
            SkyClass();
            // 密码
            SkyAjaxScript();
        }
        #endregion

        #region 班级
        /// <summary>
        /// <remarks>
        /// 描 述：班级
        /// </remarks>
        /// </summary>
        protected void SkyClass()
        {
            Us.BLL.clsPublic.WebClass SkyClassModel = new Us.BLL.clsPublic.WebClass();
            // Classes are filtered by the professional currently selected, so SkyProfessional has
            // to run first whenever the department changes.
            DataTable dt = SkyClassModel.BasicGetClassByPID(drpSkyPID.SelectedValue);
            SkyInitDropDownList(drpSkyCID, dt, P_Sky_Select);
        }
        #endregion

        #region 学生属班级
        /// <summary>
        /// <remarks>
        /// 描 述：班级
        /// </remarks>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void drpSkyCID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 加载学号
            txtUserID.Text = drpSkyCID.SelectedValue;
            // 密码
            SkyAjaxScript();
        }
        #endregion
 
 
        #region 辅导员班主任
        /// <summary>
        /// <remarks>
        /// 描 述：辅导员班主任
        /// </remarks>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void drpSkyDSDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The teacher list is rebuilt for the advisor department just selected, separate from
            // the student's own department list.
            SkyInitTeacherInfo(drpSkyDSUserID, drpSkyDSDID.SelectedItem.Value);
        }
        #endregion
    }
}
