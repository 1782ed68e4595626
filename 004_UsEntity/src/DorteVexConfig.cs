/*
 * Holds one record of interface settings as plain string properties with no logic. Every value,
 * including iID and dCreateDate, is stored as text, so nothing here checks formats and null or
 * empty strings are kept as given.
 */
namespace Us.Entity
{
    /// <summary>
    /// 软件界面配置
    /// </summary>
    public class DorteVexConfig
    {
        
        public string iID { get; set; }
        public string sSoftLogoURL { get; set; }
        public string sSoftLinkURL { get; set; }
        public string sSoftAdminName { get; set; }
        public string sSchoolName { get; set; }
        public string sSoftName { get; set; }
        public string sSoftCopyRight { get; set; }
        public string dCreateDate { get; set; }
        public string sIP { get; set; }
        public string sSoftSafeLT { get; set; }
        public string sSoftSafeET { get; set; }
        public string sSoftSafeAT { get; set; }
    }
}
