/*
 * Lists course-type records in a paged repeater, filtered by ID, name and type, with add, delete
 * and Excel export handled by the shared base page. Page_Load sets the pDefault settings on every
 * request but binds only on the first visit. After that, search, paging and delete each rebind
 * through BindRepeater. BindRepeater copies the three filters into the entity field, asks the
 * service for one sorted page, and binds the rows only when the call returns 0.
 */
using System;
using System.Web.UI.WebControls;

namespace LanviRen.Extend.admin.extexam
{
    /*
     * <id>7213</id>
     * <para>文件名称：extexamcoursetypelist.aspx.cs</para>
     * <para>功能说明：课程类型信息-信息列表(公共)</para>
     * <para>功能目录：文件/extend/admin/extexam/extexamcoursetypelist.aspx</para>
     * <para>生成日期：2018/12/21</para>
     */
    public class extexamcoursetypelist : BasePageV5
    {
        /// <summary>
        /// Service and filter entity exist per request. BindRepeater sets the entity's filter
        /// fields before each query.
        /// </summary>
        Us.BLL.Extend.extexam.TB_ExtExamCourseTypeService SkyBTB_ExtExamCourseType = new Us.BLL.Extend.extexam.TB_ExtExamCourseTypeService();
        Us.Entity.Extend.TB_ExtExamCourseType SkyETB_ExtExamCourseType = new Us.Entity.Extend.TB_ExtExamCourseType();

        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.TextBox txtCTID;
        protected global::System.Web.UI.WebControls.TextBox txtCTName;
        protected global::System.Web.UI.WebControls.DropDownList drpCTType;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton LnkBAdd;
        protected global::System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected global::System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;

        /// <summary>
        /// 页面载入
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">事件参数</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "extexamcoursetype_Default";
            // Reassigned on every request because delete and export read these pDefault values
            // during postbacks.
            pDefault.sTInfo = "课程类型信息";
            pDefault.sAddUrl = "extexamcoursetypemanager.aspx";
            // Ten titles match ten property names by position, from 分类ID with sCTID through 最后修改时间
            // with dUpdateDate. Keep both lists the same length and in the same order.
            pDefault.sExcelTitle = "序号,分类ID,分类名称,分类类型,分类描述/备注,排序ID,创建人,创建时间,最后修改人,最后修改时间";
            pDefault.sExcelValue = "SkyIndex,sCTID,sCTName,sCTType,sCTInfo,iShowID,sCreator,dCreateDate,sUpDater,dUpdateDate";
            pDefault.sTName = SkyETB_ExtExamCourseType.GetType().Name;
            // Adding and editing share one manager page.
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                // No request value presets a filter here, so the first bind shows all records
                // allowed by the default filters.
                base.UsShowDefaultInfo();
                BindRepeater();
            }
        }
        /// <summary>
        /// 绑定显示信息
        /// </summary>
        protected override void BindRepeater()
        {
            //赋值
            SkyETB_ExtExamCourseType.sCTID = base.UsToolsBadCharSQL(txtCTID.Text.Trim());
            // Text filters pass through UsToolsBadCharSQL before reaching the entity, while the
            // type comes straight from the drop-down value.
            SkyETB_ExtExamCourseType.sCTName = base.UsToolsBadCharSQL(txtCTName.Text.Trim());
            // SelectedItem is null for an empty list, so drpCTType needs at least one item.
            SkyETB_ExtExamCourseType.sCTType = drpCTType.SelectedItem.Value.ToString();
            Us.FrameWork.PaginationPage SkyPPage = new Us.FrameWork.PaginationPage();
            SkyPPage.iPageIndex = Pager.CurrentPageIndex;
            SkyPPage.iPageSize = Pager.PageSize;
            //排序
            base.SkySortInit(ref SkyPPage);
            // GetList fills SkyPPage by reference with the count, the rows and the SQL it used. A
            // return of 0 is success.
            int iFlag = SkyBTB_ExtExamCourseType.GetList(SkyETB_ExtExamCourseType, ref SkyPPage);
            // When the call fails, the repeater and the stored SQL are left as they were.
            if (iFlag == 0)
            {
                Pager.RecordCount = SkyPPage.iRecordCount;
                rptInfo.DataSource = SkyPPage.dt;
                rptInfo.DataBind();
                //ViewStat记录Sql语句
                ViewState["SkySql"] = SkyPPage.sSQL;
            }
        }
        /// <summary>
        ///   查询按钮单击事件
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">事件参数</param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            //第一页的时候,点击搜索的时，刷新
            if (base.UsIsMoveFirstPage())
            {
                // Only the pager index changes in this branch, and no bind happens here.
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }

        /// <summary>
        ///   公共按钮单击事件
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">事件参数</param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnkBtn = (LinkButton)sender;
            // The lowercased ID picks the action, so all four link buttons can share this handler.
            string sLnkBtnId = lnkBtn.ID.ToLower();
            int CurrentPageIndex = Pager.CurrentPageIndex;
            switch (sLnkBtnId)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        // The redirect goes to the manager page with no id, which opens a blank
                        // add form.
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
                default:
                    break;

            }
        }

        /// <summary>
        /// 页面跳转事件
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">事件参数</param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            // BindRepeater reads Pager.CurrentPageIndex and the current filter boxes, so the new
            // page is fetched with the same search.
            BindRepeater();
        }
        /// <summary>
        /// 删除选中的信息
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        /// <summary>
        /// 删除选中的信息
        /// </summary>
        /// <param name="sTName">表名</param>
        /// <param name="sLogInfo">日志信息</param>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            base.UsDeleteList(Us.FrameWork.FuncID.None, sTName, sLogInfo, rptInfo);
            // Rebinding after the delete refreshes the rows and the record count with the same
            // filters.
            BindRepeater();
        }

    }
}
