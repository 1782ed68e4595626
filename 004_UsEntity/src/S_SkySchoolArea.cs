/*
 * Holds one campus record with its name, contact and descriptive text fields, image text and a
 * sort order. Every field is a string and defaults to null.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    /// <summary>
    /// 校区 字段支持类
    /// </summary>
    public struct S_SkySchoolArea
    {
        public string iID;
        public string sSkySAName;
        public string sATel;
        public string sAPost;
        public string sAAddr;
        public string sAPerson;
        public string sAInfo;

        public string dCreateDate;
        public string sIP;

        public string sAStudents;
        public string sSImages;
        public string iShowID;
    }
}
