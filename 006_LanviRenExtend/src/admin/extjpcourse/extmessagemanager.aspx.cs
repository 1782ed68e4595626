/*
 * Admin edit page for one public message, used to view it and record a reply. On the first request
 * it fills the course drop-down. When an ID is in the query string, it loads that message into the
 * form and keeps its ID in ViewState["ManageID"]. On submit, after PageAuthentication passes, the
 * form is read back into the entity. It is saved as an update when an ID was kept and as a new
 * record when none was, followed by a log entry and an alert.
 */
using System;

namespace LanviRen.Extend.admin.extjpcourse
{
    public class extmessagemanager : BasePageV5
    {
        Us.BLL.Extend.extjpcourse.TB_ExtMessageService pBLL = new Us.BLL.Extend.extjpcourse.TB_ExtMessageService();

        /// <summary>
        /// Shared by load and submit; both reassign it.
        /// </summary>
        Us.Entity.Extend.TB_ExtMessage pRow = new Us.Entity.Extend.TB_ExtMessage();

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Literal litregscript;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox txtMTitle;
        protected System.Web.UI.WebControls.DropDownList drpCourseID;
        protected System.Web.UI.WebControls.TextBox txtMInfo;
        protected System.Web.UI.WebControls.TextBox txtMUserName;
        protected System.Web.UI.WebControls.TextBox txtMUserTel;
        protected System.Web.UI.WebControls.TextBox txtMUserEmail;
        protected System.Web.UI.WebControls.TextBox txtMIP;
        protected System.Web.UI.WebControls.DropDownList drpMIsReplay;
        protected System.Web.UI.WebControls.TextBox txtMReplayInfo;
        protected System.Web.UI.WebControls.Button btnSubmit;
        protected System.Web.UI.WebControls.Button btnExit;

        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
            pDefault.sTInfo = "公共留言回复";
            if ((!this.Page.IsPostBack))
            {
                this.UsShowDefaultInfo();
                this.UsToolsInitExtJPCourse(drpCourseID, false);

                this.UsLoadDefault();
            }
        }

        /// <summary>
        /// Unlike the course-ware page, no ID is generated when the query has none. EntityToForm is
        /// skipped, ManageID stays unset, and submit adds.
        /// </summary>
        protected void UsLoadDefault()
        {
            string strID = System.String.Empty;

            strID = this.Request.QueryString["ID"] ?? "";
            if ((!System.String.IsNullOrEmpty(strID)))
            {
                // The returned value is used both for the lookup and for the update on submit.
                strID = this.UsToolsMath_IsInt(strID);

                this.pRow.iID = strID;
                this.pRow = this.pBLL.GetEntityByEntity(this.pRow);
                this.EntityToForm(this.Page, this.pRow);

                // Kept in view state so the submit postback knows which message to update.
                this.ViewState["ManageID"] = strID;
            }
        }

        protected void btnSubmit_Click(Object sender, EventArgs e)
        {
            this.UsThreading();
            if (this.PageAuthentication(this.Page.Controls))
            {
                string strID = System.String.Empty;
                string sTip = "";
                int iRet = 0;

                // Form values replace the entity fields; no course lookup is made here, so the
                // message keeps the course selected in the drop-down.
                pRow = (Us.Entity.Extend.TB_ExtMessage)this.FormToEntity(this.Page, this.pRow);

                // A missing ManageID converts to "", which selects the add branch.
                strID = System.Convert.ToString(this.ViewState["ManageID"]);

                if (strID == "")
                {
                    sTip = "添加";

                    // The key is cleared on add so that no ID read from the form reaches
                    // AddByEntity.
                    this.pRow.iID = null;

                    iRet = this.pBLL.AddByEntity(this.pRow);
                }
                else
                {
                    sTip = "修改";

                    this.pRow.iID = strID;

                    iRet = this.pBLL.UpdateByEntity(this.pRow);
                }

                // The tip is built as action, then page title, then result word; an update that
                // returns 0 gets the update word, the title and the success word.
                sTip += this.pDefault.sTInfo;

                // Add and update return 0 on success, and any other value counts as failure.
                if (iRet == 0)
                {
                    sTip += "成功";
                }
                else
                {
                    sTip += "失败";
                }

                // Logged after the tip is complete, together with the entity as it was saved.
                this.Log(0, sTip, this.pRow);

                // Alert code 1 marks success and 2 marks failure.
                if (iRet == 0) { iRet = 1; }
                else { iRet = 2; }

                this.UsToolMessageArtAlert(sTip, iRet);
            }
        }
    }
}
