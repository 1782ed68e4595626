/*
 * Holds one news item with its title, body, publisher, view count and display flag. S_SkyRegNews
 * declares the identical field list.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_SkyNews
    {
        public string iID;
        public string sNName;//新闻标题
        public string sNInfo;//新闻内容
        public string sCreateBy;//发布人
        public string iNFlux;//浏览量
        public string sNAdd;//是否显示
        public string dCreateDate;
        public string sIP;
    }

}
