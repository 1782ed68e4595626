/*
 * Holds one wide record as string properties only, with no methods or validation. It carries two
 * same-looking pairs, dCreateDate with dCreateDate1 and sIP with sIP1; these are separate
 * properties, so setting one leaves its pair unchanged.
 */
namespace Us.Entity
{
    public class SkyElectiveTerm
    {
        public string iID { get; set; }
        public string sSkyTID { get; set; }
        public string sCourseID { get; set; }
        public string sCourseName { get; set; }

        public string dCreateDate { get; set; }


        public string sIP { get; set; }
        public string sCourseZQ { get; set; }
        /// <summary>
        /// iCourseSmallNum and iCourseBiglNum are strings, so comparing them needs parsing first;
        /// nothing here relates the two.
        /// </summary>
        public string iCourseSmallNum { get; set; }
        public string iCourseBiglNum { get; set; }
        public string sSkyDIDUser { get; set; }
        public string sUserID { get; set; }
        public string iAID { get; set; }
        public string iRoomID { get; set; }
        public string iFestival { get; set; }
        public string sCourseType { get; set; }
        public string sCourseSType { get; set; }
        public string sCourseHours { get; set; }
        public string sCourseCredit { get; set; }
        public string sCourseInfo { get; set; }
        public string sCourseSelect { get; set; }
        public string sAAAAAAAAAAAAAAAA { get; set; }
        public string sSkyDepartCourseID { get; set; }
        public string iIsEdit { get; set; }
        public string dCreateDate1 { get; set; }
        public string sIP1 { get; set; }
        public string iIsCheck { get; set; }
        public string iIsLimitDate { get; set; }
        /// <summary>
        /// sStartDate and sEndDate are unvalidated text with no ordering check.
        /// </summary>
        public string sStartDate { get; set; }
        public string sEndDate { get; set; }
        public string sCState { get; set; }
        public string sCourseNumber { get; set; }
    }
}
