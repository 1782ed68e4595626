/*
 * Extends WebClient so that every request carries one cookie container and a ten-second timeout,
 * which keeps a login session alive across calls. PostData, GetSrc and getHttpContent each decode
 * the response with a named encoding and strip the three sRemoveText strings before handing the
 * text back. GetFile writes straight to disk. The methods report results in different ways:
 * PostData and getHttpContent put the body in msg, while GetSrc returns it. Only WebException is
 * caught, so an unknown encoding name still throws.
 */
using System;
using System.Net;
using System.Text;

namespace LanviRen.Extend.admin.extbook
{
    /// <summary>
    /// 保持 Cookie 的 Web 客户端.
    /// </summary>
    public class HttpClient : WebClient
    {
        private const string sPostHeaderName1 = "X-Placeholder-Header-1";
        private const string sPostHeaderValue1 = "placeholder-value-1";
        private const string sPostHeaderName2 = "X-Placeholder-Header-2";
        private const string sPostHeaderValue2 = "placeholder-value-2";
        private const string sPostMethod = "PLACEHOLDER-METHOD";
        private const string sDefaultEncoding = "placeholder-encoding";
        private const string sContentEncoding = "placeholder-content-encoding";
        private const string sRemoveText1 = "placeholder-remove-1";
        private const string sRemoveText2 = "placeholder-remove-2";
        private const string sRemoveText3 = "placeholder-remove-3";
        private const string sPostError = "placeholder-post-error";
        private const string sContentResult = "placeholder-content-result";

        /// <summary>
        /// Shared by every request this instance makes, and the constructor that takes a container
        /// lets several clients share one session.
        /// </summary>
        private CookieContainer cookieContainer;

        /// <summary>
        /// 构造函数.
        /// </summary>
        public HttpClient()
        {
            cookieContainer = new CookieContainer();
        }

        /// <summary>
        /// 构造函数.
        /// </summary>
        /// <param name="cookies">Cookie 容器.</param>
        public HttpClient(CookieContainer cookies)
        {
            // The passed container is kept by reference, so cookies set through either client are
            // seen by the other.
            cookieContainer = cookies;
        }

        /// <summary>
        /// Cookie 容器.
        /// </summary>
        public CookieContainer Cookies
        {
            get
            {
                return cookieContainer;
            }
            set
            {
                // A replacement takes effect on the next request, because GetWebRequest reads this
                // field each time.
                cookieContainer = value;
            }
        }

        /// <summary>
        /// 创建请求，带上 Cookie 并设置超时.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            if (request is HttpWebRequest)
            {
                HttpWebRequest httpRequest = request as HttpWebRequest;
                httpRequest.CookieContainer = cookieContainer;
                // Timeout is in milliseconds, so 10000 is ten seconds, and the synchronous
                // WebClient calls here throw WebException when it runs out.
                httpRequest.Timeout = 10000;
            }
            return request;
        }

        /// <summary>
        /// 提交数据.
        /// </summary>
        public string PostData(string uriString, string postString, string postStringEncoding, string dataEncoding, out string msg)
        {
            try
            {
                //要提交的字节.
                byte[] postData = Encoding.GetEncoding(postStringEncoding).GetBytes(postString);
                Headers.Add(sPostHeaderName1, sPostHeaderValue1);
                Headers.Add(sPostHeaderName2, sPostHeaderValue2);
                // UploadData sends postData with the sPostMethod verb and returns the raw response
                // bytes, which are then decoded with dataEncoding.
                byte[] responseData = UploadData(uriString, sPostMethod, postData);
                string sSrc = Encoding.GetEncoding(dataEncoding).GetString(responseData);
                sSrc = sSrc.Replace(sRemoveText1, "");
                sSrc = sSrc.Replace(sRemoveText2, "");
                sSrc = sSrc.Replace(sRemoveText3, "");
                msg = sSrc;
                // An empty return value means success and the body is in msg; on WebException both
                // msg and the return value are sPostError.
                return "";
            }
            catch (WebException)
            {
                msg = sPostError;
                return sPostError;
            }
        }

        /// <summary>
        /// 以默认编码提交数据.
        /// </summary>
        public string PostData(string uriString, string postString, out string msg)
        {
            // Uses sDefaultEncoding both to encode the request and to decode the response.
            return PostData(uriString, postString, sDefaultEncoding, sDefaultEncoding, out msg);
        }

        /// <summary>
        /// 获取页面源码.
        /// </summary>
        public string GetSrc(string uriString, string dataEncoding, out string msg)
        {
            try
            {
                byte[] responseData = DownloadData(uriString);
                string sSrc = Encoding.GetEncoding(dataEncoding).GetString(responseData);
                sSrc = sSrc.Replace(sRemoveText1, "");
                sSrc = sSrc.Replace(sRemoveText2, "");
                sSrc = sSrc.Replace(sRemoveText3, "");
                // Unlike PostData, the body is the return value here and msg stays empty on
                // success.
                msg = string.Empty;
                return sSrc;
            }
            catch (WebException ex)
            {
                msg = ex.Message;
                // On failure msg holds the exception text, and the return value is the response
                // object's ToString() result, or an empty string when no response arrived.
                return ex.Response != null ? ex.Response.ToString() : "";
            }
        }

        /// <summary>
        /// 获取页面内容.
        /// </summary>
        public string getHttpContent(string uriString, out string msg)
        {
            try
            {
                byte[] responseData = DownloadData(uriString);
                // Decodes with the fixed sContentEncoding rather than with an encoding chosen by
                // the caller.
                string sSrc = Encoding.GetEncoding(sContentEncoding).GetString(responseData);
                sSrc = sSrc.Replace(sRemoveText1, "");
                sSrc = sSrc.Replace(sRemoveText2, "");
                sSrc = sSrc.Replace(sRemoveText3, "");
                msg = sSrc;
                // The body goes to msg and the constant sContentResult is returned, so an empty
                // return value marks failure.
                return sContentResult;
            }
            catch (WebException ex)
            {
                msg = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// 下载文件.
        /// </summary>
        public bool GetFile(string urlString, string fileName, out string msg)
        {
            try
            {
                // DownloadFile writes to fileName, and the bool result only reports whether a
                // WebException was raised.
                DownloadFile(urlString, fileName);
                msg = string.Empty;
                return true;
            }
            catch (WebException ex)
            {
                msg = ex.Message;
                return false;
            }
        }
    }
}
