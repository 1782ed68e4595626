/*
 * Edits or creates a single work-intent record. On first load, an id query-string value selects a
 * record, which is copied into the form controls, and the id is kept in ViewState. On submit, the
 * form is copied back into the entity, and the saved id chooses between adding and updating. The
 * outcome is logged with a text built from the action and table name, and is shown in an alert.
 */
namespace LanviRen.Extend.admin.extjob
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Us.BLL.Extend.extjob;
    using Us.Entity;
    using Us.Entity.Extend;
    using Us.FrameWork;

    public class extworkintentmanager : BasePageV5
    {
        #region  Init_Model
        TB_ExtWorkIntentService _BLL;
        
        TB_ExtWorkIntent _Model;

        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected TextBox txtUserID;
        protected TextBox txtUserName;
        protected TextBox txtJID;
        protected TextBox txtCID;
        protected TextBox txtWDate;
        protected TextBox txtProID;
        protected DropDownList drpJobStatus;
        protected DropDownList drpEmploymentStatus;
        protected TextBox txtAdmitFeedback;
        protected TextBox txtFeedbackDate;
        protected TextBox txtContentfeedback;
        protected TextBox txtIncentive;
        protected TextBox txtAccessories;
        protected Button btnSubmit;
        protected Button btnExit;
             
        public extworkintentmanager()
        {
            _BLL = new TB_ExtWorkIntentService();
            _Model = new TB_ExtWorkIntent();
        }
        #endregion

        #region  页面加载
        /// <summary>
        /// 方法:页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            ///获取表定义及权限(注意任务流闭环)
            pDefault.sTInfo="求职管理的管理表";
            
            // The record is loaded only on first load; otherwise a postback would overwrite the
            // user's edits.
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
            }
        }
        #endregion

        #region  用户行为
        

        /// <summary>
        /// 方法:加载默认信息
        /// </summary>
        protected void UsLoadDefault()
        {
            string sId = string.Empty;
            // A missing id becomes an empty string, leaving the form blank for a new record.
            sId = Request.QueryString["id"] ?? "";
            if (!string.IsNullOrEmpty(sId))
            {            
                // The id is passed through UsToolsMath_IsInt before it is used as the key.
                sId = UsToolsMath_IsInt(sId);
                _Model.iID = sId;
                _Model = _BLL.GetEntityByEntity(_Model);
                EntityToForm(this.Page, _Model);
                // Keeping the id in ViewState is what makes the later submit an update rather than
                // an add.
                ViewState[VSkyKey] = sId;
            }
        }
        #endregion

        #region  提交
        /// <summary>
        /// 方法:submit按钮事件
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            // Nothing is saved unless PageAuthentication returns true for the page's controls.
            if (PageAuthentication(this.Page.Controls))  
            { 
                string sId = string.Empty;
                string sLogInfo="";
                int iRet=0;
                _Model = (TB_ExtWorkIntent)FormToEntity(this.Page, _Model);//##从表单提交,获得Model值 
                // With no saved key, Convert.ToString of the missing ViewState entry gives "",
                // which selects the add branch.
                sId = Convert.ToString(ViewState[VSkyKey]);
                if (sId == "")
                {
                    sLogInfo = "新增";
                    // The key is cleared for a new row, and only new rows get sCreateBy.
                    _Model.iID = null;
                    _Model.sCreateBy = LoginUserInfo.sUserID;
                    iRet = _BLL.AddByEntity(_Model);
                   
                }
                else
                {
                    sLogInfo = "修改";
                    _Model.iID = sId;
                    iRet = _BLL.UpdateByEntity(_Model);
                }
                // For example, a successful add produces "新增求职管理的管理表成功".
                sLogInfo = sLogInfo + pDefault.sTInfo;
                // A result of 0 counts as success for both add and update.
                if (iRet != 0)
                {
                    sLogInfo = sLogInfo + "失败";
                }
                else
                {
                    sLogInfo = sLogInfo + "成功";
                    
                }
                Log(FuncID.较T跑社招简历, sLogInfo, _Model);
               
                // The result is remapped for the alert: 0 (success) becomes 1, anything else
                // becomes 2.
                if (iRet == 0)
                {
                    iRet = 1;
                   
                }
                else
                {
                    iRet = 2;

                }
               // Passes the message text together with 1 for success or 2 for failure.
               UsToolMessageArtAlert(sLogInfo, iRet);
                //---弹出提示信息-----
            }

        }
        #endregion

     }
}
