/*
 * Renders a read-only view of one exam paper for a plan and a score record. On the first request
 * it reads the plan, paper and score IDs from the query string, then loads the paper, the score
 * record and the paper's question types. From these it fills three public HTML strings: a
 * navigation list of question types, the question bodies grouped into one collapsible panel per
 * type, and an answer card of numbered links. UsLoadDefault runs the whole build. For each
 * question it calls UsToolsExamItemData for the body and AppendAnswerCard for the card, passing
 * the same running number so both stay in step. AnswerCardHtml grows across those calls, and
 * UsLoadDefault closes it after the last question.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Us.FrameWork.WebTools;
using LanviRen;
using Us.BLL;
using Us.BLL.Extend;
using Us.BLL.Extend.extexam;
using Us.Entity;
using Us.Entity.Extend;

namespace LanviRen.Extend.vip.exam
{
    public class examplanselectdoshow : BasePageV5
    {
        /// <summary>
        /// Service behind every paper lookup here: the paper entity, its rows, its question types
        /// and its per-user question data.
        /// </summary>
        TB_ExtExamPaperService serv = new TB_ExtExamPaperService();
        /// <summary>
        /// 试卷实体
        /// </summary>
        public TB_ExtExamPaper entity = new TB_ExtExamPaper();
        /// <summary>
        /// 成绩表
        /// </summary>
        public TB_ExtExamScore entityScore = new TB_ExtExamScore();
        /// <summary>
        /// 试卷列表
        /// </summary>
        public DataTable PaperRows = new DataTable();
        /// <summary>
        /// 导航栏
        /// </summary>
        public string NavHtml = "";
        /// <summary>
        /// 题目显示内容
        /// </summary>
        public string sBodyHTML = "";
        /// <summary>
        /// 答题卡
        /// </summary>
        public string AnswerCardHtml = "";
        /// <summary>
        /// 试卷ID
        /// </summary>
        public string sEPID = "";
        /// <summary>
        /// 考试计划ID
        /// </summary>
        public string PlanId = "";
        /// <summary>
        /// 考试计划记录ID
        /// </summary>
        public string sEESID = "";
        /// <summary>
        /// 总题数
        /// </summary>
        public string sEPCount = "1";
        /// <summary>
        /// Set to the plan ID read from the "Id" parameter in UsLoadDefault.
        /// </summary>
        public string epGuid = "";
        /// <summary>
        /// Number of question-type rows as a string; stays "0" until UsLoadDefault runs.
        /// </summary>
        public string sDatiNumber = "0";
        /// <summary>
        /// 考试计划ID
        /// </summary>
        public string sPlanID = "";
        /// <summary>
        /// 试卷关联ID
        /// </summary>
        public string sPaperID = string.Empty;

        protected examusertop examusertop;
        protected examuserfoot examuserfoot;
        #region Method

        /// <summary>
        /// Builds the page only on the initial request; on a postback the public HTML fields keep
        /// their empty defaults.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "考试管理";
            if (!Page.IsPostBack)
            {
                //禁止缓存
                Response.Buffer = true;
                // An expiry one hour in the past, together with no-cache, makes the browser fetch
                // the view again rather than reuse a stored copy.
                Response.ExpiresAbsolute = DateTime.Now - new TimeSpan(1, 0, 0);
                Response.Expires = 0;
                Response.CacheControl = "no-cache";

                //加载显示文字
                base.UsShowDefaultInfo();

                UsLoadDefault();
            }
        }

        /// <summary>
        /// Query parameters: "Id" is the plan, "sPaperID" the paper and "sESIDd" the score record;
        /// a missing one becomes an empty string.
        /// </summary>
        protected void UsLoadDefault()
        {
            //获取ID值
            sPlanID = Request["Id"] ?? "";
            sPaperID = Request["sPaperID"] ?? "";
            #region 修改
            epGuid = sPlanID;
            string sESIDd = Request.Params["sESIDd"] ?? "";
            if (sPlanID != null)
            {
                entity.sEPID = sPaperID;
                // Looks the paper up by its sEPID, then copies its fields onto the matching page
                // controls through EntityToForm.
                entity = serv.GetEntityByEntitySQL(entity);
                EntityToForm(Page, entity);
                ViewState["sExtExamPaperId"] = sPlanID;

                //考试计划ID;
                PlanId = sPlanID;
                PaperRows = serv.GetListByPaperID(sPaperID);
                // Needs at least one row, because Rows[0] on an empty table throws.
                sEPID = PaperRows.Rows[0]["sEPID"].ToString();

                TB_ExtExamScoreService scoreServ = new TB_ExtExamScoreService();
                entityScore.sEESID = sESIDd;
                entityScore = scoreServ.GetEntityByEntitySQL(entityScore);
                //计算考试时间
                TimeSpan ti = Convert.ToDateTime(entityScore.sEppEndDate) - Convert.ToDateTime(entityScore.sEppStartDate);
                // Exam length in whole minutes, kept in sIsDel; 09:00 to 10:30 gives 90, and the
                // int cast truncates 89.9 to 89.
                entityScore.sIsDel = ((int)ti.TotalMinutes).ToString();
                //得到该试卷的题型信息
                DataTable dtEPType = new DataTable();
                dtEPType = serv.GetExamPaperTypeList(sEPID);
                sDatiNumber = dtEPType.Rows.Count.ToString();
                // The template uses only {1}, the type ID that becomes the "#panel" anchor, and
                // {2}, the type name.
                string SBodyFormat = @"<li><a href=""#panel{1}"" class=""accordion"" data-toggle=""collapse"" data-parent=""#panelgroup1""><span>{2}</span></a>" + UsToolsNewline;
                string sNav = "";
                string tmp = "";
                DataTable dtData = new DataTable();
                string sType = "";
                int index = 1;
                for (int i = 0; i < dtEPType.Rows.Count; i++)
                {
                    DataRow drEPData = dtEPType.Rows[i];
                    if (i == 0)
                    {
                        sType = @"class=""in""";
                    }
                    else
                    {
                        sType = @"";
                    }
                    sNav = string.Format(SBodyFormat, sType, drEPData["sEPTID"].ToString(), drEPData["sCodeTableName"].ToString());
                    NavHtml += sNav;
                }
                // All nav items end up inside one outer li with class "on".
                NavHtml = @"<li class=""on"">" + NavHtml + @"</li>";
                //得到每题型的所有题

                dtData = new DataTable();
                // One query returns every question of the paper for this score record and the
                // current user; the loop below splits them by type.
                dtData = serv.GetExamPaperDataList(sEPID, sESIDd, LoginUserInfoRoleIDUserID());

                sBodyHTML = "";
                sType = "";

                // {0} is the type ID, so the panel id matches the nav anchor; {1} is " in" only
                // for the first type, leaving that panel open.
                SBodyFormat = @"<div id=""panel{0}"" class=""collapse{1}"">" + UsToolsNewline;
                string tmpEnd = @"</div></li>";
                index = 1;
                for (int i = 0; i < dtEPType.Rows.Count; i++)
                {
                    DataRow drEPData = dtEPType.Rows[i];
                    // Closes the previous type's panel before this one opens; the last panel is
                    // closed after the loop.
                    if (i > 0)
                    {
                        sType = sType + "</div>" + UsToolsNewline;
                    }

                    // Header with two score inputs: the per-question input's id and name carry the
                    // type ID, while the per-blank input is always "mfen_0".
                    string typeHead = @"<h6 class=""t-6d5e5e"">" + drEPData["sCodeTableName"].ToString() + @"(每题<input type=""text"" value=""0点击修改"" id=""zongfen_" + drEPData["sEPTID"].ToString() + @""" name=""zongfen_" + drEPData["sEPTID"].ToString() + @""" onblur=""setScore(this)"" placeholder=""分值"" class=""input_fs"" />分,每空<input type=""text"" value=""0点击修改"" class=""input_fs"" name=""mfen_0"" id=""mfen_0"" onblur=""setKScore(this)"" placeholder=""分值"" />分)" + "</h6>";
                    tmp = string.Format(SBodyFormat, drEPData["sEPTID"].ToString(), i == 0 ? " in" : "") + typeHead;
                    sType += tmp;
                    sBodyHTML += sType;

                    sType = "";

                    //每题型的所有题
                    string tt = drEPData["sEPTID"].ToString();
                    // Picks this type's questions out of dtData, in the order the table holds
                    // them.
                    DataRow[] drRoot = dtData.Select("sEPTID='" + tt + "'");
                    tmpEnd = "";
                    for (int j = 0; j < drRoot.Length; j++)
                    {
                        // index is not reset per type, so numbering runs across the whole paper:
                        // three questions in the first type and two in the second are numbered 1
                        // to 5.
                        tmp = UsToolsExamItemData(drRoot[j], index);
                        AppendAnswerCard(drRoot[j], index);
                        index += 1;
                        tmpEnd += tmp;
                    }
                    sBodyHTML += tmpEnd;
                }
                // Closes the last panel, and only when at least one type opened a panel.
                if (dtEPType.Rows.Count > 0)
                {
                    sBodyHTML += "</div>" + UsToolsNewline;
                }
                // index ends one past the last number; five questions leave it at 6, so sEPCount
                // becomes "5".
                sEPCount = (index - 1).ToString();
                int iTotal = index - 1;
                // Appends the closing ul for the card row AppendAnswerCard opened last, except
                // when the total is exactly 1.
                if (iTotal != 1)
                {
                    if (((iTotal - 1) % 5) == 0)
                    {//按每5题换行的bug,所以这里加一就行
                        AnswerCardHtml += @"</ul>";
                    }
                    else
                    {
                        AnswerCardHtml += @"</ul>";
                    }
                }
            }
            else
            {
                Response.End();
            }
            #endregion
        }
        /// <summary>
        /// 公用工具方法
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="iNumber"></param>
        /// <returns></returns>
        public string UsToolsExamItemData(DataRow dr, int iNumber)
        {
            //返回前台显示
            string sResult = "";

            // Builds one question's HTML from a row of GetExamPaperDataList, numbered iNumber; the
            // row must carry every column read below.
            string sCodeTableNumber = dr["sCodeTableNumber"].ToString();
            string sExamItemTitle = dr["sExamItemTitle"].ToString();

            string sAsk = "";
            string sAnswer = "";
            string sScore = dr[TB_ExtExamPaperEntity.T.sScore].ToString();
            string sFormat = "";

            //选项
            string sCheckAnswer = dr["sCheckAnswer"].ToString();
            string sIsScoreAll = "";
            string sParentID = "";

            string sTypeName = "";
            string sExamScore = "";
            string sIDEP = "";
            int iC = 0;
            sParentID = dr["sParentID"].ToString();
            sTypeName = dr["sTypeName"].ToString();
            sIDEP = dr[TB_ExtExamPaperEntity.T.sEPID].ToString();
            sExamScore = dr[TB_ExtExamPaperEntity.T.sScore].ToString();
            sIsScoreAll = dr["sIsScoreAll"].ToString();
            // Turns the scoring code into the label written to data-IsScoreAll: "0" gives not
            // judged, "1" gives right or wrong, and any other value, empty included, gives
            // all-correct-only scoring.
            if (sIsScoreAll == "0")
            {
                sIsScoreAll = "未判断";
            }
            else if (sIsScoreAll == "1")
            {
                sIsScoreAll = "正确与否";
            }
            else
            {
                sIsScoreAll = "全对才得分";
            }
            string sAbody = "";
            sAbody = @"<div class=""quection-panel-new""><p class=""font-color-1""><span class=""f-14"">第<i class=""questionTitle""></i>";

            string sAbodyBoy = "";
            // Format slots: {0} number, {1} type name plus number, {2} data-type, {3} title (shown
            // and in data-eid), {4} score text placed in the textarea, {7} check answer, {10} and
            // {11} iScore, {12} type name. The "*SAVE*" value is a literal marker.
            sAbodyBoy = @"<input type=""hidden"" value=""*SAVE*"" id=""d{0}_0"" data-sTypeName=""{12}"" data-eid=""{3}"" data-items=""{7}"" data-iTotle=""{11}"" data-iScore=""{10}"" data-answer=""{1}"" data-type=""{2}"" data-IsScoreAll=""" + sIsScoreAll + @""" data-etctype=""""  name=""d{0}_0"" data-iscorenull=""0"" />";
            sAbodyBoy += @"</span> <span class=""font-color-1"">&nbsp;&nbsp;{3}</span></p><br/><textarea class=""textareanew"" rows=""4"" wrap=""soft"" cols=""50"" name=""d{0}_1"" id=""d{0}_1"" onBlur=""return ToOselectA_B(this)"">{4}</textarea><br/><a href=""#"" class=""tj_dt_btn_new0503"">提交</a></div>";

            // Only type code "5" gets the per-answer hidden inputs and marks; every other type
            // gets just the textarea.
            if (sCodeTableNumber == "5")
            {
                // iScore must parse as an int, otherwise Convert.ToInt32 throws.
                int sEEDScore = Convert.ToInt32(dr[TB_ExtExamPaperEntity.T.iScore].ToString());
                sFormat = sAbody + sAbodyBoy;

                //构造题目
                sAsk = string.Format(sFormat, (iNumber).ToString(), dr["sCodeTableName"].ToString() + (iNumber).ToString(), dr["sCodeTableName"].ToString(), dr["sExamItemTitle"].ToString(), sExamScore, "", "0", sCheckAnswer, dr["sExamAsk"].ToString(), sIsScoreAll, dr[TB_ExtExamPaperEntity.T.iScore].ToString(), dr[TB_ExtExamPaperEntity.T.iScore].ToString(), sTypeName);

                //回答-写死的对错格式，正确对错只能是数字0与数字1
                string sExamAnswer = dr["sExamAnswer"].ToString();
                //答案
                string[] s = UsGetAsk(sExamAnswer);
                sExamAnswer = "";
                string sFormat1 = "";
                sFormat1 = @"<input type=""hidden"" value=""***"" id=""d{0}_{1}"" name=""d{2}_0"" data-answer=""{3}"" data-iscore=""0"" data-fq=""{4}"" data-hfq=""*hfq*"" data-iTotle=""{5}"" data-eid=""{7}"" data-iScore=""{6}"" />";
                string[] sExamAnswers;
                string[] sHFQExamAnswers;
                string[] sItemsData;
                sItemsData = dr["sAnswerItems"].ToString().Split(new char[] { ',' });

                //回分数
                sExamAnswers = UsGetAsk(dr["sExamAnswers"].ToString());

                // Each non-empty parsed entry adds one hidden input and mark; iC counts only those
                // entries and picks the position letter through UsToolsGetABCDE.
                for (int i = 0; i < s.Length; i++)
                {
                    if (s[i] == "") continue;
                    string sStudentAnswer = s[i];
                    // Strips the entry's prefix: two characters if it contains "M", otherwise one,
                    // so "1A" becomes "A".
                    if (sStudentAnswer.Contains("M"))
                    {
                        sStudentAnswer = sStudentAnswer.Substring(2, sStudentAnswer.Length - 2);
                    }
                    else
                    {
                        sStudentAnswer = sStudentAnswer.Substring(1, sStudentAnswer.Length - 1);
                    }


                    //是否正确
                    if (sExamAnswers.Length == s.Length)
                    {
                        sHFQExamAnswers = sExamAnswers[i].Split(new char[] { '_' });

                    }
                    else
                    {
                        sHFQExamAnswers = sExamAnswers[0].Split(new char[] { '_' });

                    }
                    //根据答案与答案分数求总分
                    string sBoy = UsToolsGetABCDE(iC);
                    // If the stripped answer equals this position's letter, the letter is wrapped
                    // in one pair of marker characters; if not, in a different pair.
                    if (sStudentAnswer == UsToolsGetABCDE(iC))
                    {
                        sBoy = "괇" + sBoy + "红";
                    }
                    else
                    {
                        sBoy = "俋" + sBoy + "青";
                    }
                    // The sort is ordinal, not numeric, so "3", "10" and "2" join into data-hfq as
                    // "10,2,3".
                    sHFQExamAnswers = UsGetAskAssort(sHFQExamAnswers);
                    ////构造答案

                    sAnswer = string.Format(sFormat1, dr["sCodeTableNumber"].ToString(), (iNumber) + UsToolsGetABCDE(iC), dr["sCodeTableNumber"].ToString(), dr["sExamItemTitle"].ToString() + "答案" + UsToolsGetABCDE(iC), HttpUtility.HtmlEncode(sStudentAnswer), iC, dr["iScore"].ToString(), sExamItemTitle).Replace("*SAVE*", "");
                    sAnswer = sAnswer.Replace("*hfq*", HttpUtility.HtmlEncode(string.Join(",", sHFQExamAnswers)));
                    // Insertion goes just before the closing textarea tag, which stays last, so
                    // inputs and marks pile up inside the textarea in entry order.
                    sAsk = sAsk.Replace("</textarea>", sAnswer + "<p style=\"display:inline;\">" + sBoy + "</p></textarea>");

                    iC += 1;

                }

                //显示对错按钮

                string sFormatSmall = @"<p style=""display:none;""><span class=""btn btn-normal""><em>我是对的</em></span></p>
                                    <p id='p{0}_0' style=""display:none;""><span class=""btn btn-normal""<em>我是错的</em></span></p>";

                // Appends two hidden right and wrong buttons; {0} puts the type code into the
                // second one's id.
                sResult = (sAsk + string.Format(sFormatSmall, dr["sCodeTableNumber"].ToString(), (iNumber).ToString()));
            }
            else
            {
                sFormat = sAbody + sAbodyBoy;

                //构造题目 此处的typename，其实是从界面判断传给保存数据的方法，如果要增加的话请增加一个判断条件
                sAsk = string.Format(sFormat, (iNumber).ToString(), dr["sCodeTableName"].ToString() + (iNumber).ToString(), sTypeName, dr["sExamItemTitle"].ToString(), sExamScore, "", "0", sCheckAnswer, dr["sExamAsk"].ToString(), sIsScoreAll, dr[TB_ExtExamPaperEntity.T.iScore].ToString(), dr[TB_ExtExamPaperEntity.T.iScore].ToString(), sTypeName);
                sResult = sAsk;
            }
            return sResult;
        }

        /// <summary>
        /// 答案分值项排序（data-hfq 按顺序列出）
        /// </summary>
        public string[] UsGetAskAssort(string[] sItems)
        {
            // Sorts a copy, so the caller's array keeps its order.
            string[] m_reStr = (string[])sItems.Clone();
            Array.Sort(m_reStr, StringComparer.Ordinal);
            return m_reStr;
        }

        /// <summary>
        /// 答题卡
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="iNumber"></param>
        public void AppendAnswerCard(DataRow dr, int iNumber)
        {
            // Maps sEEDType to a label and an answer type; "free_xuanze" and "1" are named cases,
            // and everything else falls to the third.
            string sExport_type = "";
            string sAnswerType = "";
            string sTYPE = dr["sEEDType"].ToString();
            if (sTYPE == "free_xuanze")
            {
                sExport_type = "选择题";
                sAnswerType = "free_xuanze";
            }
            else if (sTYPE == "1")
            {
                sExport_type = "填空题";
                sAnswerType = "tiankong";
            }
            else
            {
                sExport_type = "其他题目";
                sAnswerType = "";
            }
            //格式


            string sAbody = @"<li><a href=""#"" data-toggle=""modal"" onclick=""NavClick({0})"">第{4}题({7}分)</a></li>";
            string sExamItemTitle = dr["sExamItemTitle"].ToString();
            string tmpEnd = "";
            string tmp = "";

            // The link uses only {0} (the number passed to NavClick), {4} (the shown number) and
            // {7} (iScore); the other arguments have no slot.
            tmpEnd = string.Format(sAbody, iNumber.ToString(), sExamItemTitle, sExamItemTitle, sExamItemTitle, iNumber.ToString(), sAnswerType, sExport_type, dr[TB_ExtExamPaperEntity.T.iScore].ToString());

            // Question 1 resets AnswerCardHtml and opens the first row; numbers 6, 11, 16 and on
            // close the row and open a new one, since (6-1)%5 is 0, which gives five links per
            // row.
            if (iNumber == 1)
            {
                AnswerCardHtml = "<ul>";
            }
            else
            {
                if (((iNumber - 1) % 5) == 0)
                {//按每5题换行的bug,所以这里加一就行
                    tmp = @"</ul>" + UsToolsNewline + "<ul>";
                    AnswerCardHtml += tmp;
                }
            }
            AnswerCardHtml = AnswerCardHtml + tmpEnd + UsToolsNewline;
        }
        #endregion
    }
}
