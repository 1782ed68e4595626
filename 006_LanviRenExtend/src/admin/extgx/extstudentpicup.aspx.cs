/*
 * Handles a one-shot request to update student rows in TB_ExtStudent, answering with a plain-text
 * code instead of a rendered page. On the first load, GetAjax checks that the referer's host
 * matches the request host, waits one second, and then branches on the "istate" parameter.
 * CoreWareTypeInsert takes a list of uploaded photo entries, parsed by getUploadInfo, and writes
 * each photo url and name to the row whose sid is the file name. UsState deserializes posted
 * records and sends their field updates to the database in batches. Every path ends through
 * endresp, and every value put into SQL goes through SqlEscape or SqlId first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Threading;
using Us.BLL;
using Us.Entity;
using Us.FrameWork;
using Us.BLL.Extend;
using LanviRen;
using Newtonsoft.Json;

namespace LanviRen.Extend.admin.extgx
{
    public class extstudentpicup : BasePageV5
    {
        /// <summary>
        /// Gives access to the `res` object, whose ExecuteSQLScalar runs every SQL string this page
        /// builds.
        /// </summary>
        private Us.BLL.Extend.extgx.ExtStudentService ExtStudentS = new Us.BLL.Extend.extgx.ExtStudentService();
        //-----------------------------------------------------------------
        #region "*** 页面加载 ***"
        protected void Page_Load(object sender, EventArgs e)
        {
            // The work runs only on a first request; a postback to this page writes nothing.
            if (!this.Page.IsPostBack)
            {
                GetAjax();
            }
        }
        //主动安全监测（来源网站监测，登录账号监测）
        //是否包含安全的请求来源
        public Boolean JsHTTP_REFERERSrc()
        {
            String siteAdd = System.Web.HttpContext.Current.Request.ServerVariables["HTTP_REFERER"];
            String hostAdd = System.Web.HttpContext.Current.Request.ServerVariables["HTTP_HOST"];
            // This is true only when the referer is an absolute address whose host equals
            // the request host. A missing referer gives false.
            Uri refUri;
            // The host header can carry a port, so only its part before ':' is compared with the
            // referer's host, and ports play no part in the match.
            if (siteAdd != null && hostAdd != null && Uri.TryCreate(siteAdd, UriKind.Absolute, out refUri) && string.Equals(refUri.Host, hostAdd.Split(':')[0], StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        //一般的API信息接口
        protected void GetAjax()
        {
            string istatecalss = "";
            if (JsHTTP_REFERERSrc())
            {
                // Each request that passes the check is held for one second before any database
                // work.
                System.Threading.Thread.Sleep(1000);
                // A missing "istate" counts as "0", so a request without it runs the batch update
                // in UsState; any value other than "1" or "0" gets no output at all.
                istatecalss = Request.Params["istate"] ?? "0";
                switch (istatecalss)
                {
                    case "1": CoreWareTypeInsert(); break;
                    case "0":
                        UsState();
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // "1" is the only reply for a request that fails the referer check.
                endresp("1");
            }
        }

        public void CoreWareTypeInsert()
        {
            string cjson = Request.Params["Uploadinf"].ToString();
            if (!string.IsNullOrEmpty(cjson))
            {
                // The uploaded list is parsed completely before any row is updated, so an entry
                // that cannot be parsed throws before the first UPDATE runs.
                List<UploadInfo> model = getUploadInfo(cjson);
                String sql = "";
                string fpname = "";
                foreach (UploadInfo mm in model)
                {
                    // S30 and Urealphotoname both receive placeholder {1}, the bare file name,
                    // while S59 receives the full url.
                    sql = @"update TB_ExtStudent set S59='{0}',S30='{1}',Urealphotoname='{1}' where sid={2}";
                    fpname = mm.url;
                    // With no "/" in the url, LastIndexOf gives -1 and the whole url is kept. A
                    // name without "." makes the Substring below throw.
                    int index2 = fpname.LastIndexOf(@"/") + 1;
                    fpname = fpname.Substring(index2, fpname.Length - index2);
                    int index = fpname.LastIndexOf(".");
                    fpname = fpname.Substring(0, index);
                    // The file name must be an integer sid. For example, url "/up/12345.jpg" gives
                    // "12345.jpg", then "12345", and row 12345 is updated. A name such as "photo"
                    // makes SqlId return null, and that entry is skipped.
                    string sid = SqlId(fpname);
                    if (sid == null)
                    {
                        continue;
                    }
                    sql = string.Format(sql, SqlEscape(mm.url), SqlEscape(fpname), sid);
                    string cid = ExtStudentS.res.ExecuteSQLScalar(sql);
                }
                // "200" is sent after the loop even if every entry was skipped.
                endresp("200");
            }
            else
            {
                endresp("1");//不是post请求，则直接转到页面
            }
        }

        /// <summary>
        /// Pulls the fields out by string splitting and position, not with a JSON parser, so the
        /// input must keep one fixed field order and count.
        /// </summary>
        public List<UploadInfo> getUploadInfo(string json)
        {
            List<UploadInfo> result = new List<UploadInfo>();
            // Full-width backslashes become quotes before all ordinary backslashes are removed.
            // The order matters, because the next steps use a backslash as the record separator.
            json = json.Replace(@"＼", "\"");//***这里注意下正和反斜杠
            json = json.Replace(@"\", "");//***这里注意下正和反斜杠
            json = json.TrimStart(@"[".ToCharArray()).TrimEnd(@"]".ToCharArray());//***修剪掉左右的中括号
            // Every key/value separator, with or without an opening quote on the value, becomes
            // '@'. Any '@' that already appears inside a value will shift the fields read below.
            json = json.Replace("\":\"", "@").Replace("\":", "@");//***打乱key和value的标记
            // The "},{" between objects becomes a backslash so that the text can be split into one
            // string per uploaded file.
            String[] info = json.Replace("},{", @"\").Split(@"\".ToCharArray());//***分割成为不同文件的数据            
            for (int i = 0; i < info.Length; i++)
            {
                string[] ItemInfo = info[i].Split("@".ToCharArray());//***分割成为KV对
                UploadInfo mUInfo = new UploadInfo();//***临时对象用于数据转换（把从json获取到的字符串转为对象的属性值）
                // Takes the second comma-separated part of '@' segments 0, 1 and 3. A segment with
                // no comma throws IndexOutOfRangeException.
                mUInfo.url = ItemInfo[0].Split(",".ToCharArray())[1];
                String mstr = ItemInfo[1].Split(",".ToCharArray())[1];//localfile
                // Splits on every '.', so "a.b.jpg" gives localname "a" and Extension "b". A value
                // with no dot throws.
                mUInfo.localname = mstr.Split(".".ToCharArray())[0];
                mUInfo.Extension = mstr.Split(".".ToCharArray())[1];
                mUInfo.localsize = ItemInfo[3].Split(",".ToCharArray())[1];
                mUInfo.url = ClearInfo(mUInfo.url);
                mUInfo.localname = ClearInfo(mUInfo.localname);
                mUInfo.Extension = ClearInfo(mUInfo.Extension);
                mUInfo.localsize = ClearInfo(mUInfo.localsize);
                // Converts the raw byte count to a display string, so localsize is no longer
                // numeric after this line.
                mUInfo.localsize = GetFileSize(mUInfo.localsize);
                result.Add(mUInfo);//***添加到列表中
            }
            return result;        //***返回字符串列表
        }
        /// <summary>
        /// 清理JSON中的字符串中多余的引号
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string ClearInfo(string str)
        {
            // Trims only double quotes, and only at the ends of the string.
            str = str.Trim('"');
            return str;
        }
        /// <summary>
        /// 体积换算
        /// </summary>
        /// <param name="iSize"></param>
        /// <returns></returns>
        public string GetFileSize(string iSize)
        {
            string skb = "B";
            int iResult = Convert.ToInt32(iSize);
            // Sizes are reduced only while they are strictly greater than 1024, so exactly 1024
            // stays "1024B".
            if (iResult > 1024)
            {
                iResult = iResult / 1024;
                skb = "KB";
                if (iResult > 1024)
                {
                    iResult = iResult / 1024;
                    skb = "MB";
                }
            }
            // Integer division rounds down at each step. For example, "5000000" becomes 4882 KB,
            // then 4 MB, giving "4MB". A non-numeric input throws in Convert.ToInt32.
            return iResult.ToString() + skb;
        }

        //批量更新数据
        public void UsState()
        {
            //获取上传数据
            String cjson = UsJsonGetData();
            if (!string.IsNullOrEmpty(cjson))
            {
                 // Each item gives sID (the target row), sS4 (stored in S1) and, optionally, sS5
                 // to sS8.
                 var returnResult= JsonConvert.DeserializeObject<List<Us.Entity.Extend.GX.TB_ExtExcel2017>>(cjson);
                int isl = 0;//循环次数计数变量 
                string sql = "";//累计待执行的SQL
                string sql2 = "";//单条记录的SQL
                foreach (Us.Entity.Extend.GX.TB_ExtExcel2017 tDR in returnResult)
                {
                    // Rows whose sID is not an integer are skipped and do not count toward the
                    // batch size.
                    string sid = SqlId(tDR.sID);
                    if (sid == null)
                    {
                        continue;
                    }
                    isl = isl + 1;
                    sql2 = @"update TB_ExtStudent set S1='" + SqlEscape(tDR.sS4) + "' where sid=" + sid + ";";
                    if(!string.IsNullOrEmpty(tDR.sS5))
                    {
                        // When sS5 is present, this statement replaces the S1-only one above and
                        // also sets S6, S7, S11 and S13 from sS5 to sS8.
                        sql2 = @"update TB_ExtStudent set S1='" + SqlEscape(tDR.sS4) + "',S6='{0}',S7='{1}',S11='{2}',S13='{3}' where sid=" + sid + ";";
                        sql2 = string.Format(sql2, new object[] { SqlEscape(tDR.sS5), SqlEscape(tDR.sS6), SqlEscape(tDR.sS7), SqlEscape(tDR.sS8) });
                    }
                    sql += sql2;
                    // A batch is sent once the counter passes 50, so a full batch holds 51
                    // statements, each ending in ';'.
                    if (isl > 50)
                    {
                        ExtStudentS.res.ExecuteSQLScalar(sql);
                        isl = 0;
                        sql = "";
                    }
                }
                // Sends the last partial batch; if the count was an exact multiple of 51, sql is
                // empty here and nothing more is sent.
                if (!string.IsNullOrEmpty(sql))
                {
                    ExtStudentS.res.ExecuteSQLScalar(sql);
                }
                endresp("200");
            }
            else
            {
                endresp("1");//不是post请求，则直接转到页面
            }
        }
        #endregion
        //-----------------------------------------------------------------
        #region "*** 响应请求 ***"
        ////响应结束
        private void endresp(String ValueResult)
        {
            Response.Write(ValueResult);
            // Response.End stops the rest of the page from running, so no code after an endresp
            // call runs.
            Response.End();
        }

        //SQL字符串中的单引号转义
        private static string SqlEscape(string value)
        {
            // Doubling each single quote keeps a value inside its quoted SQL literal; null passes
            // through as null.
            return value == null ? null : value.Replace("'", "''");
        }

        //SQL语句中的数字编号，非整数时返回null
        private static string SqlId(object value)
        {
            long id;
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            // NumberStyles.Integer accepts surrounding whitespace and a sign, so " 42 " gives "42"
            // and "-7" gives "-7". Values such as "4.0", an empty string, or null (which
            // Convert.ToString turns into an empty string) give null.
            return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out id) ? id.ToString(CultureInfo.InvariantCulture) : null;
        }

        /// <summary>
        /// Holds the fields read by getUploadInfo. Only url is used when rows are updated.
        /// </summary>
        public class UploadInfo
        {
            public string url;
            public string localname;
            public string localsize;
            public string Extension;
        }
        #endregion
    }
}
