/*
 * Holds one course record as plain string properties with no constructor, defaults or checks, so a
 * new instance has every property null until it is set.
 */
namespace Us.Entity
{
    public class SkyDefaultCourse
    {

        public string iID { get; set; }
        public string sCourseID { get; set; }
        public string sCourseName { get; set; }
        public string sCourseType { get; set; }
        public string sCourseSType { get; set; }
        public string sCourseInfo { get; set; }
        public string sCourseHours { get; set; }
        public string sCourseCredit { get; set; }
        public string sRoomType { get; set; }
        public string sIP { get; set; }
        public string sCCode { get; set; }
        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        public string sIsDel { get; set; }
        public string sCourseEType { get; set; }
        /// <summary>
        /// sCourseHoursAll is stored apart from sCourseHours and sCourseTermNumber, so nothing here
        /// recomputes or checks one against the others.
        /// </summary>
        public string sCourseHoursAll { get; set; }
        public string sCourseBasic { get; set; }
        public string sCourseTermNumber { get; set; }
        public string sCourseCType { get; set; }
    }
}
