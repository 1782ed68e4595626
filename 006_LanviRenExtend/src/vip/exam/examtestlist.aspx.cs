/*
 * Lists the logged-in user's exam score records, ten per page, in a repeater, and provides a
 * helper the repeater template can call for each row. On first load BindRepeater reads Page and
 * status from the request. It filters the service query by state and by the current user, and
 * binds only when the service returns 0. UserToolsExamIsFinish turns a row into a retake link, an
 * analysis link or a remaining-time label, depending on iType.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extexam;

namespace LanviRen.Extend.vip.exam
{
    public partial class examtestlist : BasePageV5
    {
        Us.BLL.Extend.extexam.TB_ExtExamScoreService bll = new Us.BLL.Extend.extexam.TB_ExtExamScoreService();
        Us.Entity.Extend.TB_ExtExamScore model = new Us.Entity.Extend.TB_ExtExamScore();
            /// <summary>
            /// 当前页
            /// </summary>
            public string sPage = "1";

            /// <summary>
            /// 总页数
            /// </summary>
            public string sPageAll = "1";

        /// <summary>
        /// Holds the cleaned status filter from the request, which BindRepeater sets.
        /// </summary>
        public string status = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                this.BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            sPage = Request.Params["Page"] == null ? "1" : Request.Params["Page"];
            status = Request.Params["status"] == null ? "" : Request.Params["status"];
            sPage = UsToolsMath_IsInt(sPage);
            //过滤危险字符
            status = UsToolsBadCharSQL(status);
            model.sEppState = status;
            model.sEppUserID = this.LoginUserInfoRoleIDUserID();
            Us.FrameWork.PaginationPage pager = new Us.FrameWork.PaginationPage();
            pager.iPageIndex = Convert.ToInt32(sPage);
            pager.iPageSize = 10;
            pager.sKeyID = "iID";
            // The pager is passed by ref, and on a 0 result its dt and iRecordCount carry the page
            // of rows and the total count.
            int iResult = bll.GetList(model, ref pager);

            if (iResult == 0)
            {
                this.rptInfo.DataSource = pager.dt;
                // sPageAll receives the total record count, not a page count.
                sPageAll = pager.iRecordCount.ToString();
                this.rptInfo.DataBind();
            }
        }
        public string UserToolsExamIsFinish(System.Data.DataRowView dr, int iType)
        {
            string sInfo = "";
            //执行状态
            string sState = this.UsToolsIsDBNull(dr["sState"]);
            //总题目数
            string sTeatCount = this.UsToolsIsDBNull(dr["sTeatCount"]);
            //总得分
            string sScoreAll = this.UsToolsIsDBNull(dr["sScoreAll"]);
            //考试信息ID
            string sExamInfoID = this.UsToolsIsDBNull(dr["sExamInfoID"]);

            // For iType 1, a row with sState "1" links back to examtest.aspx to answer again and
            // shows the question count; any other state gets a plain start label.
            if (iType == 1)
            {
                if (sState == "1")
                {
                    sInfo = "<a href=\"examtest.aspx?ExamInfoID={2}&&answerQuestion=again\">{0}</a>";
                    sInfo = string.Format(sInfo, sTeatCount, sScoreAll, sExamInfoID);
                }
                else
                {
                    sInfo = "<a class='start' style='width:60px'>开考</a>";
                }
            }
            // For iType 2, both branches produce a link to the analysis page that carries the exam
            // ID and shows the total score.
            if (iType == 2)
            {
                if (sState == "1")
                {
                    sInfo = "<a href=\"examtestanalyze.aspx?ExamInfoID={0}\">{1}</a>";
                    sInfo = string.Format(sInfo, sExamInfoID, sScoreAll);
                }
                else
                {
                    sInfo = "<a href=\"examtestanalyze.aspx?ExamInfoID={2}\">{1}</a>";
                    sInfo = string.Format(sInfo, sTeatCount, sScoreAll, sExamInfoID);
                }
            }

            if (iType == 3)
            {
                string dataExamTimeLimit = this.UsToolsIsDBNull(dr["sETLimit"]);
                //考试时间
                string dtDate = this.UsToolsIsDBNull(dr["sNextTime"]);

                if (string.IsNullOrEmpty(dataExamTimeLimit))
                    dataExamTimeLimit = "0";
                if (string.IsNullOrEmpty(dtDate))
                    dtDate = "0";
                int iValue = 0;
                try
                {
                    // Remaining seconds are the limit in minutes times 60, minus sNextTime; for
                    // example, a limit of 30 and sNextTime of 1500 give 1800 − 1500 = 300, shown
                    // as "5分钟". If a value fails to parse, iValue stays 0.
                    iValue = Convert.ToInt32(dataExamTimeLimit) * 60 - Convert.ToInt32(dtDate);
                }
                catch (Exception ex)
                {

                }
                // Any result under 60, including zero and negative values, is shown in seconds.
                if (iValue < 60)
                {
                    sInfo = iValue.ToString() + "秒";
                }
                else
                {
                    sInfo = (iValue / 60).ToString() + "分钟";
                }
            }
            // Any iType other than 1, 2 or 3 returns an empty string.
            return sInfo ?? "";
        }
    }
}
