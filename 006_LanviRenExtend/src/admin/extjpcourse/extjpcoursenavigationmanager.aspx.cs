/*
 * Edits one navigation entry of a course. UsLoadDefault finds the entry by row ID or by node key
 * sNID, or takes a parent node from sPCourseID, and stores the row ID in ViewState.
 * btnSubmit_Click adds a node with a fresh sNID when that value is empty and updates it otherwise.
 * btnDelete_Click removes rows matching the sNID request value.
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
    public partial class extjpcoursenavigationmanager : BasePageV5
    {
        TB_ExtJPCourseNavigationService mybll = new TB_ExtJPCourseNavigationService();
        TB_ExtJPCourseNavigation myentity = new TB_ExtJPCourseNavigation();
        /// <summary>
        /// Course ID and name for the page. Page_Load reads them from the request, and
        /// UsLoadDefault replaces sPCourseID with the course of the loaded node.
        /// </summary>
        public string sPCourseID = "";
        public string sPCourseName = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "导航栏目";
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsToolsInitExtJPCourse(drpCourseID, false);
                sPCourseID = Request.Params["sCourseID"] ?? "";
                sPCourseName = Request.Params["sCourseName"] ?? "";
                if (!string.IsNullOrEmpty(sPCourseID))
                {
                    // A course passed in the request is preselected and locked so the entry stays
                    // under that course.
                    drpCourseID.Enabled = false;
                    base.UsToolsDrpSetDefaultValue(drpCourseID, sPCourseID);
                }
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
                txtShowID.Text = myentity.iOrder; // 排序 is the column order (iOrder) that the drag sort writes

                ViewState["ID"] = sID;
                sPCourseID = myentity.sCourseID;
            }
            else
            {
                // This is set before the lookups below, which may fill the form from a stored
                // entry.
                base.UsToolsDrpSetDefaultValue(drpNTarget,"_top");
                string sPName = string.Empty;
                sPName = base.UsToolsBadCharSQL(Request["sNID"] ?? "");
                if (!string.IsNullOrEmpty(sPName))
                {
                    myentity.sNID = sPName;
                    myentity = mybll.GetEntityByEntitySQL(myentity);
                    EntityToForm(Page, (object)myentity);
                    txtShowID.Text = myentity.iOrder;
                    
                    // Storing the found row ID makes a later submit update this entry instead of
                    // adding one.
                    ViewState["ID"] = myentity.iID;
                    sPCourseID = myentity.sCourseID;
                    // A parent key of "0" marks a root entry. For any other key the same entity is
                    // reused: its name is cleared, sNID is set to the parent key, and only the
                    // result's name is shown.
                    if (myentity.sParentID != "0")
                    {
                        myentity.sNName = "";
                        myentity.sNID = myentity.sParentID;
                        myentity = mybll.GetEntityByEntitySQL(myentity);
                        txtParentName.Text = myentity.sNName;
                    }
                    else
                    {
                        txtParentName.Text = "根节点";
                    }
                }

                // The sPCourseID value is used as a node key: the node it names becomes the
                // parent, and that node's course is preselected. This runs after the sNID branch
                // and can overwrite the parent fields set there.
                sPName = base.UsToolsBadCharSQL(Request["sPCourseID"] ?? "");
                if (!string.IsNullOrEmpty(sPName))
                {
                    myentity.sNID = sPName;
                    myentity = mybll.GetEntityByEntitySQL(myentity);
                    sPCourseID = myentity.sCourseID;
                    base.UsToolsDrpSetDefaultValue(drpCourseID, sPCourseID);
                    txtParentID.Text = sPName;
                    txtParentName.Text = myentity.sNName;
                }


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
                myentity = (TB_ExtJPCourseNavigation)base.FormToEntity(Page, (object)myentity);
                // The order is set from txtShowID after FormToEntity, so the posted box value is
                // the one that is saved.
                myentity.iOrder = txtShowID.Text.Trim();
                sID = System.Convert.ToString(ViewState["ID"]);
                if (sID == "")
                {
                    sLogInfo = "添加";
                    myentity.iID = null;

                    // Only new entries get an sNID, taken from the auto-ID source for the
                    // navigation table.
                    myentity.sNID = SkyAutoIDGetSet("TB_ExtJPCourseNavigation");

                    iReturn = mybll.AddByEntity(myentity);

                }
                else
                {
                    sLogInfo = "修改";
                    myentity.iID = sID;
                    iReturn = mybll.UpdateByEntity(myentity);
                }

                sLogInfo = sLogInfo + pDefault.sTInfo;
                if (iReturn == 0)
                {
                    sLogInfo = sLogInfo + "成功";
                }
                else
                {
                    sLogInfo = sLogInfo + "失败";
                }

                base.Log(FuncID.Null, sLogInfo, myentity);

                // The alert uses type 4 whatever iReturn was.
                this.UsToolMessageArtAlert(sLogInfo, 4);

            }
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            string sID = Request.Params["sNID"] ?? "";
            if (!string.IsNullOrEmpty(sID))
            {
                // The key and the row's sNID are both wrapped in commas and compared with LIKE.
                // Quotes are doubled, and [, % and _ are bracketed so they match literally.
                // Example: sID 12 matches sNID 12 but not 112, because ',112,' does not contain
                // ',12,'.
                sSQL = @"DELETE TB_ExtJPCourseNavigation FROM TB_ExtJPCourseNavigation
WHERE ','+convert(varchar,sNID)+',' LIKE '%," + sID.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]") + @",%'";


                int iReturn = mybll.res.ExecuteSQL(sSQL);

                // The log text and the alert are the same whatever ExecuteSQL returned.
                string sLogInfo = @"删除 sNID=" + sID + @" 的栏目及子栏目成功";

                base.Log(FuncID.Null, sLogInfo, myentity);

                if (iReturn == 0)
                {
                    iReturn = 1;
                }
                else
                {
                    iReturn = 2;
                }

                this.UsToolMessageArtAlert(sLogInfo, 4);
            }
        }
    }
}
