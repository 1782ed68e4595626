/*
 * Describes one form definition. Its sFID uses the same key name as S_BraroRaFormDetail and
 * S_BraroRaFormValues, which hold the form's fields and its submitted values.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_BraroRaForm
    {
        public string iID;
        //表单ID
        public string sFID;
        //表单名称
        public string sFName;
        //表描述
        public string sFInfo;
        //表状态
        public string sFState;
        //是否允许重复录入
        public string iFChildren;
        //提交次数
        public string iFUseNum;
        public string sFStartTime;
        public string sFEndTime;
        public string dCreateDate;
        public string sIP;
    }

}
