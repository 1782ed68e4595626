/*
 * Builds a course front page. It reads CourseID and redirects when the ID is empty or equals the
 * configured front-page course ID. Otherwise it loads the course, hands it to the header and
 * footer controls, and fills entity with navigation items. Each item carries ready-made HTML in
 * sNInfo. The navigation IDs come from the course's comma-separated sCourseNavID, or from a fixed
 * list when that is empty. Navigation rows and article rows for all IDs are fetched in two
 * queries, and the rows for each ID are picked from those tables in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extjpcourse;
using Us.Entity.Extend;
using Us.FrameWork;
using System.Data;

namespace LanviRen.Extend.vip.jpc.m01
{
    public class index : jpcuserpage
    {
        private TB_ExtJPCourseService courseService = new TB_ExtJPCourseService();
        public TB_ExtJPCourse entityCourse = new TB_ExtJPCourse();
        public List<TB_ExtJPCourseNavigation> entity = new List<TB_ExtJPCourseNavigation>();
        public string sCourseID = "";
        protected musertop musertop1;
        protected muserfoot muserfoot1;
        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs on every request, postbacks included, before the first-load work.
            pDefault.sTInfo = "";
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
            }
        }


        /// <summary>
        /// 加载数据（LoadData）
        /// 作用：页面加载的时候，初始化几个页面属性
        /// 时间：2014-12-09 14:12:88
        /// </summary>
        protected void UsLoadDefault()
        {
            sCourseID = Request.Params["CourseID"] ?? "";
            sCourseID = UsToolsBadCharSQL(sCourseID);
            //判断CourseID编码
            if (sCourseID == "")
            {
                // Response.Redirect(string) ends the response by default, so the branches below do
                // not run for this request.
                Response.Redirect("index-000.html");
            }
            //首页课程编码跳转到首页
            else if (sCourseID == System.Configuration.ConfigurationManager.AppSettings["_sFrontPageCourseID"] + "")
            {
                Response.Redirect("m01-index.html");
            }
            else
            {
                //开始查询课程数据
                entityCourse.sCourseID = sCourseID;
                // The returned entity replaces the one used as the query. Its sCourseNavID drives
                // the navigation list below.
                entityCourse = courseService.GetEntityByEntitySQL(entityCourse);
                //头部和脚部输出数据

                musertop1.JPCourse = entityCourse;
                muserfoot1.JPCourse = entityCourse;
                // The header and footer must receive the course before this call, which only fills
                // entity.
                UsLoadDefaultNavAtitcle(entityCourse.sCourseNavID);

            }

        }

        /// <summary>
        /// 输出首页导航内容
        /// </summary>
        protected void UsLoadDefaultNavAtitcle(string sCourseNavID)
        {
            //测试导航ID
            string sNavIDs = "NAV000008,NAV000P";
            //如果Nav不为空的话
            if (!string.IsNullOrEmpty(sCourseNavID))
            {
                sNavIDs = sCourseNavID;
            }
            // Quotes are doubled first, so any quote inside an ID stays inside its SQL literal.
            // Then each comma becomes ',' and the whole string is wrapped in quotes. For example,
            // "NAV000008,NAV000P" becomes "'NAV000008','NAV000P'" for the IN clauses.
            sNavIDs = sNavIDs.Replace("'", "''");
            //把（英文，）替换成（`,`）
            sNavIDs = sNavIDs.Replace(",", "','");
            sNavIDs = "'" + sNavIDs + "'";

            //查询栏目标题
            sSQL = "select * from V_TB_ExtJPCourseNavigation where sNID in(" + sNavIDs + ") ";
            DataTable dtNav = new DataTable();
            DataTable dtArt = new DataTable();
            courseService.dbTools.ExecuteSQL(sSQL, ref dtNav);

            //查询栏目文章列表
            sSQL = "select * from view_TB_ExtJPArticleTitleList where sNID in(" + sNavIDs + ") ";
            courseService.dbTools.ExecuteSQL(sSQL, ref dtArt);

            //测试课程名称
            DataTable dt = new DataTable();
            // dt holds only the current course's name and ID. It is used only by the "快速导航" block
            // below.
            sSQL = "select sCourseName,sCourseID from V_TB_ExtJPCourse where sCourseID='" + (sCourseID ?? "").Replace("'", "''") + "'";
            courseService.dbTools.ExecuteSQL(sSQL, ref dt);

            // Removing every quote turns the list back into plain IDs for splitting. Any quote
            // that was inside an ID is removed as well.
            sNavIDs = sNavIDs.Replace("'", "");
            string[] sNavID = sNavIDs.Split(",".ToCharArray());

            // Items are added in the order of the ID list, not the query order. An ID with no row
            // in dtNav adds nothing.
            for (int i = 0; i < sNavID.Length; i++)
            {
                TB_ExtJPCourseNavigation navEntity = new TB_ExtJPCourseNavigation();
                DataRow[] dr = dtNav.Select("sNID='" + sNavID[i] + "'");

                if (dr.Length > 0)
                {

                    navEntity = (TB_ExtJPCourseNavigation)EntityMapper.DataRowToEntity(dr[0], navEntity);

                    // A child navigation URL includes its parent ID; one whose parent is NAV000P
                    // does not. For example, sNID N2, parent P1, course C1 gives "nav-P1-N2-C1",
                    // while sNID N2 under NAV000P gives "nav-N2-C1".
                    if (navEntity.sParentID != "NAV000P")
                    {
                        navEntity.sNURL = "nav-" + navEntity.sParentID + "-" + navEntity.sNID + "-" + navEntity.sCourseID;
                    }
                    else
                    {
                        navEntity.sNURL = "nav-" + navEntity.sNID + "-" + navEntity.sCourseID;
                    }

                    DataRow[] drbtn = dtArt.Select("sNID='" + sNavID[i] + "'");
                    // With no articles, sNInfo stays empty, unless the navigation name is "快速导航".
                    // In that case it becomes a list of course links built from dt.
                    if (drbtn.Length == 0)
                    {
                        navEntity.sNInfo = "";

                        if (navEntity.sNName == "快速导航")
                        {
                            string aHeaderTmpt = "<li><a class=\"UsForegroundColor\" href=\"{0}\" title=\"{1}\">{2}</a></li>";
                            string aHeaderTmptStr = "";
                            string aHeaderTmptStr2 = "";
                            string aHeaderTmptStr3 = "";

                            int rhi = dt.Rows.Count;
                            for (int j = 0; j < rhi; j++)
                            {
                                DataRow row = dt.Rows[j];

                                string aHeaderTmptsCourseURL = "course-" + row["sCourseID"].ToString();
                                aHeaderTmptStr3 = row["sCourseName"].ToString();
                                // The link text goes through UsToolsStringLengthTitle with 15,
                                // while the title attribute keeps the full course name.
                                aHeaderTmptStr3 = UsToolsStringLengthTitle(aHeaderTmptStr3, 15);
                                aHeaderTmptStr2 = string.Format(aHeaderTmpt, aHeaderTmptsCourseURL, row["sCourseName"].ToString(), aHeaderTmptStr3);

                                aHeaderTmptStr += aHeaderTmptStr2;
                            }

                            navEntity.sNInfo = "<ul class=\"MenuNav\">";
                            navEntity.sNInfo += aHeaderTmptStr;
                            navEntity.sNInfo += "</ul>";
                        }
                    }
                    else if (drbtn.Length == 1)
                    {
                        navEntity.sNInfo = drbtn[0]["sATitle"].ToString();
                        string btnrl = "<a class=\"UsForegroundColor\" href=\"{0}\" title=\"{1}\">{1}</a>";
                        navEntity.sNInfo = string.Format(btnrl, navEntity.sNURL, navEntity.sNInfo);
                    }
                    else
                    {
                        string aHeaderTmpt = "<li><a class=\"UsForegroundColor\" href=\"{0}\" title=\"{1}\">{2}</a></li>";
                        string aHeaderTmptStr = "";
                        string aHeaderTmptStr2 = "";
                        string aHeaderTmptStr3 = "";
                        //首页文章默认10条
                        int rhi = 10;
                        if (drbtn.Length < rhi)
                        {
                            rhi = drbtn.Length;
                        }
                        for (int j = 0; j < rhi; j++)
                        {
                            DataRow rowbtn = drbtn[j];

                            string aHeaderTmptArticleURL = "course-" + navEntity.sParentID + "-" + navEntity.sNID + "-" + navEntity.sCourseID + "-" + rowbtn["sAID"].ToString() + ".htm";
                            // An article URL adds sAID to the navigation URL form. For example,
                            // parent P1, nav N2, course C1 and article A9 give "nav-P1-N2-C1-A9".
                            if (navEntity.sParentID != "NAV000P")
                            {
                                aHeaderTmptArticleURL = "nav-" + navEntity.sParentID + "-" + navEntity.sNID + "-" + navEntity.sCourseID + "-" + rowbtn["sAID"].ToString();
                            }
                            else
                            {
                                aHeaderTmptArticleURL = "nav-" + navEntity.sNID + "-" + navEntity.sCourseID + "-" + rowbtn["sAID"].ToString();
                            }

                            aHeaderTmptStr3 = rowbtn["sATitle"].ToString();
                            aHeaderTmptStr3 = UsToolsStringLengthTitle(aHeaderTmptStr3, 15);
                            aHeaderTmptStr2 = string.Format(aHeaderTmpt, aHeaderTmptArticleURL, rowbtn["sATitle"].ToString(), aHeaderTmptStr3);

                            aHeaderTmptStr += aHeaderTmptStr2;
                        }

                        navEntity.sNInfo = "<ul class=\"MenuNav\">";
                        navEntity.sNInfo += aHeaderTmptStr;
                        navEntity.sNInfo += "</ul>";
                    }
                    // Items are added only when a navigation row was found, so entity can hold
                    // fewer items than the ID list.
                    this.entity.Add(navEntity);
                }
            }
        }
    }
}
