using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    /// <summary>
    /// Every field is text, so sSState stage codes are compared as strings, not numbers.
    /// </summary>
    public struct S_SkyExpulsion
    {
        //退学管理
        public string iID;
        public string sExName;
        public string sExInfo;
        public string sSkyDID;//所属学院
        public string sSkyPID;//所属专业
        public string dCreateDate;
        public string sIP;
        public string sSType;
        //类型 退学学生（normal,skystudent,actualtry）
        public string sSState;
        //顺序（结束，0 上报 1 有权批准 2备案）
        public string sBecause;//退学原因
        public string sUserID;//退学批准
    }

}
