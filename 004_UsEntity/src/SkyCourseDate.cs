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
    public class SkyCourseDate
    {
        /// <summary>
        /// IID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 课程类型 0公开课 1直播课 2内部课
        /// </summary>
        public string sCType { get; set; }

        /// <summary>
        /// 系部ID
        /// </summary>
        public string sSkyDepartCourseID { get; set; }


        /// <summary>
        /// 日期字符串
        /// </summary>
        public string sDateString { get; set; }

        /// <summary>
        /// 讲师ID
        /// </summary>
        public string sSkyTID { get; set; }

        /// <summary>
        /// 课程ID
        /// </summary>
        public string sSkyCID { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public string sUserID { get; set; }

        /// <summary>
        /// 机房ID
        /// </summary>
        public string sRoomID { get; set; }
        /// <summary>
        /// 文库课件主ID
        /// </summary>
        public string sCourseNID { get; set; }

        /// <summary>
        /// 展示顺序
        /// </summary>
        public string iShowID { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string sCTitle { get; set; }

        /// <summary>
        /// 大纲
        /// </summary>
        public string sCInfo { get; set; }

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
    }
}
