/*
 * Admin list page for resource records, filtered by the name and REnglish fields and paged through
 * a repeater. Page_Load sets the list settings on every request. On the first request it checks a
 * RetMess query value and redirects to a result page for "add" or "update"; any other value leads
 * to binding the list. Search, page change and delete each rebuild the filter from the two text
 * boxes in BindRepeater. The link buttons share one handler keyed on the button ID.
 */
using System;

namespace LanviRen.Extend.admin.extjpcourse
{
    public class extresourceslist : BasePageV5
    {
        Us.BLL.Extend.extjpcourse.TB_ExtResourcesService pBLL = new Us.BLL.Extend.extjpcourse.TB_ExtResourcesService();

        Us.Entity.Extend.TB_ExtResources pRow = new Us.Entity.Extend.TB_ExtResources();

        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.TextBox txtRName;
        protected System.Web.UI.WebControls.TextBox txtREnglish;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.LinkButton LnkBAdd;
        protected System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected System.Web.UI.WebControls.Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
            pDefault.sSize = "50";//以下是设置列表信息
            pDefault.sTInfo = "资源资料";
            pDefault.sAddUrl = "extresourcesmanager.aspx";
            // Titles here and field names in sExcelValue pair up by position, five each; both
            // lists must change together.
            pDefault.sExcelTitle = "编号,资源名称,资源密码,关联科目,资源地址";//标题用,号分开
            pDefault.sExcelValue = "iRowID,sRName,sREnglish,sRType,sRURL";//标题用,号分开 对应数据库的字段名称
            /***************************************************/

            pDefault.sTName = pRow.GetType().Name;

            //---判断自定义部分
            this.pDefault.sEditUrl = this.pDefault.sAddUrl;
            //---判断自定义部分

            if (!this.Page.IsPostBack)
            {
                this.UsShowDefaultInfo();

                // A missing RetMess becomes "", so a plain visit goes straight on to binding.
                string sRetMess = this.Request.QueryString["RetMess"] ?? "";
                //2013年6月8日添加返回消息 如果是添加过来的 那么就显示添加成功 如果是修改过来的 那么就显示修改成功
                if (sRetMess == "add")
                {
                    // Response.Redirect(string) ends the response, so nothing below runs after it.
                    // ?RetMess=add goes to t=1, ?RetMess=update goes to t=2, and any other value
                    // reaches BindRepeater.
                    this.Response.Redirect("/admin/GoToList?t=1");//添加成功
                }
                if (sRetMess == "update")
                {
                    this.Response.Redirect("/admin/GoToList?t=2");//修改成功
                }

                this.BindRepeater();
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        protected override void BindRepeater()
        {
            // Only name and REnglish filter this list; both are trimmed and passed through
            // UsToolsBadCharSQL.
            this.pRow.sRName = this.UsToolsBadCharSQL(txtRName.Text.Trim());
            this.pRow.sREnglish = this.UsToolsBadCharSQL(txtREnglish.Text.Trim());
            // Paging comes from the pager, and SkySortInit adds the sort settings before the
            // query.
            Us.FrameWork.PaginationPage pagList = new Us.FrameWork.PaginationPage();
            pagList.iPageIndex = this.Pager.CurrentPageIndex;
            pagList.iPageSize = this.Pager.PageSize;
            this.SkySortInit(ref pagList);

            int iRet = this.pBLL.GetList(this.pRow, ref pagList);
            // When GetList returns non-zero, the repeater and pager keep their previous contents.
            if (iRet == 0)
            {
                this.Pager.RecordCount = pagList.iRecordCount;
                this.rptInfo.DataSource = pagList.dt;
                this.rptInfo.DataBind();
                // The SQL text returned with the page is kept in view state under "Sort".
                this.ViewState["Sort"] = pagList.sSQL;
            }
        }

        /// <summary>
        /// 查询按键
        /// </summary>
        protected void btnSearch_Click(Object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage returns true, the pager is set to page 1 instead of binding
            // here; otherwise the current page is rebound with the new filter.
            if (this.UsIsMoveFirstPage())
            {
                this.Pager.CurrentPageIndex = 1;
            }
            else
            {
                this.BindRepeater();
            }
        }

        /// <summary>
        /// 增加，修改，删除按键
        /// </summary>
        protected void SkyLnkBAMD_Click(System.Object sender, System.EventArgs e)
        {
            System.Web.UI.WebControls.LinkButton btn = ((System.Web.UI.WebControls.LinkButton)(sender));
            // The lower-cased control ID selects the action, so each button's ID must match one of
            // the cases below.
            string sCommandName = btn.ID.ToLower();

            switch (sCommandName)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        // Redirects to the add page only when an add URL is set.
                        this.Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    this.UsDeleteList();
                    break;
                case "lnkbexcel":
                    // Export uses the paired title and field lists set in Page_Load together with
                    // the page title.
                    this.UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, this.pDefault.sTInfo);
                    break;
            }
        }

        /// <summary>
        /// 绑定列表
        /// </summary>
        protected void Pager_PageChanged(System.Object sender, System.EventArgs e)
        {
            this.BindRepeater();
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        protected void UsDeleteList()
        {
            // Passes the table name and title from pDefault to the overload below.
            this.UsDeleteList(this.pDefault.sTName, this.pDefault.sTInfo);
        }

        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Rebinding after the delete removes the deleted rows from the list shown.
            this.UsDeleteList(0, sTName, sLogInfo, this.rptInfo);
            this.BindRepeater();
        }
    }
}
