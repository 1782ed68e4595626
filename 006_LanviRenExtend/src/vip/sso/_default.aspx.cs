/*
 * Single JSON endpoint that records a card check for a student or a teacher. Interface reads and
 * lowercases the request JSON, parses it and dispatches on "action"; only "addcard" does work,
 * through addCheckCardV2. That method fills the shared tEntity from the JSON and validates the
 * key, signature, user, role and date. It then classifies the punch time against the matching
 * timetable row and either updates the record with the same key or adds a new one. Every outcome
 * is reported through UsJsonMsg, which ends the request, so the first failed check becomes the
 * reply.
 */
using System;
using System.Web;
using System.Data;
using System.Web.UI.WebControls;

using Us;
using Us.BLL;
using Us.BLL.Extend;
using Newtonsoft.Json.Linq;

using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.BLL.Extend.extpay;
using Us.Entity.Extend;
using Newtonsoft.Json;

namespace LanviRen.Extend.vip.sso
{
    public class _default : BasePage6
    {
        /// <summary>
        /// Kept as fields, so addCheckCardV2 fills and saves the single tEntity instance created
        /// with the page.
        /// </summary>
        TB_ExtCheckCardService tServever = new TB_ExtCheckCardService();
        TB_ExtCheckCard tEntity = new TB_ExtCheckCard();

        public String sJSON = "";
        public String sTemp = "";

        public int iReturn = 0;

        /// <summary>
        /// Reply object that each branch fills in and UsJsonMsg writes once.
        /// </summary>
        public BasePage6.JSONMessage JMessage = new JSONMessage();

        protected override void OnPreInit(EventArgs e)
        {
            // Set before base.OnPreInit runs, so the base page already sees the value during its
            // own pre-init.
            this.isCheckCookiesGoURL = false;

            base.OnPreInit(e);
        }

        /// <summary>
        /// 页面初始化
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Interface();

        }

        public void Interface()
        {
            // The whole text is lowercased before parsing, so every key and value reaches the
            // entity in lower case, including the key later used for the signature.
            sJSON = UsGetJsonData().ToLower();

            Log(sJSON);

            if (string.IsNullOrEmpty(sJSON))
            {
                JMessage.result = -1;
                JMessage.resultmsg = "<span>" + "消息:" + "操作失败,请检查消息格式.01" + "</span>";
                this.UsJsonMsg(JMessage);
            }

            // If parsing fails, the reply in the catch ends the request, so this empty object is
            // not used for dispatch.
            JObject jObject = new JObject();
            try
            {
                jObject = (JObject)JsonConvert.DeserializeObject(sJSON);
            }
            catch (Exception ex)
            {
                JMessage.result = -1;
                JMessage.resultmsg = "<span>" + "消息:" + "操作失败,请检查消息格式.02" + "</span>";
                this.UsJsonMsg(JMessage);
            }

            String sAction = "";
            try
            {
                // A missing "action" yields "", which falls to the default case.
                sAction = this.UsJsonGetValue(jObject, "action").ToLower();
            }
            catch (Exception ex)
            {
                JMessage.result = -1;
                JMessage.resultmsg = "<span>" + "消息:" + "操作失败,请检查消息格式.03" + "</span>";
                this.UsJsonMsg(JMessage);
            }

            sAction = sAction.ToLower();
            switch (sAction)
            {
                case "addcard":
                    this.addCheckCardV2(jObject);
                    break;
                default:
                    break;
            }

            // Reached only when no case matched, because addCheckCardV2 always ends the request
            // with its own reply.
            JMessage.result = -1;
            JMessage.resultmsg = "<span>" + "消息:" + "操作失败,请检查消息格式.01" + "</span>";
            this.UsJsonMsg(JMessage);
        }

        public void addCheckCard(JObject jobj)
        {
        }

