/*
 * Plain record of four string properties that can be built unset, with defaults, or from four
 * arguments in property order.
 */
using System.Web;

namespace Us.Entity
{
    public class SkyAutoCourse
    {
        public SkyAutoCourse() { }
        /// <summary>
        /// The flag is never read: either value gives empty strings and sIsUser "0".
        /// </summary>
        public SkyAutoCourse(bool b)
        {
            this.iID = "";
            this.sSkyDepartCourseID = "";
            this.sDateString = "";
            this.sIsUser = "0";

        }
        public SkyAutoCourse(string iID, string sSkyDepartCourseID, string sDateString, string sIsUser)
        {
            this.iID = iID;
            this.sSkyDepartCourseID = sSkyDepartCourseID;
            this.sDateString = sDateString;
            this.sIsUser = sIsUser;
        }
        
        public string iID { set; get; }
        public string sSkyDepartCourseID { set; get; }
        public string sDateString { set; get; }
        public string sIsUser { set; get; }
    }

}
