/*
 * Prepares the exam start page for a paper, which may be taken under an exam plan. On first load,
 * Page_Load runs UsShowDefaultInfo and then UsLoadDefault. UsLoadDefault reads PlanID and PaperID
 * and checks the plan's single-attempt and date-window rules, writing any message into sError. It
 * then binds the paper entity to the form, loads the question list into itemTable and builds
 * sNavHTML, the strip of question-type tabs. sIsPwd carries the plan's password flag.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
namespace LanviRen.Extend.vip.exam
{
    public partial class examplanselect : BasePageV5
    {
        Us.BLL.Extend.extexam.TB_ExtExamPaperService examPaperService = new Us.BLL.Extend.extexam.TB_ExtExamPaperService();
        public Us.Entity.Extend.TB_ExtExamPaper entity = new Us.Entity.Extend.TB_ExtExamPaper();
        public DataTable itemTable = new DataTable();
        public string sPlanID = string.Empty;
        public string sPaperID = string.Empty;
        public string sNavHTML = "";
        public string sIsPwd = "0";
        public string sError = "";
        /// <summary>
        /// 题型导航的第一项（全部题型）
        /// </summary>
        string LeftIntab = @"<a href=""javascript:;"" id=""tab_all"" class=""all jp-current"" onclick=""QuestionNav(this)""><span class=""key"">全部</span></a>";
        protected examusertop examusertop;
        protected examuserfoot examuserfoot;

        protected override void OnPreInit(EventArgs e)
        {
            // Set before base.OnPreInit so the cookie redirect check is already off when the base
            // handler runs.
            isCheckCookiesGoURL = false;//检测cookies
            base.OnPreInit(e);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "test";
            //页面第一次初始化时候加载
            if (!Page.IsPostBack)
            {
                // Data loads only on the first request; on postbacks the plan ID is kept in
                // ViewState instead.
                UsShowDefaultInfo();//加载校验信息
                UsLoadDefault();//初始化信息
            }
        }

        /// <summary>
        /// 初始化信息
        /// </summary>
        protected void UsLoadDefault()
        {
            sPlanID = Request["PlanID"] ?? "";
            sPaperID = Request["PaperID"] ?? "";

            if (sPaperID != null)
            {

                // Plan checks run only when a PlanID is given; a paper opened without one skips
                // the attempt and date rules.
                if (!string.IsNullOrEmpty(sPlanID))
                {
                    Us.BLL.Extend.extexam.TB_ExtExamPlanService planService = new Us.BLL.Extend.extexam.TB_ExtExamPlanService();
                    Us.Entity.Extend.TB_ExtExamPlan planEntity = new Us.Entity.Extend.TB_ExtExamPlan();
                    planEntity.sEppID = sPlanID;
                    planEntity.sEppIsPwd = "0";
                    planEntity = planService.GetEntityByEntitySQL(planEntity);


                    // Keeps the plan's password flag, which was seeded as 0 before the lookup.
                    sIsPwd = planEntity.sEppIsPwd;
                    //检测是否重考检测
                    if (planEntity.sEppNumber == "1")
                    {
                        // When sEppNumber is 1, the newest record for this plan and user with
                        // sEState 1 is looked up; any result other than 0 sets a message linking
                        // to that earlier result.
                        sSQL = @"select top 1 sEPPID from TB_ExtExamScore with(nolock) where sEState=1 and sEppID='{0}' and sEppUserID='{1}' order by iID desc";
                        sSQL = string.Format(sSQL, sPlanID.Replace("'", "''"), LoginUserInfoRoleIDUserID());
                        string sEPPID = planService.dbTools.ExecuteSQLScalar(sSQL);
                        //存在数据
                        if (sEPPID != "0")
                        {
                            sError = "<div class=\"rowElem\" style=\"border:0px;padding-top:80px;font-size:16px;line-height:30px\">您参加的这个活动您已经考过一次了<br/>，对应的成绩单<a href=\"examtestlist.aspx?PaperID=" + sEPPID + "\">点此进入</a>，<br/>如果您是来参加测验的您只能进行一次考试哦</div>";
                        }
                    }

                    //检测时间是否在考试时间
                    if (planEntity.sEppDate == "0")
                    {
                        // With sEppDate 0 the plan has a window: the start day counts from
                        // 00:00:00 and the end day until 23:59:59, so both days are open in full.
                        // This message overwrites the retake message when both apply.
                        DateTime newTime = DateTime.Now;
                        if (Convert.ToDateTime(planEntity.sEppStartDate + " 00:00:00") > newTime || Convert.ToDateTime(planEntity.sEppEndDate + " 23:59:59") < newTime)
                        {
                            sError = "<div class=\"rowElem\" style=\"border:0px;padding-top:80px;font-size:16px;line-height:30px\">您目前是无法在<span class=\"timeInfo\">[STime]到[ETime]</span>这个时间段考试的，<br/>当前的时间点不在考试范围之类，<br/>请选择正确的考试时间点进行操作</div>";
                            sError = sError.Replace("[STime]", planEntity.sEppStartDate).Replace("[ETime]", planEntity.sEppEndDate);
                        }
                    }
                }


                //检测当前试卷
                entity.sEPID = sPaperID;
                // The paper is loaded and bound even when sError has been set.
                entity = examPaperService.GetEntityByEntitySQL(entity);
                EntityToForm(Page, entity);
                // Keeps the plan ID for postbacks, when UsLoadDefault does not run.
                ViewState["sPlanID"] = sPlanID;

                //查询试卷
                itemTable = examPaperService.GetListByPaperID(sPaperID);


                DataTable paperTypeDT = new DataTable();
                paperTypeDT = examPaperService.GetExamPaperTypeList(sPaperID);

                // {0} is the type ID, used in both the tab id and its class; {1} is the label.
                string vTemp = @"<a href=""javascript:;"" id=""tab_{0}"" class=""{0} jp-current"" onclick=""QuestionNav(this)""><span class=""key"">{1}</span></a>" + UsToolsNewline;
                string vA = "";//拼合读取的HTML
                string valTemp = "";

                for (int i = 0; i < paperTypeDT.Rows.Count; i++)
                {
                    DataRow row = paperTypeDT.Rows[i];
                    valTemp = row["sEPTScoreInfo"].ToString();
                    // Appends the type summary: with 10 questions at 2 points and DScore 20, the
                    // label ends in (共10题，每题2分，共20分).
                    string scoreTemp = @"(共" + row["sEPTCount"].ToString() + @"题，每题" + row["sEPTScore"].ToString() + @"分，共" + row["DScore"].ToString() + @"分)";
                    valTemp += scoreTemp;
                    vA = string.Format(vTemp, row["sTID"].ToString(), valTemp);
                    sNavHTML += vA;
                }
                // The all-types tab is placed before the per-type tabs.
                sNavHTML = LeftIntab + sNavHTML + UsToolsNewline;

            }
            else
            {
                Response.End();
            }
        }
    }
}
