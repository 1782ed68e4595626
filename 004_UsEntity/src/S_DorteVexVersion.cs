/*
 * Records one software version entry with its number, name, release date, notes and file path, all
 * as strings.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_DorteVexVersion
    {
        public string iID;
        public string sVVersion;
        public string sVName;
        public string sVDate;
        public string sVInfo;
        public string sVPath;
        public string dCreateDate;
        public string sIP;
    }

}
