/*
 * Adds or edits one fee-item detail record. On first load, an ID in the query string loads that
 * record into the form and stores the ID in ViewState. On submit, the form is copied into the
 * entity, and the presence of that stored ID decides between add and update. The result is logged
 * and then shown in an alert.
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
    /// 机构缴费情况系统 - 缴费商品详情编辑
    /// </summary>
    public partial class extstudentpaylogmanager : BasePageV5
    {
        private TB_ExtStudentPayLogService iProc = new TB_ExtStudentPayLogService();
        private TB_ExtStudentPayLog iModel = new TB_ExtStudentPayLog();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request because btnSubmit_Click builds its message from it on postback.
            pDefault.sTInfo = "缴费商品详情";
           
            if (!this.Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
            }
        }

        protected void UsLoadDefault()
        {
            
            string sSysID = string.Empty;
            // With no such parameter, ViewState["UsOperType"] is never set, and the page works in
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

                iModel = (TB_ExtStudentPayLog)FormToEntity(this.Page, iModel);

                // Convert.ToString of a missing ViewState entry returns an empty string, which
                // selects the add branch.
                sSysID = Convert.ToString(ViewState["UsOperType"]);
                if (sSysID == "")
                {
                    sLogInfoType = "添加";
                    // iID is cleared for an add. For an edit it comes from ViewState after
                    // FormToEntity, so the ID loaded at first view decides which row is updated.
                    iModel.iID = null;
                    iCount = iProc.AddByEntity(iModel);
                }
                else
                {
                    sLogInfoType = "編輯";
                    iModel.iID = sSysID;
                    iCount = iProc.UpdateByEntity(iModel);
                }

                sLogInfoType += pDefault.sTInfo;
                // A result of 0 counts as success, so an edit gives 編輯缴费商品详情成功 and a failed add
                // gives 添加缴费商品详情失败. The log gets the same text.
                if (iCount == 0)
                {
                    sLogInfoType += "成功";
                }
                else
                {
                    sLogInfoType += "失败";
                }

                Log(FuncID.基本数据, sLogInfoType, iModel);
                // The result is mapped for the alert: 0 becomes 1 and any other value becomes 2.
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
