/*
 * Holds one weekly evaluation of a teacher: the evaluator's role and user, the last, current and
 * next week values, this week's score against a total, and a comment.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_SkyEvaluationVD
    {
        public string iID;
        public string sDateID; //当前时间周期
        public string sUserID;//教师 
        public string sERoleID;
        public string sEUserID;
        public string sEDate; //评价时间
        public string iETime; //评价次数
        public string sE1; //上周
        public string sE2; //本周
        public string sE3; //下周
        public string sEName;//名称
        /// <summary>
        /// Scores are strings. Compared as text, "9" sorts after "10", so parse both before ranking
        /// or summing.
        /// </summary>
        public string sEValue;//本周分数
        public string sEMaxValue; //总分
        public string sEInfo; //评价
        public string dCreateDate;
        public string sIP;
    }

}
