/*
 * Loads one company record, chosen by the "m" query value, into a review form where the verify
 * drop-down is the only input left enabled, then saves the record back. On first load
 * UsLoadDefault fills the form and keeps the ID in ViewState. On submit btnSubmit_Click maps the
 * form onto the entity and updates the record, or adds one when no ID was kept. After a successful
 * save it sends a result message to the account in txtUserID, then logs the outcome and shows it
 * in an alert.
 */
using System;
using Us.Entity;
using Us.Entity.Extend;
using Us.FrameWork;
using Us.BLL.Extend.extjob;

namespace LanviRen.Extend.admin.extjob
{
    public partial class extjobcompanycheckmanager : BasePageV5
    {
        private TB_ExtJobCompanyService companyService = new TB_ExtJobCompanyService();
        private TB_ExtJobCompany company = new TB_ExtJobCompany();
        protected void Page_Load(object sender, EventArgs e)
        {
            // The text comes from the page's literal, so the alert and log read as "添加" or "修改",
            // then this text, then the outcome.
            pDefault.sTInfo = this.litregscript.Text;
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
            }
        }

        protected void UsLoadDefault()
        {
            string sID = string.Empty;
            // A missing "m" gives "", so the form stays empty and ViewState holds no ID.
            sID = Request.QueryString["m"] ?? "";
            if (!string.IsNullOrEmpty(sID))
            {
                sID = UsToolsMath_IsInt(sID);
                company.iID = sID;
                company = companyService.GetEntityByEntity(company);
                EntityToForm(Page, company);
                this.ViewState["sID"] = sID;
                // Every input is disabled first, so re-enabling the verify drop-down on the next
                // line leaves it as the only editable field.
                UsToolsSetTxtDrpEnable(Page.Controls);
                drpVerify.Enabled = true;
                // A record that loads with verify value "1" opens with the submit button disabled.
                if (drpVerify.SelectedItem.Value== "1")
                {
                    btnSubmit.Enabled = false;
                }

            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            if (PageAuthentication(Page.Controls))
            {
                string sID = string.Empty;
                string sInfo = "";
                int iReturn = 0;
                // The form is mapped before iID is set below, so the ID kept in ViewState replaces
                // whatever the form mapped.
                company = (TB_ExtJobCompany)FormToEntity(Page, company);
                // Convert.ToString of a missing ViewState entry returns "", which sends the save
                // down the add path.
                sID = Convert.ToString(ViewState["sID"]);
                if (sID == "")
                {
                    sInfo = "添加";
                    company.iID = null;
                    iReturn = companyService.AddByEntity(company);
                }
                else
                {
                    sInfo = "修改";
                    company.iID = sID;
                    iReturn = companyService.UpdateByEntity(company);
                }
                sInfo = sInfo + pDefault.sTInfo;
                if (iReturn == 0)
                {
                    sInfo = sInfo + "成功!";
                    string sEmail = "";
                    string AuthrizedPhone = "";

                    string sTitle = "";
                    string Us_Email = "";
                    sTitle = LnServiceBasepath + "光速三方会验证结果信息";
                    Us_Email = txtUserID.Text.Trim();
                    // This affects only the message, because the save has already run: any value
                    // other than "0", for example "2" or null, becomes "1".
                    company.sVerify = company.sVerify=="0"?"0":"1";
                    AuthrizedPhone = MessageTemplate(StudentMessageContent.AdviserMessage, company, ref sEmail);
                    //email发送
                    SendMessage(sTitle, Us_Email, sEmail, AuthrizedPhone);

                }
                else
                {
                    sInfo = sInfo + "失败!";
                }
                Log(FuncID.公司信息审核, sInfo, company);
                // The service returns 0 on success, and the alert takes 1 for success and 2 for
                // failure, so 0 becomes 1 and, for example, -1 becomes 2.
                if (iReturn == 0)
                {
                    iReturn = 1;
                }
                else
                {
                    iReturn = 2;
                }
                UsToolMessageArtAlert(sInfo, iReturn);
            }
        }
    }
}
