/*
 * Lists the courses planned for one class and saves changes made in the list. The class is
 * identified by the pid, pname, cname and did request parameters. On the first request those
 * values are copied into text boxes, and BindRepeater loads every row through GetListClass and
 * merges repeated SkyTID cells. btnSubmit_Click (also reached through the lnksave link) sends the
 * whole repeater to SetClassCourse, shows the returned message and rebinds. Changing the term in
 * drpSkyTIDName also rebinds.
 */
using System;
using System.Web;
using Us.Entity.Extend;
using Us.BLL.Extend.extcourse;
using System.Web.UI.WebControls;
using Us.FrameWork;


using Wuqi.Webdiyer;
using Us.FrameWork.WebTools;
namespace LanviRen.Extend.admin.extcourse
{
    /// <summary>
    /// 数据操作:班级课程列表
    /// </summary>
    public partial class courseclasslist : BasePageV5
    {
		#region 变量定义和属性
        TB_ExtCoursePlanService coursePlanService = new TB_ExtCoursePlanService();
        TB_ExtCoursePlan coursePlan = new TB_ExtCoursePlan();
        /// <summary>
        /// Both fields are refilled from the pname and pid request parameters on every request.
        /// </summary>
        public string sSkyPName = "";
        public string sSkyPID = "";
        #endregion
        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            sSkyPName = Request.Params["pname"] ?? "";
            sSkyPID = Request.Params["pid"] ?? "";

            pDefault.sSize = "Large";
            pDefault.sTInfo = sSkyPName + "班级课程";
            // The add link carries pid through, so an empty pid gives courseclassedit.aspx?pid=.
            pDefault.sAddUrl = "courseclassedit.aspx?pid=" + sSkyPID;
            pDefault.sExcelTitle = "'批次','课程编号','课程名称','(开始-结束)','(已排-排课)','(劳时-排时)'";
            // Each of the six titles pairs by position with one expression. The last three join
            // two columns with ' / ', so a start and end date export as one cell reading start /
            // end.
            pDefault.sExcelValue = "SkyTID,CourseID,CourseName,  ( CourseStartDate +  ' / ' +  CourseEndDate )as  Course_Time, ( CourseDay  +  ' / ' + CourseModels ) as Course_Day,  ( CourseDaySD + ' / ' +CourseModelSD ) as Daya_Day ";
            pDefault.sTName = coursePlan.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
            sSkyPName = Request.Params["pname"] ?? "";
            if (!Page.IsPostBack)
            {
                //1.初始化数据年度
                this.SkyInitTermInfo(drpSkyTIDName);

                //1.1默认显示信息
                UsShowDefaultInfo();

                //班级课程
                string stCourseURL = sSkyPID;
                // The pid, cname and did values are copied into text boxes only on the first
                // request. The text boxes keep them across postbacks, where BindRepeater and
                // btnSubmit_Click read them back.
                this.txtSkyPID.Text = stCourseURL;
                this.txtSkyCID.Text = Request.Params["cname"] ?? "";
                this.txtSkyDID.Text = Request.Params["did"] ?? "";

                //1.2 绑定数据
                BindRepeater();
            }
        }
        #endregion
        #region BindRepeater() 绑定列表		
        protected override void BindRepeater()
        {
            //构建实体类
            coursePlan.sSkyPID = UsToolsBadCharSQL(this.txtSkyPID.Text.Trim());
            coursePlan.sCourseID = UsToolsBadCharSQL(txtCourseID.Text.Trim());
            coursePlan.sSkyTID = UsToolsBadCharSQL(drpSkyTID.SelectedItem.Value.ToString());
            // The term chosen in drpSkyTIDName is carried in sCreateBy and the class text in
            // sUpdateBy. Unlike the three fields above, neither goes through UsToolsBadCharSQL.
            coursePlan.sCreateBy = drpSkyTIDName.SelectedItem.Value.ToString();
            coursePlan.sUpdateBy = this.txtSkyCID.Text.Trim();

            //构建分页实体类
            PaginationPage pPage = new PaginationPage();
            //分页设置
            Pager.PageSize = 100000;
            // The page size has just been forced to 100000, so a single page covers up to that
            // many rows.
            pPage.iPageIndex = Pager.CurrentPageIndex;
            pPage.iPageSize = Pager.PageSize;

            //排序初始化
            SkySortInit(ref pPage);
            int iResult = coursePlanService.GetListClass(coursePlan, ref pPage);
            if (iResult == 0)
            {
                Pager.RecordCount = pPage.iRecordCount;
                rptInfo.DataSource = pPage.dt;
                rptInfo.DataBind();
                // pPage.sSQL is kept in view state. The SkyTID row grouping that follows must come
                // after DataBind, because the repeater items exist only then.
                ViewState["OrderBy"] = pPage.sSQL;
                //分组Rowspan
                SkyGroupRowsRepeater(this.rptInfo, "SkyTID");
            }
        }

        #endregion

        #region btnSearch_Click	// 按钮查询
        /// <summary>
        /// 按钮查询
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        #endregion

        #region SkyLnkBAMD_Click	// 按钮增删改等
        /// <summary>
        /// 按钮增删改等
        /// </summary>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnkB = (LinkButton)sender;
            string sLnkBID = lnkB.ID.ToLower();
            int iPage = Pager.CurrentPageIndex;
            // IDs are compared lower-cased. Unlike the other list pages, this one also handles
            // lnksave, and its export uses the fixed title and value strings set in Page_Load.
            switch (sLnkBID)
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
                case "lnksave":
                    // Null arguments are passed because btnSubmit_Click reads neither sender nor
                    // e.
                    this.btnSubmit_Click(null, null);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Pager_PageChanged	// 页面改变页号
        /// <summary>
        /// 页面改变页号
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        #endregion

        #region  删除列表
        // 删除列表
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Passes FuncID.无 and true to the base overload, then rebinds the list after the
            // delete.
            UsDeleteList(FuncID.无, sTName, sLogInfo, rptInfo, true);
            BindRepeater();
        }
        #endregion

        /// <summary>
        /// Builds a SkyClassCourse from the class, pid and did text boxes, the term in
        /// drpSkyTIDName, and the current user's ID and IP. SetClassCourse receives this entity
        /// together with the whole repeater, so the rows as edited on screen are what it gets. Its
        /// returned string is shown as a message, and the list is then rebound.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            TB_ExtCoursePlanService ts = new TB_ExtCoursePlanService();
            SkyClassCourse entity = new SkyClassCourse();
            entity.sSkyCID = this.txtSkyCID.Text.Trim();
            entity.sSkyTID = this.drpSkyTIDName.SelectedItem.Value;
            entity.sSkyPID = this.txtSkyPID.Text.Trim();
            entity.sSkyDID = this.txtSkyDID.Text.Trim();
            entity.sUserID = base.LoginUserInfo.sUserID;
            entity.sIP = base.UserToolsIP();
            string mes = ts.SetClassCourse(this.rptInfo, entity);
            UsToolMessage(mes);
            BindRepeater();
        }



        protected void drpSkyTIDName_SelectedIndexChanged(object sender, EventArgs e)
        {
          
            // Rebinding here reloads the rows for the newly picked term, which BindRepeater passes
            // in sCreateBy.
            BindRepeater();
        }
    }
}
