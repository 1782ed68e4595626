/*
 * Adds or edits one time-slot row of an attendance rule. On the first request, an id in the query
 * string loads that row into the form. Without an id, the form starts with the CRID passed from
 * the list page. btnSubmit_Click decides between add and update by the ID that UsLoadDefault saved
 * in ViewState, then logs the outcome and shows an alert.
 */
using System;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace LanviRen.Extend.admin.extpay
{
    /// <summary>
    /// 考勤规则-时间段设置(manager)
    /// </summary>
    public class extcheckruledetailmanager : BasePageV5
    {
        Us.BLL.Extend.extpay.TB_ExtCheckRuleDetailService srv = new Us.BLL.Extend.extpay.TB_ExtCheckRuleDetailService();
        Us.Entity.Extend.TB_ExtCheckRuleDetail Entity = new Us.Entity.Extend.TB_ExtCheckRuleDetail();

        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected TextBox txtCRID;
        protected DropDownList drpWeekID;
        protected DropDownList drpInTimeEnable;
        protected TextBox txtInTimeS;
        protected TextBox txtInTimeE;
        protected TextBox txtInTimeC;
        protected DropDownList drpOutTimeEnable;
        protected TextBox txtOutTimeZ;
        protected TextBox txtOutTimeS;
        protected TextBox txtOutTimeE;
        protected Button btnSubmit;
        protected Button btnExit;

        #region 页面加载

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "考勤规则-时间段设置";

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
            // Any id parameter, even an empty one, selects edit mode, because only a null value
            // takes the else branch.
            val = Request["id"];
            if (val != null)
            {
                val = this.UsToolsMath_IsInt(val);
                Entity.iID = val;
                Entity = srv.GetEntityByEntity(Entity);
                this.EntityToForm(Page, Entity);
                // Saved so that btnSubmit_Click on a later postback still knows which row it is
                // editing.
                this.ViewState["ID"] = val;
            }
            else
            {
                // A missing CRID leaves the box empty rather than null.
                string sUrlParam = Request.Params["CRID"] ?? "";
                txtCRID.Text = sUrlParam;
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
            // Nothing is read, saved or logged unless PageAuthentication passes.
            if (this.PageAuthentication(Page.Controls))
            {
                string ID = string.Empty;

                #region 参数转换

                string sLogInfo = "";
                int iResult = 0;
                Entity = (Us.Entity.Extend.TB_ExtCheckRuleDetail)this.FormToEntity(Page, Entity);

                // Convert.ToString of a null object returns an empty string. So when ViewState
                // holds no ID because no id was given, ID is "" and the add branch runs.
                ID = Convert.ToString(this.ViewState["ID"]);
                if (ID == "")
                {
                    sLogInfo = "添加-";
                    Entity.iID = null;
                    iResult = srv.AddByEntity(Entity);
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
                // 0 from AddByEntity or UpdateByEntity means success, as with GetList.
                if (iResult != 0)
                {
                    sLogInfo += "-失败！";
                }
                else
                {
                    sLogInfo += "-成功！";
                }
                // The log entry is written for both success and failure.
                this.Log(Us.FrameWork.FuncID._Null, sLogInfo, Entity);
                // The service's 0 or non-zero result is remapped for the alert: success becomes 1
                // and failure becomes 2.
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
