/*
 * Sends HTML mail over SMTP with UTF-8 subject and body. UDefSet builds a fresh settings object
 * from appSettings on each read; callers add recipients and content and pass it to UsEmailSend.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace Us.FrameWork
{
    /// <summary>
    /// 发送邮件（SMTP）
    /// </summary>
    public class UsEmail
    {
        /// <summary>
        /// 默认设置：Web.config appSettings 的 SmtpServer、SmtpPort、SmtpSsl、SmtpUser、SmtpPassword、SmtpFrom
        /// </summary>
        public UsEmailSet UDefSet
        {
            get
            {
                UsEmailSet set = new UsEmailSet();
                set.sSmtpServer = UsConfig.UsAppSettingsGet("SmtpServer");
                int iPort;
                // A missing or non-integer SmtpPort leaves the default port 25.
                if (int.TryParse(UsConfig.UsAppSettingsGet("SmtpPort"), out iPort))
                {
                    set.iSmtpPort = iPort;
                }
                // Only "true", in any letter case, enables SSL.
                set.bSsl = UsConfig.UsAppSettingsGet("SmtpSsl").ToLower() == "true";
                set.sUserName = UsConfig.UsAppSettingsGet("SmtpUser");
                set.sPassword = UsConfig.UsAppSettingsGet("SmtpPassword");
                set.sFromEmail = UsConfig.UsAppSettingsGet("SmtpFrom");
                // With no SmtpFrom, the login name is used as the sender address.
                if (set.sFromEmail == "")
                {
                    set.sFromEmail = set.sUserName;
                }
                return set;
            }
        }

        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <returns>0:成功 1:没有服务器或收件人 2:发送失败</returns>
        public int UsEmailSend(UsEmailSet set)
        {
            // An empty sender also returns 1; all three checks happen before any connection is
            // made.
            if (string.IsNullOrEmpty(set.sSmtpServer) || string.IsNullOrEmpty(set.sToUserEmail) || string.IsNullOrEmpty(set.sFromEmail))
            {
                return 1;
            }
            try
            {
                using (MailMessage message = new MailMessage())
                using (SmtpClient client = new SmtpClient(set.sSmtpServer, set.iSmtpPort))
                {
                    message.From = new MailAddress(set.sFromEmail);
                    // Empty entries are dropped, but an entry holding only spaces trims to empty,
                    // which To.Add rejects; that exception ends in a return of 2.
                    foreach (string sTo in set.sToUserEmail.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        message.To.Add(sTo.Trim());
                    }
                    message.Subject = set.sSubject;
                    message.Body = set.sInfo;
                    message.IsBodyHtml = true;
                    message.SubjectEncoding = Encoding.UTF8;
                    message.BodyEncoding = Encoding.UTF8;
                    client.EnableSsl = set.bSsl;
                    // Without a user name, no credentials are set on the client.
                    if (!string.IsNullOrEmpty(set.sUserName))
                    {
                        client.Credentials = new NetworkCredential(set.sUserName, set.sPassword);
                    }
                    client.Send(message);
                }
                return 0;
            }
            catch (Exception ex)
            {
                // Send failures are logged through FileError without SQL and reported as 2.
                FileError.FileWriteErrorInfo(ex);
                return 2;
            }
        }
    }
}
