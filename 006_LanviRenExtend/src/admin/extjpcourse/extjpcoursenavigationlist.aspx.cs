/*
 * Shows a paged, filterable list of course navigation entries, with add, delete and Excel export.
 * Page_Load sets the pDefault values on every request because the search, paging and link handlers
 * read them on postback. The first load fills the course filter and binds the list. BindRepeater
 * does the refresh; page changes and deletes call it, and so does a search that does not reset to
 * page 1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.Entity;
using Us.FrameWork;

using Us.Entity.Extend;
using Us.BLL.Extend.extjpcourse;

namespace LanviRen.Extend.admin.extjpcourse
{
    public partial class extjpcoursenavigationlist : BasePageV5
    {
        TB_ExtJPCourseNavigationService mybll = new TB_ExtJPCourseNavigationService();
        TB_ExtJPCourseNavigation myentity = new TB_ExtJPCourseNavigation(); 
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "12";
            pDefault.sTInfo = "导航栏目";
            pDefault.sAddUrl = "extjpcoursenavigationmanager.aspx";

            // Excel titles and field names pair by position: 12 labels and 12 fields, with the
            // title string ending in a comma.
            pDefault.sExcelTitle = "课导航ID,父ID,课程ID,导航标题,英文导航标题,显示,位置,类型,显示类型,URL,备注,排序,";
            pDefault.sExcelValue = "sNID,sParentID,sCourseID,sNName,sNENName,sIsShow,sNPosition,sNavType,sNTarget,sNURL,itype,iOrder";

            // The table name used for deletes comes from the entity's type name.
            pDefault.sTName = myentity.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsToolsInitExtJPCourse(drpCourseID, true);
                BindRepeater();
            }
        }

        #region 刷新数据
        protected override void BindRepeater()
        {
            // Text filters pass through UsToolsBadCharSQL; the dropdown filters are copied as
            // selected.
            myentity.sNID = UsToolsBadCharSQL(txtNID.Text.Trim());
            myentity.sNName = UsToolsBadCharSQL(txtNName.Text.Trim());
            myentity.sNENName = UsToolsBadCharSQL(txtNENName.Text.Trim());
            myentity.sIsShow = drpIsShow.SelectedItem.Value.ToString();
            myentity.sNPosition = drpNPosition.SelectedItem.Value.ToString();
            myentity.sNavType = drpNavType.SelectedItem.Value.ToString();
            myentity.sCourseID = drpCourseID.SelectedItem.Value.ToString();
            // The page request takes its index and size from the pager. SkySortInit adds the sort
            // before GetList fills the record count, the table and the SQL.
            PaginationPage page = new PaginationPage();
            page.iPageIndex = Pager.CurrentPageIndex;
            page.iPageSize = Pager.PageSize;
            base.SkySortInit(ref page);
            int iReturn = mybll.GetList(myentity, ref page);
            // Only a 0 result updates the pager and rebinds the repeater; with any other value the
            // repeater is not rebound.
            if (iReturn == 0)
            {
                Pager.RecordCount = page.iRecordCount;
                rptInfo.DataSource = page.dt;
                rptInfo.DataBind();
                ViewState["sSQL"] = page.sSQL;
            }
        }
        #endregion

        #region 查询
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, the pager is only reset to page 1 here. Otherwise
            // the list is rebound right away with the current filters.
            if (base.UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        #endregion
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton SkyA = (LinkButton)sender;
            // The sender's ID is lowercased, so LnkBAdd matches "lnkbadd". An ID with no case,
            // such as LnkBEdit, does nothing.
            string SkyID = SkyA.ID.ToLower();
            switch (SkyID)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }
        }
        /// <summary>
        /// 换页按键触发事件
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">事件接收器</param>
        protected void Pager_PageChanged(object sender, System.EventArgs e)
        {
            BindRepeater();
        }
        #region 通用删除
        /// <summary>
        /// 删除
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        /// <summary>
        /// 删除
        /// </summary>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The repeater is passed to the base delete, and the list is rebound afterwards so
            // deleted rows drop out.
            base.UsDeleteList(FuncID.Null, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
        #endregion
    }
}
