/*
 * Lists book records in a repeater, filtered by the search fields and paged by AspNetPager.
 * BindRepeater copies the filters into an entity, passes it with a PaginationPage to GetList, and
 * binds the rows that come back. Search, page change and delete all end in BindRepeater. parent_id
 * and parent_name from the request become the first type filter and are also appended to the add
 * link, which the edit page reads back to preset the type.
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
    public class extbookinfoselectlist : BasePageV5
    {
        private TB_ExtBookInfoService tb_extbookinfoService = new TB_ExtBookInfoService();
        private TB_ExtBookInfo tb_extbookinfo = new TB_ExtBookInfo();

        protected HtmlForm Form1;
        protected TextBox txtISBN;
        protected TextBox txtBName;
        protected DropDownList drpBookPress;
        protected DropDownList drpBookHouse;
        protected TextBox txtSID;
        protected TextBox txtTypeID;
        protected DropDownList drpBookType;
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
            this.pDefault.sTInfo = TextCodeSky.SkyTransfer_Extend.演出机构管理;
            this.pDefault.sAddUrl = TextCodeSky.Extend_execompany_Add_URL;
            this.pDefault.sExcelTitle = TextCodeSky.Extend_execompany_Excle_Title;
            this.pDefault.sExcelValue = TextCodeSky.Extend_execompany_Excel_Value;

            this.pDefault.sTName = tb_extbookinfo.GetType().Name;
            // sEditUrl copies the add URL before the parent parameters are appended, so the edit
            // link carries no query string.
            this.pDefault.sEditUrl = this.pDefault.sAddUrl;
            string sTypeID = Request.Params["parent_id"] ?? "";
            string sTypeName = Request.Params["parent_name"] ?? "";
            // The values are joined into the URL without encoding, so the edit page reads them
            // back through parent_id and parent_name.
            this.pDefault.sAddUrl = TextCodeSky.Extend_execompany_Add_URL + @"?parent_id=" + sTypeID + @"&parent_name=" + sTypeName;
            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                // The type filter is set before the first bind, so the first list shows only that
                // type. On postbacks the text box keeps whatever it then holds.
                this.txtTypeID.Text = sTypeID;
                this.BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            //设置实体类参数值，方便生成查询SQL用
            this.tb_extbookinfo.sISBN = this.UsToolsBadCharSQL(txtISBN.Text.Trim());
            this.tb_extbookinfo.sBName = this.UsToolsBadCharSQL(txtBName.Text.Trim());
            this.tb_extbookinfo.sBookPress = this.drpBookPress.SelectedItem.Value.ToString();

            
            this.tb_extbookinfo.sSID = this.UsToolsBadCharSQL(txtSID.Text.Trim());
            this.tb_extbookinfo.sTypeID = this.UsToolsBadCharSQL(txtTypeID.Text.Trim());
            this.tb_extbookinfo.sBookType = this.drpBookType.SelectedItem.Value.ToString();
            this.tb_extbookinfo.sBookHouse = this.drpBookHouse.SelectedItem.Value.ToString();



            //分页参数赋值
            PaginationPage tp = new PaginationPage();
            tp.iPageIndex = Pager.CurrentPageIndex;
            tp.iPageSize = Pager.PageSize;
            // SkySortInit receives tp by reference, so the sort settings it writes travel with the
            // paging values into GetList.
            this.SkySortInit(ref tp);


            // Only a result of 0 rebinds; any other result leaves the pager count and repeater
            // rows from the last good bind.
            int iSucess = tb_extbookinfoService.GetList(this.tb_extbookinfo, ref tp);
            if (iSucess == 0)
            {
                Pager.RecordCount = tp.iRecordCount;
                this.rptInfo.DataSource = tp.dt;
                this.rptInfo.DataBind();
                // The SQL the service built is kept under "liststore_sql" for later postbacks on
                // this page.
                this.ViewState["liststore_sql"] = tp.sSQL;
            }
        }


        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, this handler only resets the pager to page 1 and
            // does not call BindRepeater itself; otherwise it rebinds at the current page.
            if (this.UsIsMoveFirstPage())
                Pager.CurrentPageIndex = 1;
            else
                this.BindRepeater();
        }

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnkb = (LinkButton)sender;
            // The action is chosen by the sender's control ID in lowercase; an ID that matches no
            // case does nothing.
            string commandName = lnkb.ID.ToLower();
            int iCurrentIndex = Pager.CurrentPageIndex;
            switch (commandName)
            {
                // An empty sAddUrl turns the add link into a no-op instead of redirecting.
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
        /// The list is rebound after the base delete so that removed rows and the record count
        /// update on the same postback.
        /// </summary>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            base.UsDeleteList(FuncID.图书信息管理2, sTName, sLogInfo, this.rptInfo);
            this.BindRepeater();
        }

        
    }
}
