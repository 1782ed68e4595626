/*
 * Helpers for JSON endpoints: reading the request JSON, copying its fields onto an entity by
 * reflection, reading one value, and writing a JSONMessage reply that is also logged to a daily
 * file. UsGetJsonData supplies the text the subclass parses. UsJsonMsg ends the request after
 * writing, so code after any call to it does not run.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using Us.BLL;
using Us.FrameWork;

namespace LanviRen.Extend.vip.sso
{

    public class BasePage6 : BasePageV5
    {
        /// <summary>
        /// Reply shape serialized by UsJsonMsg as {"result":...,"resultmsg":...}; a new instance
        /// holds 0 and an empty message.
        /// </summary>
        public class JSONMessage
        {
            public int result;
            public String resultmsg;

            public JSONMessage()
            {
                result = 0;
                resultmsg = "";
            }
        }

        /// <summary>
        /// A JSON key fills a public property whose name, minus its first character, equals the key
        /// ignoring case, so "keyid" fills sKeyID. Values are assigned as strings; a property of
        /// another type throws, and that error is swallowed. Unmatched keys are ignored, and the
        /// same entity object is returned.
        /// </summary>
        public Object UsJosnToEntity(JObject jobj, Object entity)
        {
            Type type = entity.GetType();

            foreach (JToken jt in (IEnumerable<JToken>)jobj)
            {
                JProperty jp = (JProperty)jt;
                String sName = jp.Name.ToLower();
                String sValue = jp.Value.ToString();

                for (int i = 0; i < type.GetProperties().Length; i++)
                {
                    System.Reflection.PropertyInfo p = (System.Reflection.PropertyInfo)type.GetProperties()[i];
                    String propertyName = p.Name.Substring(1).ToLower().ToLower();

                    if (sName == propertyName)
                    {
                        try
                        {
                            p.SetValue(entity, sValue, null);
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            }

            return entity;
        }

        /// <summary>
        /// Returns "" when the key is absent. For a string value ToString gives its bare text; for
        /// an object or array it gives JSON text.
        /// </summary>
        public String UsJsonGetValue(JObject jobj, String JKey)
        {
            String sResult = "";
            if ((jobj.Property(JKey) != null))
            {
                sResult = jobj[JKey].ToString();
            }
            return sResult;
        }

        public void UsJsonMsg(JSONMessage jMessage)
        {
            // A result of 2 replaces any message already set with a fixed success text.
            if (jMessage.result == 2)
            {
                jMessage.resultmsg = "操作成功！";

            }
            String strJSONEnd = JsonConvert.SerializeObject(jMessage);
            Response.Write(strJSONEnd);
            Log(strJSONEnd);
            // Response.End stops the request here, so control does not come back to the caller.
            Response.End();
        }

        public void Log(String sLogInfo)
        {
            // One file per day, named from the current date, under /log/sso at the site root. Each
            // entry is the timestamp, "||", the text and a line break.
            String sLogPath = Server.MapPath("/log/sso/log_"+DateTime.Now.ToString("yyyy-MM-dd")+".txt");
            String sLog = sLogInfo;
            sLog = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "||" + sLog + " \r\n";

            Us.FrameWork.FileError.FileWritePhysics(sLogPath, sLog, true, Encoding.UTF8);
        }

        public String UsGetJsonData()
        {
            String sResult = "";
            // Request.Params covers the query string, form, cookies and server variables. A
            // non-empty jsondata value is returned as is, skipping the URL-decode and prefix steps
            // below.
            sResult = Request.Params["jsondata"] ?? "";
            if (!string.IsNullOrEmpty(sResult))
            {
                return sResult;
            }

            System.IO.Stream streamReceive = HttpContext.Current.Request.InputStream;

            //文件流(bytes)
            byte[] buffer = new byte[1024];

            //返回值
            int i = 0;

            System.Text.StringBuilder sbGetSrc = new StringBuilder();

            // The raw body is read in 1024-byte chunks, and each chunk is decoded as UTF-8 on its
            // own.
            while ((i = streamReceive.Read(buffer, 0, 1024)) > 0)
            {
                sbGetSrc.Append(System.Text.Encoding.UTF8.GetString(buffer, 0, i));
            }
            if (sbGetSrc!=null)
            {
                sResult = sbGetSrc.ToString();
            }

            sResult = Server.UrlDecode(sResult);
            // A leading "jsonp" in any case is cut off when more text follows, so "JSONP{...}"
            // becomes "{...}". Surrounding whitespace is then trimmed.
            if (sResult.Length > 5)
            {
                String sLogicName = sResult.Substring(0, 5);
                if (sLogicName.ToLower() == "jsonp")
                {
                    sResult = sResult.Substring(5, sResult.Length - 5);
                }
            }
            sResult = sResult.Trim();

            return sResult;
        }
    }
}
