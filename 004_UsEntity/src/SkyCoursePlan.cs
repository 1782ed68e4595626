/*
 * Holds a record of fourteen string properties with no parsing or validation. Both filling
 * constructors set only thirteen of them, so sReceiveUserName is always null after construction
 * until assigned separately. The parameterless constructor leaves everything null.
 */
using System;
using System.Web;

namespace Us.Entity
{
    public class SkyCoursePlan
    {
        public SkyCoursePlan() { }
        /// <summary>
        /// The flag is never read. All thirteen covered properties become empty strings, apart from
        /// iIsDel set to "0" and dCreateDate stamped with local current time in year-month-day,
        /// 24-hour hours:minutes:seconds form.
        /// </summary>
        public SkyCoursePlan(bool b)
        {
            this.iID = "";
            this.sUserType = "";
            this.sReceiveUserID = "";
            this.sUserID = "";
            this.sSCPType = "";
            this.sSCPTitle = "";
            this.sSCPInfo = "";
            this.sSCPAddr = "";
            this.dCreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            this.sCreateBy = "";
            this.dUpdateDate = "";
            this.sUpdateBy = "";
            this.iIsDel = "0";

        }
        /// <summary>
        /// Copies thirteen positional string arguments unchecked; nulls pass straight through.
        /// </summary>
        public SkyCoursePlan(string iID, string sUserType, string sReceiveUserID, string sUserID, string sSCPType, string sSCPTitle, string sSCPInfo, string sSCPAddr, string dCreateDate, string sCreateBy, string dUpdateDate, string sUpdateBy, string iIsDel)
        {
            this.iID = iID;
            this.sUserType = sUserType;
            this.sReceiveUserID = sReceiveUserID;
            this.sUserID = sUserID;
            this.sSCPType = sSCPType;
            this.sSCPTitle = sSCPTitle;
            this.sSCPInfo = sSCPInfo;
            this.sSCPAddr = sSCPAddr;
            this.dCreateDate = dCreateDate;
            this.sCreateBy = sCreateBy;
            this.dUpdateDate = dUpdateDate;
            this.sUpdateBy = sUpdateBy;
            this.iIsDel = iIsDel;
        }
        public string iID { set; get; }
        public string sUserType { set; get; }
        public string sReceiveUserID { set; get; }
        /// <summary>
        /// Neither constructor assigns this property, so it must be set after construction.
        /// </summary>
        public string sReceiveUserName { set; get; }
        public string sUserID { set; get; }
        public string sSCPType { set; get; }
        public string sSCPTitle { set; get; }
        public string sSCPInfo { set; get; }
        public string sSCPAddr { set; get; }
        public string dCreateDate { set; get; }
        public string sCreateBy { set; get; }
        public string dUpdateDate { set; get; }
        public string sUpdateBy { set; get; }
        public string iIsDel { set; get; }
    }

}
