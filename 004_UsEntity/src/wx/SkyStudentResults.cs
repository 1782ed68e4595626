/*
 * Fourteen string auto-properties, including the five fResults scores and fResultsMakeup, all held
 * as text. Nothing here derives fResultsZH from the other scores or checks iResultsIsMakeup
 * against fResultsMakeup, so those values are stored exactly as assigned.
 */
namespace Us.Entity.wx
{
    public class SkyStudentResults
    {
        public string iID { get; set; }
        public string sSkyDepartCourseID { get; set; }
        public string sUserID { get; set; }
        public string fResultsPS { get; set; }
        public string fResultsZY { get; set; }
        public string fResultsQZ { get; set; }
        public string fResultsQM { get; set; }
        public string fResultsZH { get; set; }
        public string iResultsIsMakeup { get; set; }
        public string fResultsMakeup { get; set; }
        public string sSkyNote { get; set; }
        public string iSkyAuto { get; set; }
        public string dCreateDate { get; set; }
        public string sIP { get; set; }

    }
}
