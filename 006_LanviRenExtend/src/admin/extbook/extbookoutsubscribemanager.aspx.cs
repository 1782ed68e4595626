/*
 * Edits one book subscription detail and, on save, either adds a new detail or writes an outbound
 * stock record for it. On first load UsLoadDefault reads the ids query value and fills the form
 * from the detail and its student's subscription. It also stores the id in ViewState under
 * Sky_ID_OUT. btnSubmit_Click reads that entry back: empty means a new detail, otherwise an
 * outbound record is added and the detail's sSDDetail is set to 1. The department dropdown drives
 * the professional and class lists, so it is filled before they are.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Us.Entity.Extend;
using Us.FrameWork;
using Us.FrameWork.WebTools;

namespace LanviRen.Extend.admin.extbook
{
    public partial class extbookoutsubscribemanager : BasePageV5
    {  Us.BLL.Extend.extbook.TB_ExtBookSubscribeDetailService SkyService = new Us.BLL.Extend.extbook.TB_ExtBookSubscribeDetailService();
       /// <summary>
       /// A fresh instance on each request; the id that links loading and saving travels in
       /// ViewState instead.
       /// </summary>
       Us.Entity.Extend.TB_ExtBookSubscribeDetail SkyEntity = new Us.Entity.Extend.TB_ExtBookSubscribeDetail();
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo =  "students book info";
            // Read on every request, but copied into the student-number box and ViewState only on
            // the first load.
            string BSID = Request.Params["IsSDID"] ?? "";
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                txtBSID.Text = BSID;
                ViewState["IsSDID"] = BSID;

                // Departments are loaded before UsLoadDefault because that method selects a
                // department and then rebuilds the dependent lists from it.
                UsToolsInitDepartmentInfo(drpSkyDID);
                UsLoadDefault();
            }
        }

        //页面 初始化
        protected void UsLoadDefault()
        {
            string Sky_IDS = String.Empty;
            Sky_IDS = Request.QueryString["ids"] ?? "";
            if (!String.IsNullOrEmpty(Sky_IDS))
            {
                Sky_IDS = UsToolsMath_IsInt(Sky_IDS);
                SkyEntity.iID = Sky_IDS;
                SkyEntity = SkyService.GetEntityByEntity(SkyEntity);
                base.EntityToForm(Page, SkyEntity);
                // Kept so btnSubmit_Click can tell an existing detail from a new one; it stays
                // unset when no ids value was given.
                ViewState["Sky_ID_OUT"] = Sky_IDS;
                //售书数量
                txtBCountSave.Text = SkyEntity.sBCount;
                int iSkyID;
                // TryParse leaves 0 for non-numeric text, so the id placed in the SQL is always an
                // integer literal.
                int.TryParse(Sky_IDS, out iSkyID);
                // Fetches the quantity of one purchase detail with sSDDetail=1 whose book list
                // entry has the same ISBN as this subscription detail.
                sSQL = "select top 1 sBCount from dbo.TB_ExtBookPurchaseDetail where iID in "
                   + " ( select iBPID FROM dbo.TB_ExtBookList WHERE ISBN in (SELECT sISBN FROM dbo.TB_ExtBookSubscribeDetail  WHERE iID=" + iSkyID.ToString() + ")"
                   + " ) and sSDDetail=1 ";
                //已售书数量
                DataTable dtTable = new DataTable();
                SkyService.dbTools.ExecuteSQL(sSQL, ref dtTable);
                if (dtTable.Rows.Count > 0)
                {
                    txtBCountYC.Text = dtTable.Rows[0]["sBCount"].ToString();
                    txtBCountALL.Text = dtTable.Rows[0]["sBCount"].ToString();
                    // The remaining count is the subscribed count minus the purchased one: 10
                    // subscribed and 4 purchased show 6. A non-numeric count makes Convert.ToInt32
                    // throw.
                    txtBCountSave.Text = (Convert.ToInt32(SkyEntity.sBCount) - Convert.ToInt32(txtBCountYC.Text.ToString())).ToString();  
                }
               //绑定学生相关信息
                Us.BLL.Extend.extbook.TB_ExtBookSubscribeService subscribeService = new Us.BLL.Extend.extbook.TB_ExtBookSubscribeService();
                Us.Entity.Extend.TB_ExtBookSubscribe subscribe = new Us.Entity.Extend.TB_ExtBookSubscribe();
                subscribe.sBSID=SkyEntity.sBSID;
                // The return value is not kept; the form is filled from the same subscribe object
                // that was passed in.
                subscribeService.GetEntityByEntitySQL(subscribe);
                base.EntityToForm(Page, subscribe);
                // Rebuilds the professional and class lists for the department just selected, then
                // applies the entity again so its values can be matched in the new lists.
                drpSkyDID_SelectedIndexChanged(null,null);
                 base.EntityToForm(Page, subscribe);
            }
        }
        //保存 按钮
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            // Nothing is saved, logged or shown unless the page's control check passes.
            if (base.PageAuthentication(Page.Controls))
            {
                string Sky_IDS = String.Empty; string Sky_Info = ""; int Sky_Ref = 0;
                SkyEntity = (Us.Entity.Extend.TB_ExtBookSubscribeDetail)base.FormToEntity(Page, SkyEntity);
                Sky_IDS = Convert.ToString(ViewState["Sky_ID_OUT"]);
                // An empty id means the page was opened without ids, so a new detail is added with
                // state 0.
                if (Sky_IDS == "")
                {
                    Sky_Info = "student book info include :";
                    SkyEntity.iID = null;
                    SkyEntity.sSDDetail = "0";
                    Sky_Ref = SkyService.AddByEntity(SkyEntity);
                }
                else
                {
                    // The remaining count computed at load time is the quantity booked out.
                    string BCountYC = txtBCountSave.Text.Trim();
                    string ISBNSafe = (SkyEntity.sISBN ?? "").Replace("'", "''");
                    //查找 对应书籍 字段
                    sSQL = "SELECT TOP 1 iBookPrice as Field FROM dbo.TB_ExtBookList WHERE ISBN='{0}' and iBCount>='{1}'";
                    // ISBN and count both have single quotes doubled before they go inside the
                    // quoted literals.
                    sSQL = string.Format(sSQL, ISBNSafe, BCountYC.Replace("'", "''"));
                    string bookcode = SkyService.dbTools.ExecuteSQLScalar(sSQL);
                    // The outbound path runs only when the scalar comes back as the text "0"; any
                    // other text goes to the error branch, which appends it to the message.
                    if (bookcode == "0")
                    {
                        sSQL = "SELECT TOP 1 sBookPrice as Field FROM dbo.TB_ExtBooksCopy WHERE sISBN='" + ISBNSafe + "'";
                        bookcode = SkyService.dbTools.ExecuteSQLScalar(sSQL);
                        double model = Convert.ToDouble(bookcode);
                        //添加出库信息
                        Us.BLL.Extend.extbook.TB_ExtBookOutService outService = new Us.BLL.Extend.extbook.TB_ExtBookOutService();
                        Us.Entity.Extend.TB_ExtBookOut SkyEntityout = new Us.Entity.Extend.TB_ExtBookOut();
                        SkyEntityout = (Us.Entity.Extend.TB_ExtBookOut)base.FormToEntity(Page, SkyEntityout);
                        // A null id makes this an insert; the record links back to the detail
                        // through iBSDID.
                        SkyEntityout.iID = null;
                        SkyEntityout.iBSDID = Sky_IDS;
                        SkyEntityout.sBCount = BCountYC;
                        SkyEntityout.sBookPrice = model.ToString("F2");
                        // Unit price and total are stored with two decimals: a price of 12.5 and a
                        // count of 3 give 12.50 and 37.50.
                        SkyEntityout.sBookALLPrice = (model * Convert.ToInt32(BCountYC)).ToString("F2");
                        SkyEntityout.sBOID = SkyAutoIDGetSet("HD");
                        SkyEntityout.sSDDetail = "1";
                        outService.AddByEntity(SkyEntityout);
                        //修改已出库状态
                        Sky_Info = "student book out info include :";
                        SkyEntity.iID = Sky_IDS;
                        SkyEntity.sSDDetail = "1";
                        // Only this update sets Sky_Ref; the return value of the insert above is
                        // not checked.
                        Sky_Ref = SkyService.UpdateByEntity(SkyEntity);
                    }
                    else
                    {
                        Sky_Ref = 2;
                        //未查询到书籍
                        pDefault.sTInfo = "error:没有查到该书的库存信息" + bookcode;
                    }
                }
                // The message starts from pDefault.sTInfo, which the not-found branch has replaced
                // with its error text.
                Sky_Info = pDefault.sTInfo;
                if (Sky_Ref == 0)
                {
                    Sky_Info += "信息添加成功！";
                }
                else
                {
                    Sky_Info += "信息添加失败！";
                }
                //记录操作日志
              base.Log(FuncID.Books, Sky_Info, SkyEntity);

              // The service returns 0 for success; here that becomes 1, and any failure becomes 2,
              // the codes the alert takes.
              if (Sky_Ref == 0)
              {
                  Sky_Ref = 1;
              }
              else
              {
                  Sky_Ref = 2;
              }
              base.UsToolMessageArtAlert(Sky_Info, Sky_Ref);
            }
        }
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Works only from the current department selection, so UsLoadDefault can call it with
            // null arguments.
            UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value.ToString());
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }
    }
}
