using System.Web;
using System.Security;
using System.Security.Cryptography; //引用密文处理类
using System.Security.Cryptography.X509Certificates;//引用证书类
using System.Net.Security;
using System.Web.Security;
namespace Us.Entity
{
    /// <summary>
    /// 课程时间
    /// </summary>
    public class SkyCourseDateLimit
    {
        /// <summary>
        /// IID自增主键
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 讲师ID
        /// </summary>
        public string sSkyTID { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string sLTitle { get; set; }

        /// <summary>
        /// 大纲
        /// </summary>
        public string sLInfo { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sLNote { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string dCreateDate { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string sCreateBy { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public string dUpdateDate { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        public string sUpdateBy { get; set; }

        /// <summary>
        /// 删除状态
        /// </summary>
        public string iIsDel { get; set; }

        /// <summary>
        /// 日期字符串
        /// </summary>
        public string sDateString { get; set; }

    }
}
