/*
 * Describes one indicator pack and the indicators it stores. A null sPackValue, as in a default
 * instance, passes string.IsNullOrEmpty in the same way an empty one does.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_SkyIndicatorsPack
    {
        public string iID;
        //包ID
        public string sPackID;
        //包名称
        public string sPackName;
        //包存储指标
        public string sPackInfo;
        //状态（为空非包，为true时，显示包）
        public string sPackValue;
        //排序
        public string iShowID;
        public string dCreateDate;
        public string sIP;
    }

}
