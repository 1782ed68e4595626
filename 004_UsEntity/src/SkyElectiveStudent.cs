/*
 * Holds one row as string properties with no logic or validation.
 */
namespace Us.Entity
{
    public class SkyElectiveStudent
    {
        public string iID { get; set; }
        public string sSkyTID { get; set; }
        public string sSkyDepartCourseID { get; set; }
        public string sUserID { get; set; }
        /// <summary>
        /// The five sResults properties are independent strings, so sResultsZH is not computed from
        /// the others here, and any of them may be empty or non-numeric.
        /// </summary>
        public string sResultsPS { get; set; }
        public string sResultsZY { get; set; }
        public string sResultsQZ { get; set; }
        public string sResultsQM { get; set; }
        public string sResultsZH { get; set; }
        public string sSkyNote { get; set; }
        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        public string iIsDel { get; set; }
    }
}