        public void addCheckCardV2(JObject jobj)
        {
            // Copies matching JSON fields onto tEntity by the rule in UsJosnToEntity, such as
            // "keyid" to sKeyID and "userid" to sUserID.
            UsJosnToEntity(jobj, tEntity);

            Boolean bResult = true;

            iReturn = 99;

            //认证校验
            String sKey = tEntity.sKeyID;
            if (string.IsNullOrEmpty(sKey))
            {
                bResult = false;
                JMessage.resultmsg = "<span>" + "消息:" + "请填写KEY." + "</span>";
                this.UsJsonMsg(JMessage);
            }

            String sSignKey = UsJsonGetValue(jobj, "sign").ToLower();

            if (string.IsNullOrEmpty(sSignKey))
            {
                bResult = false;
                JMessage.resultmsg = "<span>" + "消息:" + "签名不正确." + "</span>";
                this.UsJsonMsg(JMessage);
            }

            String sSecret = Us.FrameWork.UsConfig.UsAppSettingsGet("Secret");

            // Expected signature: UsBasePage.MD5Encrypt2013 over the key followed by the Secret
            // app setting. The client's "sign" must match it ignoring case, and the key is hashed
            // in its lowercased form.
            String sMD5 = UsBasePage.MD5Encrypt2013(sKey + sSecret, "");

            if (sSignKey.ToLower() != sMD5.ToLower())
            {
                bResult = false;
                JMessage.resultmsg = "<span>" + "消息:" + "签名不正确." + "</span>";
                this.UsJsonMsg(JMessage);
            }

            if (string.IsNullOrEmpty(tEntity.sUserID))
            {
                bResult = false;
                JMessage.resultmsg = "<span>" + "消息:" + "请填写学生身份证号." + "</span>";
                this.UsJsonMsg(JMessage);
            }

            // With no role given, the role becomes "1", or "3" when the ID starts with 1, 2, 3 or
            // 4. So "3201..." gives "3" and "5101..." keeps "1". sUserID is non-empty here,
            // because the earlier check ends the request otherwise.
            if (string.IsNullOrEmpty(tEntity.sRoleID))
            {
                tEntity.sRoleID = "1";
                if ("1234".IndexOf(tEntity.sUserID.Substring(0, 1)) >= 0)
                {
                    tEntity.sRoleID = "3";
                }
            }

            if (tEntity.sRoleID != "3" && tEntity.sRoleID != "1")
            {
                bResult = false;
                JMessage.resultmsg = "<span>" + "消息:" + "账号角色有误." + "</span>";
                this.UsJsonMsg(JMessage);
            }

            // An absent date defaults to the current server time in yyyy-MM-dd HH:mm:ss form.
            if (string.IsNullOrEmpty(tEntity.dCardDate))
            {
                tEntity.dCardDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }

            if (string.IsNullOrEmpty(tEntity.dCardDate))
            {
                bResult = false;
                JMessage.resultmsg = "<span>" + "消息:" + "请填写业务日期." + "</span>";
                this.UsJsonMsg(JMessage);
            }

            DateTime sCardDate = DateTime.Now;
            try
            {
                // Convert.ToDateTime parses with the current culture; text it cannot parse ends
                // the request with the invalid-date message.
                sCardDate = Convert.ToDateTime(tEntity.dCardDate);
            }
            catch (Exception ex)
            {
                bResult = false;
                JMessage.resultmsg = "<span>" + "消息:" + "业务日期不是合法日期." + "</span>";
                this.UsJsonMsg(JMessage);
            }

            if (string.IsNullOrEmpty(tEntity.sEState))
            {
                bResult = false;
                JMessage.resultmsg = "<span>" + "消息:" + "请填写业务状态,1为进入,2为离开." + "</span>";
                this.UsJsonMsg(JMessage);
            }

            // Both the week ID and the HH:mm:ss time of day come from the card date. The time is
            // later compared as text with the timetable columns.
            String sWeekID = BaseService.UsGetWeekID(tEntity.dCardDate);
            String sHourTime = sCardDate.ToString("HH:mm:ss");

            DataTable dt = new DataTable();

            //学生
            if (tEntity.sRoleID == "3")
            {
                // Picks the earliest-starting enabled timetable row for this week that has an
                // enabled class link to a student whose vSpare10 equals the given ID. The ID is
                // inlined with single quotes doubled.
                sSQL = @"select top 1  * from TB_ExtClassOnlineSetUp where vIsDisable = '1' and iWeek = '{0}'
                        and exists(select * from TB_ExtClaClOnline where TB_ExtClaClOnline.vIsDisable = '1' and l_UserID in(select vStudentID from TB_StuInfo where vSpare10 = '{1}') and TB_ExtClaClOnline.iClassOnlineSetUpID = TB_ExtClassOnlineSetUp.iID)
                        order by dTimeStart asc ";

                sSQL = String.Format(sSQL, sWeekID, (tEntity.sUserID ?? "").Replace("'", "''"));

                ((BaseService)tServever).res.ExecuteSQL(sSQL, ref dt);

                // Stays at this default when no row is found or no window below matches.
                tEntity.sEType = "未知";

                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    // Arrival checking runs only when vSpare19 is "1" and the state is "0". With
                    // columns holding text such as dTimeStart 08:00:00, dTimeEnd 08:10:00 and
                    // dTimeSign 08:30:00: a punch at 08:05:00 gives "0", one at 08:20:00 gives
                    // "1", and one at 09:00:00 keeps the default.
                    if (dr["vSpare19"].ToString() == "1" && tEntity.sEState == "0")
                    {
                        String sTimeStart = dr["dTimeStart"].ToString();
                        String sTimeEnd = dr["dTimeEnd"].ToString();
                        String sTimeSign = dr["dTimeSign"].ToString();

                        if (this.UsDateCheckAMax(sHourTime, sTimeStart) && this.UsDateCheckAMax(sTimeEnd, sHourTime))
                        {
                            tEntity.sEType = "0";
                        }
                        else if (this.UsDateCheckAMax(sHourTime, sTimeEnd) && this.UsDateCheckAMax(sTimeSign, sHourTime))
                        {
                            tEntity.sEType = "1";
                        }
                    }

                    // Leave checking runs only when vSpare20 is "1" and the state is "1". With
                    // dTimeDismissSign 16:30:00, dTimeDismissStart 17:00:00 and dTimeDismissEnd
                    // 17:30:00: a punch at 17:10:00 gives "0", one at 16:45:00 gives "2", and any
                    // other time keeps the default.
                    if (dr["vSpare20"].ToString() == "1" && tEntity.sEState == "1")
                    {
                        String sTimeStart = dr["dTimeDismissStart"].ToString();
                        String sTimeEnd = dr["dTimeDismissEnd"].ToString();
                        String sTimeSign = dr["dTimeDismissSign"].ToString();

                        if (this.UsDateCheckAMax(sHourTime, sTimeStart) && this.UsDateCheckAMax(sTimeEnd, sHourTime))
                        {
                            tEntity.sEType = "0";
                        }
                        else if (this.UsDateCheckAMax(sHourTime, sTimeSign) && this.UsDateCheckAMax(sTimeStart, sHourTime))
                        {
                            tEntity.sEType = "2";
                        }
                    }
                }
            }

