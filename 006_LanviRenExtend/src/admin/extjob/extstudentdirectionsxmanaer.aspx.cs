/*
 * Edits a student's online internship direction record and saves it as either a new record or an
 * update. On first load, the record comes from the iID query string, or from the logged-in user's
 * own existing record; failing both, the form is prefilled from the student's profile. The role
 * decides which fields are enabled. The record ID is carried in ViewState["iSkyType"] from load to
 * submit: an empty value means create, and anything else means update with the editing role's
 * state flag set.
 */
using System;
using LanviRen.Extend;
using Us.Entity;
using Us.FrameWork.WebTools;
using LanviRen;
using Us.BLL.Extend.extjob;
using System.Web.UI;
using Us.BLL.Extend;

using Us.Entity.Extend;
using Aspose.Words;
using Aspose.Words.Drawing;
using System.Web.UI.WebControls;

namespace LanviRen.Extend.admin.extjob
{
    public partial class extstudentdirectionsxmanaer : BasePageV5
    {
        /// <summary>
        /// ASP.NET builds a new page instance per request, so model starts empty on every postback
        /// and the record ID must travel in ViewState.
        /// </summary>
        TB_ExtStudentDirectionService bll = new TB_ExtStudentDirectionService();
        TB_ExtStudentDirection model = new TB_ExtStudentDirection();
        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "在线实习";
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();

                UsToolsInitDepartmentInfo(drpSkyDID);
                this.UsLoadDefault();

                txtStartDate.Enabled = true;
                txtEndDate.Enabled = true;
                // Students may edit only the summary; role "SByn" edits results, level and unit
                // comments; any other role edits status, results, level and teacher comments.
                if (LoginUserInfo.sRoleID == Sys.cRole_Student)
                { 
                    txtInternshipSummary.Enabled = true;
                } else if (LoginUserInfo.sRoleID == "SByn")
                {
                    txtPracticeResults.Enabled = true;
                    drpPracticeLevel.Enabled = true;
                    txtUnitComments.Enabled = true;
                }
                else
                {
                    drpDirectionStatus.Enabled = true;
                    txtPracticeResults.Enabled = true;
                    drpPracticeLevel.Enabled = true;
                    txtTeacherComments.Enabled = true;
                }
            }
        }

        #endregion
        #region 默认展示
        protected void UsLoadDefault()
        {
            string sType = string.Empty;
       
            sType = Request.QueryString["iID"] ?? "";
            if (!string.IsNullOrEmpty(sType))
            {
                // The cleaned value serves as both the lookup key and the ID stored for the later
                // update.
                sType = UsToolsMath_IsInt(sType);
                model.iID = sType;
                model = bll.GetEntityByEntity(model);
                // A student may open only their own record; if the record is missing or belongs to
                // another user, the response ends before the form is filled.
                if (LoginUserInfo.sRoleID == Sys.cRole_Student && (model == null || model.sUserID != LoginUserInfo.sUserID))
                {
                    Response.End();
                    return;
                }
               
                    EntityToForm(Page, model);
                ViewState["iSkyType"] = sType;

                // Called directly with null arguments, which the handler ignores. It rebuilds the
                // class and professional lists from the selected department, so the form is filled
                // before this call and again after it.
                drpSkyDID_SelectedIndexChanged(null, null);
                EntityToFormFalse(Page, model);
               
              
            }
            else
            {
                // With no iID, the current user's existing direction record is looked up instead.
                model.iID = null;
                model.sUserID = LoginUserInfo.sUserID;
             

                model = bll.GetEntityByEntitySQL(model);
                if (!string.IsNullOrEmpty(model.iID))
                {
                    
                    ViewState["iSkyType"] = model.iID;
                    EntityToForm(Page,model);

                    drpSkyDID_SelectedIndexChanged(null, null);
                    EntityToForm(Page, model);
                }
                else
                {
                    // The user has no direction record yet, so the form is prefilled from the
                    // student's profile.
                    Us.Entity.Extend.SkyStudent smodel = new Us.Entity.Extend.SkyStudent();
                    smodel.sUserID = LoginUserInfo.sUserID;
                    Us.BLL.Extend.extjob.TB_ExtStudentProfileService _studentprofileservice = new Us.BLL.Extend.extjob.TB_ExtStudentProfileService();
                    _studentprofileservice.GetEntityByEntitySQL(smodel);

                    if (!string.IsNullOrEmpty(smodel.iID))
                    {

                        EntityToForm(Page, smodel);
                
                        // sType is empty in this branch, so the next submit takes the create path.
                        ViewState["iSkyType"] = sType;

                        drpSkyDID_SelectedIndexChanged(null, null);
                        EntityToForm(Page, smodel);
                        // Profile fields whose names differ from the form controls are copied by
                        // hand.
                        txtUserPic.Text = smodel.sSPic;
                        UsToolsDrpSetDefaultValue(drpUserZZMM, smodel.sSZhengzhi);
                        txtUserTel.Text = smodel.sSPTel;
                        txtUserInd.Text = smodel.sSInd;

                        txtUserDate.Text = smodel.sSAge;
                    }
                }

            }
        }
        #endregion

        #region
        /// <summary>
        /// 创建
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            this.UsThreading();
            if (PageAuthentication(Page.Controls))
            {
                string iTypeID = string.Empty;
                string sLogInfo = "";
                int ornum = 0;

                model = (TB_ExtStudentDirection)FormToEntity(Page, model);
                // Convert.ToString turns a missing ViewState entry into "", which also selects the
                // create path.
                iTypeID = Convert.ToString(ViewState["iSkyType"]);
                if (iTypeID == "")
                {
                    sLogInfo = "创建";
                    model.iID = null;
                    // The number is the class ID text followed by the value from SkyAutoIDGetSet;
                    // for example, class 12 and a returned "0005" give "120005".
                    model.sDNumber= model.iCID.ToString()+ SkyAutoIDGetSet("Stu_ExtStudentDirection2016");
                  
                    ornum = bll.AddByEntity(model);
                }
                else
                {
                    sLogInfo = "修改";
                    model.iID = iTypeID;
                        // On update, only the state flag of the editing role is set to "1".
                        if (LoginUserInfo.sRoleID == Sys.cRole_Student)
                        {
                        model.sStateSelf = "1";
                        }
                        else if(LoginUserInfo.sRoleID == "SByn")
                        {
                        model.sStateCompany = "1";
                        }
                        else
                        {
                        model.sStateTeacher = "1";
                        }
                        ornum = bll.UpdateByEntity(model);

                }
                sLogInfo += pDefault.sTInfo;
                // A return of zero counts as success, and any other value counts as failure.
                if (ornum != 0)
                {
                    sLogInfo += "失败！";
                    if (iTypeID == "")
                    {
                    }
                }
                else
                {
                    sLogInfo += "成功！";
                }

                Log(Us.FrameWork.FuncID.在线实习, sLogInfo, model);

                // The result is remapped for the alert: 0 (success) becomes 1, and any other value
                // becomes 2.
                if (ornum == 0)
                {
                    ornum = 1;
                }
                else
                {
                    ornum = 2;
                }
                UsToolMessageArtAlert(sLogInfo, ornum);
            }
        }

        #endregion
        #region 下拉框行为
        /// <summary>
        /// The department list must have a selected item, or SelectedItem.Value throws; the
        /// professional list is initialised and then filled for that department.
        /// </summary>
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);

            UsToolsInitSkyProfessional(drpSkyPID, true);
            UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value);
        }
        #endregion
    }
}
