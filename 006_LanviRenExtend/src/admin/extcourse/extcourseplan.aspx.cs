/*
 * Lists the courses of one training plan, named by the sSkyPID query value, in a repeater. It
 * offers a course-code search, a term filter, and links to add, import, delete and export to
 * Excel. Page_Load fills pDefault with the add URL, export columns, table name and log text, which
 * the base-class delete and export helpers read. BindRepeater filters through planService.GetList
 * and keeps the generated SQL in ViewState. All link buttons share one handler, which picks the
 * action by the clicked control's ID.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Us.BLL.Extend.extcourse;
using Us.Entity.Extend;
using Us.FrameWork;


namespace LanviRen.Extend.admin.extcourse
{
    public class extcourseplan : BasePageV5
    {

        TB_ExtCoursePlanService planService;

        /// <summary>
        /// Filter entity for GetList; its class name also names the table that delete works on.
        /// </summary>
        TB_ExtCoursePlan plan;


        public string sSkyPName;
        public string sSkyPID;

        protected HtmlForm Form1;
        protected TextBox txtSkyPID;
        protected TextBox txtCourseID;
        protected DropDownList drpSkyTID;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkImport;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        public extcourseplan()
        {
            planService = new TB_ExtCoursePlanService();

            plan = new TB_ExtCoursePlan();
            sSkyPName = "";
            sSkyPID = "";

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            sSkyPName = Request.Params["sSkyPName"] ?? "";
            sSkyPID = Request.Params["sSkyPID"] ?? "";
            pDefault.sSize = "内容";
            pDefault.sTInfo = sSkyPName + "培养计划管理";
            // Add and edit both go to the same manager page, carrying the plan ID.
            pDefault.sAddUrl = "extcourseplanmanager.aspx?SkyPID=" + sSkyPID;
            //文件导出选项配置
            pDefault.sExcelTitle = "文号,文号,排号,别名,教学计划编码,课程类型,课程类型名称,课程类别,课程类别名称,课程编码,课程名称,课程性质,课程性质名称,理论,实践,总学时,总周数,学期周数,采用自动排课,人数控制,人数上限,开课属性,开课属性名称,上学期可开,下学期可开,上学期必修,下学期必修,最低入学级别,适用的教学班,课程免修形式,开课学院,学校要求开课学期,分班依据,总结性考核要求,课程要求代码,课程要求名称,培养计划,学科,层次,课程说明";
            pDefault.sExcelValue = "I1,sNo,sShowID,sAlias,sKid,sCourseType,sCourseTypeName,sCourseBasic,sCourseBasicName,sCourseID,sCourseName,sCourseMust,sCourseMustName,iTeachHour,iTestHour,iCourseHours,iCourseWeekLen,iSchWeekLen,sAutoGetTime,sTestNumType,iTestNumMax,sCourseFlag,sCourseFlagName,sTermFlag1,sTermFlag2,sTermFlag11,sTermFlag22,sUserClassType,sTeachClass,sEscType,sExcepCollege,sTerm,sClassType,sSkyExamType,sRelationCode,sRelationCodeName,sSkyPID,sFirstMajorID,sDegree,sMemo";
            // Taken from the entity type, so deletions target TB_ExtCoursePlan.
            pDefault.sTName = plan.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

            sSkyPName = Request.Params["sSkyPName"] ?? "";
            if (!Page.IsPostBack)
            {
                // Plan ID and name are encoded as quoted JavaScript literals, so quotes in them
                // can't break the onclick call.
                LnkImport.Attributes.Add("onclick","pop("+HttpUtility.JavaScriptStringEncode(sSkyPID, true)+","+HttpUtility.JavaScriptStringEncode(sSkyPName, true)+")");
                UsShowDefaultInfo();
                LnkBAdd.Text = "添加培养计划课程信息";
                string skyp = sSkyPID;
                // The plan filter is seeded from the query only once; later searches use the box,
                // which the user may have edited.
                txtSkyPID.Text = skyp;
                BindRepeater();
            }

        }


        
        protected override void  BindRepeater()
        {
                        plan.sSkyPID = UsToolsBadCharSQL(txtSkyPID.Text.Trim());
            plan.sCourseID = UsToolsBadCharSQL(txtCourseID.Text.Trim());
            plan.sSkyTID = UsToolsBadCharSQL(drpSkyTID.SelectedItem.Value.ToString());

                        PaginationPage page = new PaginationPage();

            // The page size is large enough that the list in effect shows on one page.
            Pager.PageSize = 100000;
            page.iPageIndex = Pager.CurrentPageIndex;
            page.iPageSize = Pager.PageSize;
            SkySortInit(ref page);

            int iResult = planService.GetList(plan, ref page);
            // Zero means success. On any other result the repeater keeps its previous data.
            if (iResult == 0)
            {
                Pager.RecordCount = page.iRecordCount;
                rptInfo.DataSource = page.dt;
                rptInfo.DataBind();
                ViewState["sql"] = page.sSQL; //此句一定要加上;
            }
        }


        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When this returns true, only the page index is reset here and BindRepeater is not
            // called from this handler.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton SkyLB = (LinkButton)sender;
            string strID = SkyLB.ID.ToLower();
            int idx = Pager.CurrentPageIndex;//过程中不能丢失
            switch (strID)
            {
                case "lnkbadd":
                    // sAddUrl is set on every load, so this redirects, and Response.Redirect ends
                    // the request.
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    else
                    {
                        return;
                    }
                    break;
                // Import needs no server work; its client-side pop call is attached in Page_Load.
                case "lnkbimport":
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    // The export uses the parallel title and field lists set in Page_Load.
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;

            }
        }

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The list is rebound after deleting so the removed rows disappear.
            base.UsDeleteList(FuncID.删除, sTName, sLogInfo, rptInfo, true);
            BindRepeater();
        }
    }
}
