/*
 * Defines one input field of a form, keyed by sFID and ordered by iShowID, together with its
 * control type and validation settings.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_BraroRaFormDetail
    {
        public string iID;
        //表单ID
        public string sFID;
        //“值”名称
        public string sFDName;
        //true-必须填写，false-非必须
        public string sFDMust;
        //text-文本框，radio-单选按钮，checkbox-复选按钮，date-日期框，listitem-下拉框
        public string sFDType;
        //描述，类似于Table.title，指op的Title，“值” 的描述
        public string sFDInfo;
        //类型
        public string sFDValue;
        //认证
        public string sFDAuthentication;
        //认证类型（email，num）
        public string sFDAuthenticationType;
        //认证失败后的错误提示
        public string sFDAuthenticationError;
        //排序
        public string iShowID;
        public string sFDState;
        public string dCreateDate;
        public string sIP;
    }

}
