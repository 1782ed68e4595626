/*
 * Pairs a staff page for exporting user data or queuing a student-information import with a static
 * HTTP helper class. The page mirrors the student page: the radio handlers toggle the output and
 * input panels. Submit then either exports through UsExcelDataTable after setting pDefault's
 * strings, or stores an ExtImportClass in session. HttpRequestUtil sends GET or custom-method
 * requests, form posts, multipart uploads and downloads to a local file. Each call builds its own
 * HttpWebRequest and shares nothing with other calls. The request, post and upload calls use a
 * fresh cookie container and read the reply as UTF-8, while the download writes raw bytes to disk.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Net;
using System.Text;
using Us.Entity;
using Us.BLL;
using Us.FrameWork;
using System.Drawing.Drawing2D;
using Us.Entity.Extend;

using Us.Entity;
using Us.BLL;
using Us.BLL.Extend;

namespace LanviRen.Extend.admin.extexport {
    /// <summary>
    /// Same flow as the student page; it differs only in the export titles, the log text and
    /// ExtImportEnum.学生信息导入 as import type.
    /// </summary>
    public class exporuserstudentregistration : BasePageV3 {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Literal litregscript;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.RadioButton radOutput;
        protected System.Web.UI.WebControls.RadioButton radInput;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbOutput;
        protected System.Web.UI.WebControls.RadioButton radPDF;
        protected System.Web.UI.WebControls.RadioButton radRTF;
        protected System.Web.UI.WebControls.RadioButton radCVS;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbInput;
        protected System.Web.UI.WebControls.TextBox txtPath;
        protected System.Web.UI.WebControls.RadioButton radUpdate;
        protected System.Web.UI.WebControls.RadioButton radNoOpr;
        protected System.Web.UI.WebControls.Button btnSubmit1;

        protected void Page_Load(object sender, EventArgs e) {
            if (!Page.IsPostBack) {
                // The attributes are added only on the first load; view state keeps them on
                // postbacks.
                btnSubmit1.Attributes.Add("onclick", "return ButtonClick(this);");
                txtPath.Attributes.Add("onkeydown", "if (event.keycode == 13) return false;");
            }
        }
        protected void radOutput_CheckedChanged(object sender, EventArgs e) {
            tbOutput.Visible = true;
            tbInput.Visible = false;
        }
        protected void radInput_CheckedChanged(object sender, EventArgs e) {
            tbOutput.Visible = false;
            tbInput.Visible = true;
        }

        protected void btnSubmit_Click(object sender, EventArgs e) {
            UsThreading();
            // Import runs whenever radOutput is not checked.
            if (radOutput.Checked) {
                ExportData();
            }
            else {
                ImportData();
            }
        }
        private void ImportData() {
            ExtImportClass impParam = new ExtImportClass();
            impParam.sFilePath = txtPath.Text.Trim();
            // Maps radUpdate to 0 and every other choice to 1.
            impParam.iOprType = radUpdate.Checked ? 0 : 1;
            impParam.iSleepTime = 10;
            impParam.sAdd1 = "";
            impParam.iImpType = ExtImportEnum.学生信息导入;//使用枚举作为导入类型判断

            // Overwrites whatever import job the session slot held, so only the latest choice from
            // any page using this key is kept.
            Session[BaseV5p.SessionExtImport] = impParam;
        }
        private void ExportData() {
            string rowFilter = "";

            this.ViewState["fn_Order"] = rowFilter;

            pDefault.sExcelTitle = "Instructor Page Format";//excel文件表头
            pDefault.sExcelValue = "Output the user personal information";//数据表的具体意义
            pDefault.sTInfo = "Export results:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");//导出结果描述结果

            UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);

            Log(FuncID.Null, OprType.Null, "导出界面教师数据", (object)pDefault);
        }
    }
}
namespace LanviRen.Extend.admin.extexport {
    public class HttpRequestUtil {
        /// <summary>
        /// Defaults to GET; the overload below does all the work.
        /// </summary>
        public static string RequestUrl(string url) {
            return RequestUrl(url, "GET");
        }
        public static string RequestUrl(string url, string method) {
            HttpWebRequest wr = WebRequest.Create(url) as HttpWebRequest;
            // Because the container is new for each call, cookies the server sets during redirects
            // are kept only within this one request, never across calls.
            CookieContainer cookieContainer = new CookieContainer();
            wr.CookieContainer = cookieContainer;
            wr.AllowAutoRedirect = true;
            wr.Method = method;
            wr.ContentType = "application/x-www-form-urlencoded";
            // Sends DataServiceVersion 2.0;NetFx on every request, whatever the method.
            wr.Headers.Add("DataServiceVersion", "2.0;NetFx");
            // Error statuses and connection failures throw WebException out of this method; unlike
            // PostUrl, nothing here catches them.
            HttpWebResponse webResponse = wr.GetResponse() as HttpWebResponse;
            System.IO.Stream s = webResponse.GetResponseStream();

            // The body is decoded as UTF-8 regardless of any charset the server declares.
            System.IO.StreamReader sr = new System.IO.StreamReader(s, Encoding.UTF8);
            string html = sr.ReadToEnd();
            return html;
        }
        public static string PostUrl(string url, string postData) {
            // The body is sent as UTF-8 bytes, so ContentLength below counts bytes, not
            // characters: "a=é" is 3 characters but 4 bytes.
            byte[] byteArray = Encoding.UTF8.GetBytes(postData);
            string html = "";
            try {
                HttpWebRequest webRequest = WebRequest.Create(url) as HttpWebRequest;
                CookieContainer cookieContainer = new CookieContainer();
                webRequest.CookieContainer = cookieContainer;
                webRequest.AllowAutoRedirect = true;
                webRequest.Method = "POST";
                webRequest.ContentType = "application/x-www-form-urlencoded";
                webRequest.ContentLength = byteArray.Length;
                System.IO.Stream s = webRequest.GetRequestStream();
                s.Write(byteArray, 0, byteArray.Length);
                s.Close();
                HttpWebResponse webResponse = webRequest.GetResponse() as HttpWebResponse;
                System.IO.Stream ss = webResponse.GetResponseStream();
                System.IO.StreamReader sr = new System.IO.StreamReader(ss, Encoding.UTF8);
                html = sr.ReadToEnd();
            }
            catch (Exception) {
                html = "";
            }
            return html;
        }

        public static string HttpDownloadFile(string url, string path) {
            // 设置参数
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;

            //发送请求并获取相应回应数据
            HttpWebResponse response = request.GetResponse() as HttpWebResponse;

            Stream responseStream = response.GetResponseStream();

            //创建本地文件写入流
            Stream stream = new FileStream(path, FileMode.Create);

            byte[] bArr = new byte[1024];
            // Copies in chunks of at most 1024 bytes until Read returns 0 at the end of the
            // stream; a 2500-byte body takes three writes of 1024, 1024 and 452 bytes.
            int size = responseStream.Read(bArr, 0, bArr.Length);
            while (size > 0) {
                stream.Write(bArr, 0, size);
                size = responseStream.Read(bArr, 0, bArr.Length);
            }
            stream.Close();
            responseStream.Close();
            // Returns the same path it was given, not any name from the server.
            return path;
        }
        public static string HttpUploadFile(string url, string path) {
            // 设置参数
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            CookieContainer cookieContainer = new CookieContainer();
            request.CookieContainer = cookieContainer;
            request.AllowAutoRedirect = true;
            request.Method = "POST";
            // The boundary is the current tick count in lowercase hex, so it varies with time.
            string boundary = DateTime.Now.Ticks.ToString("x");
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            byte[] boundaryBytes = Encoding.UTF8.GetBytes("--" + boundary);
            // The closing delimiter is CRLF, two dashes, the boundary, two trailing dashes and a
            // final CRLF.
            byte[] endBoundaryBytes = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
            int pos = path.LastIndexOf(@"\");
            // Takes the text after the last backslash, so "C:\data\list.xls" gives "list.xls". A
            // path with no backslash gives -1 + 1 = 0, so the whole path is used.
            string filename = path.Substring(pos + 1);
            //请求头部信息 
            StringBuilder sb = new StringBuilder(string.Format("\r\nContent-Disposition: form-data; name=\"file\"; filename=\"{0}\"\r\nContent-Type: application\\octet-stream\r\n\r\n", filename));
            byte[] postHeaderBytes = Encoding.UTF8.GetBytes(sb.ToString());

            //发送上传文件内容
            FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
            // The whole file is held in memory before sending.
            byte[] fileContent = new byte[fileStream.Length];
            fileStream.Read(fileContent, 0, fileContent.Length);
            fileStream.Close();
            Stream requestStream = request.GetRequestStream();
            // The body goes out in this order: the opening delimiter, the part headers (which
            // start with CRLF to end the delimiter line), the file bytes, then the closing
            // delimiter.
            requestStream.Write(boundaryBytes, 0, boundaryBytes.Length);
            requestStream.Write(postHeaderBytes, 0, postHeaderBytes.Length);
            requestStream.Write(fileContent, 0, fileContent.Length);
            requestStream.Write(endBoundaryBytes, 0, endBoundaryBytes.Length);
            requestStream.Close();
            HttpWebResponse webResponse = request.GetResponse() as HttpWebResponse;
            System.IO.Stream s = webResponse.GetResponseStream();

            System.IO.StreamReader sr = new System.IO.StreamReader(s, Encoding.UTF8);
            string html = sr.ReadToEnd();
            return html;
        }
    }
}
