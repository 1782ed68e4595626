/*
 * Edit form for one sync log record of extension charge settlement. On first load it reads an ID
 * from the request, loads the matching entity into the form controls and keeps the ID in
 * ViewState. On submit the form is copied back into the entity, and the kept ID decides between an
 * insert and an update. The result is written to the log and shown in a popup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Wuqi.Webdiyer;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extpay
{
    public partial class extchecksynclogmanager : BasePageV5
    {
        /// <summary>
        /// Service used both to load the record in UsLoadDefault and to save it in btnSubmit_Click.
        /// </summary>
        Us.BLL.Extend.extpay.TB_ExtCheckSyncLogService serviceExtCheckSyncLog = new Us.BLL.Extend.extpay.TB_ExtCheckSyncLogService();
        Us.Entity.Extend.TB_ExtCheckSyncLog Entity = new Us.Entity.Extend.TB_ExtCheckSyncLog();

        #region 加载
        /// <summary>
        /// 页面初如化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request, not just the first, because btnSubmit_Click appends this title
            // to the log text on postback.
            pDefault.sTInfo = "扩展收费结账同步";

            if (!Page.IsPostBack)
            {

                UsShowDefaultInfo();

                UsLoadDefault();
            }
        }
        /// <summary>
        /// 编辑时查找实体并加载
        /// </summary>
        protected void UsLoadDefault()
        {
            string strID = string.Empty;
            strID = Request["ID"];
            // Without an ID parameter the form opens empty and ViewState["ID"] stays unset, so a
            // later submit inserts a new record.
            if (strID != null)
            {
                strID = UsToolsMath_IsInt(strID);
                Entity.iID = strID;
                Entity = serviceExtCheckSyncLog.GetEntityByEntity(Entity);

                EntityToForm(this.Page, Entity);
                // Kept in ViewState so the postback from btnSubmit knows which record it is
                // editing.
                ViewState["ID"] = strID;
            }
        }
        #endregion

        #region 保存
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            //线程重启
            UsThreading();
            //权限验证
            if (PageAuthentication(this.Page.Controls))
            {
                string strID = string.Empty;
                string sLog = "";
                int iRes = 0;

                Entity = (Us.Entity.Extend.TB_ExtCheckSyncLog)FormToEntity(this.Page, Entity);
                // Convert.ToString turns a missing ViewState entry (null) into an empty string,
                // which selects the insert branch.
                strID = System.Convert.ToString(ViewState["ID"]);
                if (strID == "")
                {
                    sLog = "保存了 【";
                    Entity.iID = null;
                    iRes = serviceExtCheckSyncLog.AddByEntity(Entity); ;
                }
                else
                {
                    sLog = "修改了 【";
                    Entity.iID = strID;
                    iRes = serviceExtCheckSyncLog.UpdateByEntity(Entity);
                }
                sLog += pDefault.sTInfo;
                // A service return of 0 counts as success here, and any other value counts as
                // failure.
                if (iRes == 0)
                {
                    sLog += "操作成功。";
                }
                else
                {
                    sLog += "操作失败！";
                }
                //记录日志   

                Log(FuncID.Web_Log_SetUp, sLog, Entity);

                // The service code is remapped for the alert: 0 becomes 1 and anything else
                // becomes 2.
                if (iRes == 0)
                {
                    iRes = 1;
                }
                else
                {
                    iRes = 2;
                }
                UsToolMessageArtAlert(sLog, iRes);
            }
        }
        #endregion
    }
}
