/*
 * Add/edit form for one book shelf. With an iID in the query string, the first load fills the form
 * from the stored shelf and keeps the ID in view state. Otherwise the form starts blank. On
 * submit, the form is mapped to a TB_ExtBookShelf. An empty stored ID inserts it with a newly
 * generated shelf number, and any other ID updates that record. The result is logged and shown in
 * an alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.Entity;
using Us.BLL.Extend.extbook;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extbook
{
    /// <summary>
    /// extbookshelf Manager
    /// </summary>
    public partial class extbookshelfmanager : BasePageV5
    {
        /// <summary>
        /// Service and entity used by both the load and submit paths of this page.
        /// </summary>
        TB_ExtBookShelfService TB_ExtBookShelfSer = new TB_ExtBookShelfService();
        TB_ExtBookShelf _TB_ExtBookShelf = new TB_ExtBookShelf();

        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            //设置各页面操作重要参数变量
            pDefault.sTInfo = "extbookshelf";
            if (!Page.IsPostBack)
            {
                //设计错误、系統信息...提示
                UsShowDefaultInfo();
                //具体页面初始
                UsLoadDefault();
            }
        }

        /// <summary>
        /// 初始化默认数据
        /// </summary>
        protected void UsLoadDefault()
        {
            string _id = string.Empty;
            _id = Request.QueryString["iID"] ?? "";
            // Without an iID, nothing is loaded and no ID is kept, so a later submit inserts.
            if (!string.IsNullOrEmpty(_id))
            {
                //返回默认值
                _id = UsToolsMath_IsInt(_id);
                _TB_ExtBookShelf.iID = _id;
                _TB_ExtBookShelf = TB_ExtBookShelfSer.GetEntityByEntity(_TB_ExtBookShelf);
                EntityToForm(this.Page, _TB_ExtBookShelf);
                this.ViewState["vState_iID"] = _id;
            }
        }

        /// <summary>
        /// btnSubmit_Click 按钮 Click 事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            // The save runs only when PageAuthentication accepts the page's controls.
            if (PageAuthentication(this.Page.Controls))
            {
                string _id = string.Empty;
                string sLog = "";
                int iReturn = 0;

                _TB_ExtBookShelf = (TB_ExtBookShelf)FormToEntity(this.Page, _TB_ExtBookShelf);
                // A missing view-state entry converts to "", which selects the insert branch.
                _id = Convert.ToString(this.ViewState["vState_iID"]);
                if (_id == "")
                {   //添加
                    sLog = "添加";
                    _TB_ExtBookShelf.iID = null;
                    // On insert, the shelf number comes from the "extbookpurchase_shid" sequence
                    // and replaces whatever txtSID held. On update, the form value is kept.
                    _TB_ExtBookShelf.sSID = SkyAutoIDGetSet("extbookpurchase_shid");
                    iReturn = TB_ExtBookShelfSer.AddByEntity(_TB_ExtBookShelf);
                }
                else
                {   //修改
                    sLog = "修改";
                    // The view-state ID, not anything posted in the form, decides which record is
                    // updated.
                    _TB_ExtBookShelf.iID = _id;
                    iReturn = TB_ExtBookShelfSer.UpdateByEntity(_TB_ExtBookShelf);
                }
                sLog = sLog + pDefault.sTInfo;
                // The service returns 0 on success. The alert below maps that to type 1 and any
                // other value to 2.
                if (iReturn != 0)
                {
                    sLog = sLog + "失败！";
                }
                else
                {
                    sLog = sLog + "成功！";
                }
                // The log entry is written for both outcomes, with the message and the entity as
                // saved.
                Log(Us.FrameWork.FuncID.extbookpurchaselist, sLog, _TB_ExtBookShelf);

                //成功提示框                
                if (iReturn == 0) iReturn = 1;
                else iReturn = 2;

                // Shows the success or failure text with the alert type mapped just above.
                UsToolMessageArtAlert(sLog, iReturn);
            }
        }
    }
}
