/*
 * Declares two unrelated public data classes, each a flat set of string properties with no
 * methods, validation or links between them. Ids, dates and flags are all strings, so any parsing
 * or range check falls to the code that reads them, and a null left in any property stays null.
 */
namespace Us.Entity
{
    public class SkyCourseWareType
    {
        public string iID { get; set; }
        public string iShowID { get; set; }
        public string sCWTID { get; set; }
        public string sCWTName { get; set; }
        public string sParentID { get; set; }
        public string sCWTInfo { get; set; }
        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        public string iIsDel { get; set; }
        public string sIsSY { get; set; }
    }

    /// <summary>
    /// dStartTime and dEndTime are separate strings, so this class does not check that the end
    /// comes after the start or that either parses as a time.
    /// </summary>
    public class SkyCalendars
    {
        public string iID { get; set; }
        public string sSubject { get; set; }
        public string sLocation { get; set; }
        public string iMasterId { get; set; }
        public string sDescription { get; set; }
        public string iCalendarType { get; set; }
        public string dStartTime { get; set; }
        public string dEndTime { get; set; }
        public string sIsAllDayEvent { get; set; }
        public string sHasAttachment { get; set; }
        public string sCategory { get; set; }
        public string iInstanceType { get; set; }
        /// <summary>
        /// sAttendees, sAttendeeNames and sOtherAttendee are independent strings, so nothing here
        /// keeps their contents in step.
        /// </summary>
        public string sAttendees { get; set; }        
        public string sAttendeeNames { get; set; }
        public string sOtherAttendee { get; set; }
        public string sUPAccount { get; set; }
        public string sUPName { get; set; }
        public string dUPTime { get; set; }
        public string sRecurringRule { get; set; }
        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        public string sIsDel { get; set; }
    }
}
