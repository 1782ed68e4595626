/*
 * Checks whether the sso_ses session value exists in js_sess and writes
 * {"recv":"ok","jaid32":...}, where jaid32 holds the match count or "00000" when sso_ses is empty.
 * The reply is wrapped as JSONP when a valid callback name is supplied.
 */
using System;
using System.Web;

namespace LanviRen.Extend.vip.sso{
    public class automsg : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 检查 sso_ses 是否存在 并返回数据
            String sSSO_Session = Request.Params["sso_ses"] ?? "";

            String sSQLPHPJA32 = "";
            if (sSSO_Session == "")
            {
                sSQLPHPJA32 = "00000";
            }
            else
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                // The session value is URL-decoded and bound as a parameter, so count(*) yields
                // the number of matches, e.g. "1" for one.
                new Us.BLL.BaseService().ExecuteSQL("select count(*) from js_sess where sesid=@sesid",
                    new System.Data.Common.DbParameter[] { new System.Data.SqlClient.SqlParameter("@sesid", Server.UrlDecode(sSSO_Session)) }, ref dt);
                // An empty string is returned only when no row comes back.
                sSQLPHPJA32 = dt.Rows.Count > 0 ? Convert.ToString(dt.Rows[0][0]) : "";
            }

            // Escaping keeps quotes and backslashes inside the JSON string.
            String strJSONEnd = "{\"recv\":\"ok\",\"jaid32\":\"" + HttpUtility.JavaScriptStringEncode(sSQLPHPJA32) + "\"}";
            WriteEnd(strJSONEnd);
            #endregion
        }

        /// <summary>
        /// 输出结尾
        /// </summary>
        public void WriteEnd(String sInfo)
        {
            String sSSOCallback = Request.Params["callback"] ?? "";
            // For example, "cb.done" produces cb.done({...}); a name with any other character
            // falls back to plain JSON.
            if (!string.IsNullOrEmpty(sSSOCallback) && IsCallbackName(sSSOCallback))
            {
                sInfo = sSSOCallback + "(" + sInfo + ");";
            }
            Response.Write(sInfo);
            // Ending the response stops further page output.
            Response.End();
        }

        private static bool IsCallbackName(String sName)
        {
            // An empty name would pass, but WriteEnd rejects empty names first.
            foreach (char c in sName)
            {
                bool bOk = (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9')
                    || c == '_' || c == '$' || c == '.';
                if (!bOk)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
