/*
 * Lists purchase order detail rows, filtered by order number, ISBN, book name and status, with
 * paging. It also supports deleting ticked rows, exporting to Excel and jumping to the detail
 * editor. Page_Load sets the pDefault settings on every request, postbacks included, so the click
 * handlers always see them. The order number arrives in the request and fills the filter box only
 * on first load.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Security.Cryptography;
using Us.Entity.Extend;

using Us.BLL.Extend.extbook;
using Us.Entity;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extbook
{
    public partial class extbookpurchasedetaillist : BasePageV5
    {
        #region 变量定义

        private TB_ExtBookPurchaseDetailService BLLTB_ExtBookPurchaseDetail = new TB_ExtBookPurchaseDetailService();
        private TB_ExtBookPurchaseDetail entity = new TB_ExtBookPurchaseDetail();

        #endregion 变量定义

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 设置通用变量
            // Page size is given as text; "30" rows per page.
            pDefault.sSize = "30";
            pDefault.sTInfo = "进货单";
            pDefault.sAddUrl = "extbookpurchasedetailmanager.aspx";
            pDefault.sExcelTitle = "书籍ID,采购单号,书名,SP状态,价格,本数,金额";
            pDefault.sExcelValue = "sBID,sBPID,sBName,sSDName,sBookPrice,sBCount,sBookALLPrice";           
            pDefault.sTName = entity.GetType().Name;
            // Copied before the query string is appended below, so the edit URL carries no sBPID.
            pDefault.sEditUrl = pDefault.sAddUrl;
            #endregion 设置通用变量

            #region 设置其他变量
            // Request.Params also searches form fields, cookies and server variables, not only the
            // query string.
            string sBPID = Request.Params["sBPID"] ?? "";
            // The order number is appended as received, so the detail editor opens tied to the
            // same order.
            pDefault.sAddUrl = "extbookpurchasedetailmanager.aspx?sBPID=" + sBPID;

            #endregion 设置其他变量

            
            if (!Page.IsPostBack)
            {

                #region 显示通用信息
                UsShowDefaultInfo();


                #endregion 显示通用信息


                // Only on first load; after that the box keeps whatever the user typed for
                // searching.
                txtBPID.Text = sBPID;               

                BindRepeater();// 绑定数据列表
            }

        }


        #endregion Page_Load        

        #region 自定方法

        #region BindRepeater 绑定数据列表
        protected override void BindRepeater()
        {
            
            #region 绑定查询条件
            // Text filters pass through UsToolsBadCharSQL before they reach the service.
            entity.sBPID = UsToolsBadCharSQL(txtBPID.Text.Trim());
            entity.sISBN = UsToolsBadCharSQL(txtISBN.Text.Trim());
            entity.sBName = UsToolsBadCharSQL(txtBName.Text.Trim());
            entity.sSDDetail = drpSDDetail.SelectedItem.Value;
         
            #endregion 绑定查询条件

            PaginationPage pPage = new PaginationPage();
            pPage.iPageIndex = Pager.CurrentPageIndex;
            pPage.iPageSize = Pager.PageSize;
            SkySortInit(ref pPage);

            // The list is bound only when GetList returns 0; otherwise the previous data stays on
            // screen.
            int intRecord = BLLTB_ExtBookPurchaseDetail.GetList(entity, ref pPage);
            if (intRecord == 0)
            {
                Pager.RecordCount = pPage.iRecordCount;
                rptInfo.DataSource = pPage.dt;
                rptInfo.DataBind();
                this.ViewState["sSQLList"] = pPage.sSQL;
            }
        }

        #endregion 绑定数据列表

        #region btnSearch_Click 查询
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, this handler only resets the pager to page 1 and
            // does not bind. Otherwise it rebinds at the current page.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        #endregion btnSearch_Click

        #region SkyLnkBAMD_Click 绑定LinkButton添加修改删除单击事件      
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
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }
            
        }

        #endregion SkyLnkBAMD_Click

        #region Pager_PageChanged 分页控件
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        #endregion 分页控件

        #region UsDeleteList 删除数据
        protected void UsDeleteList()
        {
            // sTName is the entity's type name, set in Page_Load, so the delete targets that type.
            UsDeleteList(pDefault.sTName,pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName,string sLogInfo)
        {
            UsDeleteList(FuncID.InStock, sTName, sLogInfo, rptInfo);
            // Rebinding after the delete makes the removed rows disappear from the list.
            BindRepeater();
        }
        #endregion 删除数除据

        #endregion 自定方法
    }
}
