/*
 * Builds the site root address that begins the title of company-review result notices, and names
 * the message template used for that result.
 */
using System;
using System.Web;

namespace LanviRen.Extend.admin.extjob
{
    /// <summary>
    /// 公司信息审核：审核结果通知的标题前缀
    /// </summary>
    public partial class extjobcompanycheckmanager
    {
        /// <summary>
        /// 本系统的访问地址（站点根），审核结果通知的标题以它开头
        /// </summary>
        protected string LnServiceBasepath
        {
            // GetLeftPart(Authority) keeps the scheme, the host and any non-default port, and
            // ApplicationPath then adds the virtual directory, for example "/app". For an
            // application at the site root, ApplicationPath is "/", so the result ends with a
            // slash.
            get { return Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath; }
        }
    }

    /// <summary>
    /// 发给学生、企业的消息所用的消息模板编号（TB_MessageTemplate.sMTID）
    /// </summary>
    public static class StudentMessageContent
    {
        /// <summary>
        /// 公司信息审核结果
        /// </summary>
        public const string AdviserMessage = "AdviserMessage";
    }
}
