/*
 * Holds one record as nine string properties with no behaviour; identifiers, dates and sIsDel are
 * all text, so no format is enforced here.
 */
namespace Us.Entity
{
    public class SkyAutoCourseContinue
    {
       public string iID { get; set; }
       public string sSkyDepartCourseID { get; set; }
       public string sSkyTID { get; set; }
       public string sCNumber { get; set; }
       public string dCreateDate { get; set; }
       public string sCreateBy { get; set; }
       public string dUpdateDate { get; set; }
       public string sUpdateBy { get; set; }
       public string sIsDel { get; set; }
    }
}
