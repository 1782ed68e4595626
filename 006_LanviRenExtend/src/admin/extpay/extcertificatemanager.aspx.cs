/*
 * Adds or edits one certificate record. On first load, UsLoadDefault loads the record named by the
 * sID query value into the form and keeps its ID in ViewState["sSkyGID"]. With no sID, it instead
 * presets the holder dropdown and user ID box from the query values the list page puts in its add
 * link. btnSubmit_Click validates the form, copies it into the entity, and calls AddByEntity or
 * UpdateByEntity depending on whether that ViewState key holds an ID. It then logs the outcome and
 * shows an alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Us.Entity;
using Us.Entity.Extend;
using Us.BLL.Extend;
using System.Timers;
using Us.FrameWork;
using Us.BLL.Extend.extpay;

namespace LanviRen.Extend.admin.extpay
{
    /// <summary>
    /// 证书管理
    /// </summary>
    public class extcertificatemanager : BasePageV5
    {
        #region 定义
        TB_ExtCertificateService cTB_ExtCertificateService = new TB_ExtCertificateService();
        TB_ExtCertificate cTB_ExtCertificate = new TB_ExtCertificate();
        #endregion

        #region 控件
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Literal litregscript;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox txtCID;
        protected System.Web.UI.WebControls.TextBox txtCName;
        protected System.Web.UI.WebControls.DropDownList drpCerGrade;
        protected System.Web.UI.WebControls.DropDownList drpCerType;
        protected System.Web.UI.WebControls.TextBox txtCTime;
        protected System.Web.UI.WebControls.DropDownList drpCerUser;
        protected System.Web.UI.WebControls.TextBox txtUserID;
        protected System.Web.UI.WebControls.TextBox txtCAddr;
        protected System.Web.UI.WebControls.TextBox txtCInfo;
        protected System.Web.UI.WebControls.Button btnSubmit;
        protected System.Web.UI.WebControls.Button btnExit;
        #endregion

        #region 继承
        /// <summary>
        /// 窗口初始化
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 参数
            // Set on every request, including the submit postback, because btnSubmit_Click builds
            // its message from it.
            pDefault.sTInfo = "证书";
            #endregion

            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
            }
        }
        /// <summary>
        /// 加载默认内容
        /// </summary>
        protected void UsLoadDefault()
        {
            string sCID = string.Empty;

            sCID = Request["sID"];
            // The address box is read-only for both new and existing records.
            UsToolsSetTxtReadOnly(txtCAddr);

            if (sCID != null)
            {
                #region 加载编辑记录
                // The raw sID goes through UsToolsMath_IsInt before it becomes the key for
                // GetEntityByEntity.
                sCID = UsToolsMath_IsInt(sCID);
                cTB_ExtCertificate.iID = sCID;
                cTB_ExtCertificate = cTB_ExtCertificateService.GetEntityByEntity(cTB_ExtCertificate);
                EntityToForm(Page, cTB_ExtCertificate);
                // ViewState carries the ID across the postback; btnSubmit_Click reads it to tell
                // an update from an insert.
                ViewState["sSkyGID"] = sCID; // 保存时确定修改
                #endregion
            }
            else
            {          
                string sUserID = Request.Params["sUserID"] ?? "";
                string sUserName = Request.Params["sUserName"] ?? "";
                string sUserK0 = Request.Params["sUserK0"] ?? "";

                // Uses the same query values the list page appends to its add URL: sUserK0
                // preselects the holder and sUserID fills the user box.
                UsToolsDrpSetDefaultValue(drpCerUser, sUserK0);

                txtUserID.Text = sUserID;
            }
        }
        #endregion

        #region 用户事件
        /// <summary>
        /// 确定
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            #region 验证
            UsThreading();
            if (PageAuthentication(Page.Controls) == false)
            {
                return;
            }
            #endregion

            #region 初始化
            string sID = string.Empty;
            string sLog = "";
            int iFlag = 0;
            cTB_ExtCertificate = (TB_ExtCertificate)FormToEntity(Page, cTB_ExtCertificate);
            // Convert.ToString turns a missing ViewState entry (null) into "", so a page opened
            // without sID takes the add branch below.
            sID = Convert.ToString(ViewState["sSkyGID"]);  // 主键
            #endregion

            #region 添加或修改及其他字段
            if (sID == "")
            {
                sLog = "添加";                          // LOG用
                // The key is cleared so that AddByEntity gets no ID.
                cTB_ExtCertificate.iID = null;            // 自动添加键值（主键id）
                iFlag = cTB_ExtCertificateService.AddByEntity(cTB_ExtCertificate);
            }
            else
            {
                sLog = "修改";                          // LOG用
                cTB_ExtCertificate.iID = sID;
                iFlag = cTB_ExtCertificateService.UpdateByEntity(cTB_ExtCertificate);
            }
            #endregion

            #region 提示
            sLog += pDefault.sTInfo;
            // A zero from either service call counts as success; for example, an update returning
            // 0 builds "修改证书成功", and any other value builds "修改证书异常".
            if (iFlag == 0)
            {
                sLog += "成功";
            }
            else
            {
                sLog += "异常";
            }
            // The log is written for both outcomes, before the alert is shown.
            Log(FuncID.WebFunc_View, sLog, cTB_ExtCertificate);           // 保存操作到日志 (WebFunc_View 内定类型)
            #endregion
            #region 确认输出提示
            // From here, iFlag holds the AlertType value passed to UsToolMessageArtAlert instead
            // of the service result.
            if (iFlag == 0)
            {
                iFlag = (int)AlertType.Succeed;
            }
            else
            {
                iFlag = (int)AlertType.Error;
            }
            UsToolMessageArtAlert(sLog, iFlag);
            #endregion
        }
        #endregion
    }
}
