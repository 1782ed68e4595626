/*
 * On every load, reads sUserID and sDateID from the query string, fills three date strings from
 * DateTools with the offsets -14, -180 and -30, then loads the user's profile and rankings into
 * public fields.
 */
using System;
using Us.BLL.tools;
using Us.Entity;


namespace LanviRen.admin.workdaily
{
    public partial class userscoreanalysis : PageWorkdaily
    {
        public string sDate1 = "", sDate2 = "", sDate4 = "", sDateID = "";
        public TB_UserInfo entity = new TB_UserInfo();
        public WorkDailySort sort = new WorkDailySort();
        protected void Page_Load(object sender, EventArgs e)
        {
            UsGetUserInfo();
        }
        public void UsGetUserInfo()
        {
            string sUserID = Request.QueryString["sUserID"] ?? "";
            sDateID = Request.QueryString["sDateID"] ?? "";
            sDate1 = DateTools.UsToolsGetDayMonth(-14+0);
            sDate2 = DateTools.UsToolsGetDayMonth(-30*6);
            sDate4 = DateTools.UsToolsGetDayMonth(-30);
            // An unknown user yields an empty TB_UserInfo, whose empty group and post then feed
            // the ranking queries.
            entity = UsGetUserInfo(sUserID);
            sort = UsGetSort(entity, sDateID);
        }
    }
}
