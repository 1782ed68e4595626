/*
 * Read-only detail view of one TB_ExtChangeState record, loaded when a host page assigns RecordId.
 * The setter calls UsLoadDefault, which fetches the entity, lets wPage lock and fill the controls,
 * and then writes specific fields into named text boxes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;
using Us.FrameWork;
using Us.BLL.Extend.extgx;
using Us.Entity.Extend.GX;

namespace LanviRen.Extend.admin.extgx
{
    public class extstudentchangestateinfo : UserControlBasePageV5
    {
        public string sPageID = "";
        TB_ExtChangeStateService BLL = new TB_ExtChangeStateService();
        TB_ExtChangeState en = new TB_ExtChangeState();

        protected TextBox txtUserID;
        protected TextBox txtBNumber;
        protected TextBox txtUserName;
        protected TextBox txtSQDate;
        protected TextBox txtSkyAName;
        protected TextBox txtSkyDName;
        protected TextBox txtSkyPName;
        protected TextBox txtSkyCName;
        protected TextBox txtSPTel;
        protected TextBox txtSSexName;
        protected TextBox txtSAge;
        protected TextBox txtSStateName;
        protected TextBox txtSDNoteName;
        protected DropDownList drpSState;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Write-only in effect: reading returns an empty string, and only assignment triggers
        /// loading.
        /// </summary>
        public string RecordId
        {
            get
            {
                return "";
            }
            set
            {
                UsLoadDefault(value);
            }
        }

        protected void UsLoadDefault(string id)
        {
            sPageID = id;

            // A null ID loads nothing and leaves the controls as they are; any other value,
            // including an empty string, is queried.
            if (sPageID != null)
            {
                en.iID = sPageID;
                en = BLL.GetEntityByEntity(en);
                // The read-only setting, option lists and generic entity mapping run before the
                // explicit assignments below, so those assignments win for the boxes they set.
                wPage.UsToolsSetTxtDrpReadOnly(Controls);
                wPage.GetOptionList(Controls);
                wPage.EntityToForm(this.Page, en);
                txtUserID.Text = en.sUserID;
                txtUserName.Text = en.sUserName;
                txtSkyDName.Text = en.sSkyDName;
                txtSkyPName.Text = en.sSkyPName;
                txtSkyCName.Text = en.sSkyCName;
                txtSkyAName.Text = en.sSkyAName;
                // The application date box is filled from sSDate.
                txtSQDate.Text = en.sSDate;
                txtSPTel.Text = en.sSPTel;
                txtSSexName.Text = en.sSSexName;
                // The state list gets its stored value selected, while the text box beside it
                // shows the state's name.
                wPage.UsToolsDrpSetDefaultValue(drpSState, en.sSState);
                txtSStateName.Text = en.sSStateName;
                txtSDNoteName.Text = en.sSDNoteName;
                txtBNumber.Text = en.sBnumber;

                System.Data.DataTable dataTable = new System.Data.DataTable();
                dataTable = BLL.GetDataList(en.iID);
                if (dataTable.Rows.Count > 0)
                {
                    System.Data.DataRow dr = dataTable.Rows[0];
                }
            }
        }
    }
}
