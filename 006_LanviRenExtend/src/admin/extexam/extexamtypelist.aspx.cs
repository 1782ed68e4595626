/*
 * Lists exam types with search, paging, delete and Excel export. Page_Load fills the shared
 * pDefault settings on every request, and the delete, export and add actions read them later.
 * BindRepeater copies the search boxes into a filter entity and builds a PaginationPage from the
 * pager and the sort state. It then asks the service for one page of rows. Search, page changes
 * and delete all return to BindRepeater to refresh the grid.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extexam;
using Us.Entity.Extend;
using Us.FrameWork;
using Wuqi.Webdiyer;

namespace LanviRen.Extend.admin.extexam
{
    public class extexamtypelist : BasePageV5
    {
        private TB_ExtExamTypeService bll = new TB_ExtExamTypeService();
        private TB_ExtExamType modelProperty = new TB_ExtExamType();
        protected HtmlForm Form1;
        protected TextBox txtTID;
        protected TextBox txtTName;
        protected TextBox txtIsShow;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected AspNetPager Pager;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            //'权限处理                     
            pDefault.sSize = "10";
            pDefault.sTInfo = "类型";
            pDefault.sAddUrl = "extexamtypemanager.aspx?iTypeID=";
            // Titles and value expressions pair up by position: header "iID" takes [iID] and
            // header "ID" takes [iID] as ID.
            pDefault.sExcelTitle = "iID,ID";
            pDefault.sExcelValue = "[iID],[iID] as ID";
            // The table name comes from the entity's runtime type name, "TB_ExtExamType", and it
            // is the name passed to the delete call.
            pDefault.sTName = modelProperty.GetType().Name;
            // Editing goes to the same manager page as adding.
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            // Every filter value is trimmed and passed through UsToolsBadCharSQL before it reaches
            // the query.
            modelProperty.sTID = UsToolsBadCharSQL(txtTID.Text.Trim());
            modelProperty.sTName = UsToolsBadCharSQL(txtTName.Text.Trim());
            modelProperty.sIsShow = UsToolsBadCharSQL(txtIsShow.Text.Trim());
            //参数
            //记录数
            PaginationPage _pPara = new PaginationPage();
            _pPara.iPageIndex = Pager.CurrentPageIndex;
            _pPara.iPageSize = Pager.PageSize;
            // SkySortInit adds the current sort settings to the paging parameters by reference
            // before the query runs.
            SkySortInit(ref _pPara);
            int iInfo = bll.GetList(modelProperty, ref _pPara);//参数录入

            if (iInfo == 0)   //=0 有效;<>0 异常
            {
                // When the result is not zero, the pager count, the repeater and the stored SQL
                // are all left as they were.
                Pager.RecordCount = _pPara.iRecordCount;
                rptInfo.DataSource = _pPara.dt;
                rptInfo.DataBind();
                this.ViewState["DROPSKYORDERBY"] = _pPara.sSQL;
            }
        }

        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            // When UsIsMoveFirstPage returns true, this handler only resets the pager to page 1
            // and does not call BindRepeater itself.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }

        protected void SkyLnkBAMD_Click(object sender, System.EventArgs e)//"添加", "删除", "导出 EXCEL"控制项
        {
            LinkButton SkyTemp = (LinkButton)sender;
            // The action is chosen by the lower-cased ID of the clicked button, so LnkBAdd gives
            // "lnkbadd". LnkBEdit matches no case and does nothing here.
            string sCMD = SkyTemp.ID.ToLower();
            int i = Pager.CurrentPageIndex;
            switch (sCMD)
            {
                case "lnkbadd":
                    // The redirect happens only when an add URL is set; either way the handler
                    // returns.
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    return;
                case "lnkbdelete":
                    UsDeleteList();
                    return;
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    return;
            }
        }

        protected void Pager_PageChanged(object sender, System.EventArgs e)
        {
            BindRepeater();
        }

        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        /// <summary>
        /// After the shared delete runs against the rows in rptInfo, the grid is bound again so
        /// removed rows disappear.
        /// </summary>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            //参数sFun 表示操作功能编号
            //参数2指表名；参数3为操作指示
            //UsDeleteList 功能删除
            UsDeleteList(FuncID.ExtExamType, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }

    }
}
