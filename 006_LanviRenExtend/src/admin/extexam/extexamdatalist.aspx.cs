/*
 * Lists exam-material records in a paged repeater, filtered by ID, sSID, category, grade, state
 * and title, with add, delete and Excel export handled by the shared base page. A sSid request
 * value is carried through: it is appended to the add URL, and on the first visit it is placed in
 * txtSID, so the first bind already filters by it. On the first visit Page_Load also fills the
 * category drop-down, applies defaults and binds. Later, search, paging and delete rebind through
 * BindRepeater, which shows rows only when the service returns 0.
 */
using System;
using System.Web.UI.WebControls;

namespace LanviRen.Extend.admin.extexam
{
    /*
     * <id>8914</id>
     * <para>文件名称：extexamdatalist.aspx.cs</para>
     * <para>功能说明：考试资料-信息列表(公共)</para>
     * <para>功能目录：文件/extend/admin/extexam/extexamdatalist.aspx</para>
     * <para>生成日期：2018/12/17</para>
     */
    public class extexamdatalist : BasePageV5
    {
        /// <summary>
        /// Service and filter entity are recreated for each request, and BindRepeater overwrites
        /// every filter field before it queries.
        /// </summary>
        Us.BLL.Extend.extexam.TB_ExtExamDataService SkyBTB_ExtExamData = new Us.BLL.Extend.extexam.TB_ExtExamDataService();
        Us.Entity.Extend.TB_ExtExamData SkyETB_ExtExamData = new Us.Entity.Extend.TB_ExtExamData();

        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.TextBox txtDID;
        protected global::System.Web.UI.WebControls.TextBox txtSID;
        protected global::System.Web.UI.WebControls.DropDownList drpTID;
        protected global::System.Web.UI.WebControls.DropDownList drpDGrade;
        protected global::System.Web.UI.WebControls.DropDownList drpEnableState;
        protected global::System.Web.UI.WebControls.TextBox txtDTitle;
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
            pDefault.sSize = "extexamdata_Default";
            string sSid = "";
            // A missing sSid becomes "", which gives an add URL ending in "sSid=".
            sSid = Request.Params["sSid"] ?? "";

            pDefault.sTInfo = "考试资料";
            // Rebuilt from the current request each time, so the add button passes the same sSid
            // on to the manager page.
            pDefault.sAddUrl = "extexamdatamanager.aspx?sSid=" + sSid;
            pDefault.sExcelTitle = "序号,试卷名称,所属课程类型,分类,等级,开启时间段,限制次数,下载限制积分,缺考允许考试数,缺考考试限制时间,引用试卷,使用状态,排序ID,创建人,创建时间,最后修改人,最后修改时间";
            // Seventeen titles match seventeen property names by position, for example 试卷名称 with
            // sDTitle and 开启时间段 with uUpdateDate. Change both lists together.
            pDefault.sExcelValue = "SkyIndex,sDTitle,sSID,sTID,sDGrade,uUpdateDate,sDLimit,iDScore,iAbsent,iAbsentLimit,sQPoolId,sEnableState,iShowID,sCreator,dCreateDate,sUpDater,dUpdateDate";
            pDefault.sTName = SkyETB_ExtExamData.GetType().Name;
            // Unlike the add URL, the edit URL carries no sSid.
            pDefault.sEditUrl = "extexamdatamanager.aspx";
            if (!Page.IsPostBack)
            {
                sSid = Request.Params["sSid"] ?? "";
                // Prefilling the box makes BindRepeater's sSID filter apply from the first bind.
                // The user can still change it for later searches.
                txtSID.Text = sSid;
                // drpTID has to be filled before BindRepeater reads its SelectedItem, which would
                // be null on an empty list.
                UsToolsInitExtExamType(drpTID, true);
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
            SkyETB_ExtExamData.sDID = base.UsToolsBadCharSQL(txtDID.Text.Trim());
            // The typed filters pass through UsToolsBadCharSQL before they reach the entity.
            SkyETB_ExtExamData.sSID = base.UsToolsBadCharSQL(txtSID.Text.Trim());
            SkyETB_ExtExamData.sTID = drpTID.SelectedItem.Value.ToString();
            SkyETB_ExtExamData.sDGrade = drpDGrade.SelectedItem.Value.ToString();
            // Each of the three drop-downs must hold at least one item, or SelectedItem is null
            // here.
            SkyETB_ExtExamData.sEnableState = drpEnableState.SelectedItem.Value.ToString();
            SkyETB_ExtExamData.sDTitle = base.UsToolsBadCharSQL(txtDTitle.Text.Trim());
            Us.FrameWork.PaginationPage SkyPPage = new Us.FrameWork.PaginationPage();
            SkyPPage.iPageIndex = Pager.CurrentPageIndex;
            SkyPPage.iPageSize = Pager.PageSize;
            //排序
            base.SkySortInit(ref SkyPPage);
            // GetList fills SkyPPage by reference with the count, the rows and the SQL it used. A
            // return of 0 means success.
            int iFlag = SkyBTB_ExtExamData.GetList(SkyETB_ExtExamData, ref SkyPPage);
            // On failure the repeater, pager count and stored SQL stay unchanged.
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
                // Only the pager index moves here, and BindRepeater is not called in this branch.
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
            // The lowercased control ID selects the action for whichever link button raised the
            // event.
            string sLnkBtnId = lnkBtn.ID.ToLower();
            int CurrentPageIndex = Pager.CurrentPageIndex;
            switch (sLnkBtnId)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        // The redirect includes the sSid taken from this request.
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
            // Rebinding reads the pager's current index and the filter controls, so the new page
            // uses the same search.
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
            // Reloads the current page after the base delete so removed rows disappear and the
            // record count updates.
            BindRepeater();
        }

    }
}
