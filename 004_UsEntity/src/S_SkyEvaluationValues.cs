/*
 * Stores one evaluation submission for a course, with item IDs, names, values and inputs in four
 * separate strings. S_SkyEvaluationValuesStudent declares the same fields under another type.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_SkyEvaluationValues
    {
        public string iID;
        public string sCourseSType;
        public string sUserID;
        public string sSkyDepartCourseID;
        public string sEIDSplit;
        public string sENameSplit;
        public string sEValueSplit;
        public string sEInputSplit;
        public string sEValue;//每个值
        public string sEInfo;
        public string sERoleID;
        public string sEUserID;
        public string dCreateDate;
        public string sIP;
    }

}
