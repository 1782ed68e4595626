/*
 * Describes one results grade with its name, notes and result text, plus the creation time and IP.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_SkyResultsGrade
    {
        public string iID;
        public string sGName;
        public string sGInfo;
        public string sGResults;
        public string dCreateDate;
        public string sIP;
    }
}
