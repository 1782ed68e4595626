/*
 * Holds one feedback record as string properties with no behaviour. sPFState, sPFYesInfo and
 * sPFNoInfo are independent strings, so nothing here ties which info field is filled to the state
 * value, and sPFDate is text whose format is not checked.
 */
namespace Us.Entity
{
    public class SkyParentsFeedback
    {
        public string iID { get; set; }
        public string sSkyTID { get; set; }
        public string sSkyDID { get; set; }
        public string sSkyPID { get; set; }
        public string sSkyCID { get; set; }
        public string sUserID { get; set; }
        public string sPFDate { get; set; }
        public string sPFUser { get; set; }
        public string sPFName { get; set; }
        public string sPFInfo { get; set; }
        public string sPFFeedbak { get; set; }
        public string sPFState { get; set; }
        public string sPFYesInfo { get; set; }
        public string sPFNoInfo { get; set; }
        public string sPFNote { get; set; }
        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        public string iIsDel { get; set; }
    }
}
