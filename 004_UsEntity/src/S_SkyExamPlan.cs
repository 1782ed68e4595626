using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    /// <summary>
    /// Money, counts and times are all strings and must be parsed before use.
    /// </summary>
    public struct S_SkyExamPlan
    {
        public string iID;
        public string sSkyDepartCourseID;
        public string iAID; //考试地点
        public string iRoomID;//考场
        public string sSkyCID;//班级编号
        public string sSkyDID;//学院编号
        /// <summary>
        /// A default instance leaves this null rather than empty. Treat both as the whole-class
        /// case, or the plan targets nobody.
        /// </summary>
        public string sUserID;//指定考试用户，为空则安排班级下所有学生考试
        public string sPName;//考试名称
        public string sPDate;//考试时间
        public string sPStartTime;//考試開始時間
        public string sPEndTime;//考试结束时间
        public string sPInfo;//备注
        /// <summary>
        /// Unit price, total and head count are separate strings. Nothing here keeps the total in
        /// line with the other two.
        /// </summary>
        public string iPOneMoney;//單價
        public string iPAllMoney;//总价
        public string iPAllUserNumber; //总人数
        public string sPUserID;//安排人工号
        public string sPUserName;//安排人姓名
        public string sPEType;//考试类型（月度考试、期中考试、期末考试）
        public string sPSubjectType;//科目类型（共同科目、专业科目）
        public string sPExamType;//考试课程（笔试、初试、上机考试）
        public string sPAddUserName;//报名人姓名
        public string sPAddUserNumber;//报名人工号
        public string dCreateDate;
        public string sIP;
    }

}
