/*
 * Online sign-up page. On first load it checks access to the sign-up module, fills the sign-up
 * type list and shows the chosen type's dates, contacts and notes, disabling submission when that
 * type is switched off. Submitting validates the form and copies it into a TB_ExtSignUp entity. It
 * then adds a new record, or updates the one whose id is held in ViewState under reid, and shows
 * an alert that returns to this page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace LanviRen.Extend.vip.jwc
{
    public partial class jwcregistration : jwcuserpage
    {
        #region 变量
        Us.BLL.Extend.extsignup.TB_ExtSignUpService smallExtSignUpService = new Us.BLL.Extend.extsignup.TB_ExtSignUpService();
        Us.Entity.Extend.TB_ExtSignUp smallExtSignUp = new Us.Entity.Extend.TB_ExtSignUp();
        #endregion
        #region 页面载入
        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request because btnSubmit_Click appends it to the result message.
            pDefault.sTInfo = "系统提示";
            if (!Page.IsPostBack)
            {
                //载入用户基本信息
                UsShowDefaultInfo();
                //检查是否有管理后台浏览页面的权限
                SkyIsGoFunction(Us.Entity.SkyRegisterModel.在线报名系统09);
                //加载报名类别
                UsToolsInitSignUpType(drpSUTID, false);
                string sDrpID = Request.Params["id"] ?? "";
                // A type id in the id parameter preselects that type and locks the list so the
                // user cannot switch it.
                if (!string.IsNullOrEmpty(sDrpID))
                {
                    UsToolsDrpSetDefaultValue(drpSUTID, sDrpID);
                    drpSUTID.Enabled = false;
                }
                txtStartDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
                UsLoadDefault();
                // Called directly with null arguments to show the details of the initial
                // selection, since no change event fires on first load; the handler does not use
                // its arguments.
                drpSUTID_SelectedIndexChanged(null, null);
            }

        }
        #endregion
        #region 自定义函数区
        protected void UsLoadDefault()
        {

        }
        #endregion
        #region IsSaveOK
        /// <summary>
        /// 保存报名信息并提示结果
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // When PageAuthentication rejects the controls, nothing is saved and no alert is
            // shown.
            if (PageAuthentication(Page.Controls))
            {
                string sID = string.Empty;
                string sMessage = "";
                int iResult = 0;

                smallExtSignUp = base.FormToEntity(Page, smallExtSignUp) as Us.Entity.Extend.TB_ExtSignUp;

                sID = Convert.ToString(this.ViewState["reid"]);
                // A missing reid entry converts to an empty string, so the form is treated as a
                // new sign-up.
                if (sID == "")
                {
                    sMessage = "信息保存成功";
                    // A null iID leaves the key to the insert; sSUID comes from SkyAutoIDGetSet
                    // with a fixed key string.
                    smallExtSignUp.iID = null;
                    smallExtSignUp.sSUID = SkyAutoIDGetSet("fa719aaa117b4cada06659a7e1519c83");
                    // Without a logged-in user the record is still added; role and user ids are
                    // only filled from LoginUserInfo.
                    if (base.LoginUserInfo != null)
                    {
                        smallExtSignUp.sRoleID = base.LoginUserInfo.sRoleID;
                        smallExtSignUp.sUserID = base.LoginUserInfo.sUserID;
                    }
                    iResult = smallExtSignUpService.AddByEntity(smallExtSignUp);
                }
                else
                {
                    sMessage = "更新信息成功";
                    smallExtSignUp.iID = sID;
                    iResult = smallExtSignUpService.UpdateByEntity(smallExtSignUp);

                }

                sMessage += pDefault.sTInfo;
                if (iResult == 0)
                {
                    sMessage += "<br/>可以稍后再试.";
                }
                else
                {
                    sMessage += "<br/>点击“确定”继续";
                }

                // A service result of 0 maps to alert mode 1 and any other result to mode 2; in
                // mode 1 the composed message is replaced by the fixed pending-review text.
                if (iResult == 0)
                {
                    iResult = 1;
                }
                else
                {
                    iResult = 2;
                }

                if (iResult == 1)
                {
                    sMessage = "报名成功，请等审核。";
                }
                
                // The alert targets the current URL, so confirming it reloads this page.
                base.UsToolMessageArtAlert(sMessage, iResult, Request.Url.ToString());
            }

        }
        #endregion

        protected void drpSUTID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fills entityType by the selected value, then its fields are copied into the info
            // text boxes and literal.
            Us.BLL.Extend.extsignup.TB_ExtSignUpTypeService bllType = new Us.BLL.Extend.extsignup.TB_ExtSignUpTypeService();
            Us.Entity.Extend.TB_ExtSignUpType entityType = new Us.Entity.Extend.TB_ExtSignUpType();
            entityType.sSUTID = drpSUTID.SelectedItem.Value;
            bllType.GetEntityByEntitySQL(entityType);
            InfoLiteral.Text = entityType.sSUTInfo;
            TextBox1.Text = entityType.sStartDate;
            TextBox2.Text = entityType.sEndDate;
            TextBox3.Text = entityType.sUserName;
            TextBox4.Text = entityType.sUserTel;
            // Only an sIsEnable of "0" closes sign-up and replaces the info text; any other value
            // enables the submit button.
            if (entityType.sIsEnable != "0")
            {
                btnSubmit.Enabled = true;
            }
            else
            {
                btnSubmit.Enabled = false;
                InfoLiteral.Text = "报名已截止.";
            }
        }
    }

}
