/*
 * Adds or edits a single reward. On first load, an IDValue query parameter selects edit mode: the
 * record is fetched, copied into the form controls, and its ID is kept in view state. Without that
 * parameter, SkyAutoIDGet fills txtRID for a new reward. On submit, the form is copied back into
 * an entity, and the view-state ID decides between AddByEntity and UpdateByEntity. The outcome is
 * then logged and shown in an alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Us.Entity;
using Us.BLL;
using Us.Entity.Extend;
using Us.BLL.Extend;
using Us.BLL.Extend.exttrain;

namespace LanviRen.Extend.admin.exttrain
{
    public class extrewardmanager : BasePageV5
    {
        Us.BLL.Extend.exttrain.TB_ExtRewardService bllTB_ExtReward = 
new Us.BLL.Extend.exttrain.TB_ExtRewardService();
        Us.Entity.Extend.TB_ExtReward modTB_ExtReward = new Us.Entity.Extend.TB_ExtReward();

        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected TextBox txtRID;
        protected TextBox txtRName;
        protected DropDownList drpRewardType;
        protected DropDownList drpRewardCType;
        protected TextBox txtRCompany;
        protected TextBox txtRPolicy;
        protected TextBox txtRInfo;
        protected Button btnSubmit;
        protected Button btnExit;

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "奖励";

            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
            }
        }

        protected void UsLoadDefault()
        {
            string sID = string.Empty;
            // A missing parameter becomes "", which leads to the add branch.
            sID = Request.QueryString["IDValue"] ?? "";
            if (string.IsNullOrEmpty(sID) == false)
            {
                // The raw query value goes through UsToolsMath_IsInt before it is used as the
                // record key.
                sID = UsToolsMath_IsInt(sID);
                modTB_ExtReward.iID = sID;
                modTB_ExtReward = bllTB_ExtReward.GetEntityByEntity(modTB_ExtReward);
                EntityToForm(Page, modTB_ExtReward);
                // The page and its entity are recreated on each request, so this view-state entry
                // is what carries the record ID to btnSubmit_Click.
                ViewState["sIDValue"] = sID;
            }
            else
            {
                SkyAutoIDGet("TB_ExtReward", txtRID);//实体名称;控件名称
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            // If PageAuthentication is not true, nothing is saved, logged or shown.
            if (PageAuthentication(Page.Controls) == true)
            {
                string sIDValue = string.Empty;
                string sLog = "";
                int iResult = 0;

                modTB_ExtReward = (Us.Entity.Extend.TB_ExtReward)FormToEntity(Page, modTB_ExtReward);

                // Convert.ToString gives "" for a missing entry, so a form opened without IDValue
                // adds a new record.
                sIDValue = Convert.ToString(ViewState["sIDValue"]);
                if (sIDValue == "")
                {
                    sLog = "添加";
                    // The ID is cleared so that the add carries no key taken from the form.
                    modTB_ExtReward.iID = null;
                    iResult = bllTB_ExtReward.AddByEntity(modTB_ExtReward);
                }
                else
                {
                    sLog = "修改";
                    modTB_ExtReward.iID = sIDValue;
                    iResult = bllTB_ExtReward.UpdateByEntity(modTB_ExtReward);
                }
                sLog = sLog + pDefault.sTInfo;
                // 0 means success from both service calls; for example, an update returning 0
                // builds 修改 + 奖励 + 成功.
                if (iResult == 0)
                {
                    sLog = sLog + "成功";
                    if (sIDValue == "")
                    {
                        // SkyAutoIDSet is called with txtRID only after a successful add, never
                        // after an update or a failure.
                        SkyAutoIDSet("TB_ExtReward", txtRID);
                    }
                }
                else
                {
                    sLog = sLog + "失败";
                }
                // The log is written for both outcomes, before the result code is remapped.
                Log(Us.FrameWork.FuncID.extreward, sLog, modTB_ExtReward);
                // Converts the service code to the alert's code: 0 becomes 1, and any other value
                // becomes 2.
                if (iResult == 0)
                {
                    iResult = 1;
                }
                else
                {
                    iResult = 2;
                }
                UsToolMessageArtAlert(sLog, iResult);
            }
        }

    }
}
