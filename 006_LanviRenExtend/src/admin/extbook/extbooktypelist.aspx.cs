/*
 * Lists book categories page by page, filtered by code, name, parent code and the expand
 * drop-down, with add, delete and Excel export actions. BindRepeater copies these filters into the
 * shared m_BookType entity and asks TB_ExtBookTypeService.GetList for one page in a
 * PaginationPage. It then binds the rows and the total count to rptInfo and the pager. Page_Load
 * fills pDefault on every request but binds only on the first load, and later binds come from the
 * search button, the pager and deletion.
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
    public class extbooktypelist : BasePageV5
    {
        TB_ExtBookTypeService dbHandler = new TB_ExtBookTypeService();
        /// <summary>
        /// Filter entity shared by Page_Load, which takes its type name for pDefault.sTName, and
        /// BindRepeater, which refills its fields on every bind.
        /// </summary>
        TB_ExtBookType m_BookType = new TB_ExtBookType();

        protected HtmlForm Form1;
        protected TextBox txtTypeID;
        protected TextBox txtTypeName;
        protected TextBox txtParentID;
        protected DropDownList drpIsExpand;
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
            pDefault.sTInfo = "图书分类管理";
            pDefault.sAddUrl = "extbooktypemanager.aspx";
            //导出
            pDefault.sExcelTitle = "序号^编码^名称^类别^父级编码^层级^描述信息^启用状态^";
            // Caret-separated result-table column names to export, listed in heading order.
            pDefault.sExcelValue = "No^sTypeID^sTypeName^sTypeType^sParentID^sLevel^sInfo^sIsEnabled";
            
            //强制赋值
            pDefault.sTName = m_BookType.GetType().Name;

            // Editing reuses the manager page that is used for adding.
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
            m_BookType.sTypeID = this.UsToolsBadCharSQL(txtTypeID.Text.Trim());
            m_BookType.sTypeName = this.UsToolsBadCharSQL(txtTypeName.Text.Trim());
            m_BookType.sParentID = this.UsToolsBadCharSQL(txtParentID.Text.Trim());
            // The selected item's value goes in without trimming. If no item is selected,
            // SelectedItem is null and this line throws.
            m_BookType.sIsExpand = drpIsExpand.SelectedItem.Value.ToString();  //A启用

            #endregion

            #region 赋值分页组件，绑定 repeater with pagination.
            PaginationPage pp = new PaginationPage();
            // The pager keeps its page index and size across postbacks; GetList fills pp with the
            // rows, the total count and the SQL it ran.
            pp.iPageIndex = this.Pager.CurrentPageIndex;
            pp.iPageSize = this.Pager.PageSize;
            this.SkySortInit(ref pp);  //排序的初始化

            int iresult = dbHandler.GetList(m_BookType, ref pp);

            // A non-zero result leaves the pager count and the table as they were.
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
            // Lowercasing the control ID lets LnkBAdd, LnkBDelete and LnkBExcel match the
            // lowercase case labels.
            string portalButton = objLnkButton.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;
            switch (portalButton)
            {
                case "lnkbadd":  //添加
                    if (pDefault.sAddUrl != "")
                    {
                        // The single-argument Redirect ends the response, so nothing after it
                        // runs.
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit":  //编辑
                    break;
                case "lnkbdelete":  //删除
                    this.UsDeleteList();
                    break;
                case "lnkbexcel":  //Excel导出
                    // The headings, the column list and the page title are passed to the base
                    // export.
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
            // The pager already holds the new page index, so this rebind fetches that page with
            // the current filters.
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
