/*
 * Holds one monthly result row for a student in a course branch. It has every field of
 * S_SkyStudentResults plus sAttID, and as a distinct type it needs field-by-field copying.
 */
namespace Us.Entity
{
    public struct SkyStudentResultsMonth
    {
        public string iID;
        public string sSkyDepartCourseID;
        public string sUserID;
        public string sResultsPS;//平时成绩
        public string sResultsZY;//作业成绩
        public string sResultsQZ;//期中成绩
        public string sResultsQM;//期末成绩
        public string sResultsZH;//综合成绩
        public string iResultsIsMakeup;//是否有补测
        public string sResultsMakeup;//补测成绩
        public string sSkyNote;//备注
        public string iSkyAuto;
        public string dCreateDate;
        public string sIP;
        public string sResultsType;//考试类型
        public string sAttID;
    }
}
