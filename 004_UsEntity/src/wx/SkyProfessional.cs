/*
 * A plain record with twenty-three string auto-properties and no constructor logic, so each one
 * reads as null until something assigns it. Values whose names start with i or d are still text,
 * so any number or date parsing, and any range check, happens wherever the object is filled or
 * read.
 */
namespace Us.Entity.wx
{
    public class SkyProfessional
    {
        public string iID { get; set; }
        public string sSkyPID { get; set; }
        public string sSkyPName { get; set; }
        public string sSkyDID { get; set; }
        public string sPLeader { get; set; }
        public string sPInfo { get; set; }
        public string sMCode { get; set; }
        public string iShowID { get; set; }
        public string dCreateDate { get; set; }
        public string sIP { get; set; }
        public string sSECode { get; set; }
        public string sSJType { get; set; }
        public string sSForms { get; set; }
        public string sSSystem { get; set; }
        public string sSTuition { get; set; }
        public string sSEntryProject { get; set; }
        public string sSMSchool { get; set; }
        public string sSDegreeSchool { get; set; }
        public string sSEntryWay { get; set; }
        public string sSLearning { get; set; }
        public string sSOpenCourse { get; set; }
        public string sSEmployment { get; set; }
        public string sSImages { get; set; }

    }
}
