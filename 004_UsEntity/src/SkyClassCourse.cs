/*
 * Carries one course record as a flat set of string properties with no logic. Numeric-looking
 * values such as sCourseHours and sCourseCredit, and flags such as iIsEdit, iIsCheck and
 * iIsLimitDate, are strings, so arithmetic or comparison needs parsing first and a non-numeric
 * value is accepted without complaint.
 */
namespace Us.Entity
{
    public class SkyClassCourse
    {

        public string iID { get; set; }
        public string sSkyDepartCourseID { get; set; }
        public string sSkyTID { get; set; }
        public string sSkyDID { get; set; }
        public string sSkyPID { get; set; }
        public string sSkyCID { get; set; }
        public string sCourseID { get; set; }
        public string sCourseName { get; set; }
        public string sCourseType { get; set; }
        public string sCourseSType { get; set; }
        public string sCourseInfo { get; set; }
        public string sCourseHours { get; set; }
        public string sCourseCredit { get; set; }
        public string iIsEdit { get; set; }
        public string iAID { get; set; }
        public string iRoomID { get; set; }
        public string sSkyDIDUser { get; set; }
        public string sUserID { get; set; }
        public string iFestival { get; set; }
        public string dCreateDate { get; set; }
        public string sIP { get; set; }
        public string iIsCheck { get; set; }
        public string iIsLimitDate { get; set; }
        /// <summary>
        /// sStartDate and sEndDate are independent strings; nothing here keeps them in order or
        /// ties them to iIsLimitDate.
        /// </summary>
        public string sStartDate { get; set; }
        public string sEndDate { get; set; }
        public string sCState { get; set; }
        public string sCourseZQ { get; set; }
        public string sCourseNumber { get; set; }
    }
}
