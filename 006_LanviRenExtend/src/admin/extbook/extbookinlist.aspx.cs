/*
 * Lists book purchase detail rows with the same filter, page, delete and export flow as the book
 * list page. bpid, isbn and sddetail from the request prefill the filters only on first load;
 * later searches use whatever the controls hold. BindRepeater builds the filter entity, calls
 * GetList with a PaginationPage, and binds the rows.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.Entity;
using Us.BLL.Extend.extbook;
using Us.Entity.Extend;
using Us.FrameWork;
using System.Data.SqlClient;

namespace LanviRen.Extend.admin.extbook
{
    public class extbookinlist : BasePageV5
    {
        private TB_ExtBookPurchaseDetailService tb_extbookin_detailService = new TB_ExtBookPurchaseDetailService();
        private TB_ExtBookPurchaseDetail tb_extbookin_detail = new TB_ExtBookPurchaseDetail();

        protected HtmlForm Form1;
        protected TextBox txtBPID;
        protected TextBox txtISBN;
        protected TextBox txtBName;
        protected DropDownList drpSDDetail;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            //值赋成空，表示禁用此功能
            this.pDefault.sSize = "";
            this.pDefault.sTInfo = TextCodeSky.SkyTransfer_Extend.图书征订详细管理;
            this.pDefault.sAddUrl = TextCodeSky.Execompany_Elec_Order_URL;
            this.pDefault.sExcelTitle = TextCodeSky.Pre_Execompany_Excle_Title;
            this.pDefault.sExcelValue = TextCodeSky.Pre_Execompany_Excel_Value;

            // The entity's type name is what the base delete receives as the table name.
            this.pDefault.sTName = tb_extbookin_detail.GetType().Name;
            // sEditUrl takes the first URL before sAddUrl is replaced, so edit and add point to
            // different pages.
            this.pDefault.sEditUrl = this.pDefault.sAddUrl;
            string strBPID = Request.Params["bpid"] ?? "";
            // The add link carries the bpid value as sid, so a new detail opens already tied to
            // the current purchase.
            this.pDefault.sAddUrl = TextCodeSky.Recruitinfo_list_Add_URL +"?sid=" +strBPID;
            
            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                this.txtBPID.Text = strBPID;
                // SkyIsGoFunction runs after the filters are set from the request but before the
                // first bind.
                this.txtISBN.Text = Request.Params["isbn"] ?? "";
                string strSDDetail = Request.Params["sddetail"] ?? "";
                SkyIsGoFunction(SkyRegisterModel.教材管理系统27);
                this.UsToolsDrpSetDefaultValue(this.drpSDDetail, strSDDetail);
                this.BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            //设置实体类参数值，方便生成查询SQL用
            this.tb_extbookin_detail.sBPID = base.UsToolsBadCharSQL(txtBPID.Text.Trim());
            this.tb_extbookin_detail.sISBN = base.UsToolsBadCharSQL(txtISBN.Text.Trim());
            this.tb_extbookin_detail.sBName = base.UsToolsBadCharSQL(txtBName.Text.Trim());
            this.tb_extbookin_detail.sSDDetail = this.drpSDDetail.SelectedItem.Value;


            //分页参数赋值
            PaginationPage tp = new PaginationPage();
            tp.iPageIndex = Pager.CurrentPageIndex;
            tp.iPageSize = Pager.PageSize;
            this.SkySortInit(ref tp);


            // A result of 0 means success; any other value skips binding and leaves the previous
            // rows and count.
            int iSucess = tb_extbookin_detailService.GetList(this.tb_extbookin_detail, ref tp);
            if (iSucess == 0)
            {
                Pager.RecordCount = tp.iRecordCount;
                this.rptInfo.DataSource = tp.dt;
                this.rptInfo.DataBind();
                this.ViewState["liststore_sql"] = tp.sSQL;
            }
        }
        

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, only the pager index is reset here; otherwise the
            // list is rebound at the current page.
            if (this.UsIsMoveFirstPage())
                Pager.CurrentPageIndex = 1;
            else
                this.BindRepeater();
        }

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnkb = (LinkButton)sender;
            string commandName = lnkb.ID.ToLower();
            int iCurrentIndex = Pager.CurrentPageIndex;
            switch (commandName)
            {
                // An empty add URL skips the redirect.
                case "lnkbadd": if (this.pDefault.sAddUrl != "") Response.Redirect(this.pDefault.sAddUrl); break;
                case "lnkbdelete": UsDeleteList(); break;
                case "lnkbexcel":
                    UsExcelDataTable(this.pDefault.sExcelTitle, this.pDefault.sExcelValue, this.pDefault.sTInfo);
                    break;
            }

        }


        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            this.BindRepeater();
        }



        /// <summary>
        /// 调用BasePage的UsDeleteList
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(this.pDefault.sTName, this.pDefault.sTInfo);
        }

        /// <summary>
        /// Deletes the rows chosen in rptInfo through the base class, logging under FuncID.图书信息管理2,
        /// then rebinds so the list shows the result.
        /// </summary>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            base.UsDeleteList(FuncID.图书信息管理2, sTName, sLogInfo, this.rptInfo);
            this.BindRepeater();
        }
    }
}
