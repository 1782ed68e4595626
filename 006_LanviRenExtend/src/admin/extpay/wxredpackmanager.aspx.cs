/*
 * Lets an admin view and save one WeChat red-packet record. On a first load, UsLoadDefault reads
 * an ID from the request, fills the form from the stored record and keeps that ID in ViewState. On
 * submit, after a permission check, btnSubmit_Click copies the form into the entity. It adds or
 * updates depending on whether that ViewState key is present, then logs the outcome and shows an
 * alert.
 */
using System;
using Us.FrameWork;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Us.BLL.Extend.extpay;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extpay
{
    public partial class wxredpackmanager : BasePageV5
    {
        //全局变量
        Us.BLL.Extend.extpay.TB_WXRedPackService tB_WXRedPackService = new Us.BLL.Extend.extpay.TB_WXRedPackService();
        /// <summary>
        /// The page object is created anew for each request, so on postback this starts empty and
        /// is filled only by FormToEntity.
        /// </summary>
        Us.Entity.Extend.TB_WXRedPack tB_WXRedPack = new Us.Entity.Extend.TB_WXRedPack();

        #region /* 页面初始化 - UsLoadDefault() */

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "【企业微信红包管理】";
            //第一次加载
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
            }
        }

        //页面初始化
        protected void UsLoadDefault()
        {
            string ID = string.Empty;

            ID = Request["ID"];
            // Without an ID nothing is loaded and no key is stored, so the next submit adds a
            // record.
            if (ID != null)
            {
                ID = UsToolsMath_IsInt(ID);

                //获取红包详细
                tB_WXRedPack.iID = ID;
                tB_WXRedPack = this.tB_WXRedPackService.GetEntityByEntity(tB_WXRedPack);

                //页面赋值
                this.EntityToForm(Page, tB_WXRedPack);

                //记录唯一标志符
                ViewState["UsKeyID"] = ID;
            }
        }

        #endregion

        #region /* 信息新增 - btnSubmit_Click() */

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            //权限验证
            if (PageAuthentication(Page.Controls))
            {
                string KeyID = string.Empty;
                string msg = "";
                int result = 0;

                //获取更新属性
                this.tB_WXRedPack = (TB_WXRedPack)FormToEntity(Page, tB_WXRedPack);

                //获唯一标志符
                KeyID = Convert.ToString(ViewState["UsKeyID"]);

                //如果主键ID不存在，则为新增信息，否则为更新信息
                if (KeyID == "")
                {
                    // Convert.ToString turns a missing ViewState key into an empty string, so a
                    // page opened without an ID takes this add branch.
                    msg = "[新增]";

                    // Cleared so the add does not reuse an ID that the form may have supplied.
                    this.tB_WXRedPack.iID = null;
                    result = this.tB_WXRedPackService.AddByEntity(this.tB_WXRedPack);
                }
                else
                {
                    msg = "[更新]";

                    this.tB_WXRedPack.iID = KeyID;
                    result = this.tB_WXRedPackService.UpdateByEntity(this.tB_WXRedPack);
                }

                //处理结果信息
                msg = msg + pDefault.sTInfo;
                // The service returns 0 for success, and any other value counts as failure.
                if (result == 0)         //成功
                {
                    msg = msg + "成功！";
                }
                else                    //失败
                {
                    msg = msg + "错误！";
                }

                //插入操作历史信息
                Log(FuncID.UserInfo, msg, this.tB_WXRedPack);
                //信息提示
                if (result == 0)
                {
                    // Maps the result to the alert's type code: 0 becomes 1, and anything else
                    // becomes 2.
                    result = 1;
                }
                else
                {
                    result = 2;
                }
                UsToolMessageArtAlert(msg, result);
            }
        }

        #endregion
    }
}
