/*
 * Adds or edits one internal message. On first load, UsLoadDefault loads the record named by the
 * iID query value into the form and keeps that ID in view state. btnSubmit_Click reads the ID back
 * to choose between AddByEntity and UpdateByEntity, then logs the outcome and shows a message.
 */
namespace LanviRen.Extend.admin.workflow
{
    //文件名：messagesendmanager.cs
    //文件功能描述：站内信编辑

    #region using

    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    //其他
    using Us.FrameWork;
    using Us.Entity.Extend;
    using Us.BLL.Extend.workflow;
    #endregion

    public class messagesendmanager : BasePageV5
    {
        //数据库操作类
        private TB_MessageSendService tbService = new TB_MessageSendService();
        private TB_MessageSend entity = new TB_MessageSend();

        //页面控件
        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected TextBox txtMTID;
        protected TextBox txtMSType;
        protected TextBox txtUserTel;
        protected TextBox txtUserEmail;
        protected TextBox txtUserName;
        protected TextBox txtUserID;
        protected TextBox txtMTTitle;
        protected TextBox txtMTInfo;
        protected Button btnSubmit;
        protected Button btnExit;

        protected void Page_Load(object sender, EventArgs e)
        {
            //页面默认显示信息
            #region 页面默认显示信息

            pDefault.sTInfo = "站内信";

            #endregion

            if (!Page.IsPostBack)
            {

                UsShowDefaultInfo();
                UsLoadDefault();
            }
        }
        protected void UsLoadDefault()
        {

            string iID = string.Empty;

            iID = Request.QueryString["iID"] ?? "";

            // A missing or empty iID leaves the form blank and the view state ID unset, which
            // later selects add.
            if (!string.IsNullOrEmpty(iID))
            {
                iID = UsToolsMath_IsInt(iID);

                entity.iID = iID;
                entity = tbService.GetEntityByEntity(entity) as TB_MessageSend;


                EntityToFormFalse(Page, entity);

                this.ViewState["iID"] = iID;
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {

            UsThreading();
            if (PageAuthentication(Page.Controls))
            {
                string iID = string.Empty;
                string opTip = "";
                int result = 0;

                // entity is a fresh object on each postback, so only the form's values and the ID
                // set below reach the service.
                entity = FormToEntity(Page, entity) as TB_MessageSend;

                iID = Convert.ToString(ViewState["iID"]);
                // An empty view state ID selects add; a stored ID selects an update of that
                // record.
                if (iID == "")
                {
                    opTip = "增加";
                    entity.iID = null;
                    result = tbService.AddByEntity(entity);
                }
                else
                {
                    opTip = "修改";
                    entity.iID = iID;
                    result = tbService.UpdateByEntity(entity);
                }
                opTip += pDefault.sTInfo;
                // A service result of 0 means success; below, it becomes 1 and any other value
                // becomes 2 before UsToolMessageArtAlert.
                if (result == 0)
                {
                    opTip += "成功！";
                    if (iID == "") { }
                }
                else
                {
                    opTip += "失败！";
                }
                // Logged for both outcomes, with the text ending in 成功！ or 失败！.
                Log(FuncID.Null, opTip, entity);

                if (result == 0)
                {
                    result = 1;
                }
                else
                {
                    result = 2;
                }
                UsToolMessageArtAlert(opTip, result);
            }
        }

    }
}
