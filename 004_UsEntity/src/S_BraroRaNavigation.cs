/*
 * Holds one navigation entry. sMID names a module using the same field name as S_BraroRaModule,
 * and sNPara carries its parameter text.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_BraroRaNavigation
    {
        public string iID;
        public string sNID;
        //导航名称
        public string sNName;
        //导航简述
        public string sNInfo;
        //目标窗口
        public string sNTarget;
        //模块ID
        public string sMID;
        //参数
        public string sNPara;
        //排序ID
        public string iShowID;
        public string dCreateDate;
        public string sIP;
    }

}
