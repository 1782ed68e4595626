/*
 * Drives a create-or-edit form for a TB_WorkFlowGeneralOne record. On first load it fills the
 * department lists, then loads either the record named by the "id" query value or the current
 * user's own student data, and shows the table row that fits the selected type. getCheckInt turns
 * the drpGOType value into a category from 1 to 4. That category picks the visible row, the
 * controls that get the required CSS class, and the controls that sGOCode and sGOName are read
 * from or written to. ViewState["id"] carries the edit id across postbacks: empty means add,
 * anything else means update. Department, professional, class and student lists cascade, so each
 * list must be filled before a value can be selected in it.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Us.FrameWork;
using Us.BLL;
using Us.BLL.Extend;
using Us.BLL.Extend.workflow;
using Us.BLL.ver3.clsV3Basic;
using Us.Entity.Add;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.workflow
{
    public partial class workflowgeneralonemanager : BasePageV5
    {
        /// <summary>
        /// Set from the login on every request and passed to LoadUserInfo, so the dropdowns always
        /// start from the signed-in user.
        /// </summary>
        public string sUserID;

        /// <summary>
        /// A new page instance is made for each request, so this service and this model never carry
        /// data from one postback to the next.
        /// </summary>
        TB_WorkFlowGeneralOneService workflowService = new TB_WorkFlowGeneralOneService();
        TB_WorkFlowGeneralOne workflowModel = new TB_WorkFlowGeneralOne();

        /// <summary>
        /// Stamped only onto new records. It also appears in the join that looks up the matching
        /// TB_WorkFlow row after an insert.
        /// </summary>
        private string sFlowID = "LevelOneGeneral";

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo =sGeneralName;

            sUserID = LoginUserInfo.sUserID;

            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();

                // The date is formatted as year-month-day, for example 2-digit month and day with
                // a 4-digit year.
                txtSQDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
                txtUserName.Text = LoginUserInfo.sUserName;


                // Both department lists are filled before UsLoadDefault, because LoadUserInfo and
                // the type-3 branch select values in them.
                UsToolsInitDepartmentInfo(drpSkyDID);
                UsToolsInitDepartmentInfo(drpSkyDIDUser);

                UsLoadDefault();
                // Runs after UsLoadDefault, so the visible row matches whatever drpGOType holds
                // once any record has been loaded into the form.
                CheckTRInfo();
                sGeneralName = drpGOType.SelectedItem.Text;
            }

           
            // Runs on every request, before any click handler. btnSubmit_Click therefore builds
            // its message with the title of the type that is selected now.
            sGeneralName = drpGOType.SelectedItem.Text;
            pDefault.sTInfo = sGeneralName;
        }

        protected void UsLoadDefault()
        {
            string sID = string.Empty;
            sID = Request.QueryString["id"];

            // Only a missing id parameter gives null and takes the add path.
            if (sID != null)
            {
                sID = UsToolsMath_IsInt(sID);

                workflowModel.iID = sID;
                workflowModel = workflowService.GetEntityByEntity(workflowModel);
                EntityToForm(Page, workflowModel);

                // Marks edit mode for btnSubmit_Click, which sends the save to UpdateByEntity
                // instead of AddByEntity.
                ViewState["id"] = sID;

                // The type is locked while editing, because it decides what sGOCode and sGOName
                // mean.
                drpGOType.Enabled = false;

                // Loads the signed-in user's data, not a user taken from the record.
                LoadUserInfo(sUserID);

                // Category 1 shows sGOCode and sGOName in the date boxes, 2 in the course boxes,
                // and 3 as dropdown selections. Category 4 does not show them.
                int iType = getCheckInt();
                switch (iType)
                {
                    case 1:
                        txtBeginDate.Text = workflowModel.sGOCode;
                        txtEndDate.Text = workflowModel.sGOName;
                        break;
                    case 2:
                        txtCourseID.Text = workflowModel.sGOCode;
                        txtCourseName.Text = workflowModel.sGOName;
                        break;
                  
                    case 3:
                        UsToolsDrpSetDefaultValue(drpSkyDIDUser, workflowModel.sGOCode);
                        // Called with nulls only to fill drpSkyPIDUser, so the saved value can
                        // then be selected in it.
                        drpSkyDIDUser_SelectedIndexChanged(null, null);
                        UsToolsDrpSetDefaultValue(drpSkyPIDUser, workflowModel.sGOName);
                        break;
                }
            }
            else
            {
                LoadUserInfo(sUserID);

                // The title is built only when adding. An edited record keeps the title that
                // EntityToForm put into the form.
                ShowTitle();
            }

            // "?? \"\"" stops ToLower from running on null when "bs" is absent. Any casing of
            // "read" turns on read-only mode.
            var sReadOnly = Request.Params["bs"] ?? "";
            if (sReadOnly.ToLower() == "read")
            {
                UsToolsSetTxtDrpReadOnly(Page.Controls);
                // Hiding the button leaves no way to save from this view.
                btnSubmit.Visible = false;

                drpSkyDID.Enabled = false;
                drpSkyPID.Enabled = false;
                drpSkyCID.Enabled = false;
                drpGOType.Enabled = false;
                drpUserID.Enabled = false;
            }
        }
        
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();;

            if (PageAuthentication(Page.Controls))
            {
                string iActionState = string.Empty;
                string sMess = "";

                int iResult = 0;

                // FormToEntity fills the model first, then the switch overwrites sGOCode and
                // sGOName from the controls of the current category. Category 4 leaves those two
                // fields as FormToEntity set them.
                workflowModel = (TB_WorkFlowGeneralOne)FormToEntity(Page, workflowModel);

                int iType = getCheckInt();
                switch (iType)
                {
                    case 1:
                        workflowModel.sGOCode = txtBeginDate.Text.Trim();
                        workflowModel.sGOName = txtEndDate.Text.Trim();
                        break;
                    case 2:
                        workflowModel.sGOCode = txtCourseID.Text.Trim();
                        workflowModel.sGOName = txtCourseName.Text.Trim();
                        break;
                
                    case 3:
                        // The values saved are the department and professional IDs, not their
                        // display text.
                        workflowModel.sGOCode = drpSkyDIDUser.SelectedItem.Value;
                        workflowModel.sGOName = drpSkyPIDUser.SelectedItem.Value;
                        break;
                }

               
                // Convert.ToString turns a missing ViewState entry (null) into "", which selects
                // the add branch.
                iActionState = Convert.ToString(ViewState["id"]);

                if (iActionState == "")
                {
                    sMess = "添加";
                    // iID is cleared so the insert does not reuse an id taken from the form.
                    workflowModel.iID = null;

                 
                    // Only new records get state "15" and this page's flow ID. The update branch
                    // does not set either one.
                    workflowModel.sWFState="15";
                    workflowModel.sFlowID = sFlowID;

                    iResult = workflowService.AddByEntity(workflowModel);

                    // Joins on sFlowID and picks the new row by @@identity. The TB_WorkFlow iID it
                    // returns replaces workflowModel.iID before the Log call.
                    sSQL = "select TB_WorkFlow.[iID] from " + workflowModel.GetType().Name + " inner join TB_WorkFlow on " + workflowModel.GetType().Name + ".sFlowID = TB_WorkFlow.sFlowID where " + workflowModel.GetType().Name + ".iid = @@identity";
                    object testFid = new object();
                    workflowService.dbTools.ExecuteSQL(sSQL, ref testFid);
                    workflowModel.iID = testFid.ToString();
                }
                else
                {
                    sMess = "修改";
                    workflowModel.iID = iActionState;

                    iResult = workflowService.UpdateByEntity(workflowModel);
                }


                // The message is the add or modify label, plus the type title, plus the success or
                // failure text, plus a line break.
                sMess = sMess + pDefault.sTInfo;

                if (iResult == 0)
                {
                    sMess = sMess + "成功！";
                }
                else
                {
                    sMess = sMess + "失败，请检查后再试！";
                }

                sMess = sMess + "<br/>";

                Log(0, sMess, workflowModel);

                // The service's 0 (success) or other value is turned into 1 or 2 for
                // UsToolMessageArtAlert.
                if (iResult == 0)
                {
                    iResult = 1;
                }
                else
                {
                    iResult = 2;
                }

                UsToolMessageArtAlert(sMess, iResult);
            }
        }

       
        /// <summary>
        /// Refills the professional and class lists for the chosen department. drpUserID is not
        /// refilled here.
        /// </summary>
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value.ToString());

            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }

       
        protected void drpSkyCID_SelectedIndexChanged(object sender, EventArgs e)
        {
            UsToolsInitStudentByClassID(drpUserID, drpSkyCID.SelectedItem.Value);
        }

        /// <summary>
        /// Fetches the SkyStudent for the given user, then sets department, professional, class and
        /// student in that order. Each handler call fills the next list before its value is
        /// selected. txtUserName then takes the selected student's text, replacing the login name
        /// set in Page_Load.
        /// </summary>
        public void LoadUserInfo(string sUserID)
        {
            SkyStudentService service = new SkyStudentService();
            Us.Entity.Add.SkyStudent model = new Us.Entity.Add.SkyStudent();

            model.sUserID = sUserID;

            model = service.GetEntityByEntitySQL(model);

            UsToolsDrpSetDefaultValue(drpSkyDID, model.sSkyDID);

            drpSkyDID_SelectedIndexChanged(null, null);

            UsToolsDrpSetDefaultValue(drpSkyPID, model.sSkyPID);

            UsToolsDrpSetDefaultValue(drpSkyCID, model.sSkyCID);

            drpSkyCID_SelectedIndexChanged(null, null);

            UsToolsDrpSetDefaultValue(drpUserID, model.sUserID);

            txtUserName.Text = drpUserID.SelectedItem.Text;

            txtUserTel.Text = model.sSPTel;
        }

        /// <summary>
        /// For example, type text "A" and user name "B" give the title "A_B".
        /// </summary>
        public void ShowTitle()
        {
            txtUserTitle.Text = drpGOType.SelectedItem.Text + "_" + txtUserName.Text.Trim();
            sGeneralName=drpGOType.SelectedItem.Text;
        }

        /// <summary>
        /// Changing the type rebuilds the title and switches the visible row and required fields.
        /// </summary>
        protected void drpGOType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowTitle();
            CheckTRInfo();
        }

        protected void drpSkyDIDUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            UsToolsInitProfessional(drpSkyPIDUser, drpSkyDIDUser.SelectedItem.Value.ToString());
           
        }

        /// <summary>
        /// Maps "2" to 1, the values "1", "4", "12", "10" and "13" to 2, and "16" to 3. Any other
        /// value stays 4. The value sets do not overlap, so at most one if matches.
        /// </summary>
        public int getCheckInt()
        {
            int iResult = 4;

            string Stype = drpGOType.SelectedItem.Value;

            if (Stype == "2")
            {
                iResult = 1;
            }

            if (Stype == "1" || Stype == "4" || Stype == "12" || Stype == "10" || Stype == "13")
            {
                iResult = 2;
            }

            if (Stype == "16")
            {
                iResult = 3;
            }




            return iResult;
        }

        /// <summary>
        /// Shows at most one of tr1 to tr3. Only the two controls in the visible row get
        /// "SkyTxtRequiredSt"; the class is cleared from all the others. Category 4 hides all three
        /// rows and clears every class.
        /// </summary>
        public void CheckTRInfo()
        {
            int iType = getCheckInt();

            switch (iType)
            {
                case 1:
                    tr1.Visible = true;
                    tr2.Visible = false;
                    tr3.Visible = false;

                    txtBeginDate.CssClass = "SkyTxtRequiredSt";
                    txtEndDate.CssClass = "SkyTxtRequiredSt";

                    txtCourseID.CssClass = "";
                    txtCourseName.CssClass = "";

                    drpSkyPIDUser.CssClass = "";
                    drpSkyDIDUser.CssClass = "";
                    break;
                case 2:
                    txtBeginDate.CssClass = "";
                    txtEndDate.CssClass = "";

                    txtCourseID.CssClass = "SkyTxtRequiredSt";
                    txtCourseName.CssClass = "SkyTxtRequiredSt";

                    drpSkyPIDUser.CssClass = "";
                    drpSkyDIDUser.CssClass = "";

                    tr1.Visible = false;
                    tr2.Visible = true;
                    tr3.Visible = false;
                    break;
                
                case 3:
                    txtBeginDate.CssClass = "";
                    txtEndDate.CssClass = "";

                    txtCourseID.CssClass = "";
                    txtCourseName.CssClass = "";

                    drpSkyPIDUser.CssClass = "SkyTxtRequiredSt";
                    drpSkyDIDUser.CssClass = "SkyTxtRequiredSt";

                    tr1.Visible = false;
                    tr2.Visible = false;
                    tr3.Visible = true;
                    break;
                default:
                  
                    txtBeginDate.CssClass = "";
                    txtEndDate.CssClass = "";

                    txtCourseID.CssClass = "";
                    txtCourseName.CssClass = "";

                    drpSkyPIDUser.CssClass = "";
                    drpSkyDIDUser.CssClass = "";


                    tr1.Visible = false;
                    tr2.Visible = false;
                    tr3.Visible = false;
                    break;
            
            }
        }
      
        
        



    }
}
