/*
 * Holds six string properties and no logic; sDateString is plain text, so no date format is
 * enforced here.
 */
namespace Us.Entity
{
    public class SkyClassCourseDetail
    {
        public string iID { get; set; }
        public string sSkyDepartCourseID { get; set; }
        public string sDateString { get; set; }
        public string sIsUser { get; set; }
        public string sNID { get; set; }
        public string sRoomID { get; set; }
    }
}
