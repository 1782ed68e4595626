/*
 * Answers small AJAX requests from the exam sort admin pages. On the first (non-postback) request,
 * GetAjax checks the referrer with JsHTTP_REFERERSrc and picks a handler by the "ac" parameter.
 * The handlers save a sort value, return a participant count, or check an exam plan password, and
 * each writes a plain-text reply through WriteInfo. A failed referrer check replies with an empty
 * string. The password check also leaves the accepted password in Session["EPLANPWD"] for later
 * requests in the same session.
 */
using System;
using Us.BLL.Extend.extexam;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extexam
{
    public class extexamsorttreeajax : BasePageV5
    {
        public string TreeHTML = "";
        private TB_ExtExamSortService bll = new TB_ExtExamSortService();
        private TB_ExtExamSort modelProperty = new TB_ExtExamSort();

        protected void Page_Load(Object sender, System.EventArgs e)
        {
            if (Page.IsPostBack == false)
            {
                GetAjax();
            }
        }
        protected void GetAjax()
        {
            String output = "";
            if (JsHTTP_REFERERSrc())
            {
                string sAc = Request.Params["ac"] ?? "";
                // An "ac" value that matches no case falls through without writing any reply.
                switch (sAc)
                {
                    case "TB_ExtExamSort":
                        {
                            TB_ExtExamSort();
                            break;
                        }
                    case "GetExtExamDataCount"://获得考试学习人数
                        {
                            GetExtExamDataCount();
                            break;
                        }
                    case "JudgeExtExamPlanPwd"://判断考试密码是否正确
                        {
                            JudgeExtExamPlanPwd();
                            break;
                        }

                }
            }
            else
            {
                WriteInfo("");
            }
        }

        /// <summary>
        /// Both parameters are trimmed before the check, so whitespace-only values count as missing
        /// and nothing is saved, logged or written back.
        /// </summary>
        public void TB_ExtExamSort()
        {
            String output = "";
            string sValue = Request.Params["sValue"] ?? "";
            string sID = Request.Params["sID"] ?? "";
            sValue = sValue.Trim();            //排序值
            sID = sID.Trim();  //主键ID
            if (sValue != "" && sID != "")
            {
                // The reply text is whatever AjaxSave returns; the log entry is written after the
                // save whatever that result is.
                output = bll.AjaxSave(sID, sValue);
                Log(FuncID.ExtExamSort, OprType.Update, "调整", "ExtExamSort T排序:" + sValue);
                WriteInfo(output);
            }
        }

        //获得考试学习人数
        public void GetExtExamDataCount()
        {
            string output = "0";
            string sID = UsToolsBadCharSQL(Request.Params["sID"] ?? "");
            string sArguments = Request.Params["sArguments"] ?? "";
            sSQL = "select  isnull(DataCount,0) as DataCount from TB_ExtExamSort where iID ='" + sID + "'";
            string DataCount = bll.dbTools.ExecuteSQLScalar(sSQL);
            DataCount = DataCount.Replace("0", "");
            DataCount = "" + DataCount + "";
            sSQL = "" + sArguments + " and isnull(DataCount,0) " + DataCount + "";
            output = bll.dbTools.ExecuteSQLScalar(sSQL);
            WriteInfo(output);
        }

        //判断考试密码是否正确
        public void JudgeExtExamPlanPwd()
        {
            string output = "0";
            string sID = UsToolsBadCharSQL(Request.Params["sID"] ?? "");
            string PSD = Request.Params["PSD"] ?? "";
            sSQL = "select  isnull(sEppPwd,'') as PWD from TB_ExtExamPlan where iID ='" + sID + "'";
            string DataCount = bll.dbTools.ExecuteSQLScalar(sSQL);
            // Both sides are lower-cased, so the match ignores case: a stored "AbC" accepts "abc".
            if (DataCount.ToLower() == PSD.ToLower())
            {
                output = "1";
                // The session keeps the password exactly as the user typed it, not the stored
                // casing.
                Session["EPLANPWD"] = PSD;
            }
            // The reply is "1" when the password matched and stays "0" otherwise.
            WriteInfo(output);
        }

    }

}
