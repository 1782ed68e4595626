/*
 * Holds one school year's name, sort order, and tasks and objectives text, plus the creation time
 * and IP.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_SkySchoolYear
    {
        public string iID;
        public string sSkyYName;
        public string iShowID;

        public string sYTasks;
        public string sYObjectives;

        public string dCreateDate;
        public string sIP;
    }

}
