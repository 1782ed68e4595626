/*
 * Answers AJAX lookups against the TB_ExtStudentRegistration table and writes a short text result
 * to the response. The "ssky" parameter chooses the lookup. "skyuserid" proposes the next free
 * user ID for a class. "skysinds" returns how many rows already use a registration code.
 * "skydeptclass" returns "1" or "0" depending on whether a user ID exists. The ID generator and
 * the existence check share SkyisFalse, which counts matching sUserID rows, and each lookup builds
 * its query text in the shared sSQL field.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.BLL.Extend.extreg;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extreg
{
    /// <summary>
    /// Web页面后台类
    /// </summary>
    public class extstudentregistrationajax : BasePageV5
    {
        //逻辑类
        private TB_ExtStudentRegistrationService BLL = new TB_ExtStudentRegistrationService();
        //实体类
        private TB_ExtStudentRegistration Entity = new TB_ExtStudentRegistration();

        #region 加载数据
        /// <summary>
        /// 中转区，加载数据
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string sKind = "";
            sKind = Request.Params["ssky"] ?? "";
            // Lower-casing makes the match case-insensitive; the three values are distinct, so at
            // most one branch runs.
            sKind = sKind.ToLower();//全部都是小写，在这里是写
            //判断用户ID是否存在
            if (sKind == "skyuserid")
            {
                SkyUserID();
            } 
            //判断身份证是否存在
            if (sKind == "skysinds")
            {
                checkuserind();
            }
            //判断该ID是否已存在
            if (sKind == "skydeptclass")
            {
                // Writes "1" when the user ID in "sid" is already registered, otherwise "0".
                string sDID = Request.Params["sid"] ?? "";
                    if (SkyisFalse(sDID))
                    {
                        WriteInfo("1");
                    }
                    else
                    {
                        WriteInfo("0");
                    }
            }
        }
        #endregion

        #region 判断用户是否重复
        /// <summary>
        /// 生成用户ID
        /// </summary>
        private void SkyUserID()
        {
            // "sid" carries the class ID, and the generated user ID is written back as the whole
            // response.
            string sCID = Request.Params["sid"] ?? "";
            string sResult = GetUserIDBySkyCID(sCID);
            WriteInfo(sResult);
        }
        /// <summary>
        /// 生成用户
        /// </summary>
        /// <param name="sSkyCID"></param>
        /// <returns></returns>
        public string GetUserIDBySkyCID(string sSkyCID)
        {
            // The result is the class ID followed by a two-digit suffix. The suffix starts one
            // above the highest numeric suffix stored for that class and moves up until SkyisFalse
            // reports a free ID.
            string sResult = "";
            string sTemp = "";
            //过滤非法字符
            sSkyCID = this.UsToolsBadCharSQL(sSkyCID);
            // The query reads the largest of the last two characters, read as a number, over the
            // class's existing user IDs.
            sSQL = @"select max(cast(right(sUserID,2) as int)) from [TB_ExtStudentRegistration] where sSkyCID='" + sSkyCID + "'";
            object obj = new object();
            this.BLL.dbTools.ExecuteSQL(sSQL, ref obj);
            string sReusltTemp = "";
            // With no value the suffix starts from "00", so the first candidate is the class ID
            // followed by "01".
            if (obj == null)
            {
                sReusltTemp = "00";
            }
            else
            {
                sReusltTemp = obj.ToString();
                // Only the last two characters are kept. A one-character result such as "7" is
                // kept whole and still converts to 7.
                if (sReusltTemp.Length >= 2)
                {
                    sReusltTemp = sReusltTemp.Substring(sReusltTemp.Length - 2, 2);
                }
                // A value of "NA" is treated the same as having no rows.
                if (sReusltTemp == "NA")
                {
                    sReusltTemp = "00";
                }
            }
            //获得当前的SkyUseID
            int i = 0;
            // Any text that fails to convert, such as an empty string, falls back to 0.
            try
            {

                //用c#语言进行转换,从数据库中取出.进行int类型进行转换       
                i = Convert.ToInt32(sReusltTemp);
            }
            catch (Exception)
            {
                i = 0;
            }
            //用循环拼凑出userid
            for (int j = i; j < 99; j++)
            {
                // Example: with class "2301" and a highest suffix of 7, the first candidate is
                // "230108". If that ID exists, "230109" is tried next, and so on up to 99. When i
                // starts at 99 or higher the loop does not run and sTemp stays "".
                i = i + 1;
                if (!(i > 9))
                {
                    sReusltTemp = "0" + i.ToString();
                }
                else
                {
                    sReusltTemp = i.ToString();
                }
                // Each candidate is the cleaned class ID followed by the padded suffix.
                sTemp = sSkyCID + sReusltTemp;
                // The loop stops at the first candidate with no existing row. If every candidate
                // up to 99 is taken, the last one tried is returned.
                if (!SkyisFalse(sTemp))
                {
                    break;
                }
            }
            // The result is whatever candidate the loop left in sTemp.
            sResult = sTemp;
            return sResult;
        }
        /// <summary>
        /// 判断
        /// </summary>
        private bool SkyisFalse(string sID)
        {
            sID = this.UsToolsBadCharSQL(sID);
            // Counts rows whose sUserID equals the cleaned ID.
            sSQL = @"select count(1) from [TB_ExtStudentRegistration] where sUserID='" + sID + "'";
            object obj = new object();
            this.BLL.dbTools.ExecuteSQL(sSQL, ref obj);
            // Returns true when the ID already exists and false when the count is "0", despite the
            // method's name.
            if (obj.ToString() == "0")
            {
                return false;
            }
            else
            {
                return true;
            }
        }
#endregion

        #region 判断身份证是否重复
        /// <summary>
        /// 判断身份证是否重复
        /// </summary>
        private void checkuserind()
        {
            //获取CID
            string sCID = Request.Params["sid"] ?? "";
            //获取Code
            string sCode = Request.Params["Code"] ?? "";
            if (string.IsNullOrEmpty(sCID) && string.IsNullOrEmpty(sCode))
            {
                this.WriteInfo("0");
            }
            // Single quotes are doubled before both values are placed inside quoted SQL literals.
            sCID = sCID.Replace("'", "''");
            sCode = sCode.Replace("'", "''");
            //学生注册表
            if (string.IsNullOrEmpty(sCID))
            {
              
                // Without a class ID, every row with the same registration code is counted.
                sSQL = @"select count(1) from TB_ExtStudentRegistration where SkyRegisterCode='" + sCode + "'";
            }
            else
            {
                // With a class ID, rows in that class are left out of the count, so only uses of
                // the code by other classes are counted.
                sSQL = @"select count(1) from TB_ExtStudentRegistration where SkyRegisterCode='" + sCode + @"' and sSkyCID<>'" + sCID + "'";
            }
            object objCount = new object();
            this.BLL.dbTools.ExecuteSQL(sSQL, ref objCount);
            // The raw count is written back; "0" means the code is not used elsewhere.
            this.WriteInfo(objCount.ToString());
        }
        #endregion
    }
}
