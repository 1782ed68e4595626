/*
 * Grades and stores one submitted exam attempt as a JSON endpoint. Page_Load disables caching and
 * hands off to GetAjax. If the referer check passes, GetAjax parses the objective (EXScore) and
 * subjective (EXInfo) answer lists, deletes earlier item rows for those question IDs, then inserts
 * one graded row per answer. GetDataItemScore fills each row's standard answer, score and right
 * flag from the paper's type and question tables, which are loaded once per request. The attempt's
 * summary row is then reloaded, given totals from GetExamPaperScore, a pass flag and an end time,
 * and written back.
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
    public partial class examplansave : BasePageV5
    {

        Us.BLL.Extend.extexam.TB_ExtExamScoreItemService scoreItemService = new Us.BLL.Extend.extexam.TB_ExtExamScoreItemService();
        /// <summary>
        /// Shared by every answer in a request: each loop iteration overwrites sDID and
        /// sDUserAnswer on this same object, and the last state of it is what is serialized as the
        /// response.
        /// </summary>
        Us.Entity.Extend.TB_ExtExamScoreItem scoreItemEntity = new Us.Entity.Extend.TB_ExtExamScoreItem();

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Buffer = true;
            // An absolute expiry an hour in the past, together with Expires 0 and no-cache, keeps
            // browsers and proxies from replaying an earlier grading result.
            Response.ExpiresAbsolute = DateTime.Now - new TimeSpan(1, 0, 0);
            Response.Expires = 0;
            Response.CacheControl = "no-cache";
            Response.ContentType = "application/json";

            GetAjax();
        }


        /// <summary>
        /// 页面提交的AJAX
        /// </summary>
        protected void GetAjax()
        {

            string sFunction = "";
            sFunction = Request.Params["function"] ?? "";
            // All grading and saving happen only when the referer check passes; otherwise the
            // untouched item entity is serialized and returned.
            if (JsHTTP_REFERERSrc() == true)
            {
                #region 业务逻辑

                string ESID = Request.Params["ESID"] ?? "";
                string EESID = Request.Params["EESID"] ?? "";
                string EPID = Request.Params["EPID"] ?? "";
                string EXInfo = Request.Params["EXInfo"] ?? "";
                string EXScore = Request.Params["EXScore"] ?? "";

                // The ESID request value doubles as the paper ID: it is stored as sEPID and used
                // below to load the paper's type and question tables.
                scoreItemEntity.sEPID = ESID;
                scoreItemEntity.sEESID = EESID;
                scoreItemEntity.sEppID = EPID;

                string[] aData;

                Us.BLL.Extend.extexam.TB_ExtExamPaperService paperService = new Us.BLL.Extend.extexam.TB_ExtExamPaperService();
                //获取试卷题型表
                DataTable paperTypeDT = new DataTable();
                paperTypeDT = paperService.GetExamPaperTypeList(ESID);
                //试卷试题表
                DataTable paperDataDT = new DataTable();
                paperDataDT = paperService.GetExamPaperDataList(ESID);


                //客观题
                EXScore = EXScore.Trim(",".ToCharArray());
                // Leading and trailing commas are stripped so Split yields no empty first or last
                // entry; each entry is expected as ID:answer.
                EXInfo = EXInfo.Trim(",".ToCharArray());
                string sDIDALL = "";
                aData = EXScore.Split(",".ToCharArray());
                for (int i = 0; i < aData.Length; i++)
                {
                    string[] aScore = aData[i].Split(":".ToCharArray());
                    // Builds a quoted IN list: for IDs 3 and 7 the loops produce 3','7',' which
                    // the trim below reduces to 3','7, and the delete wraps it as ('3','7').
                    sDIDALL += aScore[0].Replace("'", "''") + "','";
                }
                aData = EXInfo.Split(",".ToCharArray());
                for (int i = 0; i < aData.Length; i++)
                {
                    string[] aScore = aData[i].Split(":".ToCharArray());
                    sDIDALL += aScore[0].Replace("'", "''") + "','";
                }
                // Trim takes its argument as a set of characters, so it removes any run of commas
                // and quotes at either end rather than one exact separator.
                sDIDALL = sDIDALL.Trim("','".ToCharArray());
                if (!string.IsNullOrEmpty(sDIDALL))
                {
                    sDIDALL = sDIDALL.Replace("','", "','");
                        // Deleting this attempt's existing rows for these question IDs before
                        // inserting makes a resubmission replace the earlier answers instead of
                        // adding a second row per question.
                        sSQL = @"delete from TB_ExtExamScoreItem where sEESID='" + EESID.Replace("'", "''") + @"' and sDID in ('" + sDIDALL + @"')";
                        scoreItemService.dbTools.ExecuteSQL(sSQL);
                   
                }




                //先保存客观题
                if (!string.IsNullOrEmpty(EXScore))
                {
                    aData = EXScore.Split(",".ToCharArray());
                    for (int i = 0; i < aData.Length; i++)
                    {
                        // An entry with no colon leaves aScore with one element, so reading
                        // aScore[1] throws IndexOutOfRangeException.
                        string[] aScore = aData[i].Split(":".ToCharArray());
                        // Removes the question ID from the answer text wherever it appears: for
                        // the entry 12:12B the ID is 12 and the stored answer is B.
                        aScore[1] = aScore[1].Replace(aScore[0], "");
                        scoreItemEntity.sDID = aScore[0];
                        scoreItemEntity.sDUserAnswer = aScore[1];

                        //查询分值
                        GetDataItemScore(paperTypeDT, paperDataDT, ref scoreItemEntity);
                        // GetDataItemScore must run first because it sets the score, standard
                        // answer and right flag that AddByEntity stores.
                        scoreItemService.AddByEntity(scoreItemEntity);
                    }
                }

                //主观题
                if (!string.IsNullOrEmpty(EXInfo))
                {
                    aData = EXInfo.Split(",".ToCharArray());
                    for (int i = 0; i < aData.Length; i++)
                    {
                        string[] aScore = aData[i].Split(":".ToCharArray());
                        scoreItemEntity.sDID = aScore[0];
                        // Subjective answers are stored exactly as sent, with no ID stripping;
                        // unless their paper type is 1, 2 or 4, GetDataItemScore leaves them with
                        // score 0 and an empty right flag.
                        scoreItemEntity.sDUserAnswer = aScore[1];

                        //查询分值
                        GetDataItemScore(paperTypeDT, paperDataDT, ref scoreItemEntity);
                        scoreItemService.AddByEntity(scoreItemEntity);
                    }
                }
               


                Us.BLL.Extend.extexam.TB_ExtExamScoreService scoreService = new Us.BLL.Extend.extexam.TB_ExtExamScoreService();
                Us.Entity.Extend.TB_ExtExamScore scoreEntity = new Us.Entity.Extend.TB_ExtExamScore();
                scoreEntity.sEESID = EESID;
                // Reloads the attempt row by sEESID so the update keeps its other fields, such as
                // the pass mark and total question count used below.
                scoreEntity = scoreService.GetEntityByEntitySQL(scoreEntity);

                string sExamLimitTime = Request.Params["ExamLimitTime"] ?? "";
                scoreEntity.sEpplimitTime = sExamLimitTime;

                DataTable runDT = new DataTable();
                runDT = paperService.GetExamPaperScore(EESID);
                string sScore = "";
                string sYesCount = "";
                string sNoCount = "";
                string sAYesCount = "";

                // Totals come from GetExamPaperScore for this attempt, called after the inserts
                // above; Rows[0] throws if the query returns no row.
                DataRow runDR = runDT.Rows[0];
                sScore = runDR["sEPScore"].ToString();
                sYesCount = runDR["sEPTErrorPass"].ToString();
                sNoCount = runDR["sEPTErrorNoPass"].ToString();
                sAYesCount = runDR["sEPTSelf"].ToString();

                scoreEntity.sEppEndDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                scoreEntity.sEppState = "1";
                // Drops trailing decimal zeros: 85.50 becomes 85.5 and 85.00 becomes 85, while .0
                // trims to empty and is turned into 0 below.
                if (sScore.Contains("."))
                {
                    sScore = sScore.TrimEnd(new char[] { '0' }).TrimEnd(new char[] { '.' });
                }
                if (sScore == "")
                {
                    sScore = "0";
                }
                scoreEntity.sEPScore = sScore;
                scoreEntity.sEPAutoScore = sScore;

                // Float comparison, so a score equal to the pass mark passes: a score of 60
                // against a mark of 60 sets the flag to 1.
                if (Convert.ToSingle(scoreEntity.sEPOKScore) <= Convert.ToSingle(scoreEntity.sEPScore))
                {
                    scoreEntity.sEPISOK = "1";
                }
                else
                {
                    scoreEntity.sEPISOK = "0";
                }


                scoreEntity.sEETCountYes = sYesCount;
                scoreEntity.sEETCountNo = sNoCount;
                scoreEntity.sEETCountAYes = sAYesCount;
                // Derived as total count minus sAYesCount: with sEETCount 20 and sAYesCount 15
                // this stores 5.
                scoreEntity.sEETCountANo = (Convert.ToInt32(scoreEntity.sEETCount) - Convert.ToInt32(sAYesCount)).ToString();

                if (sFunction == "examlansaveno")
                {
                    // For examlansaveno the attempt is saved with state 0 and score 0, while
                    // sEPAutoScore, the pass flag and the counts keep the values computed above.
                    scoreEntity.sEppState = "0";
                    scoreEntity.sEPScore = "0";
                }

                scoreService.UpdateByEntity(scoreEntity);

                // The reply is the last saved item entity, not the updated attempt summary.
                string sJSON = LitJson.JsonMapper.ToJson(scoreItemEntity);
                WriteInfo(sJSON);
                #endregion


            }
            else
            {
                string sError = LitJson.JsonMapper.ToJson(scoreItemEntity);
                WriteInfo(sError);
            }

        }
        /// <summary>
        /// 查询分值
        /// </summary>
        /// <param name="dtPaperType"></param>
        /// <param name="dtPaperData"></param>
        /// <param name="entity"></param>
        public void GetDataItemScore(DataTable dtPaperType, DataTable dtPaperData, ref Us.Entity.Extend.TB_ExtExamScoreItem entity)
        {
            // Cleared first, so a question missing from the paper data gets an empty right flag
            // while its standard answer and score are left as they were.
            entity.sEESIsRight = "";
            string sDType = "";
            string sTID = "";//题型ID
            string sDAnswer = "";//标准答案
            string sScore = "0";//题型分值
            DataRow[] dataRows;
            // Finds the question row by sDID; its sDTID links to the type table, whose sEPTScore
            // is the score given for each correct question of that type.
            dataRows = dtPaperData.Select("sDID='" + entity.sDID + "'");
            if (dataRows.Length != 0)
            {
                sTID = dataRows[0]["sDTID"].ToString();
                sDType = dataRows[0]["sEDType"].ToString();
                sDAnswer = dataRows[0]["sDAnswer"].ToString();
                entity.sDAnswer = sDAnswer;
                // Defaults to 0 so wrong answers, and types not graded below, store zero.
                entity.sEPScore = "0";//先把默认给这个
                //分值
                dataRows = dtPaperType.Select("sEPTID='" + sTID + "'");
                if (dataRows.Length != 0)
                {
                    // If the type row is missing, sScore stays 0, so even a correct answer earns
                    // nothing.
                    sScore = dataRows[0]["sEPTScore"].ToString();
                }

                //单选择题 多选题
                if (sDType == "1" || sDType == "2")
                {
                    // Exact, case-sensitive string match: for a standard answer AC, a submitted CA
                    // scores 0.
                    if (entity.sDAnswer == entity.sDUserAnswer)
                    {
                        entity.sEPScore = sScore;
                        entity.sEESIsRight = "1";
                    }
                    else
                    {
                        entity.sEESIsRight = "0";
                    }
                }
                //判断题
                if (sDType == "4")
                {
                    if (entity.sDAnswer == entity.sDUserAnswer)
                    {
                        entity.sEPScore = sScore;
                        entity.sEESIsRight = "1";
                    }
                    else
                    {
                        // True/false grading matches the choice types, but it also resets the
                        // score to 0 explicitly on a wrong answer.
                        entity.sEPScore = "0";
                        entity.sEESIsRight = "0";
                    }
                }

            }
        }
    }
}
