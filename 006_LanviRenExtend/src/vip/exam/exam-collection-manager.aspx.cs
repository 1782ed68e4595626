/*
 * Renders one exam question as an HTML fragment in sBodyHTML, which the page markup outputs; the
 * did query-string value picks the question. Page_Load sets the page title. On the first request
 * only, it turns off response caching, loads the shared page info and calls UsLoadDefault.
 * UsLoadDefault cleans the id, loads the question entity, then queries the row again with the
 * current login's role and user id. If a row comes back, it is passed to UsToolsExamItemData as
 * item number 1. That method picks one of two string-table templates from the question's type name
 * and fills it with chained Replace calls.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Runtime.CompilerServices;

using Us.Entity;
using Us.Entity.Extend;
using Us.BLL;
using Us.BLL.Extend.extexam;
using Us.FrameWork;

namespace LanviRen.Extend.vip.exam
{
    /// <summary>
    /// The base page supplies UsShowDefaultInfo and UsToolsBadCharSQL, both called through base
    /// below.
    /// </summary>
    public class examcollectionmanager : BasePageV5
    {
        #region 变量定义
        TB_ExtExamDataService c_TB_ExtExamDataService = new TB_ExtExamDataService();
        /// <summary>
        /// UsLoadDefault replaces this instance with the service's result, so the one created here
        /// only carries the did into that query.
        /// </summary>
        TB_ExtExamData enTB_ExtExamData = new TB_ExtExamData();
        public DataTable dt = new DataTable();
        /// <summary>
        /// Stays empty when did is present but the second lookup returns no rows, so the page then
        /// shows no question body.
        /// </summary>
        public string sBodyHTML = "";
        protected examusertop examusertop;
        protected examuserfoot examuserfoot;
        #endregion

        #region Page_Load(页面初始化)事件
        /// <summary>
        /// 功能：Page_Load(页面初始化)事件
        /// </summary>
        /// <param name="sender">发送者(控件)</param>
        /// <param name="e">发送参数</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Page_Load(object sender, EventArgs e)
        {
            //页面标题/下载信息
            pDefault.sTInfo = StringTable.StringLookup.GetString(57572);
            // On a postback none of this runs, so sBodyHTML stays empty for that request.
            if (!Page.IsPostBack)
            {
                //清空缓存
                Response.Buffer = true;
                // An absolute expiry one hour in the past, plus Expires = 0 and no-cache, makes
                // browsers and proxies fetch the question again instead of showing a stored copy.
                Response.ExpiresAbsolute = DateTime.Now - new TimeSpan(1, 0, 0);
                //（刷新本页面）
                Response.Expires = 0;
                Response.CacheControl = "no-cache";
                //下载信息
                base.UsShowDefaultInfo();
                //加载默认值
                UsLoadDefault();
            }
        }
        #endregion

        #region UsLoadDefault(加载默认值)方法
		/// <summary>
        /// 功能：UsLoadDefault(加载默认值)方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void UsLoadDefault()
        {
            string sDID = string.Empty;
            // A missing parameter becomes an empty string, so the single IsNullOrEmpty test covers
            // both an absent and a blank did.
            sDID = Request.QueryString["did"] ?? "";
            if (!string.IsNullOrEmpty(sDID))
            {
                // Characters the base page treats as unfit for SQL are stripped before the id
                // reaches either query.
                sDID = base.UsToolsBadCharSQL(sDID);
                //03取出试题所有内容
                enTB_ExtExamData.sDID = sDID;
                // The returned entity replaces the field, and its sDID, not the raw query value,
                // is what the next query receives.
                enTB_ExtExamData = c_TB_ExtExamDataService.GetEntityByEntitySQL(enTB_ExtExamData);
                //判断共有权限试题调用试题是否已经被删除,是否是自己的试题
                DataTable dtest = new DataTable();
                // The login's role and user id go along with the id, and only the first returned
                // row is rendered.
                dtest = c_TB_ExtExamDataService.GetExamDataByDID(enTB_ExtExamData.sDID, LoginUserInfoRoleIDUserID());
                //04生成本条试题内容
                if (dtest.Rows.Count > 0)
                {
                    sBodyHTML = UsToolsExamItemData(dtest.Rows[0], 1);
                }
            }
            else
            {
                // Without a did the response is ended at once, so the rest of the page never
                // renders.
                Response.End();
            }
        }
        #endregion

        #region UsToolsExamItemData(生成试题) 方法
        /// <summary>
        /// 功能:UsToolsExamItemData(生成试题) 方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string UsToolsExamItemData(DataRow dr, int iNumber)
        {
            // Stays empty if sTypeCnName matches neither group of type names, so an unknown type
            // renders nothing.
            string sResult = "";
            //01试题基本信息
            string sTypeCnName = dr["sTypeCnName"].ToString();
            string questiontypeid = dr["questiontypeid"].ToString();
            string lmscore = "";
            string questionttext = "";

            string questionanalysis = dr["questionanalysis"].ToString();
            string isbroken = "";
            string isbrokenname = "";
            string isbrokencount = "";
            int iIsbroken = 0;

            string inputtype = "";
            string inputval = "";
            string inputcorrect = "";
            string inputtip = "";
            string inputhint = "";

            string istimu = StringTable.StringLookup.GetString(566);
            inputtype = StringTable.StringLookup.GetString(7134);
            inputval = "";
            inputcorrect = dr["questioncorrect"].ToString();
            inputtip = "";
            inputhint = dr["questionhint"].ToString();
            istimu = dr["dIsTiMu"].ToString();
            string sInputFlag = "";
            // inputtype was just set from entry 7134, so this comparison matches and the first
            // pair of template and flag values is chosen.
            if (inputtype == StringTable.StringLookup.GetString(7134))
            {
                inputtype = StringTable.StringLookup.GetString(57702);
                sInputFlag = StringTable.StringLookup.GetString(7134);
            }
            else if (inputtype == StringTable.StringLookup.GetString(566))
            {
                inputtype = StringTable.StringLookup.GetString(57712);
                sInputFlag = StringTable.StringLookup.GetString(4440);
            }
            else
            {
                inputtype = StringTable.StringLookup.GetString(57722);
                sInputFlag = "";
            }

            string sItemScheme = StringTable.StringLookup.GetString(57736);
            sItemScheme = StringTable.StringLookup.GetString(58588);
            // sItemScheme serves the option-type group and sBlankScheme the second group; both are
            // filled by token replacement further down.
            string sBlankScheme = StringTable.StringLookup.GetString(59242);

            string TImuBadWords1 = "";
            string TiMuBadWords2 = "";
            TImuBadWords1 = StringTable.StringLookup.GetString(60202);
            TiMuBadWords2 = StringTable.StringLookup.GetString(62162);
            // When dIsTiMu differs from entry 566, both answer fragments get two extra
            // substitutions before the shared ones, so one template yields two variants.
            if (istimu != StringTable.StringLookup.GetString(566))
            {
                TImuBadWords1 = TImuBadWords1.Replace(StringTable.StringLookup.GetString(63888),
                    StringTable.StringLookup.GetString(63912)).Replace(StringTable.StringLookup.GetString(63940), StringTable.StringLookup.GetString(63948));
                TiMuBadWords2 = TiMuBadWords2.Replace(StringTable.StringLookup.GetString(63888),
                    StringTable.StringLookup.GetString(63912)).Replace(StringTable.StringLookup.GetString(63940), StringTable.StringLookup.GetString(63948));
            }
            // Placeholders are swapped for the correct answer, the empty input value, the input
            // type, the empty tip, the question type id and the hint. The first fragment goes into
            // option questions and the second into the other group.
            TImuBadWords1 = TImuBadWords1.Replace(StringTable.StringLookup.GetString(15480), inputcorrect)
                .Replace(StringTable.StringLookup.GetString(15490), inputval).Replace(StringTable.StringLookup.GetString(36966), inputtype).Replace(StringTable.StringLookup.GetString(36976), inputtip)
                .Replace(StringTable.StringLookup.GetString(63956), questiontypeid ?? "")
                .Replace(StringTable.StringLookup.GetString(63966), inputhint);
            TiMuBadWords2 = TiMuBadWords2.Replace(StringTable.StringLookup.GetString(15480), inputcorrect)
                .Replace(StringTable.StringLookup.GetString(15490), inputval).Replace(StringTable.StringLookup.GetString(36966), inputtype).Replace(StringTable.StringLookup.GetString(36976), inputtip)
                .Replace(StringTable.StringLookup.GetString(63956), questiontypeid ?? "")
                .Replace(StringTable.StringLookup.GetString(63966), inputhint);
            //02出题(答题)主体部分
            if (sTypeCnName != null)
            {
                // Three type names share the option-list rendering and three others the blank
                // template; matching is exact string equality.
                if (sTypeCnName == StringTable.StringLookup.GetString(8614) ||
                    sTypeCnName == StringTable.StringLookup.GetString(9974) ||
                    sTypeCnName == StringTable.StringLookup.GetString(9980))
                {
                    isbroken = StringTable.StringLookup.GetString(63976);
                    // questionanalysis may hold an integer option count. An empty or non-numeric
                    // value gives a count of 0.
                    int iCount;
                    // For example, a questionanalysis of "4" runs the loop below four times, with
                    // letters for indexes 0 to 3.
                    int.TryParse(questionanalysis, out iCount);
                    isbrokenname = StringTable.StringLookup.GetString(64348) + UsToolsNewline;
                    isbrokencount = "";
                    isbroken = "";
                    // Each pass formats the option line with the item number, the type id joined
                    // to the option letter, the type id and the letter, and appends it to
                    // isbroken.
                    for (int iIndex = 0; iIndex < iCount; iIndex++)
                    {
                        isbrokencount = string.Format(isbrokenname, iNumber.ToString(),
                            dr["questiontypeid"].ToString() + UsToolsGetABCDE(iIndex),
                            dr["questiontypeid"].ToString(), UsToolsGetABCDE(iIndex));
                        isbroken += isbrokencount;
                    }
                    questionttext = dr[StringTable.StringLookup.GetString(64596)].ToString();
                    // The question text comes from a column whose name is a string-table entry,
                    // and UsGetAsk returns an array that is handled one element per option.
                    string[] arrAsk = UsGetAsk(questionttext);
                    questionttext = "";
                    isbrokenname = StringTable.StringLookup.GetString(64608);
                    isbrokenname = StringTable.StringLookup.GetString(64996);
                    for (int iAsk = 0; iAsk < arrAsk.Length; iAsk++)
                    {
                        string sAsk = arrAsk[iAsk];
                        // Empty pieces are skipped and do not advance iIsbroken, so letters stay
                        // consecutive across the options actually shown.
                        if (!string.IsNullOrEmpty(sAsk))
                        {
                            // Two passes trim, from both ends, the characters listed in two
                            // string-table entries.
                            sAsk = sAsk.Trim(StringTable.StringLookup.GetString(9090).ToCharArray());
                            sAsk = sAsk.Trim(StringTable.StringLookup.GetString(4310).ToCharArray());
                            // The length check keeps Substring(2, 1) in range. A leading label is
                            // cut: if the second character is one of the two separator entries,
                            // two characters go; otherwise, if the third character is, three go. A
                            // five-character piece with its separator at index 1 keeps its last
                            // three characters.
                            if (sAsk.Length > 2)
                            {
                                string sSeparator = sAsk.Substring(1, 1);
                                if (sSeparator == StringTable.StringLookup.GetString(12) || sSeparator == StringTable.StringLookup.GetString(65240))
                                {
                                    sAsk = sAsk.Substring(2, sAsk.Length - 2);
                                }
                                else
                                {
                                    sSeparator = sAsk.Substring(2, 1);
                                    if (sSeparator == StringTable.StringLookup.GetString(12) || sSeparator == StringTable.StringLookup.GetString(65240))
                                    {
                                        sAsk = sAsk.Substring(3, sAsk.Length - 3);
                                    }
                                }
                                sAsk = sAsk.Trim(StringTable.StringLookup.GetString(9090).ToCharArray());
                            }
                            string sLetter = UsToolsGetABCDE(iIsbroken);
                            // IndexOf is a plain substring test on questioncorrect, so a correct
                            // value holding several letters marks each of them with the first pair
                            // of wrappers.
                            if (inputcorrect.IndexOf(sLetter) >= 0)
                            {
                                sLetter = StringTable.StringLookup.GetString(65246) + sLetter + StringTable.StringLookup.GetString(65262);
                            }
                            else
                            {
                                sLetter = StringTable.StringLookup.GetString(65282) + sLetter + StringTable.StringLookup.GetString(65292);
                            }
                            // The option line is formatted from the item number, the type id plus
                            // letter, the type id, the marked letter and the cleaned text, and
                            // appended in order.
                            isbrokencount = string.Format(isbrokenname, iNumber.ToString(),
                                dr["questiontypeid"].ToString() + UsToolsGetABCDE(iIsbroken),
                                dr["questiontypeid"].ToString(), sLetter, sAsk);
                            questionttext += isbrokencount;
                            iIsbroken++;
                        }
                    }
                    lmscore = sItemScheme;
                    // Fills the option template with the type name, type id, item number, two
                    // columns named by the string table, the option lines, the first answer
                    // fragment, the input type and the input flag.
                    lmscore = lmscore.Replace(StringTable.StringLookup.GetString(15480), dr["sTypeCnName"].ToString())
                        .Replace(StringTable.StringLookup.GetString(15490), dr["questiontypeid"].ToString())
                        .Replace(StringTable.StringLookup.GetString(36966), iNumber.ToString())
                        .Replace(StringTable.StringLookup.GetString(36976), dr[StringTable.StringLookup.GetString(65306)].ToString())
                        .Replace(StringTable.StringLookup.GetString(63956), dr[StringTable.StringLookup.GetString(65320)].ToString())
                        .Replace(StringTable.StringLookup.GetString(63966), questionttext)
                        .Replace(StringTable.StringLookup.GetString(65336), TImuBadWords1)
                        .Replace(StringTable.StringLookup.GetString(65346), inputtype)
                        .Replace(StringTable.StringLookup.GetString(65356), sInputFlag);
                    // The trailing newline from the base page separates consecutive items.
                    sResult = lmscore + UsToolsNewline;
                    // Only the second of the three option type names gets one more replacement on
                    // the finished HTML.
                    if (sTypeCnName == StringTable.StringLookup.GetString(9974))
                    {
                        sResult = sResult.Replace(StringTable.StringLookup.GetString(65366), StringTable.StringLookup.GetString(65384));
                    }
                }
                else if (sTypeCnName == StringTable.StringLookup.GetString(7134) ||
                    sTypeCnName == StringTable.StringLookup.GetString(9986) ||
                    sTypeCnName == StringTable.StringLookup.GetString(9992))
                {
                    questionttext = "";
                    string sAnswer = "";
                    // This group has no option text; sAnswer wraps the question type id and the
                    // empty inputval between three string-table pieces.
                    sAnswer = StringTable.StringLookup.GetString(65408) + questiontypeid + StringTable.StringLookup.GetString(65510) + inputval + StringTable.StringLookup.GetString(65616);
                    lmscore = sBlankScheme;
                    // Uses the same token order as the option template, except that the answer
                    // slot gets sAnswer and the next slot gets the second fragment; the input-flag
                    // token is left untouched.
                    lmscore = lmscore.Replace(StringTable.StringLookup.GetString(15480), dr["sTypeCnName"].ToString())
                        .Replace(StringTable.StringLookup.GetString(15490), dr["questiontypeid"].ToString())
                        .Replace(StringTable.StringLookup.GetString(36966), iNumber.ToString())
                        .Replace(StringTable.StringLookup.GetString(36976), dr[StringTable.StringLookup.GetString(65306)].ToString())
                        .Replace(StringTable.StringLookup.GetString(63956), dr[StringTable.StringLookup.GetString(65320)].ToString())
                        .Replace(StringTable.StringLookup.GetString(63966), questionttext)
                        .Replace(StringTable.StringLookup.GetString(65336), sAnswer)
                        .Replace(StringTable.StringLookup.GetString(65346), TiMuBadWords2);
                    sResult = lmscore + UsToolsNewline;
                }
            }

            //输出到页面
            return sResult;
        }
        #endregion
    }
}
