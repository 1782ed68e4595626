/*
 * Stores one submission of a form, with its IDs, names and data packed into three separate
 * strings, alongside the submitting role and user.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_BraroRaFormValues
    {
        //提交值表
        public string iID;
        public string sFID;
        public string sFState;
        //ID容器
        public string sVIDSplit;
        //Name容器
        public string sVNameSplit;
        //数据容器
        public string sVValueSplit;
        public string sRoleID;
        public string sUserID;
        public string sVInfo;
        public string dCreateDate;
        public string sIP;
    }

}
