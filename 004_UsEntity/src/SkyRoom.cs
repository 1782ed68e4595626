/*
 * Holds one room record as string properties; iRoomCapacity and iShowID are strings, so a capacity
 * of "abc" or "-5" is stored without complaint.
 */
namespace Us.Entity
{
    public class SkyRoom
    {
        public string iID { get; set; }
        public string sRoomName { get; set; }
        public string iAID { get; set; }
        public string iRoomCapacity { get; set; }
        public string iShowID { get; set; }
        public string sRoomType { get; set; }
        public string sRoomInfo { get; set; }
        public string dCreateDate { get; set; }
        public string sIP { get; set; }
        public string sTeachingBuilding { get; set; }
        public string sBNumber { get; set; }
    }
}
