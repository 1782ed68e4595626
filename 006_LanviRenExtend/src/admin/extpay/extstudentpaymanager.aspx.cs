/*
 * Adds or edits one fee item. On first load, an ID in the query string loads that record into the
 * form and stores the ID in ViewState. On submit, the form is copied into the entity, and the
 * stored ID decides between add and update; an add also takes a generated sSPID. The outcome is
 * logged and shown in an alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.BLL.Extend.extpay;
using Us.FrameWork;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extpay
{
    /// <summary>
    /// 机构缴费情况系统 - 缴费商品编辑
    /// </summary>
    public partial class extstudentpaymanager : BasePageV5
    {
        private TB_ExtStudentPayService iProc = new TB_ExtStudentPayService();
        private TB_ExtStudentPay iModel = new TB_ExtStudentPay();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request because the submit handler adds it to the result message.
            pDefault.sTInfo = "缴费商品";
           
            if (!this.Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
            }
        }

        protected void UsLoadDefault()
        {
            
            string sSysID = string.Empty;
            // With no such parameter, ViewState["UsOperType"] stays unset and the form works in
            // add mode.
            sSysID = Request[pDefault.sSSoureSysID];
            if (sSysID != null)
            {
                sSysID = UsToolsMath_IsInt(sSysID);
                
                iModel.iID = sSysID;
                iModel = iProc.GetEntityByEntity(iModel);
                EntityToForm(this.Page, iModel);
               
                    ViewState["UsOperType"] = sSysID;
                
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading(); //启动反复点击线程检测部分
            if (PageAuthentication(this.Page.Controls))//進行非法字符檢測設置
            {
                string sSysID = string.Empty;
                string sLogInfoType = "";
                int iCount = 0;

                iModel = (TB_ExtStudentPay)FormToEntity(this.Page, iModel);

                // A missing ViewState entry converts to an empty string and selects the add
                // branch.
                sSysID = Convert.ToString(ViewState["UsOperType"]);
                if (sSysID == "")
                {
                    sLogInfoType = "添加";
                    iModel.iID = null;
                    // Because this is assigned after FormToEntity, the value from SkyAutoIDGetSet
                    // for the table name replaces whatever sSPID held.
                    iModel.sSPID = SkyAutoIDGetSet("TB_ExtStudentPay");
                    iCount = iProc.AddByEntity(iModel);
                }
                else
                {
                    sLogInfoType = "編輯";
                    // The ID stored at first load is used, not a form value, so the row loaded is
                    // the row updated.
                    iModel.iID = sSysID;
                    iCount = iProc.UpdateByEntity(iModel);
                }

                sLogInfoType += pDefault.sTInfo;
                // A result of 0 is treated as success: for example 添加 + 缴费商品 + 成功. The same text
                // goes to the log.
                if (iCount == 0)
                {
                    sLogInfoType += "成功";
                }
                else
                {
                    sLogInfoType += "失败";
                }

                Log(FuncID.基本数据, sLogInfoType, iModel);
                // The result is remapped for the alert: 0 becomes 1 and anything else becomes 2.
                if (iCount == 0)
                {
                    iCount = 1;
                }
                else
                    iCount = 2;

                UsToolMessageArtAlert(sLogInfoType, iCount);
            }
        }
    }
}
