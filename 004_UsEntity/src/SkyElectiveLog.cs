/*
 * Records one entry as string properties with no behaviour; sElectiveMethod, sElectiveType and
 * sElectiveInfo are free text, so any fixed set of allowed values has to be enforced by the code
 * that fills them.
 */
namespace Us.Entity
{
    public class SkyElectiveLog
    {
        public string iID { get; set; }
        public string sSkyTID { get; set; }
        public string sSkyDepartCourseID { get; set; }
        public string sCourseName { get; set; }
        public string sUserID { get; set; }
        public string sElectiveMethod { get; set; }
        public string sElectiveType { get; set; }
        public string sElectiveInfo { get; set; }
        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        public string iIsDel { get; set; }
    }
}
