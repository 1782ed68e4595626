using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    /// <summary>
    /// Module row. S_BraroRaNavigation holds a module ID under the same name, sMID.
    /// </summary>
    public struct S_BraroRaModule
    {
        //模块结构体
        public string iID;
        //模块ID
        public string sMID;
        //模块名称
        public string sMName;
        //模块URL
        public string sMURL;
        //模块参数
        public string sMPara;
        public string dCreateDate;
        public string sIP;
    }

}
