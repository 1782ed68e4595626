/*
 * Shows one workflow record as a read-only user control. Assigning EntityId loads the record
 * through the service and copies its fields into the text boxes. It then rebuilds the department,
 * professional, class and student dropdowns from the record's department and class IDs. The stored
 * values are selected, and the controls are made read-only through wPage.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.Entity;
using Us.BLL;
using Us.BLL.Extend.workflow;
using Us.Entity.Extend;
using Us.BLL.Extend;
using Us.FrameWork.WebTools;
using Us.FrameWork;

namespace LanviRen.Extend.admin.workflow
{
    public partial class workflowgeneralinfo : UserControlBasePageV5
    {
        public string sPageID = StringTable.StringLookup.GetString(394);
        public string sGeneralName = StringTable.StringLookup.GetString(10960);

        protected TB_WorkFlowGeneralService iTB_WorkFlowGeneralService = new TB_WorkFlowGeneralService(); // service
        protected TB_WorkFlowGeneral wTB_WorkFlowGeneral = new TB_WorkFlowGeneral(); // entity

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The getter always returns "". The setter loads and displays the record.
        /// </summary>
        public string EntityId
        {
            get { return ""; }
            set { UsLoadDefault(value); }
        }

        protected void UsLoadDefault(string id)
        {
            sPageID = id;
            // Only null skips loading. An empty string is still passed to the service.
            if (sPageID != null)
            {
                wTB_WorkFlowGeneral.iID = sPageID;
                // The returned entity replaces the field, so every later line reads the loaded
                // record.
                wTB_WorkFlowGeneral = iTB_WorkFlowGeneralService.GetEntityByEntity(wTB_WorkFlowGeneral);
                UsToolsIniWorkFlow(drpFlowID, false);
                this.txtSQDate.Text = wTB_WorkFlowGeneral.sSQDate;
                this.txtUserTitle.Text = wTB_WorkFlowGeneral.sUserTitle;
                this.txtUserName.Text = wTB_WorkFlowGeneral.sUserName;
                this.txtUserTel.Text = wTB_WorkFlowGeneral.sUserTel;
                this.txtSQDate.Text = wTB_WorkFlowGeneral.sSQDate;
                this.txtUserAttach.Text = wTB_WorkFlowGeneral.sUserAttach;

                //班级、系部信息
                UsToolsInitDepartmentInfo(drpSkyDID);
                // The department is selected first, because the professional and class lists are
                // built from sSkyDID and the student list from sSkyCID. Values can only be
                // selected in these lists after they are filled.
                wPage.UsToolsDrpSetDefaultValue(drpSkyDID, wTB_WorkFlowGeneral.sSkyDID);
                UsToolsInitProfessional(drpSkyPID, wTB_WorkFlowGeneral.sSkyDID);
                UsToolsInitClassByDeptID(drpSkyCID, wTB_WorkFlowGeneral.sSkyDID);
                UsToolsInitStudentByClassID(drpUserID, wTB_WorkFlowGeneral.sSkyCID);
                wPage.UsToolsDrpSetDefaultValue(drpSkyPID, wTB_WorkFlowGeneral.sSkyPID);
                wPage.UsToolsDrpSetDefaultValue(drpSkyCID, wTB_WorkFlowGeneral.sSkyCID);
                wPage.UsToolsDrpSetDefaultValue(drpUserID, wTB_WorkFlowGeneral.sUserID);
                wPage.UsToolsDrpSetDefaultValue(drpFlowID, wTB_WorkFlowGeneral.sFlowID);
                // Read-only mode is applied after all values are set, so the display values stay
                // in place.
                wPage.UsToolsSetTxtDrpReadOnly(this.Controls);
                wPage.GetOptionList(this.Controls);
                sGeneralName = this.drpFlowID.SelectedItem.Text;
            }
        }
    }
}