            //老师
            if (tEntity.sRoleID == "1")
            {
                // Same as the student query, but it matches teachers with vStateLeave '0' by
                // sIdentificationNO and orders by iPeriod.
                sSQL = @"select top 1 * from TB_ExtClassOnlineSetUp where vIsDisable = '1' and iWeek = '{0}'
                        and exists(select * from TB_ExtClaClOnline where TB_ExtClaClOnline.vIsDisable = '1' and l_UserID in(select sUserID from TB_ExtTeacherInf where vStateLeave = '0' and sIdentificationNO = '{1}') and TB_ExtClaClOnline.iClassOnlineSetUpID = TB_ExtClassOnlineSetUp.iID)
                        order by iPeriod asc ";

                sSQL = String.Format(sSQL, sWeekID, (tEntity.sUserID ?? "").Replace("'", "''"));

                ((BaseService)tServever).res.ExecuteSQL(sSQL, ref dt);

                tEntity.sEType = "未知";

                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    // The teacher's row uses the same arrival and leave windows as the student
                    // branch.
                    if (dr["vSpare19"].ToString() == "1" && tEntity.sEState == "0")
                    {
                        String sTimeStart = dr["dTimeStart"].ToString();
                        String sTimeEnd = dr["dTimeEnd"].ToString();
                        String sTimeSign = dr["dTimeSign"].ToString();

                        if (this.UsDateCheckAMax(sHourTime, sTimeStart) && this.UsDateCheckAMax(sTimeEnd, sHourTime))
                        {
                            tEntity.sEType = "0";
                        }
                        else if (this.UsDateCheckAMax(sHourTime, sTimeEnd) && this.UsDateCheckAMax(sTimeSign, sHourTime))
                        {
                            tEntity.sEType = "1";
                        }
                    }

                    if (dr["vSpare20"].ToString() == "1" && tEntity.sEState == "1")
                    {
                        String sTimeStart = dr["dTimeDismissStart"].ToString();
                        String sTimeEnd = dr["dTimeDismissEnd"].ToString();
                        String sTimeSign = dr["dTimeDismissSign"].ToString();

                        if (this.UsDateCheckAMax(sHourTime, sTimeStart) && this.UsDateCheckAMax(sTimeEnd, sHourTime))
                        {
                            tEntity.sEType = "0";
                        }
                        else if (this.UsDateCheckAMax(sHourTime, sTimeSign) && this.UsDateCheckAMax(sTimeStart, sHourTime))
                        {
                            tEntity.sEType = "2";
                        }
                    }

                }
            }

            if (bResult)
            {
                Us.Entity.Extend.TB_ExtCheckCard itemExist = new Us.Entity.Extend.TB_ExtCheckCard();
                itemExist.sKeyID = tEntity.sKeyID;
                // Looks up a stored record by sKeyID. A filled iID on itemExist is taken to mean
                // the key already exists, which makes this an update rather than an insert.
                tServever.GetEntityByEntitySQL(itemExist);

                if (!string.IsNullOrEmpty(itemExist.iID))
                {
                    tEntity.iID = itemExist.iID;
                    iReturn = tServever.UpdateByEntity(tEntity);

                    // A return of 0 is treated as success and then reported as 1 for an update and
                    // 2 for an insert. Any other value is passed through as the result.
                    if (iReturn != 0)
                    {
                        JMessage.resultmsg = "<span>" + "消息:" + "编辑失败." + "</span>";
                    }
                    else
                    {
                        iReturn = 1;
                        JMessage.resultmsg = "<span>" + "消息:" + "编辑成功." + "</span>";
                    }
                }
                else
                {
                    // Cleared so that an "id" key sent in the request, which maps to iID, does not
                    // reach the insert.
                    tEntity.iID = null;
                    iReturn = tServever.AddByEntity(tEntity);

                    if (iReturn != 0)
                    {
                        JMessage.resultmsg = "<span>" + "消息:" + "添加失败." + "</span>";
                    }
                    else
                    {
                        iReturn = 2;
                        JMessage.resultmsg = "<span>" + "消息:" + "添加成功." + "</span>";
                    }
                }

                // Appends the entry state and the computed type to the message. With result 2,
                // UsJsonMsg overwrites the message with its fixed success text.
                JMessage.resultmsg = JMessage.resultmsg + "(" + tEntity.sEState + "|" + tEntity.sEType + " ";
            }

            JMessage.result = iReturn;
            this.UsJsonMsg(JMessage);
        }

        /// <summary>
        /// Returns true when sA sorts at or after sB, comparing as strings and ignoring case, after
        /// hyphens are removed. For fixed-width times, "08:05:00" against "08:00:00" gives true,
        /// and equal values also give true, so window bounds are inclusive.
        /// </summary>
        public Boolean UsDateCheckAMax(String sA, String sB)
        {
            Boolean bResult = false;

            sA = sA.Replace("-", "");
            sB = sB.Replace("-", "");

            int iComprea = String.Compare(sA, sB, true);

            if (iComprea >= 0)
            {
                bResult = true;
            }

            return bResult;
        }
    }
}
