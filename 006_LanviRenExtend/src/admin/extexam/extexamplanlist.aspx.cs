/*
 * Lists exam plans in a paged repeater filtered by plan name, paper number, plan type and plan
 * mode, with add, delete and Excel export actions. Page_Load sets the pDefault settings on every
 * request. On the first request it calls SkyIsGoFunction for the online exam module before the
 * first bind. BindRepeater builds the filter entity from the search controls on each call, and
 * search, paging and delete all go through it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.BLL.Extend.extexam;
using Us.Entity.Extend;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.Entity;

namespace LanviRen.Extend.admin.extexam
{
    public partial class extexamplanlist : BasePageV5
    {
        TB_ExtExamPlanService p_Service = new TB_ExtExamPlanService();
        TB_ExtExamPlan p_Entity = new TB_ExtExamPlan();
        protected void Page_Load(object sender, EventArgs e) //Page_Load
        {
            pDefault.sSize = "--";
            pDefault.sTInfo = "考试计划";
            pDefault.sAddUrl = "extexamplanmanager.aspx";
            pDefault.sExcelTitle = "考试计划" + "|" + "考试编号"
                                + "|" + "考试计划名称"
                                + "|" + "考试类型"
                                + "|" + "考试方式"
                                + "|" + "考试时间"
                                + "|" + "开始时间"
                                + "|" + "考试时长"
                                + "|" + "合格标准"
                                + "|" + "考试试卷规则"
                                + "|" + "单选";
            // The leading '|' gives an empty first segment in the place of the title 考试计划, so from
            // the second segment on, sEPID lines up with 考试编号, sEppName with 考试计划名称 and so on.
            pDefault.sExcelValue = "|" + "sEPID"
                                + "|" + "sEppName"
                                + "|" + "sEppTypeName"
                                + "|" + "sEppModeName"
                                + "|" + "siEppTime"
                                + "|" + "sEppInitDate"
                                + "|" + "sEppLength"
                                + "|" + "sEppPassStandard"
                                + "|" + "sEppRule";
            pDefault.sTName = p_Entity.GetType().Name;
            // Editing uses the same manager page as adding.
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                // This check runs only on the first request, before anything is bound.
                SkyIsGoFunction(SkyRegisterModel.在线考试系统12);
                UsShowDefaultInfo();
                BindRepeater();

            }
        }
        protected override void BindRepeater()
        {
            p_Entity.sEppName = UsToolsBadCharSQL(txtEppName.Text.Trim());
            p_Entity.sEPID = UsToolsBadCharSQL(txtEPID.Text.Trim());
            // Both drop-downs need a selected item, since SelectedItem is null on an empty list.
            p_Entity.sEppType = drpEppType.SelectedItem.Value.ToString();
            p_Entity.sEppMode = drpEppMode.SelectedItem.Value.ToString();

            PaginationPage p_PagerPage = new PaginationPage();
            p_PagerPage.iPageIndex = Pager.CurrentPageIndex;
            p_PagerPage.iPageSize = Pager.PageSize;
            // Called before GetList so the sort settings it places on the pager object are part of
            // the query.
            SkySortInit(ref p_PagerPage);
            int fResult = p_Service.GetList(p_Entity, ref p_PagerPage);
            // On any result other than 0, the pager, the repeater and the stored SQL keep their
            // earlier values.
            if (fResult == 0)
            {
                Pager.RecordCount = p_PagerPage.iRecordCount;
                rptInfo.DataSource = p_PagerPage.dt;
                rptInfo.DataBind();
                ViewState["sExcelSQL"] = p_PagerPage.sSQL;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e) //搜索
        {
            // A true result only resets the page index to 1; no bind is made in this branch.
            if (UsIsMoveFirstPage()) //页码问题处理
            {
                Pager.CurrentPageIndex = 1;
            }
            else //默认执行
            {
                BindRepeater();
            }
        }


        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton l_LnkBAMD = (LinkButton)sender;
            // The switch keys on the sender's ID in lower case, so LnkBDelete maps to lnkbdelete.
            string sArg = l_LnkBAMD.ID.ToLower();
            int iCurPage = Pager.CurrentPageIndex;
            switch (sArg)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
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
        protected void Pager_PageChanged(object sender, EventArgs e) //翻页
        {
            BindRepeater();
        }
        #region 删除方法
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The delete uses the delete grant and the repeater's rows, and the list is then
            // rebound so the removed rows leave the page.
            base.UsDeleteList(FuncGrant.FD_Delete, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
        #endregion
    }
}
