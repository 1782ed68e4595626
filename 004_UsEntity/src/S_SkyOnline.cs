/*
 * Tracks one online session, keyed by a session ID the program generates at runtime, with the
 * user's account, name, role code, operating system and browser.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_SkyOnline
    {
        public string iID;
        //标识-系统运行时由程序生成
        public string sSessionID;
        //用户账号
        public string sUserID;
        //用户名称
        public string sUserName;
        //角色识别码
        public string sUserType;
        //操作系统版本
        public string sUserSys;
        //浏览器版本
        public string sUserIE;
        public string dCreateDate;
        public string sIP;
    }

}
