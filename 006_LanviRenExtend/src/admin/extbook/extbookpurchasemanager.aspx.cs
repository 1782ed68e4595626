/*
 * Add/edit form for one purchase order. With an iID in the query string, the first load fills the
 * form from the stored record and keeps the ID in view state. Without one, it gets a new purchase
 * number from SkyAutoIDGetSet. On submit, the form is mapped back to the entity, and the total
 * price and book count are recalculated from TB_ExtBookPurchaseInfo rows with the same BPID. An
 * empty stored ID means insert, and any other means update. The outcome is logged and shown in an
 * alert.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Us.Entity;
using Us.BLL.Extend.extbook;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extbook
{
    /// <summary>
    /// extbookpurchase Manager
    /// </summary>
    public partial class extbookpurchasemanager : BasePageV5
    {
        TB_ExtBookPurchaseService TB_ExtBookPurchaseSer = new TB_ExtBookPurchaseService();
        TB_ExtBookPurchase _TB_ExtBookPurchase = new TB_ExtBookPurchase();

        /// <summary>
        /// Public field holding the purchase number from txtBPID. It is set only in UsLoadDefault,
        /// which runs only on first load, so it stays empty on postbacks.
        /// </summary>
        public string sBPID = "";

        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            //设置各页面操作重要参数变量
            pDefault.sTInfo = "extbookpurchase";
            if (!Page.IsPostBack)
            {
                //设计错误、系統信息...提示
                UsShowDefaultInfo();
                // Today's date is set before UsLoadDefault, so for an existing order anything
                // EntityToForm writes to txtBPDate takes its place.
                txtBPDate.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
                //具体页面初始
                UsToolsInitBookSuppliers(drpUserID, false);
                // drpUserID is filled before UsLoadDefault, so the loaded record's value can be
                // matched to an item in the list.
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
            if (!string.IsNullOrEmpty(_id))
            {
                //返回默认值
                _id = UsToolsMath_IsInt(_id);
                _TB_ExtBookPurchase.iID = _id;
                _TB_ExtBookPurchase = TB_ExtBookPurchaseSer.GetEntityByEntity(_TB_ExtBookPurchase);
                EntityToForm(this.Page, _TB_ExtBookPurchase);
                this.ViewState["vState_iID"] = _id;
            }
            else
            {
                // Only a new order gets a generated number, taken from the "extbookpurchase_atid"
                // sequence.
                txtBPID.Text = SkyAutoIDGetSet("extbookpurchase_atid");
            }
            //使用update的采购单编号
            sBPID = txtBPID.Text;
        }

        /// <summary>
        /// btnSubmit_Click 按钮 Click 事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            // Nothing is saved unless PageAuthentication accepts the page's controls.
            if (PageAuthentication(this.Page.Controls))
            {
                string _id = string.Empty;
                string sLog = "";
                int iReturn = 0;

                _TB_ExtBookPurchase = (TB_ExtBookPurchase)FormToEntity(this.Page, _TB_ExtBookPurchase);
                // Convert.ToString of a missing view-state entry gives "", which selects the
                // insert branch below.
                _id = Convert.ToString(this.ViewState["vState_iID"]);
                //以现有为准BookALLPrice
                _TB_ExtBookPurchase.sBookALLPrice = "0.00";
                _TB_ExtBookPurchase.sBCount = "0";

                sSQL = "select BPID,sum(round(BPrice*BPBCount,2)) as ZongPrice,sum(BPBCount) as ZongCount from TB_ExtBookPurchaseInfo where BPID='" + (_TB_ExtBookPurchase.sBPID ?? "").Replace("'", "''") + "' group by BPID";
                System.Data.DataTable Table1 = new System.Data.DataTable();
                TB_ExtBookPurchaseSer.dbTools.ExecuteSQL(sSQL, ref Table1);//获取数据表                
                if (Table1.Rows.Count > 0)
                {
                    _TB_ExtBookPurchase.sBookALLPrice = Table1.Rows[0]["ZongPrice"].ToString();
                    _TB_ExtBookPurchase.sBCount = Table1.Rows[0]["ZongCount"].ToString();
                }

                if (_id == "")
                {   //添加
                    sLog = "添加";
                    // Clearing iID leaves the new key to AddByEntity.
                    _TB_ExtBookPurchase.iID = null;
                    iReturn = TB_ExtBookPurchaseSer.AddByEntity(_TB_ExtBookPurchase);
                }
                else
                {   //修改
                    sLog = "修改";
                    _TB_ExtBookPurchase.iID = _id;
                    iReturn = TB_ExtBookPurchaseSer.UpdateByEntity(_TB_ExtBookPurchase);
                }
                sLog = sLog + pDefault.sTInfo;
                // Both service calls return 0 on success. The message reads, for example,
                // "修改extbookpurchase成功！".
                if (iReturn != 0)
                {
                    sLog = sLog + "失败！";
                }
                else
                {
                    sLog = sLog + "成功！";
                }
                Log(Us.FrameWork.FuncID.extbookpurchaselist, sLog, _TB_ExtBookPurchase);

                //成功提示框                
                if (iReturn == 0) iReturn = 1;
                else iReturn = 2;

                // The service returns 0 on success. That maps to alert type 1, and any other value
                // maps to 2.
                UsToolMessageArtAlert(sLog, iReturn);
            }
        }
    }
}
