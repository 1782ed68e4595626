/*
 * Edits one purchase-detail record and, when an existing record is saved, adds its book count and
 * total price into the stock row with the same ISBN. On first load the BPID box is filled from the
 * "b" request value, and when an "id" query value is present the record and its user's name are
 * loaded into the form. The record id is then kept in ViewState, which later tells both button
 * handlers whether to add or update. Both handlers map the form back onto tbModel, save it, log
 * the result and show a success or failure alert; only btnSubmit_Click touches stock.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extbook
{
    public partial class extbookinmanager : BasePageV5
    {
        /// <summary>
        /// A new page instance is created for each request, so these two fields start fresh on
        /// every postback; only ViewState["iID"] carries the record identity between requests.
        /// </summary>
        Us.BLL.Extend.extbook.TB_ExtBookPurchaseDetailService tbService = new Us.BLL.Extend.extbook.TB_ExtBookPurchaseDetailService();
        Us.Entity.Extend.TB_ExtBookPurchaseDetail tbModel = new Us.Entity.Extend.TB_ExtBookPurchaseDetail();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every load because the save handlers use sTInfo as the opening text of their
            // alert message.
            pDefault.sTInfo = "导入学员备课本明细信息";     // 当前页面功能于FuncID中
            // A missing "b" value becomes an empty string, not null.
            string sBOID = Request.Params["b"] ?? "";
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                // Filled only on the first load, so text the user types survives postbacks.
                txtBPID.Text = sBOID;
                UsLoadDefault();
                btnSubmit.Text = "保存";
            }
        }
        protected void UsLoadDefault()
        {
            // A missing or empty "id" leaves the form blank and ViewState["iID"] unset, which
            // makes the next save an add.
            string iID = string.Empty;
            if (Request.QueryString["id"] != null && Request.QueryString["id"] != "")
                iID = Request.QueryString["id"].ToString();

            if (!string.IsNullOrEmpty(iID))
            {
                iID = UsToolsMath_IsInt(iID);
                tbModel.iID = iID;
                // The loaded entity replaces tbModel and its values are copied into the page's
                // controls.
                tbModel = tbService.GetEntityByEntity(tbModel);
                EntityToForm(Page, tbModel);
                ViewState["iID"] = iID;

                // Joins users to the detail row on users.iID = detail.sUserID, only to show the
                // user's id and display name.
                sSQL = "SELECT tb_extbookpurchasedetail.sUserID,tb_sys_users.sName sCName  FROM  tb_sys_users INNER JOIN tb_extbookpurchasedetail ON tb_sys_users.iID = tb_extbookpurchasedetail.sUserID WHERE  tb_extbookpurchasedetail.iID =" + iID + "";
                DataTable dtuser = new System.Data.DataTable();
                tbService.dbTools.ExecuteSQL(sSQL, ref dtuser);
                // With no matching user the two user boxes stay empty.
                if (dtuser.Rows.Count > 0)
                {
                    txtUserID.Text = dtuser.Rows[0]["sUserID"].ToString();
                    txtCName.Text = dtuser.Rows[0]["sCName"].ToString();
                }
            }
        }
        protected void btnSubmit_Click(object sender, EventArgs e)  //保存
        {
            UsThreading();
            // When PageAuthentication fails, nothing is saved and no alert is shown.
            if (  PageAuthentication(Page.Controls))
            {
                string opt = string.Empty;
                string strState = "";
                int iState = 0;

                tbModel = (Us.Entity.Extend.TB_ExtBookPurchaseDetail)FormToEntity(Page, tbModel);

                // sSDDetail is always saved as an empty string, whatever drpSDDetail holds.
                tbModel.sSDDetail = "";
                // Convert.ToString of a missing ViewState entry gives "", so a page opened without
                // an id takes the add branch.
                opt = Convert.ToString(ViewState["iID"]);

                if (opt == "" || opt == null)
                {
                    strState = "新增";
                    // Clearing iID means the add does not use any key value taken from the form.
                    tbModel.iID = null;
                    iState = tbService.AddByEntity(tbModel);


                }
                else
                {
                    strState = "修改";
                    tbModel.iID = opt;
                    iState = tbService.UpdateByEntity(tbModel);

                    //修改库存信息列
                    Us.BLL.Extend.extbook.TB_ExtBookStockService tb_ExtBookStockService = new Us.BLL.Extend.extbook.TB_ExtBookStockService();
                    Us.Entity.Extend.TB_ExtBookStock tb_ExtBookStockmoel = new Us.Entity.Extend.TB_ExtBookStock();
                    tb_ExtBookStockmoel.sISBN = tbModel.sISBN;
                    // Looks up the stock row by ISBN alone; a newly added record never reaches
                    // this lookup.
                    tb_ExtBookStockmoel = tb_ExtBookStockService.GetEntityByEntitySQL(tb_ExtBookStockmoel);

                    // An empty iID on the returned entity means no stock row exists yet for this
                    // ISBN.
                    if (string.IsNullOrEmpty(tb_ExtBookStockmoel.iID))
                    {
                        //无数据  新增一条库存信息
                        tb_ExtBookStockmoel.iBCount = tbModel.sBCount;  //库存数量
                        // A new stock row starts with the record's count as both the current and
                        // the total count.
                        tb_ExtBookStockmoel.iBAllCount = tbModel.sBCount;  //库存总数量
                        tb_ExtBookStockmoel.eBookPrice = tbModel.sBookPrice;  //单价
                        tb_ExtBookStockmoel.eBookALLPrice = tbModel.sBookALLPrice; //总价
                        tb_ExtBookStockmoel.iID = null;
                        tb_ExtBookStockService.AddByEntity(tb_ExtBookStockmoel);
                    }
                    else
                    {
                        // 做修改 累计
                        int sbooksum = Convert.ToInt32(tbModel.sBCount);
                        // Example: stock iBCount 10, eBookALLPrice 100.00; the form gives count 5
                        // and total 60. This gives sbookprice 160, iBCount 15, iBAllCount +5, unit
                        // price 160/15 = 10.67 and total 160.00. Null text converts to 0;
                        // non-numeric text throws FormatException.
                        Double sbookprice = Convert.ToDouble(tbModel.sBookALLPrice) + Convert.ToDouble(tb_ExtBookStockmoel.eBookALLPrice);
                        tb_ExtBookStockmoel.iBCount = (Convert.ToInt32(tb_ExtBookStockmoel.iBCount) + sbooksum).ToString();   //库存数量
                        tb_ExtBookStockmoel.iBAllCount = (Convert.ToInt32(tb_ExtBookStockmoel.iBAllCount) + sbooksum).ToString();  //库存总数量
                        // Divides by the count already increased at the line above, so the unit
                        // price is an average over the new stock level.
                        tb_ExtBookStockmoel.eBookPrice = (sbookprice / Convert.ToInt32(tb_ExtBookStockmoel.iBCount)).ToString("0.00"); //单价
                        tb_ExtBookStockmoel.eBookALLPrice = (sbookprice).ToString("0.00"); //总价
                        // The stock add and update results are not checked; the alert reflects
                        // only iState from the detail save.
                        tb_ExtBookStockService.UpdateByEntity(tb_ExtBookStockmoel);
                    }
                }

                // Replaces the "新增"/"修改" value set earlier, so the message is the page title plus
                // the result.
                strState = pDefault.sTInfo;
                // UpdateByEntity or AddByEntity returning 0 means success. Any other value is
                // reported as failure.
                if (iState != 0)
                {
                    strState += "失败！";
                }
                else
                {
                    strState += "成功！";
                }
                // Writes the log entry under FuncID.EXT课程表 with the saved entity.
                Log(FuncID.EXT课程表, strState, tbModel);
                int MessageStyle;
                if (iState != 0)
                {
                    MessageStyle = 1; // 保存失败
                }
                else
                {
                    MessageStyle = 2;// 保存成功
                }
                UsToolMessageArtAlert(strState, MessageStyle);
            }
            else
            {
                // 权限认证不通过
                return;
            }
        }

        /// <summary>
        /// Runs the same add-or-update and alert as btnSubmit_Click, but never touches stock.
        /// </summary>
        protected void btnReturn_Click(object sender, EventArgs e)  //退出
        {
            UsThreading();
            if (  PageAuthentication(Page.Controls))
            {
                // Changes the title for the rest of this request, so this handler's alert and log
                // text start with this string.
                pDefault.sTInfo = "新增一条账号记录"; // 当前页面功能于FuncID中

                string opt;
                string strState = "";
                int iState = 0;

                tbModel = (Us.Entity.Extend.TB_ExtBookPurchaseDetail)FormToEntity(Page, tbModel);
                tbModel.sSDDetail = ""; ;
                opt = Convert.ToString(ViewState["iID"]);

                if (opt == "" || opt == null)
                {
                    strState = "新增";
                    tbModel.iID = null;
                    iState = tbService.AddByEntity(tbModel);


                }
                else
                {
                    strState = "修改";
                    tbModel.iID = opt;
                    iState = tbService.UpdateByEntity(tbModel);
                }

                strState = pDefault.sTInfo;
                if (iState != 0)
                {
                    strState += "失败！";
                }
                else
                {
                    strState += "成功！";
                }
                Log(FuncID.EXT课程表, strState, tbModel);
                int MessageStyle;
                if (iState != 0)
                {
                    MessageStyle = 1; // 保存失败
                }
                else
                {
                    MessageStyle = 2;// 保存成功
                }
                UsToolMessageArtAlert(strState, MessageStyle);
            }
            else
            {
                return;
            }
        }
    }
}
