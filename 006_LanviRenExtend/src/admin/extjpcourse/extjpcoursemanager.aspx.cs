/*
 * Backs the admin form that creates or edits one course. The first load fills the department lists
 * and either loads a course by the ID query value or prepares defaults for a new one. The ID is
 * then kept in ViewState, and btnSubmit_Click uses it to choose between add and update. Adding
 * also gives the course a block of navigation IDs, rewrites navigation URLs and advances the
 * stored navigation counter before the course row is inserted.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using Us.Entity;
using Us.FrameWork;
using System.Web.UI.Adapters;
using Us.Entity.Extend;
using Us.BLL.Extend.extjpcourse;

namespace LanviRen.Extend.admin.extjpcourse
{
    public partial class extjpcoursemanager : BasePageV5
    {

        /// <summary>
        /// Service and entity used by both the load path and the submit path of one request; on
        /// submit, myentity is overwritten from the form.
        /// </summary>
        TB_ExtJPCourseService mybll = new TB_ExtJPCourseService();
        TB_ExtJPCourse myentity = new TB_ExtJPCourse(); 
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "课程";
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                SkyIsGoFunction(SkyRegisterModel.精品课程系统17);
                UsToolsInitDepartmentInfo(drpSkyDID);
                UsToolsInitDepartmentInfo(drpUSkyDID);
                UsLoadDefault();
            }
        }

        protected void UsLoadDefault()
        {
            string sID = string.Empty;
            sID = Request.QueryString["ID"] ?? "";
            if (!string.IsNullOrEmpty(sID))
            {
                sID = UsToolsMath_IsInt(sID);

                myentity.iID = sID;

                myentity = mybll.GetEntityByEntity(myentity);

                EntityToForm(Page, (object)myentity);

                ViewState["ID"] = sID;
                // The speciality and teacher lists get their items from these handlers, based on
                // the selected departments. The form is therefore filled a second time so the
                // saved values can be selected in those lists.
                drpSkyDID_SelectedIndexChanged(null, null);
                drpUSkyDID_SelectedIndexChanged(null, null);
                EntityToForm(Page, (object)myentity);
            }
            else
            {
                txtCSupport.Text = skyConfig.sSchoolName;
                txtCCopyright.Text = skyConfig.sSchoolName;
                // A new course takes its course ID from the auto-ID source for TB_ExtJPCourse.
                txtCourseID.Text = SkyAutoIDGetSet("TB_ExtJPCourse");
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            if (base.PageAuthentication(Page.Controls))
            {
                string sID = string.Empty;
                string sLogInfo = "";
                int iReturn = 0;
                myentity = (TB_ExtJPCourse)base.FormToEntity(Page, (object)myentity);
                // Convert.ToString returns an empty string when ViewState holds no ID, so a page
                // opened without an ID takes the add branch.
                sID = System.Convert.ToString(ViewState["ID"]);
                if (sID == "")
                {
                    sLogInfo = "添加";
                    myentity.iID = null;
                    sSQL = "Update TB_ExtJPCourseNavigation SET sNUrl=replace(sNUrl,'{sCourseID}','{sCourseID}') WHERE sCourseID='`GrayComputing`'";
                    int sNavID = System.Convert.ToInt32(SkyAutoIDGetSet("TB_ExtJPCourseNavigation"));
                    myentity.sCourseNavID = "";
                    // The loop walks 33 indexes, 1017 to 1049, and gives each one the next
                    // navigation ID; only five of them are collected. Example: with a start ID of
                    // 500, 1020 gets 503, 1028 gets 511, 1029 gets 512, 1033 gets 516 and 1038
                    // gets 521. sCourseNavID becomes "503,511,512,516,521" and sNavID ends at 533.
                    for (int sIndex = 1017; sIndex <= 1049; sIndex++)
                    {
                        switch (sIndex)
                        {
                            case 1028:
                            case 1020:
                            case 1029:
                            case 1033:
                            case 1038:
                                myentity.sCourseNavID = myentity.sCourseNavID + sNavID.ToString() + ",";
                                break;
                        }
                        // Any {index} placeholder in sSQL is rewritten to the navigation ID
                        // assigned to that index.
                        sSQL = sSQL.Replace("{" + sIndex.ToString() + "}", "{" + sNavID.ToString() + "}");
                        sNavID = sNavID + 1;
                    }
                    //课程导航
                    myentity.sCourseNavID = myentity.sCourseNavID.Trim(",".ToCharArray());
                    sSQL = sSQL.Replace("{sCourseID}", "{" + (myentity.sCourseID ?? "").Replace("'", "''") + "}");
                    mybll.dbTools.ExecuteSQL(sSQL);

                    // The counter is stored as one past the last navigation ID handed out.
                    sSQL = "UPDATE TB_ExtIndexConfig SET sValue=" + sNavID.ToString() + " where sType='TB_ExtJPCourseNavigation'";
                    mybll.dbTools.ExecuteSQL(sSQL);

                    iReturn = mybll.AddByEntity(myentity);

                }
                else
                {
                    sLogInfo = "修改";
                    myentity.iID = sID;
                    iReturn = mybll.UpdateByEntity(myentity);
                }

                sLogInfo = sLogInfo + pDefault.sTInfo;
                // The service returns 0 on success; any other value is logged as a failure. The
                // alert then gets type 1 for success and 2 for failure.
                if (iReturn == 0)
                {
                    sLogInfo = sLogInfo + "成功";
                }
                else
                {
                    sLogInfo = sLogInfo + "失败";
                }

                base.Log(FuncID.Null, sLogInfo, myentity);

                if (iReturn == 0)
                {
                    iReturn = 1;
                }
                else
                {
                    iReturn = 2;
                }

                this.UsToolMessageArtAlert(sLogInfo, iReturn);
            }
        }


        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value.ToString());
        }

        protected void drpUSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            SkyInitTeacherInfo(drpUserID, drpUSkyDID.SelectedItem.Value);
        }

    }
}
