/*
 * Holds one menu item with its parent link, sort order, label, tooltip, URL, target, expand, open
 * and close settings, deletion mark and creation date.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_SkyMenu
    {
        public string iID;
        public string iparentID;
        public string smName;
        public string ishowID;
        public string smToolTip;
        public string smUrl;
        public string smTarget;
        public string imExpand;
        public string smIOpen;
        public string smIClose;
        public string sisDel;
        public string dcreateDate;
    }

}
