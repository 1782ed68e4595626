/*
 * Carries one guestbook message with its contact details and review flag, all as strings. A
 * default instance leaves every field null.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_BraroRaBbs
    {
        //在线留言板结构体
        public string iID;
        //标题
        public string sBTitle;
        //来访人
        public string sBName;
        //电话
        public string sBTel;
        //邮件
        public string sBEmail;
        //留言内容
        public string sBInfo;
        //是否审核
        public string sBisShow;
        public string dCreateDate;
        public string sIP;
    }

}
