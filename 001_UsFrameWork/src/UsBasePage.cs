/*
 * Null text or key counts as empty, and only the joined string is hashed, so ("ab", null) and
 * ("a", "b") give the same 32-character result.
 */
using System.Security.Cryptography;
using System.Text;

namespace Us.FrameWork
{
    /// <summary>
    /// 页面公用方法
    /// </summary>
    public class UsBasePage
    {
        /// <summary>
        /// MD5 加密：对 sText + sKey 的 UTF-8 字节求 MD5，返回大写十六进制
        /// </summary>
        public static string MD5Encrypt2013(string sText, string sKey)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes((sText ?? "") + (sKey ?? "")));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }
    }
}
