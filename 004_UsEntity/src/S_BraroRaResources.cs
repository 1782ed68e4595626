/*
 * Holds one resource entry: a display name, an English name used as a directory name, notes, and a
 * text flag for display in production.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_BraroRaResources
    {
        public string iID;
        //字典名称
        public string sRName;
        //英文字母名为目录名称
        public string sREnglish;
        //备注
        public string sRInfo;
        //是否可用于正式显示
        public string sRResources;
        public string dCreateDate;
        public string sIP;
    }

}
