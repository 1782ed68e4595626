/*
 * Lists job offers with filtering, paging, add, batch delete and Excel export. Page_Load fills the
 * pDefault settings on every request, because the button handlers and base-class helpers read
 * them. It binds the first page only on first load. BindRepeater builds a search entity from the
 * filter controls, limits teachers to offers they created, fetches one page through GetList and
 * binds it. Search, page change and delete all end up calling BindRepeater again.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extjob;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extjob
{
    public class extjobofferslist : BasePageV5
    {
        private TB_ExtJobOffersService objService = new TB_ExtJobOffersService();

        private TB_ExtJobOffers searchEntity = new TB_ExtJobOffers();

        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected TextBox txtOName;
        protected DropDownList drpWNature;
        protected DropDownList drpWSalary;
        protected DropDownList drpIWelfare;
        protected TextBox txtWPlace;
        protected DropDownList drpWState;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            pDefault.sSize = "";
            pDefault.sTInfo = "招聘信息";
            pDefault.sAddUrl = "extjoboffersmanager.aspx"; //页面地址为编辑，尽量写前辍目录，防止目录变更时不用了修改
            // Titles and value fields are paired by position, ten of each, so a new column must be
            // added to both strings at the same place; for example, the first title goes with
            // sCName.
            pDefault.sExcelTitle = "单位,岗位性质,意向单位,薪资待遇,福利待遇,工作地点,招聘状态,发布日期,截止日期,信息来源"; //Excel文件标题，要从数据库里读取的写成0
            pDefault.sExcelValue = "sCName,sWNature,sIOName,sWSalary,sIWelfare,sWPlace,sWState,sReleaseDate,sEndDate,sFilePath"; //Excel文件内容，从数据库里读取的写表达式
            // The entity's class name, TB_ExtJobOffers, serves as the table name that batch delete
            // receives.
            pDefault.sTName = searchEntity.GetType().Name;
            // Add and edit share the manager page, which picks insert or update by whether an "id"
            // query value is present.
            pDefault.sEditUrl = this.pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                this.BindRepeater();
            }
        }

        #region - BindRepeater 列表数据绑定 -

        /// <summary>
        /// 列表数据绑定
        /// </summary>
        protected override void BindRepeater()
        {
            // Every filter value passes through UsToolsBadCharSQL before it reaches the search
            // entity.
            searchEntity.sOName = UsToolsBadCharSQL(this.txtOName.Text.Trim()); //职务名称
            searchEntity.sWNature = UsToolsBadCharSQL(this.drpWNature.SelectedItem.Value); //岗位性质
            searchEntity.sWSalary = UsToolsBadCharSQL(this.drpWSalary.SelectedItem.Value); //薪资待遇
            searchEntity.sIWelfare = UsToolsBadCharSQL(this.drpIWelfare.SelectedItem.Value); //福利待遇
            searchEntity.sWPlace = UsToolsBadCharSQL(this.txtWPlace.Text.Trim()); //工作地点
            searchEntity.sWState = UsToolsBadCharSQL(this.drpWState.SelectedItem.Value); //招聘状态

            // For the teacher role, sCreateBy narrows the list to offers that user created; other
            // roles get no creator filter.
            if (LoginUserInfo.sRoleID == Sys.cRole_Teacher) //教师，显示自已的名下
            {
                searchEntity.sCreateBy = LoginUserInfo.sUserID;
            }

            // The paging state goes into GetList by ref; on return it carries the record count,
            // the page's DataTable and the SQL that was run.
            PaginationPage pagination = new PaginationPage();
            pagination.iPageIndex = Pager.CurrentPageIndex;
            pagination.iPageSize = Pager.PageSize;
            base.SkySortInit(ref pagination); //调用基类的统一过程对字段进行排序读取
            var Result = objService.GetList(searchEntity, ref pagination);
            // A non-zero result leaves the repeater and pager as they were.
            if (Result == 0)
            {
                Pager.RecordCount = pagination.iRecordCount;
                rptInfo.DataSource = pagination.dt;
                rptInfo.DataBind();
                // Kept in ViewState so later postbacks can read the SQL of the last search.
                this.ViewState["_SearchSQL"] = pagination.sSQL;
            }
        }
        #endregion - BindRepeater 列表数据绑定 -


        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            // When UsIsMoveFirstPage returns true, this handler only resets the pager to page 1
            // and does not call BindRepeater itself.
            if (base.UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        
        #region - 添加，编辑，删除，导出（根据实际情况增加或减少按钮） -

        protected void SkyLnkBAMD_Click(object sender, System.EventArgs e)
        {
            LinkButton lnkObj = (LinkButton)sender;
            // One handler serves the four link buttons and picks a branch by the lower-cased
            // control ID, so renaming a button's ID changes which branch runs.
            string SendID = lnkObj.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;
            switch (SendID)
            {
                case "lnkbadd":
                    if (this.pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }

                    break;
                // Edit does nothing in this handler.
                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    // Deletes the checked rows and then rebinds, as UsDeleteList below shows.
                    this.UsDeleteList();
                    //如果还有其它关联数据，可以考虑用触发器实现。
                    break;
                case "lnkbexcel":
                    // Exports using the paired title and value lists set in Page_Load.
                    this.UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }
        }
        #endregion - 添加，编辑，删除，导出（根据实际情况增加或减少按钮） -

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            // Rebinds from the current filter controls, so a page change keeps the active search.
            BindRepeater();
        }

        #region - UsDeleteList 列表批删除 -

        /// <summary>
        /// 列表批删除
        /// </summary>
        protected void UsDeleteList()
        {
            this.UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        /// <summary>
        /// 列表批删除
        /// </summary>
        /// <param name="sTName">操作表名</param>
        /// <param name="sLogInfo">操作对象描述</param>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The base delete receives the repeater; the rebind that follows removes deleted rows
            // and refreshes the record count.
            base.UsDeleteList(FuncID.招聘信息, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
        #endregion - UsDeleteList 列表批删除 -
    }
}
