/*
 * Has exactly the same fields as S_SkyEvaluationValues. Because it is a separate struct type with
 * no conversion between the two, moving a row across means copying each field.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_SkyEvaluationValuesStudent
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
        public string sEInfo;//备注
        public string sERoleID;
        public string sEUserID;
        public string dCreateDate;
        public string sIP;
    }

}
