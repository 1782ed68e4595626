/*
 * Add-and-edit form for one announcement, opened from the list page. On the first load, a skyID in
 * the query string selects edit mode: the record is fetched, copied into the form controls, and
 * its ID is kept in view state. Without a skyID the form stays empty for adding. Submitting checks
 * the page controls, rebuilds the entity from the form, adds or updates it according to that view
 * state ID, logs the outcome and shows a message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.FrameWork;
using Us.Entity.Extend;
using Us.BLL.Extend.extjob;

namespace LanviRen.Extend.admin.extjob
{
    /// <summary>
    /// extnewsmanager类
    /// 公告管理页
    /// extnewslist要用的模态窗口
    /// </summary>
    public partial class extnewsmanager : BasePageV5
    {
        /// <summary>
        /// extnewsmanager构造函数
        /// 生成extnewsmanager对象
        /// </summary>
        #region extnewsmanager构造函数
        public extnewsmanager()
        {
        }
        #endregion


        /// <summary>
        /// 公告管理对象
        /// 业务逻辑层对象
        /// TB_ExtNewsService
        /// </summary>
        #region 公告管理对象
        private TB_ExtNewsService BLLSkyItem = new TB_ExtNewsService();
        /// <summary>
        /// 公告管理对象
        /// 数据实体类对象
        /// TB_ExtNews
        /// </summary>
        private TB_ExtNews ES = new TB_ExtNews();
        #endregion

        #region Page_Load事件
        /// <summary>
        /// Page_Load事件
        /// 如果是第一次加载调用共通方法UsLoadDefault加载数据
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">包含Load事件的数据</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request because the submit postback appends it to the log message.
            pDefault.sTInfo = "公告管理 公共新闻列表";
            if (!Page.IsPostBack)
            {
                base.UsShowDefaultInfo();
                UsLoadDefault();
            }
        }
        #endregion


        #region UsLoadDefault
        /// <summary>
        /// UsLoadDefault共通方法
        /// 加载默认数据
        /// </summary>
        protected void UsLoadDefault()
        {
            string skyID = string.Empty;
            skyID = Request.QueryString["skyID"] ?? "";
            if (!string.IsNullOrEmpty(skyID))
            {
                skyID = base.UsToolsMath_IsInt(skyID);

                ES.iID = skyID;
                ES = BLLSkyItem.GetEntityByEntity(ES);

                base.EntityToForm(Page, ES);
                // This view state entry decides that the later submit updates this record rather
                // than inserting a new one.
                ViewState["hdniD"] = skyID;

            }
        }
        #endregion

        #region btnSubmit_Click
        /// <summary>
        /// btnSubmit_Click事件
        /// 如果是修改或者添加，调用基类的FormToEntity方法将生成的ES对象传入
        /// 修改或者添加完成调用基类的Log方法和UsToolMessageArtAlert提示操作结果
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">包含Click事件的数据</param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            base.UsThreading();
            // Nothing is saved or logged unless PageAuthentication accepts the page's controls.
            if (base.PageAuthentication(Page.Controls))
            {
                string skyID = string.Empty;
                string sLogInfo = "";
                int iResult = 0;

                ES = (TB_ExtNews)base.FormToEntity(Page, ES);
                // Convert.ToString returns an empty string when the entry is missing, so a form
                // opened without skyID takes the add branch, where iID is cleared.
                skyID = Convert.ToString(ViewState["hdniD"]);
                if (skyID == "")
                {
                    sLogInfo = "添加";
                    ES.iID = null;
                    iResult = BLLSkyItem.AddByEntity(ES);
                }
                else
                {
                    sLogInfo = "修改";
                    ES.iID = skyID;
                    iResult = BLLSkyItem.UpdateByEntity(ES);
                }
                // The message is built from three parts; for example, a successful update gives 修改
                // + 公告管理 公共新闻列表 + 成功.
                sLogInfo += pDefault.sTInfo;
                if (iResult == 0)
                {
                    sLogInfo += "成功";
                }
                else
                {
                    sLogInfo += "失败";
                }
                Log(FuncID.公告_公告管理_新增公告, sLogInfo, ES);

                // The service uses 0 for success, while the alert takes 1 for success and 2 for
                // failure, so the code is remapped after logging.
                if (iResult == 0)
                {
                    iResult = 1;
                }
                else
                {
                    iResult = 2;
                }
                base.UsToolMessageArtAlert(sLogInfo, iResult);
            }
        }
        #endregion

    }
}
