/*
 * Edit form for one company record. On first load the "m" query value selects the record, its
 * fields fill the form, and the ID is kept in ViewState. On submit the form is mapped back, and
 * the record is updated, or added when no ID was kept. The outcome is then logged and shown in an
 * alert. Once a record's verify value is "0", the name, account, status, verify, email and address
 * fields are locked.
 */
using System;
using Us.Entity;
using Us.Entity.Extend;
using Us.FrameWork;
using Us.BLL.Extend.extjob;

namespace LanviRen.Extend.admin.extjob
{
    public partial class extjobcompanymanager : BasePageV5
    {
        private TB_ExtJobCompanyService companyService = new TB_ExtJobCompanyService();
        private TB_ExtJobCompany company = new TB_ExtJobCompany();
        protected void Page_Load(object sender, EventArgs e)
        {
            // pDefault.sTInfo supplies the noun placed between "添加" or "修改" and the outcome in the
            // message.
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
            // With no "m" the form opens empty, and submit takes the add path.
            sID = Request.QueryString["m"] ?? "";
            if (!string.IsNullOrEmpty(sID))
            {
                sID = UsToolsMath_IsInt(sID);
                company.iID = sID;
                company = companyService.GetEntityByEntity(company);
                EntityToForm(Page, company);
                this.ViewState["sID"] = sID;
                if (company.sVerify == "0")
                {//如果已审核过信息，则企业管理不能修改公司名、账号、状态
                    txtCName.Enabled = false;
                    txtUserID.Enabled = false;
                    drpActive.Enabled = false;
                    drpVerify.Enabled = false;
                    txtCEmail.Enabled = false;
                    txtUAddr.Enabled = false;
                    // The two selectInfo anchors are hidden along with the locked fields.
                    selectInfo.Visible = false;
                    selectInfo1.Visible = false;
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
                // The form is mapped before iID is assigned, so the kept ID overrides any value
                // the form supplies.
                company = (TB_ExtJobCompany)FormToEntity(Page, company);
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
                }
                else
                {
                    sInfo = sInfo + "失败!";
                }
                Log(FuncID.公司信息审核, sInfo, company);
                // A service result of 0 becomes alert code 1, and any other result becomes 2.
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
