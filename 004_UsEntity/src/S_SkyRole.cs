/*
 * Holds one role with its ID, name and notes, and a permission-separator string, sRoleSplit, that
 * is stored as plain text.
 */
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Security.Cryptography;

namespace Us.Entity
{
    public struct S_SkyRole
    {
        public string iID;
        public string sRoleID;
        public string sRoleName;
        public string sRoleInfo;
        //权限分隔符
        public string sRoleSplit;
        public string dCreateDate;
        public string sIP;
    }

}
