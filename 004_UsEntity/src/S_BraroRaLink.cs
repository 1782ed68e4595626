/*
 * Represents one link entry with its display text, target URL, picture and ordering. The show flag
 * and the sort index are strings, not bool or int.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_BraroRaLink
    {
        public string iID;
        //链接名称
        public string sLName;
        //链接所属类型（首页或栏目等）
        public string sLType;
        //链接提示
        public string sLTooltip;
        //链接路径
        public string sLURL;
        //代表图片
        public string sLPic;
        //排序ID
        public string iShowID;
        //是否显示
        public string iIsShow;
        public string dCreateDate;
        public string sIP;
    }

}
