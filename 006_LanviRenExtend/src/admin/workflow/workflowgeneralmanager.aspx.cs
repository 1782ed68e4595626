/*
 * Adds or edits a workflow record. The first load fills defaults: today's date, the flow list
 * (optionally fixed by a query-string flow ID), the user name and the departments. UsLoadDefault
 * then either loads an existing record by ID into the form, or builds a default title for a new
 * one. The record ID is kept in view state, and on submit it decides between insert and update.
 * After an insert, a query reads back the new ID. Changing the department or class refills the
 * dependent dropdowns.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Us.Entity;
using Us.BLL;
using Us.BLL.Extend.workflow;
using Us.Entity.Extend;
using Us.BLL.Extend;
using Us.FrameWork.WebTools;
using Us.FrameWork;

namespace LanviRen.Extend.admin.workflow
{
    public partial class workflowgeneralmanager : BasePageV5
    {
        protected TB_WorkFlowGeneralService iTB_WorkFlowGeneralService = new TB_WorkFlowGeneralService(); // service
        protected TB_WorkFlowGeneral wTB_WorkFlowGeneral = new TB_WorkFlowGeneral(); // entity
        /// <summary>
        /// Only assigned during the first load. It holds the query-string flow ID, not the record
        /// ID.
        /// </summary>
        private string sPageID = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = sGeneralName;
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                this.txtSQDate.Text = DateTime.Now.ToString(StringTable.StringLookup.GetString(9168));
                UsToolsIniWorkFlow(this.drpFlowID, false);

                sPageID = Request.QueryString[StringTable.StringLookup.GetString(83358)] == null ? "" : Request.QueryString[StringTable.StringLookup.GetString(83358)];
                if (!string.IsNullOrEmpty(sPageID))
                {
                    drpFlowID.Enabled = false;
                    UsToolsDrpSetDefaultValue(drpFlowID, sPageID);
                }
                txtUserName.Text = LoginUserInfo.sUserName;
                //班级、系部信息
                UsToolsInitDepartmentInfo(drpSkyDID);
                // Must run after the flow dropdown is filled and preselected, because the
                // new-record branch reads its selected text for the title.
                UsLoadDefault();
            }
            sGeneralName = !string.IsNullOrEmpty(this.drpFlowID.SelectedItem.Value) ? this.drpFlowID.SelectedItem.Text : sGeneralName;
            pDefault.sTInfo = sGeneralName;
        }

        protected void UsLoadDefault()
        {
            string strID = string.Empty;
            // Request[] also searches form fields, cookies and server variables, not just the
            // query string.
            strID = Request[StringTable.StringLookup.GetString(9070)];
            if (strID != null)
            {
                strID = UsToolsMath_IsInt(strID);
                wTB_WorkFlowGeneral.iID = strID;
                wTB_WorkFlowGeneral = iTB_WorkFlowGeneralService.GetEntityByEntity(wTB_WorkFlowGeneral);
                // Fills the controls from the loaded entity, after the defaults set earlier in
                // Page_Load.
                base.EntityToForm(Page, wTB_WorkFlowGeneral);
                // btnSubmit_Click reads this view-state entry to choose update over insert.
                // Without it, a postback would add a new record.
                ViewState[StringTable.StringLookup.GetString(30070)] = (object)strID;
                drpFlowID.Enabled = false;
            }
            else
            {
                // A new record's title is built from the flow's text, looked-up separators and the
                // current date.
                txtUserTitle.Text = drpFlowID.SelectedItem.Text + StringTable.StringLookup.GetString(7058) + DateTime.Now.ToString(StringTable.StringLookup.GetString(9168)) + StringTable.StringLookup.GetString(85342);
            }
            string sFlag = Request.Params[StringTable.StringLookup.GetString(80392)] == null ? "" : Request.Params[StringTable.StringLookup.GetString(80392)];
            // The flag is lower-cased before comparison. On a match the form becomes view-only:
            // submit is hidden and the five dropdowns are disabled individually.
            if (sFlag.ToLower() == StringTable.StringLookup.GetString(80408))
            {
                UsToolsSetTxtDrpReadOnly(Page.Controls);
                this.btnSubmit.Visible = false;

                this.drpSkyDID.Enabled = false;
                this.drpSkyPID.Enabled = false;
                this.drpSkyCID.Enabled = false;
                this.drpFlowID.Enabled = false;
                this.drpUserID.Enabled = false;
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            // Nothing is saved unless PageAuthentication returns true.
            if (PageAuthentication(Page.Controls))
            {
                string strID = string.Empty;
                string sMsg = "";
                int iFlag = 0;
                wTB_WorkFlowGeneral = (TB_WorkFlowGeneral)base.FormToEntity(Page, wTB_WorkFlowGeneral);//get form all text 表单数据实体化
                // Convert.ToString of a missing view-state entry (null) returns "", so a form that
                // never loaded a record takes the insert path.
                strID = Convert.ToString(this.ViewState[StringTable.StringLookup.GetString(30070)]);
                if (strID == "")
                {
                    sMsg = StringTable.StringLookup.GetString(30080);
                    // The ID is cleared and the workflow state set to a looked-up initial value
                    // before the insert.
                    wTB_WorkFlowGeneral.iID = null;
                    wTB_WorkFlowGeneral.sWFState = StringTable.StringLookup.GetString(566);
                    iFlag = iTB_WorkFlowGeneralService.AddByEntity(wTB_WorkFlowGeneral);
                    // The SQL is built around the entity type name and run with a by-reference
                    // result. The returned object's text becomes the record's ID for the log
                    // entry.
                    sSQL = StringTable.StringLookup.GetString(80420) + wTB_WorkFlowGeneral.GetType().Name + StringTable.StringLookup.GetString(80466);
                    object sHID = new object();
                    iTB_WorkFlowGeneralService.dbTools.ExecuteSQL(sSQL, ref sHID);
                    wTB_WorkFlowGeneral.iID = sHID.ToString();
                }
                else
                {
                    sMsg = StringTable.StringLookup.GetString(30120);
                    wTB_WorkFlowGeneral.iID = strID;
                    iFlag = iTB_WorkFlowGeneralService.UpdateByEntity(wTB_WorkFlowGeneral);
                }
                // The message is built as action text, record name, success or failure text, then
                // a suffix.
                sMsg += pDefault.sTInfo;
                if (iFlag == 0)
                {
                    sMsg += StringTable.StringLookup.GetString(30128);
                }
                else
                {
                    sMsg += StringTable.StringLookup.GetString(30138);
                }
                sMsg += StringTable.StringLookup.GetString(85354);
                Log(default(Us.FrameWork.FuncID), sMsg, wTB_WorkFlowGeneral);
                // Maps the service result for the alert: 0 becomes 1 and any other value becomes
                // 2.
                iFlag = (iFlag == 0) ? 1 : 2;
                UsToolMessageArtAlert(sMsg, iFlag);
            }
        }

        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A department change refills the professional and class lists but leaves the student
            // list unchanged.
            UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value.ToString());
            UsToolsInitClassByDeptID(this.drpSkyCID, this.drpSkyDID.SelectedItem.Value);
        }

        protected void drpSkyCID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A class change refills the student list from the selected class ID.
            UsToolsInitStudentByClassID(this.drpUserID, this.drpSkyCID.SelectedItem.Value);
        }
    }
}
