using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    /// <summary>
    /// Software settings row. Every value, including URLs and the sSoftSafe settings, is text and
    /// null by default.
    /// </summary>
    public struct S_DorteVexConfig
    {
        public string iID;
        public string sSoftLogoURL; //学校标志路径
        public string sSoftLinkURL; //学校主页路径
        public string sSoftAdminName; //所属学校名称
        public string sSchoolName;//学校名称
        public string sSoftName;//系统名称
        public string sSoftCopyRight;//技术支持
        public string dCreateDate;
        public string sIP;
        public string sSoftSafeLT;
        public string sSoftSafeET;
        public string sSoftSafeAT;
    }

}
