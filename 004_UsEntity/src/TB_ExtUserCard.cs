/*
 * Holds one card record as string properties, sPicture included. sBorn, sEffectedDate and
 * sExpiredDate are unparsed text, so nothing here checks that a card is unexpired or that its
 * dates are in order, and sCardNo has no format or uniqueness check.
 */
namespace Us.Entity
{
    /// <summary>
    /// 系统用户身份证表
    /// </summary>
    public class TB_ExtUserCard
    {
        
        public string iID { get; set; }
        public string sCardID { get; set; }
        public string sName { get; set; }
        public string sSex { get; set; }
        public string sNation { get; set; }
        public string sBorn { get; set; }
        public string sAddress { get; set; }
        public string sCardNo { get; set; }
        public string sIssuedAt { get; set; }
        public string sEffectedDate { get; set; }
        public string sExpiredDate { get; set; }
        public string sSAMID { get; set; }
        public string sPicture { get; set; }
        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        public string sIsDel { get; set; }
    }
}
