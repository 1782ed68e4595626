using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    /// <summary>
    /// Score fields are text. Parse before summing, since "90" + "85" concatenates to "9085".
    /// </summary>
    public struct S_SkyStudentResults
    {
        public string iID;
        public string sSkyDepartCourseID;
        public string sUserID; //字段对应关系 "sResults","sResultsZY","sResultsPS",
        public string sResultsPS;//"课程-平时成绩 （原性质）"16(字段)
        public string sResultsZY; //"课程-作业成绩 （原学校）"16(字段)
        public string sResultsQZ;//"课程-期中成绩 （原期间）"16(字段)
        public string sResultsQM; //"课程-期末成绩 （原综合）"16(字段)
        public string sResultsZH; //成绩+(试卷为期末分数，其他为综合分数)原成绩
        /// <summary>
        /// The makeup flag is a string despite its i prefix.
        /// </summary>
        public string iResultsIsMakeup;//"是否有补测（原学分）"16(字段)
        public string sResultsMakeup;//"补测成绩项（原学习结论） 
        public string sSkyNote;// 备注
        public string iSkyAuto; //保持文件使用的模板 16(字段)
        public string dCreateDate;
        public string sIP;
        public string sResultsType;//考试类型
    }
}
