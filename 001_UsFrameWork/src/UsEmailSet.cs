namespace Us.FrameWork
{
    /// <summary>
    /// 邮件设置：服务器、发件人与本次邮件内容
    /// </summary>
    public class UsEmailSet
    {
        /// <summary>
        /// SMTP 服务器
        /// </summary>
        public string sSmtpServer = "";

        /// <summary>
        /// SMTP 端口
        /// </summary>
        public int iSmtpPort = 25;

        /// <summary>
        /// 使用 SSL
        /// </summary>
        public bool bSsl = false;

        /// <summary>
        /// 发件账号
        /// </summary>
        public string sUserName = "";

        /// <summary>
        /// 发件账号密码
        /// </summary>
        public string sPassword = "";

        /// <summary>
        /// 发件人邮箱
        /// </summary>
        public string sFromEmail = "";

        /// <summary>
        /// 收件人邮箱（多个以 , 或 ; 分隔）
        /// </summary>
        public string sToUserEmail = "";

        /// <summary>
        /// 邮件标题
        /// </summary>
        public string sSubject = "";

        /// <summary>
        /// 邮件内容（HTML）
        /// </summary>
        public string sInfo = "";
    }
}
