/*
 * Describes one classroom tied to a teaching building by iAID. Capacity and sort order are
 * strings, so any capacity check has to parse them first.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_SkyRoom
    {
        public string iID;
        public string iAID;//教学楼ID
        public string sRoomName;
        public string iRoomCapacity;
        public string iShowID;
        public string sRoomInfo;
        public string dCreateDate;
        public string sIP;
        public string sRoomType;
        public string sTeachingBuilding;
        public string sBNumber;
    }

}
