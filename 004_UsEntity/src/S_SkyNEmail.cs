/*
 * Stores one internal message between two users, each identified by an ID plus a role. An ordinal
 * check of the read flag for "y" misses "Y".
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_SkyNEmail
    {
        public string iID;
        public string sNEName;//标题
        public string sNEInfo;//内容
        public string sSkyFrom;//发件人ID
        public string sSkyFromRole;//发件人Role
        public string sSkyTo;//收件人ID
        public string sSkyToRole;//收件人Role
        public string iSkyRead;//是否已读
        // n未读，y已读
        public string dCreateDate;
        public string sIP;
    }

}
