/*
 * Holds one term record; sStartDate, sEndDate, sStartDateT and sEndDateT are four independent
 * strings, so nothing here keeps the pairs consistent or ordered, nor limits iIsDefault to a
 * single record.
 */
namespace Us.Entity
{
    public class SkyTerm
    {
        public string iID { get; set; }
        public string sSkyTID { get; set; }
        public string sSkyTName { get; set; }
        public string iShowID { get; set; }
        public string sStartDate { get; set; }
        public string sEndDate { get; set; }
        public string iIsDefault { get; set; }
        public string sTInfo { get; set; }
        public string sTMaster { get; set; }
        public string dCreateDate { get; set; }
        public string sIP { get; set; }

        public string sStartDateT { get; set; }
        public string sEndDateT { get; set; }
    }
}
