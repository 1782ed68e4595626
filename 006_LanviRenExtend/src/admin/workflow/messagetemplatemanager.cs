/*
 * Add and edit form for a single message template. On the first request, UsLoadDefault checks the
 * iID query value: when present, it loads the record into the form, keeps the id in ViewState "qc"
 * and locks the code box; when absent, it pre-fills the code with an auto ID. On submit, after
 * UsThreading and PageAuthentication, the form is copied into ent. An empty "qc" means add and
 * anything else means update of that id. A result of 0 counts as success, and after a successful
 * add the auto ID is advanced. Each outcome is logged and shown in an alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.FrameWork;
using System.Web.Services;
using Us.Entity;
using Us.BLL;
using Us.BLL.Extend;
using Us.BLL.Extend.workflow;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.workflow
{
    public class messagetemplatemanager : BasePageV5
    {
        TB_MessageTemplateService entService = new TB_MessageTemplateService();
        TB_MessageTemplate ent = new TB_MessageTemplate();

        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected TextBox txtMTID;
        protected TextBox txtMTName;
        protected TextBox txtMTTitle;
        protected TextBox txtMTInfo;
        protected TextBox txtMTVariable;
        protected TextBox txtMTNote;
        protected Button btnSubmit;
        protected Button btnExit;

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "信息管理";
            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                this.UsLoadDefault();
            }
        }
        protected void UsLoadDefault()
        {
            string qid = string.Empty;
            // A missing iID becomes "", which selects add mode.
            qid = Request.QueryString["iID"] ?? "";
            if (!string.IsNullOrEmpty(qid))
            {
                // The id passes through UsToolsMath_IsInt, and that result serves as both the
                // lookup key and the value kept in ViewState.
                qid = this.UsToolsMath_IsInt(qid);
                ent.iID = qid;
                // ent is replaced by the loaded record, and EntityToForm writes its values into
                // the page controls.
                ent = entService.GetEntityByEntity(ent);
                this.EntityToForm(Page, ent);
                // btnSubmit_Click reads this ViewState value to tell an edit from an add, and it
                // survives postbacks.
                ViewState["qc"] = qid;
                txtMTID.Enabled = false;
            }
            else
            {
                // New record: the code box is pre-filled from the auto-ID source under the
                // message-template key.
                this.SkyAutoIDGet(SkyKeyVal.sTMessageTemplateAutoIDName, txtMTID);
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            this.UsThreading();
            if (this.PageAuthentication(Page.Controls))//权限认证
            {
                string qc = string.Empty;
                string sType = "";
                int iOut = 0;
                // Form values are copied onto a fresh ent, because this request never ran
                // UsLoadDefault.
                ent = (TB_MessageTemplate)this.FormToEntity(Page, ent);//表单转实体
                // Convert.ToString(null) returns "", so a page without a stored id takes the add
                // branch.
                qc = Convert.ToString(ViewState["qc"]);
                if (qc == "")
                {
                    sType = "添加";
                    // On add, iID is cleared. On update, it comes from ViewState instead of the
                    // form.
                    ent.iID = null;
                    iOut = entService.AddByEntity(ent);
                }
                else
                {
                    sType = "修改";
                    ent.iID = qc;
                    iOut = entService.UpdateByEntity(ent);
                }

                sType += pDefault.sTInfo;
                // Only 0 is treated as success, for both add and update.
                if (iOut == 0)
                {
                    sType += "成功！";
                    if (qc == "")
                    {
                        // SkyAutoIDSet is called only after a successful add, so failed inserts
                        // and edits leave the auto ID unchanged.
                        this.SkyAutoIDSet(SkyKeyVal.sTMessageTemplateAutoIDName, txtMTID);
                    }

                }
                else
                {
                    sType += "失败，请联系管理员！";
                }
                // The log is written for both success and failure, with the final message text.
                this.Log(FuncID.NoLimit, sType, ent);//日志存储
                // 1 marks success and 2 marks failure for the alert.
                int flag = 0;
                if (iOut == 0)
                {
                    flag = 1;
                }
                else
                {
                    flag = 2;
                }
                UsToolMessageArtAlert(sType, flag);
            }
        }
    }
}
