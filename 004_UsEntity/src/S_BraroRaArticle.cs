/*
 * Holds one article row as plain text fields. Every member is a string, including the numeric ID,
 * the sort order, the view count and the creation date, so callers parse them before doing
 * arithmetic or ordering.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_BraroRaArticle
    {
        public string iID;
        //文章标题
        public string sAName;
        //文章颜色
        public string sAColor;
        //文章关键字
        public string sAKeywords;
        //文章描述
        public string sADescription;
        //路径
        public string sAURL;
        //toolTip
        public string sAToolTip;
        //文章来源
        public string sASrc;
        //作者
        public string sAAuthor;
        //文章内容
        public string sAInfo;
        //代表图片
        public string sAPic;
        //parentID
        public string iParentID;
        //sort
        public string iShowID;
        //浏览数
        public string iAFlux;
        public string dCreateDate;
        public string sIP;
    }

}
