/*
 * Lists book suppliers page by page with search filters, and offers add, delete and Excel export
 * actions. BindRepeater copies five search boxes into the shared m_BookSuppliers entity and has
 * TB_ExtBookSuppliersService.GetList fill a PaginationPage. It then binds the rows to rptInfo and
 * updates the pager count. Page_Load fills the pDefault settings on every request but binds only
 * on the first load, and later binds come from the search button, the pager and deletion.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.BLL.Extend.extbook;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extbook
{
    public class extbooksupplierslist : BasePageV5
    {
        /// <summary>
        /// One service instance per page instance, used only by BindRepeater.
        /// </summary>
        TB_ExtBookSuppliersService dbHandler = new TB_ExtBookSuppliersService();
        TB_ExtBookSuppliers m_BookSuppliers = new TB_ExtBookSuppliers();

        protected HtmlForm Form1;
        protected TextBox txtUserID;
        protected TextBox txtCName;
        protected TextBox txtCUser;
        protected TextBox txtCTel;
        protected TextBox txtCEmail;
        protected TextBox txtCreateDate;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "T";  //设置尺寸 T:宽-高- Y：80//hei，X：33//TD
            pDefault.sTInfo = "供应商管理";
            pDefault.sAddUrl = "extbooksuppliersmanager.aspx";
            //导出
            pDefault.sExcelTitle = "序号^供应商CODE^名称^类型^联系人^联系电话^传真^邮箱地址^供应商地址^供应商网址^收货联系人^收货电话^收货地址^备注信息";
            // Caret-separated result-table column names to export, in the same order as the
            // headings in sExcelTitle.
            pDefault.sExcelValue = "No^sUserID^sCName^sCType^sCUser^sCTel^sCFax^sCEmail^sCAddr^sCURL^sUUser^sUTel^sUAddr^sCInfo";
            
            //强制赋值
            pDefault.sTName = m_BookSuppliers.GetType().Name;

            // Add and edit share the manager page; that page treats a request carrying an id query
            // value as an edit.
            pDefault.sEditUrl = pDefault.sAddUrl; 

            #region 非回发数据绑定
            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();  //前端默认
                this.BindRepeater();
            }
            #endregion
        }

        protected override void BindRepeater()
        {
            #region 参数
            //强制赋值
            m_BookSuppliers.sUserID = this.UsToolsBadCharSQL(txtUserID.Text.Trim());
            m_BookSuppliers.sCName = this.UsToolsBadCharSQL(txtCName.Text.Trim());
            m_BookSuppliers.sCUser = this.UsToolsBadCharSQL(txtCUser.Text.Trim());
            m_BookSuppliers.sCTel = this.UsToolsBadCharSQL(txtCTel.Text.Trim());
            // The trimmed box values are copied on every bind, so the filters always match the
            // boxes' current text, empty boxes included.
            m_BookSuppliers.sCEmail = this.UsToolsBadCharSQL(txtCEmail.Text.Trim());

            #endregion

            #region 赋值分页组件，绑定 repeater with pagination.
            PaginationPage pp = new PaginationPage();
            // The pager keeps its page index and size across postbacks; GetList fills pp with the
            // page rows, the total count and the SQL it ran.
            pp.iPageIndex = this.Pager.CurrentPageIndex;
            pp.iPageSize = this.Pager.PageSize;
            this.SkySortInit(ref pp);  //排序的初始化

            int iresult = dbHandler.GetList(m_BookSuppliers, ref pp);

            // Only a result of 0 rebinds; otherwise the pager count and the rows stay as they
            // were.
            if (iresult == 0)
            {
                Pager.RecordCount = pp.iRecordCount;
                rptInfo.DataSource = pp.dt;
                rptInfo.DataBind();
                this.ViewState["sSQL"] = pp.sSQL; //储存sql到ViewState
            }
            #endregion
        }

        #region 查询及按钮单击事件
        /// <summary>
        /// 查询单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            //查询时，重置为第一页--加入页码判断
            if (this.UsIsMoveFirstPage())
                Pager.CurrentPageIndex = 1; //么有前往操作，查询按钮按下时执行[第一页]按钮单击事件
            
            else
                this.BindRepeater();
        }

        /// <summary>
        /// 新增、编辑、删除等LinkButton单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton objLnkButton = (LinkButton)sender;
            // The lowercased control ID selects the action, and a button whose ID matches no case
            // does nothing.
            string portalButton = objLnkButton.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;
            switch (portalButton)
            {
                case "lnkbadd":  //添加
                    if (pDefault.sAddUrl != "")
                    {
                        // Response.Redirect with a single argument ends the current response, so
                        // no rebind follows it.
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit":  //编辑
                    break;
                case "lnkbdelete":  //删除
                    this.UsDeleteList();
                    break;
                case "lnkbexcel":  //Excel导出
                    this.UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }
        }

        /// <summary>
        /// 分页组件单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            // The rebind uses the pager's new page index together with the current search boxes.
            this.BindRepeater();
        }

        protected void UsDeleteList()
        {
            this.UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // rptInfo, the bound list, is passed to the base overload. The rebind afterwards
            // reloads the current page with the same filters.
            this.UsDeleteList(FuncID.公用功能, sTName, sLogInfo, rptInfo);

            this.BindRepeater();
        }
        #endregion
    }
}
