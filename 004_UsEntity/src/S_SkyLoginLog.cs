/*
 * Records one login: who signed in, their role type, operating system, browser version, the time
 * and the IP address.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_SkyLoginLog
    {
        public string iID;
        public string sUserID;
        public string sUserName;
        public string sRoleType;
        public string sUserSys;//操作系统
        public string sUserIE;//IE版本
        public string dCreateDate;
        public string sIP;
    }

}
