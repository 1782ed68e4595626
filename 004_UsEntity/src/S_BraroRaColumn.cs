/*
 * Describes one column or section, linked to its parent through iParentID and ordered by iShowID,
 * both stored as text rather than numbers.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_BraroRaColumn
    {
        //栏目/版块结构体
        public string iID;
        public string sCName;
        public string sCColor;
        public string sCKeywords;
        public string sCDescription;
        public string sCURL;
        public string sCToolTip;
        public string iShowID;
        public string iParentID;
        public string dCreateDate;
        public string sIP;
    }

}
