/*
 * Holds one monthly row as string properties. The counts iClassCount, iJoinCount and iNoCount and
 * the values sSumScore, sHighScore, sLowScore and sAvgScore are stored as given, so nothing here
 * recomputes sAvgScore from the sum and count or checks sLowScore against sHighScore.
 */
namespace Us.Entity
{
    /// <summary>
    /// 月度成绩
    /// </summary>
    public class TB_ExtMonthScore
    {
        public string iID { get; set; }
        public string sSkyDepartCourseID { get; set; }
        public string sSkyCID { get; set; }
        public string sAttID { get; set; }
        public string sMName { get; set; }
        public string sMDate { get; set; }
        public string iClassCount { get; set; }
        public string iJoinCount { get; set; }
        public string iNoCount { get; set; }
        public string sSumScore { get; set; }
        public string sHighScore { get; set; }
        public string sLowScore { get; set; }
        public string sAvgScore { get; set; }
        public string sMNote { get; set; }
        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        public string sIsDel { get; set; }
    }
}
