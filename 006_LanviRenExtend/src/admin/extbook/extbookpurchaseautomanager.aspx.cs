/*
 * Creates or edits one purchase order header and lists its detail lines below the form. On first
 * load it sets the date to today, fills the supplier list, then either loads the record named by
 * the iId query value or sets a default status and requests a new order number, and finally binds
 * the detail lines for that order number. On submit it checks the ticked detail rows and
 * recomputes the total price and book count from the stored detail rows. It then inserts or
 * updates the header, logs the result and shows an alert. ViewState "iID" links the load to the
 * submit: while it is empty, a submit inserts.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

using System.Security.Cryptography;
using Us.Entity.Extend;

using Us.BLL.Extend.extbook;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extbook
{
    public partial class extbookpurchaseautomanager : BasePageV5
    {
        #region 变量定义
        
        /// <summary>
        /// Service used for loading and saving the header, and also for the raw SQL run through its
        /// dbTools.
        /// </summary>
        private TB_ExtBookPurchaseService BLLTB_ExtBookPurchase = new TB_ExtBookPurchaseService(); 
        /// <summary>
        /// Holds the header between steps; UsLoadDefault and btnSubmit_Click both replace it with
        /// the result of their calls.
        /// </summary>
        private TB_ExtBookPurchase entity = new TB_ExtBookPurchase();

        /// <summary>
        /// Copied from txtBPID at the end of UsLoadDefault, so it stays empty on postbacks.
        /// </summary>
        public  string sBPID = "";
        #endregion 变量定义
        
        #region Page_Load  
        protected void Page_Load(object sender, EventArgs e)
        {   
            #region 设置通用变量 
            pDefault.sTInfo = "进货单";            
            #endregion 设置通用变量

            if (!Page.IsPostBack)
            {                
                #region 显示通用信息
                UsShowDefaultInfo();
                #endregion 显示通用信息       
                
                // Date is written as text in yyyy-MM-dd form, for example 2024-03-05 style
                // strings.
                txtBPDate.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
                UsToolsInitBookSuppliers(drpUserID, false);
                
                UsLoadDefault();
            }
        }

        #endregion Page_Load

        #region UsLoadDefault 加载默认数据
        protected void UsLoadDefault()
        {
            string iId = string.Empty;
            iId = Request.QueryString["iId"] ?? "";
            if (!string.IsNullOrEmpty(iId))
            {
                // The converted id, not the raw query value, is what gets stored and later sent to
                // UpdateByEntity.
                iId = UsToolsMath_IsInt(iId);

                entity.iID = iId;
                entity = BLLTB_ExtBookPurchase.GetEntityByEntity(entity);
                EntityToForm(Page, entity);
                // Keeping the id here makes every later submit from this page an update of this
                // record.
                this.ViewState["iID"] = iId;             
            }
            else
            {                
                UsToolsDrpSetDefaultValue(drpSDDetail, "4");//4  待提交
                // A fresh order number is requested under the key "ExtBookPurchase"; BindRepeater
                // below filters details by this text.
                txtBPID.Text = SkyAutoIDGetSet("ExtBookPurchase");
                
            }
            sBPID = txtBPID.Text;
            // Must run after txtBPID is set, because BindRepeater reads the order number from that
            // box.
            BindRepeater();
        }

        #endregion 加载默认数据   

        #region Button & LinkButton btnSubmit_Click
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading(); 

            // When PageAuthentication returns false, the click does nothing further.
            if (PageAuthentication(Page.Controls))
            {

                #region 验证
                // The validator shows its own message, so an early return here needs no alert.
                if (!ValidatePurchaseBooks())
                {//返回false错误
                    return;
                }
                #endregion 验证

                #region 新增编辑前
                string sID = string.Empty;                
                string sLog = "";
                int intRes = 0;
                entity = (TB_ExtBookPurchase)FormToEntity(Page, entity);//表单变对象赋值
                sID = Convert.ToString(this.ViewState["iID"]);

                // These defaults remain only if the sum query returns no row.
                entity.sBookALLPrice = "0.00";
                entity.sBCount = "0";


                // Totals only non-deleted detail rows of this order number, with single quotes
                // doubled inside the literal. The text columns are cast, and isnull gives 0 when
                // nothing matches. Example: rows priced 12.50 and 7.50 with counts 2 and 3 give
                // 20.00 and 5.
                sSQL = @"select sBookALLPrice=isnull(sum(cast(sBookALLPrice as decimal(18,2))),0.00),sBCount=isnull(SUM(cast(sBCount as int)),0)  from TB_ExtBookPurchaseDetail where sIsDel=0 and sBPID='" + (entity.sBPID ?? "").Replace("'", "''") + "' ";

                DataTable dtSum = new DataTable();
                BLLTB_ExtBookPurchase.dbTools.ExecuteSQL(sSQL, ref dtSum);
                
                // An aggregate without GROUP BY yields one row, so this check only matters if
                // ExecuteSQL leaves the table empty.
                if (dtSum.Rows.Count > 0)
                {
                    entity.sBookALLPrice = dtSum.Rows[0]["sBookALLPrice"].ToString();
                    entity.sBCount = dtSum.Rows[0]["sBCount"].ToString();
                }


                // Convert.ToString of a missing ViewState entry gives "", so a page never loaded
                // with iId always inserts.
                if (sID == "")
                { 
                    sLog = "新增";                    
                    // A null id marks the entity for insertion.
                    entity.iID = null;
                    intRes = BLLTB_ExtBookPurchase.AddByEntity(entity);
                }
                else
                {                   
                    sLog = "编辑";                   
                    entity.iID = sID;
                    intRes = BLLTB_ExtBookPurchase.UpdateByEntity(entity);
                }
                sLog += pDefault.sTInfo;

                // In this code a return of 0 from the service means success.
                if (intRes == 0)
                {	
			sLog += "成功";
                }
                else
                { 
                	sLog += "失败";
                }

                Log(FuncID.InStock, sLog, entity);
                // The return code is remapped for the alert: 1 for success and 2 for failure.
                if (intRes == 0)
                {
                    intRes = 1;
                }
                else
                {
                    intRes = 2;
                }
                UsToolMessageArtAlert(sLog, intRes);                
                #endregion 新增编辑后                
              }
        }

        #endregion Button & btnSubmit_Click 

        /// <summary>
        /// ValidatePurchaseBooks 业务进货单验证
        /// </summary>
        /// <returns>true 验证通过</returns>
        private bool ValidatePurchaseBooks()
        {
            // Stays false unless the ticked-book check below returns exactly "0".
            bool result = false;


            CheckBox chk = new CheckBox();

            string sValue = "";
            string sBID = "";
            // Each ticked checkbox carries a book id in its ToolTip. The ids are joined with a
            // trailing comma, for example "5,9," for ids 5 and 9.
            foreach (RepeaterItem rItem in rptInfo.Items)
            {

                chk = (CheckBox)rItem.FindControl("chk");
                if (chk.Checked)
                {
                    sBID = chk.ToolTip.ToString();                    
                    sValue = sValue + sBID + ",";
                }
            }

            if (sValue == "")
            {
                UsToolMessage("请至少添加一项采购书籍内容");
            }
            else
            {
                // Removes the trailing comma, turning "5,9," into "5,9" for the IN list.
                sValue = sValue.Trim(",".ToCharArray());


                // Counts the selected books whose publisher is empty or whose price is missing or
                // zero. Only placeholder {0} is present in this text.
                sSQL = @"select isnull(COUNT(ID),0) from TB_ExtBook where sIsDel=0 and iID in ({0}) and (sPublisher='' or isnull(sPrice,0)=0)";
                sSQL = string.Format(sSQL, sValue, txtBPID.Text.Trim(), LoginUserInfo.sUserID);
                string sReturn = BLLTB_ExtBookPurchase.dbTools.ExecuteSQLScalar(sSQL);

                if (sReturn == "0")
                {
                    result = true;
                }
                else
                {
                    // Lists the ticked ids together with the number of incomplete books.
                    UsToolMessage(sValue + ",有"+sReturn+"本书籍资料不全");
                }
            }
            return result;
        }

        #region 自定方法
        #region BindRepeater 绑定数据列表
        /// <summary>
        /// Lists the detail rows for the order number in txtBPID, using the pager's index and size
        /// and the page sort settings. The repeater is bound only when GetListAuto returns 0, and
        /// the SQL it produced is kept in ViewState "sSQLList".
        /// </summary>
        protected override void BindRepeater()
        { 
            TB_ExtBookPurchaseDetailService BLLTB_ExtBookPurchaseDetail = new TB_ExtBookPurchaseDetailService();
            TB_ExtBookPurchaseDetail Entity = new TB_ExtBookPurchaseDetail();

            Entity.sBPID = UsToolsBadCharSQL(txtBPID.Text.Trim());
            

            PaginationPage pPage = new PaginationPage();
            pPage.iPageIndex = Pager.CurrentPageIndex;
            pPage.iPageSize = Pager.PageSize;
            SkySortInit(ref pPage);

            int intRecord = BLLTB_ExtBookPurchaseDetail.GetListAuto(Entity, ref pPage);
            if (intRecord == 0)
            {
                Pager.RecordCount = pPage.iRecordCount;
                rptInfo.DataSource = pPage.dt;
                rptInfo.DataBind();
                this.ViewState["sSQLList"] = pPage.sSQL;
            }
        }

        #endregion 绑定数据列表 

        #region SkyLnkBAMD_Click 绑定LinkButton添加修改删除单击事件      
        /// <summary>
        /// Chooses the action by the lowercased ID of the clicked LinkButton, for example
        /// "LnkBExcel" becomes "lnkbexcel".
        /// </summary>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnkb = (LinkButton)sender;
            string sCMD = lnkb.ID.ToLower();

            
            
            int n = Pager.CurrentPageIndex;
            switch (sCMD)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    
                    break;
                case "lnkbedit":
                    
                    break;
                case "lnkbdelete":
                    
                    break;
                case "lnkbexcel":
                    // The Excel title list and the field list pair up by position, so both must
                    // keep the same order and count.
                    pDefault.sTInfo = "进货单";
                    pDefault.sAddUrl = "extbookpurchasedetailmanager.aspx";
                    pDefault.sExcelTitle = "采购单号,采购日期,供应商,SP状态,总价,本数,信息";
                    pDefault.sExcelValue = "sBPID,sBPDate,sBookSuppliersName,sSDName,sBookALLPrice,sBCount,sBSInfo";
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }
            

        }
        #endregion SkyLnkBAMD_Click

        #region Pager_PageChanged 分页控件

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
        }
        #endregion 分页控件

        #endregion 自定方法
    }
}
