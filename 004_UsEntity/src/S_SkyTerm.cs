/*
 * Holds one term with its ID, name, sort order, start and end dates, default flag, notes and
 * master, every value stored as text.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_SkyTerm
    {
        public string iID;
        public string sSkyTID;
        public string sSkyTName;
        public string iShowID;
        public string sStartDate;
        public string sEndDate;
        public string iIsDefault;
        public string sTInfo;
        public string sTMaster;
        public string dCreateDate;
        public string sIP;
    }

}
