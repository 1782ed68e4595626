/*
 * Shows a summary report of score records as a paged list or a chart, with filters, Excel export
 * and deletion. Page_Load fills the shared pDefault settings on every request; on the first
 * request it also sets up the filter controls and binds. BindRepeater is the single path that
 * builds the query model from the filters, calls GetListSum, and refreshes the repeater, pager,
 * chart and grouped rows. The search, pager, link-button and delete handlers all finish by calling
 * it again.
 */
using System;
using Us.FrameWork;
using System.Data;
using System.Web.UI.WebControls;

namespace LanviRen.admin.analysis
{
    /// <summary>
    /// 成绩表(统计)
    /// </summary>
    public partial class scorebaksumlist : UserBasePage
    {
        private Us.BLL.analysis.TB_Score_BakService bll = new Us.BLL.analysis.TB_Score_BakService();
        private Us.Entity.TB_Score_Bak model = new Us.Entity.TB_Score_Bak();
        public string sUserStyle = "none";
        public bool bIsAdministrator = false;

        protected void Page_Load(object sender, EventArgs e)
        {
            // These pDefault values are reset on every request, so the class-view changes made
            // during Excel export last for that request only.
            pDefault.sTInfo = "统计报表";
            pDefault.sAddUrl = "../analysis/ScoreBakSumEdit.aspx";
            pDefault.sTName = model.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
            pDefault.sExcelTitle = "兴趣大类,姓名,工号,学生科目,性别,身份证号,联系电话,民族,创建日期,成绩日期,备注";
            pDefault.sExcelValue = "sLTypeName,sNameUserName,sUserID,sLName,sNameSex,sCard,sTEL,sNameNation,dCDate,dDateID,sRemark";

            // This is computed on every request, before any click handler runs, so BindRepeater
            // sees the right value on postbacks too.
            bIsAdministrator = UserIsAdministrator();
            //---分页---
            pDefault.sSize = "12";
            if (!Page.IsPostBack)
            {
                if (!bIsAdministrator)
                {
                    // A non-administrator is pinned to their own user ID unless the sSoftCxcjOther
                    // setting is "true".
                    if (AppConfig.sSoftCxcjOther != "true")
                    {
                        txtUserID.Text = LoginUserInfo.sUserID;
                    }
                    UsToolsDropDownListInit(drpLType, "-1");
                }
                else
                {
                    // An administrator can preselect the type through the drpLTypeValue request
                    // parameter, which defaults to "-1".
                    string sValue = Request.Params["drpLTypeValue"] ?? "-1";
                    UsToolsDropDownListInit(drpLType, sValue);
                }
                UsShowDefaultInfo();
                UsToolsInitDate(drpDateID, true);
                BindRepeater();
            }
        }

        protected override void BindRepeater()//加载列表项
        {
            //---填充参数M层值---
            model.sUserID = txtUserID.Text.Trim();
            // This re-applies the pin on every bind, so editing the text box cannot widen a
            // non-administrator's query.
            if (!bIsAdministrator && AppConfig.sSoftCxcjOther != "true")
            {
                model.sUserID = LoginUserInfo.sUserID;
            }
            model.sDeptID = txtDeptID.Text.Trim();
            model.sLType = drpLType.SelectedItem.Value.ToString();
            model.sDateID = drpDateID.SelectedItem.Value.ToString();

            // "-1" is the class view. It runs after the pin above, so the class view drops the
            // user filter for everyone.
            if (model.sLType == "-1")
            {
                model.sUserID = "";
            }

            // sUserStyle is "none" in the class view and empty otherwise.
            if (model.sLType == "-1")
            {
                sUserStyle = "none";
            }
            else
            {
                sUserStyle = "";
            }

            //---分页 Parameter---
            Us.FrameWork.PaginationPage fmPage = new Us.FrameWork.PaginationPage();
            fmPage.iPageIndex = Pager.CurrentPageIndex;
            fmPage.iPageSize = Pager.PageSize;
            SkySortInit(ref fmPage);

            // The list, pager, chart and grouped rows are only updated when the result is 0; any
            // other result leaves the previous display in place.
            int iResult = bll.GetListSum(model, ref fmPage);
            if (iResult == 0)
            {
                //---更新Pager.RecordCount---
                Pager.RecordCount = fmPage.iRecordCount;

                //---数据绑定Repeater---
                rptInfo.DataSource = fmPage.dt;
                rptInfo.DataBind();

                // The query text is kept in view state under the ExcelSQL key, so it survives
                // postbacks.
                ViewState[EnumManage.cViewState.ExcelSQL.ToString()] = fmPage.sSQL;

                //---统计图表---
                if (UsChart1.Visible)
                {
                    // The chart is drawn from the same page of rows that was bound to the
                    // repeater.
                    UsShowChart(fmPage.dt);
                }

                //---合并分组行---
                UsGroupRowsRepeater(rptInfo, "GroupColumns");
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)//查询
        {
            // When the search should restart from page one, only the page index is reset and no
            // bind happens here; otherwise the list is rebound directly.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)//增加、删除、导出、列表、图表
        {
            LinkButton sBtn = (LinkButton)sender;
            string sID = sBtn.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;  //获取当前页码

            switch (sID)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    return;
                case "lnkbdelete":
                    UsDeleteList();
                    return;
                case "lnkbexcel":
                    // In the class view the export swaps to class-level columns, such as subject
                    // count and average score.
                    if (drpLType.SelectedItem.Value == "-1")//班级
                    {
                        pDefault.sTInfo = "统计报表(班级)";
                        pDefault.sExcelTitle = "兴趣大类,班级,年级,科目编码,科目总数,平均分数,优分总数,优分比例,幅度(平均分)";
                        pDefault.sExcelValue = "sLTypeName,sUserName,sGradeName,sLID,iCountNo,fCountSum,iYouScorce,fYouNum,fValue";
                    }
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    return;
                case "lnkblist":
                    // Visibility is set before binding, because BindRepeater draws the chart only
                    // when UsChart1 is visible.
                    rptInfo.Visible = true;
                    UsChart1.Visible = false;
                    BindRepeater();
                    return;
                case "lnkbreport":
                    rptInfo.Visible = false;
                    UsChart1.Visible = true;
                    BindRepeater();
                    return;
                default:
                    return;
            }
        }

        protected void Pager_PageChanged(object sender, EventArgs e)//AspNetPager控件
        {
            BindRepeater();
        }

        /// <summary>
        /// 删除条目方法--UsDeleteList()
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        /// <summary>
        /// 删除条目方法--UsDeleteList(string sTName, string sLogInfo)
        /// </summary>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The list is rebound after deleting so the removed rows disappear.
            base.UsDeleteList(Us.FrameWork.FuncID.SoftAnalysis_Cut, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }

        /// <summary>
        /// 图表展示
        /// </summary>
        private void UsShowChart(DataTable dt)
        {
            Us.FrameWork.UsChartSet UsCSet = new Us.FrameWork.UsChartSet();
            UsCSet.dt = dt;
            UsCSet.sTitle = "";
            // The chart plots iYouScorce, or iCountNo in the class view, grouped by subject name
            // and code.
            UsCSet.sConfigCName = "iYouScorce";
            if (drpLType.SelectedItem.Value.ToString() == "-1")//班级
            {
                UsCSet.sConfigCName = "iCountNo";
            }
            UsCSet.sConfigGroupName = "sLName";
            UsCSet.sConfigGroupEN = "sLID";
            UsChart1.UsCharts(UsCSet);
        }
    }
}
