/*
 * Adds or edits one attendance rule. On the first request, an id in the query string loads the
 * rule into the form. Without an id, the page fills the code box from SkyAutoIDGet. On submit the
 * form is copied into the entity. The three minute fields are then fixed, and the entity is added
 * or updated according to the ID held in ViewState. Finally the result is logged and shown in an
 * alert.
 */
using System;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace LanviRen.Extend.admin.extpay
{
    /// <summary>
    /// 考勤规则(manager)
    /// </summary>
    public class extcheckrulemanager : BasePageV5
    {
        Us.BLL.Extend.extpay.TB_ExtCheckRuleService srv = new Us.BLL.Extend.extpay.TB_ExtCheckRuleService();
        Us.Entity.Extend.TB_ExtCheckRule Entity = new Us.Entity.Extend.TB_ExtCheckRule();

        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected TextBox txtCRID;
        protected TextBox txtCRName;
        protected DropDownList drpRoleID;
        protected DropDownList drpStudentType;
        protected TextBox txtShowID;
        protected TextBox txtCRInfo;
        protected Button btnSubmit;
        protected Button btnExit;

        #region 页面加载

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "考勤规则";

            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                UsLoadDefault();
            }
        }

        #endregion

        #region 数据显示

        protected void UsLoadDefault()
        {
            string val = string.Empty;
            // A present id, even an empty one, selects edit mode, and the ID saved in ViewState
            // carries that choice into btnSubmit_Click.
            val = Request["id"];
            if (val != null)
            {
                val = this.UsToolsMath_IsInt(val);
                Entity.iID = val;
                Entity = srv.GetEntityByEntity(Entity);
                this.EntityToForm(Page, Entity);
                this.ViewState["ID"] = val;
            }
            else
            {
                // A new rule gets its code pre-filled through SkyAutoIDGet. The same key is passed
                // later to SkyAutoIDSet.
                SkyAutoIDGet("CR1701", txtCRID);
            }
        }

        #endregion

        #region 提交

        /// <summary>
        /// 提交
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            this.UsThreading();
            if (this.PageAuthentication(Page.Controls))
            {
                string ID = string.Empty;

                #region 参数转换

                string sLogInfo = "";
                int iResult = 0;
                // FormToEntity returns an object that has to be cast back to the rule entity type.
                Entity = (Us.Entity.Extend.TB_ExtCheckRule)this.FormToEntity(Page, Entity);

                // These three fields are set to "10" after FormToEntity, so any form values for
                // them are overwritten on every add and update.
                Entity.iMinute1 = "10";
                Entity.iMinute2 = "10";
                Entity.iMinute3 = "10";

                // Convert.ToString turns a missing ViewState entry into "", which routes the
                // submit into the add branch.
                ID = Convert.ToString(this.ViewState["ID"]);
                if (ID == "")
                {
                    sLogInfo = "添加-";
                    Entity.iID = null;
                    iResult = srv.AddByEntity(Entity);
                    // SkyAutoIDSet runs only after a successful add, so a failed insert or any
                    // update leaves the auto-ID key alone.
                    if (iResult == 0) SkyAutoIDSet("CR1701", txtCRID);
                }
                else
                {
                    sLogInfo = "修改-";
                    Entity.iID = ID;
                    iResult = srv.UpdateByEntity(Entity);
                }

                #endregion

                #region 返回结果

                sLogInfo += pDefault.sTInfo;
                // 0 from AddByEntity or UpdateByEntity means success.
                if (iResult != 0)
                {
                    sLogInfo += "-失败！";
                }
                else
                {
                    sLogInfo += "-成功！";
                }
                this.Log(Us.FrameWork.FuncID._Null, sLogInfo, Entity);
                // The alert receives 1 for success and 2 for failure, not the raw service result.
                if (iResult == 0)
                {
                    iResult = 1;
                }
                else
                {
                    iResult = 2;
                }
                this.UsToolMessageArtAlert(sLogInfo, iResult);

                #endregion
            }
        }

        #endregion
    }
}
