/*
 * Builds the exam-taking page for one plan and paper, storing the question-type navigation, the
 * question bodies and an answer card as HTML strings in public fields. On the first request
 * UsLoadDefault either resumes a score record that belongs to the current user or inserts a new
 * one. For each question type it then filters the paper's question rows and calls
 * UsToolsExamItemData for the question markup and GetDTK for the answer-card link, passing both
 * one running question number. GetDTK appends to sDTKHTML, so the order of those calls sets how
 * the card is grouped.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.Entity.Extend;
using Us.BLL.Extend.extexam;
using Us.Entity;
using Us.FrameWork.WebTools;

namespace LanviRen.Extend.vip.exam
{
    /// <summary>
    /// Page state is held in public string fields filled during UsLoadDefault; all work happens
    /// only on the first, non-postback request.
    /// </summary>
    public class examplanselectdo : BasePageV5
    {
        /// <summary>
        /// 实体处理
        /// </summary>
        private TB_ExtExamPaperService bExamPaper = new TB_ExtExamPaperService();
        #region 属性
        /// <summary>
        /// Paper entity loaded by sPaperID and copied onto the page controls.
        /// </summary>
        public TB_ExtExamPaper entity = new TB_ExtExamPaper();
        /// <summary>
        /// Paper rows from GetListByPaperID; only the first row is read, for duration and score
        /// totals.
        /// </summary>
        public System.Data.DataTable PaperTable = new System.Data.DataTable();
        public string sNavHTML = "";
        public string sBodyHTML = "";
        public string sDTKHTML = "";
        /// <summary>
        /// Score record ID, either taken from the request when resuming or newly generated for a
        /// fresh attempt.
        /// </summary>
        public string sEESID = "";
        /// <summary>
        /// Total number of questions rendered, set after the body loop.
        /// </summary>
        public string sEPCount = "0";
        public string sPlanID = "";
        public string sPaperID = System.String.Empty;
        /// <summary>
        /// Overwritten with the number of question-type rows, so the initial "2" only survives if
        /// UsLoadDefault never gets that far.
        /// </summary>
        public string sDatiNumber = "2";
        /// <summary>
        /// Time limit in seconds, as a string.
        /// </summary>
        public string sEPLong = "0";
        #endregion

        protected examusertop examusertop;
        protected examuserfoot examuserfoot;

        /// <summary>
        /// 页面初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "XXXXXX";
            // Postbacks skip all loading, so the HTML fields stay empty on them.
            if (!Page.IsPostBack)
            {
                Response.Buffer = true;
                // Setting expiry one hour in the past, together with Expires = 0 and no-cache,
                // stops the browser from reusing a cached copy of an exam page.
                Response.ExpiresAbsolute = System.DateTime.Now - new TimeSpan(1, 0, 0);
                Response.Expires = 0;
                Response.CacheControl = "no-cache";

                //状态验证
                this.SkyIsGoFunction(SkyRegisterModel.在线考试系统12);

                // UsShowDefaultInfo runs before UsLoadDefault, which can end the response with a
                // redirect.
                this.UsShowDefaultInfo();
                UsLoadDefault();

            }
        }

        protected void UsLoadDefault()
        {

            // Missing query values become empty strings rather than null.
            sPlanID = Request["EPlanID"] ?? "";
            sPaperID = Request["EPaperID"] ?? "";

            sEESID = Request["sEESID"] ?? "";
            bool isOld = false;
            if (sPaperID != null)
            {
                TB_ExtExamPlanService bExamPlan = new TB_ExtExamPlanService();
                TB_ExtExamPlan tExamPlan = new TB_ExtExamPlan();
                tExamPlan.sEppID = sPlanID;
                tExamPlan.sEppIsPwd = "false";
                tExamPlan = bExamPlan.GetEntityByEntitySQL(tExamPlan);

                //处理成绩表
                TB_ExtExamScoreService bES = new TB_ExtExamScoreService();
                TB_ExtExamScore tES = new TB_ExtExamScore();

                // A supplied sEESID is honoured only if the stored record matches it and belongs
                // to the logged-in user, this plan and this paper; any mismatch or a missing
                // record falls back to starting a new attempt.
                if (!string.IsNullOrEmpty(sEESID))
                {
                    //取得记录，只允许继续本人本计划本试卷的记录
                    tES.sEESID = sEESID;
                    tES = bES.GetEntityByEntitySQL(tES);
                    if (tES == null
                        || tES.sEESID != sEESID
                        || tES.sEppUserID != this.LoginUserInfoRoleIDUserID()
                        || tES.sEppID != sPlanID
                        || tES.sEPID != sPaperID)
                    {
                        sEESID = "";
                        tES = new TB_ExtExamScore();
                    }
                }

                // The plan password is only checked for fresh attempts; a validated resume
                // bypasses it.
                if (tExamPlan.sEppIsPwd == "true" && string.IsNullOrEmpty(sEESID))
                {
                    string spw = "";
                    try
                    {
                        // A missing session value throws on ToString, is swallowed, and leaves spw
                        // empty, which then fails the comparison and triggers the redirect.
                        spw = this.Session["EPLANPWD"].ToString();
                    }
                    catch (Exception ex) { }
                    // The comparison ignores case.
                    if (spw.ToLower() != tExamPlan.sEppPwd.ToLower())
                    {
                        string aa = "examplanrunpwd.aspx?planid=" + HttpUtility.UrlEncode(this.sPlanID) + "&paperid=" + HttpUtility.UrlEncode(sPaperID);
                        // The client-side script redirects to the password page with the plan and
                        // paper IDs URL-encoded; Response.End stops the rest of the page from
                        // being built.
                        Response.Write("<script>document.location.href='" + aa + "'</script>");
                        Response.End();
                    }
                }


                entity.sEPID = sPaperID;
                entity = bExamPaper.GetEntityByEntitySQL(entity);
                this.EntityToForm(this.Page, entity);
                //获取计划ID
                //计划ID存放为viewstate
                ViewState["EPlanID"] = sPlanID;

                //获取所有题目

                PaperTable = bExamPaper.GetListByPaperID(sPaperID);

                //处理答题时间

                sEPLong = (System.Convert.ToInt32(PaperTable.Rows[0]["iLong"]) * 60).ToString();


                if (!string.IsNullOrEmpty(sEESID))
                {
                    //取得记录
                    sEPLong = tES.sEpplimitTime;
                    isOld = true;
                }
                else
                {
                    // iID is cleared so that AddByEntity inserts a new row; the new EESID is also
                    // copied into sEESID for the page.
                    tES.iID = null;
                    tES.sEESID = SkyAutoIDGetSet("EESID");
                    sEESID = tES.sEESID;
                    tES.sEPID = entity.sEPID;
                    tES.sEppID = sPlanID;
                    // The start time is stored as a formatted string, like every other field on
                    // this record.
                    tES.sEppStartDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    tES.sEppState = "true";
                    //获取学生ID
                    tES.sEppUserID = this.LoginUserInfoRoleIDUserID();
                    tES.sEppUserName = base.LoginUserInfo.sUserName;
                    // Score totals, duration and sEETCount are copied from the first paper row at
                    // the time the attempt starts.
                    tES.sEPSumScore = PaperTable.Rows[0]["iSumScore"].ToString();
                    tES.sEPOKScore = PaperTable.Rows[0]["iPassScore"].ToString();
                    tES.sEETCount = PaperTable.Rows[0]["iType"].ToString();
                    tES.sEPHandScore = "false";
                    tES.sEPLong = PaperTable.Rows[0]["iLong"].ToString();
                    // The seconds value computed above becomes the initial remaining time for
                    // later resumes.
                    tES.sEpplimitTime = sEPLong;
                    tES.sEPScore = "false";
                    tES.sEPAutoScore = "false";
                    tES.sEPISOK = "";
                    bES.AddByEntity(tES);
                }
                //****************处理checkbox分类
                System.Data.DataTable datask =new System.Data.DataTable();
                datask = bExamPaper.GetExamPaperTypeList(sPaperID);

                // One row per question type present in the paper.
                this.sDatiNumber = datask.Rows.Count.ToString();
                string aflagsk = "<span class='examlefttdsub' style='text-align:center'><a  href=\"##\" onclick=\"doDatiK('{0}','{1}')\">{2}</a></span>" + this.UsToolsNewline;
                string csk = "";
                string cqytsk = "";
                for (int i = 0; i < datask.Rows.Count; i++)
                {
                    DataRow dr = datask.Rows[i];
                    if (i == 0)
                    {
                        cqytsk = "";
                    }
                    else
                    {
                        cqytsk = "";
                    }
                    // One navigation link per type, with the type code and its memo text as the
                    // link label; the first format argument is always the empty string.
                    csk = string.Format(aflagsk, cqytsk, dr["iType"].ToString(), dr["sMemo"].ToString());
                    sNavHTML += csk;

                }
                //获取试题内容
                sNavHTML = "<div>" + sNavHTML + "</div>";
                ///查询试题

                System.Data.DataTable dataask = new System.Data.DataTable();
                // A resumed attempt uses the overload keyed by score record and user, whose rows
                // supply the sESItemDo and bESItemOK columns that UsToolsExamItemData reads when
                // isContinue is true.
                if (isOld)
                {
                    dataask = bExamPaper.GetExamPaperDataList(sPaperID, sEESID, this.LoginUserInfoRoleIDUserID());
                }
                else
                {
                    dataask = bExamPaper.GetExamPaperDataList(sPaperID);
                }

                sBodyHTML = "";
                string cask = "";
                string cstasksk = "";
                aflagsk = "<span id=\"span_{0}\" class=\"examlefttdsub\" style=\"text-align:center\"><a  href=\"##\" onclick=\"doShowD({0})\">{1}</a></span>" + this.UsToolsNewline;
                string citemsk = "<li style=\"float:left;height:24px; width:24px; text-align:center; padding-top:2px; cursor: hand;\">{0}</li>";
                // Question numbering runs continuously across types, e.g. types with 3 and 4
                // questions number them 1–3 and 4–7.
                int ii = 1;
                for (int i = 0; i < datask.Rows.Count; i++)
                {
                    DataRow dr = datask.Rows[i];
                    if (i == 0)
                    {
                        // Only the first type prepends the list-item template text.
                        cask = cask + citemsk + this.UsToolsNewline;
                    }
                    // Each type section starts with a header span that holds a checkbox whose id
                    // is the type code.
                    cstasksk = "<div class=\"examtimu2\"><input class=\"regular-radio\" type=\"checkbox\" id=\"" + dr["iType"].ToString() + "\" ><label for=\"" + dr["iType"].ToString() + "\"></label><span>" + dr["sMemo"].ToString() + "</span></div>";
                    csk = string.Format(aflagsk, dr["iType"].ToString(),dr["sMemo"].ToString() + cstasksk);
                    cask += csk;
                    sBodyHTML += cask;
                    cask = "";
                    string sType = dr["iType"].ToString();
                    // DataTable.Select filters the question rows down to the current type, keeping
                    // their table order.
                    DataRow[] dd = dataask.Select("iType='" + sType + "'");
                    ///建立题目对象
                    string itemc = "";
                    for (int j = 0; j < dd.Length; j++)
                    {
                        csk = UsToolsExamItemData(dd[j], ii, isOld); 
                        // The same number goes to the question markup and to its answer-card link,
                        // so both refer to the same question.
                        GetDTK(dd[j], ii, isOld);
                        ii++;
                        itemc += csk;
                    }

                    sBodyHTML += itemc;
                }

                /// 处理答题卡HTML

                int iItem = ii - 1;
                // After the loop ii is one past the last number, so iItem is the question count,
                // e.g. 7 questions leave ii at 8.
                sEPCount = iItem.ToString();
                // Closes the last answer-card group opened by GetDTK when more than one question
                // was rendered.
                if (iItem != 1)
                {
                    int k = iItem - 1;
                    ///判断是否尾页
                    if (k % 5 == 0)
                    {
                        sDTKHTML += "</ul></div>";
                    }
                    else
                    {
                        sDTKHTML += "</ul></div>";
                    }
                }
            }
            else
            {
                // Reached only when sPaperID is null.
                Response.End();
            }
        }

        /// <summary>
        /// 处理题目
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="iNumber"></param>
        /// <param name="isContinue"></param>
        /// <returns></returns>
        public string UsToolsExamItemData(System.Data.DataRow dr, int iNumber,bool isContinue)
        {
            string datau = "";
            string sItemType = dr["iType"].ToString();
            string sItemID = dr["id"].ToString();
            string sItemSelect = "";
            string sEPAsk = "";
            // For choice types, iPass holds the number of options to render.
            string sEPPass = dr["iPass"].ToString();
            string sEPScore = "true";
            string datac = "";
            string sEPAskIn = "";
            string sEPAskAsk = "";
            int iX = 0;
            string sState  = "";
            // When resuming, sState holds the saved answer letters or text and sEPScore the saved
            // correctness flag; otherwise sState stays empty, so no option comes out checked.
            if (isContinue)
            {
                sState = dr["sESItemDo"].ToString();
                sEPScore = dr["bESItemOK"].ToString();
            }

            string sEPAskShow = "<div class=\"examtimu2\"><input class=\"regular-radio\" type=\"checkbox\" id=\"{0}\" name=\"{0}\" value=\"{1}\"><label for=\"{0}\"></label>{2}å¡<span id=\"spanz_{0}\">{3}</span></div>";

            string sShowEPAsk = @"^<div class=""examtimu22"">
<span id=""Xita{2}"" class="""" >
<span style=""float:left;"">
<input class=""regular-radio"" type=""radio"" id=""{0}"" name=""{0}"" ></span>
<span id=""spanz_{0}"" >{1}.{5}å¡{2}．{3}{4}</span></span>
</div>$";

            string sShowEPTiankong = @"^<div class=""examtimu2"">
<span id=""Xita{2}"" class="""" >
<span id=""spanz_{0}"" >{1}.{5}å¡{2}，å¡{3}å¡{4}ï¼</span></span>
</div>$";

            string sEPitem;
            string sChecked;
            int iSelectNumber;
            string[] sEPAskArry;
            string sqqm1;
            switch (sItemType)
            {
                case "A3":
                case "A2":
                case "A1":
                    #region  "A3":case "A2":case "A1":

                    sEPitem = "";
                    sChecked = "";
                    // Throws if iPass is not an integer.
                    iSelectNumber = Convert.ToInt32(sEPPass);

                    sEPAskIn = sEPAskShow + this.UsToolsNewline;
                    sEPAskAsk = "";
                    datac = "";
                    for (int i = 0; i < iSelectNumber; i++)
                    {
                        sEPitem = UsToolsGetABCDE(i);
                        // An option is checked when its letter appears anywhere in the saved
                        // answer, e.g. a saved value of "AC" checks A and C.
                        if (sState.IndexOf(sEPitem) >= 0)
                        {
                            sChecked = "checked";
                        }
                        else
                        {
                            sChecked = "";
                        }

                        sEPAskAsk = string.Format(sEPAskIn, iNumber.ToString(),
                               dr["id"].ToString() + UsToolsGetABCDE(i), dr["id"].ToString(), UsToolsGetABCDE(i), sChecked, sEPScore);
                        datac += sEPAskAsk;
                    }

                    sEPAsk = dr["sEkAsk"].ToString();
                    // UsGetAsk splits the stored option text into one entry per option.
                    sEPAskArry = UsGetAsk(sEPAsk);
                    sEPAsk = "";
                    sEPAskIn = sEPAskShow;
                    for (int i = 0; i < sEPAskArry.Length; i++)
                    {
                        string sEPAskAsks = sEPAskArry[i];
                        if (string.IsNullOrEmpty(sEPAskAsks))
                        {
                            // Empty entries are skipped without advancing iX, so option letters
                            // stay contiguous.
                            continue;
                        }
                        // Strips leading and trailing dots and one other separator character
                        // before the label prefix is examined.
                        sEPAskAsks = sEPAskAsks.Trim(".".ToCharArray()).Trim("ï¼".ToCharArray());
                        if (sEPAskAsks.Length > 2)
                        {
                            // Removes a one- or two-character label and its separator, e.g.
                            // "A.Apple" has "." at index 1 and becomes "Apple".
                            string citem = sEPAskAsks.Substring(1, 1);
                            if (citem == "." || citem == "ï¼")
                            {
                                sEPAskAsks = sEPAskAsks.Substring(2, sEPAskAsks.Length - 2);
                            }
                            else
                            {
                                citem = sEPAskAsks.Substring(2, 1);
                                if (citem == "." || citem == "ï¼")
                                {
                                    sEPAskAsks = sEPAskAsks.Substring(3, sEPAskAsks.Length - 3);
                                }
                            }
                            sEPAskAsks = sEPAskAsks.Trim(".".ToCharArray());
                        }

                        sEPitem = UsToolsGetABCDE(iX);
                        if (sState.IndexOf(sEPitem) >= 0)
                        {
                            sChecked = "checked";
                        }
                        else
                        {
                            sChecked = "";
                        }

                        sEPAskAsk = string.Format(sEPAskIn, iNumber.ToString(),
                                dr["id"].ToString() + UsToolsGetABCDE(iX), dr["id"].ToString(), sEPitem, sEPAskAsks, sChecked, sEPScore);
                        sEPAsk += sEPAskAsk;
                        iX++;
                    }

                    sItemSelect = sShowEPAsk;

                    // These Replace calls swap marker tokens in the template for the question's
                    // type, ID, number, titles, option markup and answer checkboxes.
                    sItemSelect = sItemSelect
                        .Replace("å¡" + "å¡A" + "å¡", dr["iType"].ToString())
                        .Replace("å¡" + "ID" + "å¡", dr["id"].ToString())
                        .Replace("å¡" + "INumberå¡", iNumber.ToString())
                        .Replace("å¡" + "sEPTitle" + "å¡", dr["sEPTitle"].ToString())
                        .Replace("å¡" + "sEPTitleShow" + "å¡", dr["sEPTitleShow"].ToString())
                        .Replace("å¡" + "sEPAsk" + "å¡", sEPAsk)
                        .Replace("å¡" + "sShowEPAskz" + "å¡", datac);

                    datau = sItemSelect + this.UsToolsNewline;
                    if (sItemType == "A3")
                    {
                        // A3 questions get one extra marker replaced by "sLabTitle".
                        datau = datau.Replace("å¡" + "sItemType" + "å¡", "sLabTitle");
                    }

                    break;
                #endregion

                case "C1":
                case "D1":
                case "D2":
                    #region "C1","D1","D2"

                    sEPAsk = "";
                    // Free-text types render a textarea whose id is "C" plus the question ID.
                    sqqm1 = "<textarea id='C" + sItemID + "' style='height:300px; width:300px'></textarea>";

                    sItemSelect = sShowEPTiankong;

                    sItemSelect = sItemSelect
                        .Replace("å¡" + "å¡A" + "å¡", dr["iType"].ToString())
                        .Replace("å¡" + "ID" + "å¡", dr["id"].ToString())
                        .Replace("å¡" + "INumberå¡", iNumber.ToString())
                        .Replace("å¡" + "sEPTitle" + "å¡", dr["sEPTitle"].ToString())
                        .Replace("å¡" + "sEPTitleShow" + "å¡", dr["sEPTitleShow"].ToString())
                        .Replace("å¡" + "sEPAsk" + "å¡", sEPAsk)
                        .Replace("å¡" + "sShowEPAskz" + "å¡", sqqm1)
                        .Replace("å¡" + "sShowEPAsk" + "å¡", sState);

                    datau = sItemSelect + this.UsToolsNewline;

                    break;
                #endregion
                default:
                    // Unrecognised type codes produce an empty string, so those questions render
                    // nothing but still take a number.
                    break;
            }
            return datau;
        }


        /// <summary>
        /// 生成答题卡
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="iNumber"></param>
        /// <param name="isContinue"></param>
        public void GetDTK(System.Data.DataRow dr, int iNumber, bool isContinue)
        {
            string sbody = "<span class=\"examlefttdsub\" style=\"text-align:center\"><a  id=\"ADT_{0}\" href=\"##\" onclick=\"doDati('QQQ{1}','{2}')\">{3}</a></span>";
            string sID = dr["id"].ToString();
            // The link's element id uses the question number, while its onclick arguments and link
            // text use the row ID.
            string s1 = string.Format(sbody, iNumber.ToString(), sID, sID, sID, iNumber.ToString());
            string D1 = "";
            // Question 1 resets sDTKHTML, so the card starts fresh each time UsLoadDefault runs.
            if (iNumber == 1)
            {
                sDTKHTML = "<ul>";
            }
            else
            {
                // A new group of five starts at questions 6, 11, 16 and so on, since (6 - 1) % 5
                // == 0.
                if ((iNumber - 1) % 5 == 0)
                {
                    D1 = "</ul>" + this.UsToolsNewline + "<ul>";
                    sDTKHTML += D1;
                }
            }

            sDTKHTML = sDTKHTML + s1 + this.UsToolsNewline;

        }



    }
}
