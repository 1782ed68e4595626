/*
 * Serves chart data for the work-daily pages as JSON: Page_Load reads the query string into an
 * AnalysisPara, picks one loader by its key, and that loader writes a serialized chart object and
 * ends the response. Most loaders follow the same path. They build a list of series (users,
 * evaluation items or fixed labels) and a list of categories (days, months or users). They fetch a
 * detail DataTable. Then, for every series-by-category cell, a value function filters that table
 * with DataTable.Select and adds up the converted rtValue strings. The inherited sSQL field is
 * overwritten by each query, so it only ever holds the latest statement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.Entity;
using System.Data;
using Us.BLL.work;
using Us.BLL.tools;
using Newtonsoft.Json;
using Us.FrameWork;

namespace LanviRen.admin.workdaily
{
    public partial class workajax : PageWorkdaily
    {
        /// <summary>
        /// The keys are distinct, so at most one loader runs, and each loader ends the response
        /// through UsLoadEnd. A key matching none of these writes nothing. With no key parameter,
        /// UsGetPara supplies "day", so the daily/monthly sum chart is returned.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            AnalysisPara para = UsGetPara();
            if (para.key == "day")
            {
                UsLoadSum(para);
            }
            if (para.key == "sumpie")
            {
                UsLoadSumPIE(para);
            }
            if (para.key == "jjfsum")
            {
                UsLoadJJFSum(para);
            }


            //新的分析
            if (para.key == "evalone")
            {
                UsLoadEvalOne(para);
            }
            if (para.key == "evalsum")
            {
                UsLoadEvalSum(para);
            }

            if (para.key == "evalsumallb")
            {
                UsLoadEvalSumALLB(para);
            }
        }
        /// <summary>
        /// Builds one series per user in para.userid and one category per day from sdate to edate
        /// inclusive. Each point is that user's total for that day, restricted to the evaluation
        /// named by the "name" query parameter. For example, two users over a three-day range give
        /// two series of three points each.
        /// </summary>
        public void UsLoadEvalOne(AnalysisPara para)
        {
            Highcharts_ItemV2 item = new Highcharts_ItemV2();
            List<WorkDailyItem> ulist = new List<WorkDailyItem>();
            string ids = UsExten.UsSplitIn(para.userid);
            // The series order follows nOrder from this query, not the order of ids in the
            // request; an id with no TB_Polulation row gets no series.
            sSQL = "select * From TB_Polulation where sKeyID in (" + ids + ") order by nOrder";
            DataTable dt0 = new DataTable();
            res.ExecuteSQL(sSQL, ref dt0);
            for (int i = 0; i < dt0.Rows.Count; i++)
            {
                DataRow dr = dt0.Rows[i];
                WorkDailyItem grpitem = new WorkDailyItem()
                {
                    key = UsExten.UsIsDBNull(dr["sKeyID"]),
                    name = UsExten.UsIsDBNull(dr["sUserName"])
                };
                ulist.Add(grpitem);
            }

            for (int j = 0; j < ulist.Count; j++)
            {
                Highcharts_Item_DetailV2 grpItem = new Highcharts_Item_DetailV2();
                grpItem.name = ulist[j].name;
                grpItem.key = ulist[j].key;
                item.series.Add(grpItem);
            }

            // The range includes both ends; if edate is earlier than sdate, no categories are
            // added and every series keeps an empty data list.
            DateTime sdate = Convert.ToDateTime(para.sdate);
            DateTime edate = Convert.ToDateTime(para.edate);
            while (sdate <= edate)
            {
                string name = "";
                string date = "";
                // categories holds the short display label, and categoriesformat holds the
                // yyyy-MM-dd text compared with rtData. The two lists are filled together so that
                // index i means the same day in both.
                name = sdate.ToString("yy/MM/dd");
                date = sdate.ToString("yyyy-MM-dd");
                // The date is advanced only after both strings for the current day are taken, so
                // the first category is sdate itself.
                sdate = sdate.AddDays(1);
                item.categories.Add(name);
                item.categoriesformat.Add(date);
            }

            DataTable dt = UsGetUserPJDetailV2(ids, para.dateid);
            for (int g = 0; g < item.series.Count; g++)
            {
                float totalg = 0;
                for (int i = 0; i < item.categories.Count; i++)
                {
                    // Every cell runs its own Select over the whole detail table, so the work
                    // grows with users × days × rows.
                    float dd = UsGetOnePJJJFValueV3(dt, item.series[g].key, para, item.categoriesformat[i]);
                    item.series[g].data.Add(dd);
                    totalg = totalg + dd;
                }
            }

            string json = JsonConvert.SerializeObject(item);
            UsLoadEnd(json);
        }
        /// <summary>
        /// Matches rows whose rtData equals the day text, whose rtCCBM equals the user key and
        /// whose rtName equals the requested evaluation name. Single quotes in that name are
        /// doubled so the Select expression stays valid. The result is the sum of the matching
        /// rtValue entries, or 0 when no row matches.
        /// </summary>
        public float UsGetOnePJJJFValueV3(DataTable dt, string sUserID, AnalysisPara para, string sDate)
        {
            DataRow[] drs;
            string ls = "rtData='" + sDate + "' and rtCCBM='" + sUserID + "' and rtName='" + (para.evalname ?? "").Replace("'", "''") + "'";
            drs = dt.Select(ls);
            float result = 0;
            for (int i = 0; i < drs.Length; i++)
            {
                string tm = UsExten.UsIsDBNull(drs[i]["rtValue"]);
                float ti = UsExten.ExtExcelToSingle(tm);
                result += ti;
            }
            return result;
        }
        /// <summary>
        /// Same layout and data source as UsLoadEvalOne, but each cell comes from
        /// UsGetOnePJJJFValueV2, which ignores the evaluation name and adds a base of 100.
        /// </summary>
        public void UsLoadEvalSum(AnalysisPara para)
        {
            Highcharts_ItemV2 item = new Highcharts_ItemV2();
            List<WorkDailyItem> ulist = new List<WorkDailyItem>();
            string ids = UsExten.UsSplitIn(para.userid);
            sSQL = "select * From TB_Polulation where sKeyID in (" + ids + ") order by nOrder";
            DataTable dt0 = new DataTable();
            res.ExecuteSQL(sSQL, ref dt0);
            for (int i = 0; i < dt0.Rows.Count; i++)
            {
                DataRow dr = dt0.Rows[i];
                WorkDailyItem grpitem = new WorkDailyItem()
                {
                    key = UsExten.UsIsDBNull(dr["sKeyID"]),
                    name = UsExten.UsIsDBNull(dr["sUserName"])
                };
                ulist.Add(grpitem);
            }

            for (int j = 0; j < ulist.Count; j++)
            {
                Highcharts_Item_DetailV2 grpItem = new Highcharts_Item_DetailV2();
                grpItem.name = ulist[j].name;
                grpItem.key = ulist[j].key;
                item.series.Add(grpItem);
            }

            DateTime sdate = Convert.ToDateTime(para.sdate);
            DateTime edate = Convert.ToDateTime(para.edate);
            while (sdate <= edate)
            {
                string name = "";
                string date = "";
                name = sdate.ToString("yy/MM/dd");
                date = sdate.ToString("yyyy-MM-dd");
                sdate = sdate.AddDays(1);
                item.categories.Add(name);
                item.categoriesformat.Add(date);
            }

            DataTable dt = UsGetUserPJDetailV2(ids, para.dateid);
            for (int g = 0; g < item.series.Count; g++)
            {
                float totalg = 0;
                for (int i = 0; i < item.categories.Count; i++)
                {
                    float dd = UsGetOnePJJJFValueV2(dt, item.series[g].key, para, item.categoriesformat[i]);
                    item.series[g].data.Add(dd);
                    totalg = totalg + dd;
                }
            }

            string json = JsonConvert.SerializeObject(item);
            UsLoadEnd(json);
        }
        /// <summary>
        /// Adds every row of the user on that day regardless of rtName, then adds 100. A day with
        /// no rows therefore reports 100 rather than 0, and rows summing to -5 report 95.
        /// </summary>
        public float UsGetOnePJJJFValueV2(DataTable dt, string sUserID, AnalysisPara para, string sDate)
        {
            DataRow[] drs;
            string ls = "rtData='" + sDate + "' and rtCCBM='" + sUserID + "'";
            drs = dt.Select(ls);
            float result = 0;
            for (int i = 0; i < drs.Length; i++)
            {
                string tm = UsExten.UsIsDBNull(drs[i]["rtValue"]);
                float ti = UsExten.ExtExcelToSingle(tm);
                result += ti;
            }
            result += 100;
            return result;
        }
        /// <summary>
        /// Requests up to 10000 rows in one page from GetListRankPost, with the sort set to userid
        /// ascending in ViewState before SkySortInit is called. It then turns them into a chart
        /// with one category per user name and five fixed score groups.
        /// </summary>
        public void UsLoadEvalSumALL(AnalysisPara para)
        {
            TB_WorkDailyService bll = new TB_WorkDailyService();
            TB_WorkDaily item = new TB_WorkDaily();
            PaginationPage page = new PaginationPage();
            page.iPageIndex = 1;
            page.iPageSize = 10000;
            ViewState[entity.sortKeyID] = "userid";
            ViewState[entity.sortOrder] = "ASC";
            SkySortInit(ref page);
            item.sDateID = para.dateid;
            item.sEvalAddr = para.userid;
            DataTable dt = new DataTable();
            int count = bll.GetListRankPost(item, ref page);
            if (count == 0)
            {
                dt = page.dt;
            }
            Highcharts_ItemV2 item_chart = new Highcharts_ItemV2();
            UsChartSet uSet = new UsChartSet();
            uSet.dt = dt;
            uSet.sConfigCName = "sUserName";
            // The display names and the column codes are parallel comma lists; the k-th code must
            // be a column of dt holding the k-th group's score.
            uSet.sConfigGroupName = "内容素质,执行效率,责任心,协作意识,进取精神";
            uSet.sConfigGroupEN = "nnsz,zxxl,zrx,xzyz,jqjs";
            item_chart = UsChartDTToJSON(uSet);


            string json = JsonConvert.SerializeObject(item_chart);
            UsLoadEnd(json);
        }
        //数据表转换为JSON for Chart
        public Highcharts_ItemV2 UsChartDTToJSON(UsChartSet USet)
        {
            Highcharts_ItemV2 item = new Highcharts_ItemV2();
            DataTable dt = USet.dt;
            string[] fmt = USet.sConfigGroupName.Split(',');
            // fmtEN is indexed by the positions of fmt, so it needs at least as many entries or
            // the loop below throws IndexOutOfRangeException.
            string[] fmtEN = USet.sConfigGroupEN.Split(',');
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                Highcharts_Item_DetailV2 detail = new Highcharts_Item_DetailV2();
                detail.name = UsExten.UsIsDBNull(dr[USet.sConfigCName]);//"分类字段"
                item.categories.Add(detail.name);
            }
            for (int k = 0; k < fmt.Length; k++)
            {
                string temptitle = fmtEN[k];
                Highcharts_Item_DetailV2 detail = new Highcharts_Item_DetailV2();
                detail.name = fmt[k];//分组字段名称
                detail.key = temptitle;//分组字段
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    // dr[detail.key] throws ArgumentException if a configured code is not a column
                    // of the table.
                    float fv = UsExten.ExtExcelToSingle(UsExten.UsIsDBNull(dr[detail.key]));
                    detail.data.Add(fv);
                }
                item.series.Add(detail);
            }
            return item;
        }
        /// <summary>
        /// Lays the chart out by user rather than by date: categories are the users, and series are
        /// the evaluation items returned for para.postid. Two extra series are appended after the
        /// items: the combined item total (TotalFXC) and that total plus 100 (TotalFS). All values
        /// come from rows stamped with the fixed rtRiqi value used in UsGetOnePJJJFValue_ALLB.
        /// </summary>
        public void UsLoadEvalSumALLB(AnalysisPara para)
        {
            Highcharts_ItemV2 item = new Highcharts_ItemV2();
            DataTable udw = UsToolsInitEvaluationDetailChart(para.postid);
            for (int i = 0; i < udw.Rows.Count; i++)
            {
                Highcharts_Item_DetailV2 grpItem = new Highcharts_Item_DetailV2();
                grpItem.name = UsExten.UsIsDBNull(udw.Rows[i]["sName"]);
                // The key is set to the display name because the value lookup compares the series
                // key with rtName.
                grpItem.key = grpItem.name;
                item.series.Add(grpItem);
            }
            Highcharts_Item_DetailV2 grpItem1 = new Highcharts_Item_DetailV2();
            grpItem1.name = "分析合计";
            grpItem1.key = "TotalFXC";
            item.series.Add(grpItem1);

            Highcharts_Item_DetailV2 grpItem2 = new Highcharts_Item_DetailV2();
            grpItem2.name = "实际分";
            grpItem2.key = "TotalFS";
            item.series.Add(grpItem2);


            List<WorkDailyItem> ulist = new List<WorkDailyItem>();
            string ids = UsExten.UsSplitIn(para.userid);
            sSQL = "select * From TB_Polulation where sKeyID in (" + ids + ") order by nOrder";
            DataTable dt0 = new DataTable();
            res.ExecuteSQL(sSQL, ref dt0);
            for (int i = 0; i < dt0.Rows.Count; i++)
            {
                DataRow dr = dt0.Rows[i];
                WorkDailyItem grpitem = new WorkDailyItem()
                {
                    key = UsExten.UsIsDBNull(dr["sKeyID"]),
                    name = UsExten.UsIsDBNull(dr["sUserName"])
                };
                ulist.Add(grpitem);
                // Categories are filled in the same order as ulist, so categories[i] and ulist[i]
                // refer to the same user in the loop below.
                item.categories.Add(grpitem.name);
            }
            DataTable dt = UsGetUserPJDetailV2(ids, para.dateid);
            for (int g = 0; g < item.series.Count; g++)
            {
                float totalg = 0;
                for (int i = 0; i < item.categories.Count; i++)
                {
                    // An empty date is passed because the value lookup uses its own fixed rtRiqi
                    // value instead.
                    float dd = UsGetOnePJJJFValue_ALLB(dt, ulist[i].key, item.series[g].key, para, "");
                    item.series[g].data.Add(dd);
                    totalg = totalg + dd;
                }
            }

            string json = JsonConvert.SerializeObject(item);
            UsLoadEnd(json);
        }
        /// <summary>
        /// For an ordinary item, this adds up the user's rows whose rtName equals that item. For
        /// TotalFXC and TotalFS it drops the name filter and adds up all of the user's rows at that
        /// rtRiqi, and TotalFS then adds 100. For example, items summing to -8 give TotalFXC -8 and
        /// TotalFS 92.
        /// </summary>
        public float UsGetOnePJJJFValue_ALLB(DataTable dt, string sUserID, string sEvalName, AnalysisPara para, string sDate)
        {
            DataRow[] drs;
            string ls = "rtRiqi='1999-01-01' and rtCCBM='" + sUserID + "' and rtName='" + sEvalName + "'";
            if (sEvalName == "TotalFXC" || sEvalName == "TotalFS")
            {
                ls = "rtRiqi='1999-01-01' and rtCCBM='" + sUserID + "'";
            }
            drs = dt.Select(ls);
            float result = 0;
            for (int i = 0; i < drs.Length; i++)
            {
                string tm = UsExten.UsIsDBNull(drs[i]["rtValue"]);
                float ti = UsExten.ExtExcelToSingle(tm);
                result += ti;
            }
            if (sEvalName == "TotalFS")
            {
                result += 100;
            }
            return result;
        }
        /// <summary>
        /// Builds three fixed series, in the order of the three literal labels, against daily
        /// categories from sdate to edate. Values come from UsGetOnePJJJFValue by series name. The
        /// detail table is fetched with the raw userid string.
        /// </summary>
        public void UsLoadJJFSum(AnalysisPara para)
        {
            Highcharts_Item item = new Highcharts_Item();

            List<string> fmtlist = new List<string>();
            fmtlist.Add("工程进度费");
            fmtlist.Add("质量安全款");
            fmtlist.Add("绩效风险款");

            for (int j = 0; j < fmtlist.Count; j++)
            {
                Highcharts_Item_Detail grpItem = new Highcharts_Item_Detail();
                grpItem.name = fmtlist[j];
                item.series.Add(grpItem);
            }
            DateTime sdate = Convert.ToDateTime(para.sdate);
            DateTime edate = Convert.ToDateTime(para.edate);
            while (sdate <= edate)
            {
                string name = "";
                string date = "";
                name = sdate.ToString("yy/MM/dd");
                date = sdate.ToString("yyyy-MM-dd");
                sdate = sdate.AddDays(1);
                item.categories.Add(name);
                item.categoriesformat.Add(date);
            }

            DataTable dt = UsGetUserPJDetail(para.userid, para.dateid);
            for (int g = 0; g < item.series.Count; g++)
            {
                float totalg = 0;
                for (int i = 0; i < item.categories.Count; i++)
                {
                    float dd = UsGetOnePJJJFValue(dt, item.series[g].name, para, item.categoriesformat[i]);
                    item.series[g].data.Add(dd);
                    totalg = totalg + dd;
                }
            }
            string json = JsonConvert.SerializeObject(item);
            UsLoadEnd(json);
        }
        /// <summary>
        /// Chooses the row filter from the series name. A name containing the first label matches
        /// the day in rtRiQi plus a fixed rtName, and so does one containing the second label with
        /// its own rtName. A name containing the third label keeps the default filter, which
        /// matches only the day in rtData, so it adds up every row of that day. Any other name also
        /// uses the default filter and gets 100 added.
        /// </summary>
        public float UsGetOnePJJJFValue(DataTable dt, string ZbName, AnalysisPara para, string sDate)
        {
            DataRow[] drs;
            string ls = "rtData='" + sDate + "'";
            int ftype = 1;
            if (ZbName.IndexOf("工程进度费") >= 0)
            {
                ls = "rtRiQi='" + sDate + "' and rtName='年提工程进度费分配'";
                ftype = 2;
            }
            else if (ZbName.IndexOf("质量安全款") >= 0)
            {
                ls = "rtRiQi='" + sDate + "' and rtName='质量安全款分配'";
                ftype = 3;
            }
            else if (ZbName.IndexOf("绩效风险款") >= 0)
            {
                ftype = 4;
            }
            drs = dt.Select(ls);
            float result = 0;
            for (int i = 0; i < drs.Length; i++)
            {
                string tm = UsExten.UsIsDBNull(drs[i]["rtValue"]);
                float ti = UsExten.ExtExcelToSingle(tm);
                result += ti;
            }
            if (ftype == 1)
            {
                result += 100;
            }
            return result;
        }

        /// <summary>
        /// Builds a pie with one slice per distinct non-empty sEval value, in first-seen order.
        /// Each slice's size is the total returned by the two-argument UsGetOnePJValue for that
        /// name, which filters on rtName.
        /// </summary>
        public void UsLoadSumPIE(AnalysisPara para)
        {
            List<string> cclist = new List<string>();
            Highcharts_PIE item = new Highcharts_PIE();
            DataTable dt = UsGetUserPJDetail(para.userid, para.dateid);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                string zbname = UsExten.UsIsDBNull(dr["sEval"]);
                if (!string.IsNullOrEmpty(zbname))
                {
                    if (!cclist.Contains(zbname))
                    {
                        cclist.Add(zbname);
                    }
                }
            }
            for (int i = 0; i < cclist.Count; i++)
            {
                Highcharts_PIE_Item it = new Highcharts_PIE_Item();
                it.name = cclist[i];
                it.y = UsGetOnePJValue(dt, it.name);
                // A negative total is turned positive and flagged with isfs, so the slice keeps a
                // usable size and the sign travels separately. For example, -12 becomes y = 12
                // with isfs true.
                if (it.y < 0)
                {
                    it.isfs = true;
                    it.y = -it.y;
                }
                item.data.Add(it);
            }
            string json = JsonConvert.SerializeObject(item);
            UsLoadEnd(json);
        }
        /// <summary>
        /// Adds up the rows at the fixed rtRiqi value whose rtName equals the given name; no match
        /// gives 0.
        /// </summary>
        public float UsGetOnePJValue(DataTable dt, string ZbName)
        {
            DataRow[] drs;
            string ls = "rtRiqi='1999-01-01' and rtName='" + ZbName + "'";
            drs = dt.Select(ls);
            float result = 0;
            for (int i = 0; i < drs.Length; i++)
            {
                string tm = UsExten.UsIsDBNull(drs[i]["rtValue"]);
                float ti = UsExten.ExtExcelToSingle(tm);
                result += ti;
            }
            return result;
        }
        /// <summary>
        /// The series are the evaluation names found for the user by UsGetEvaluationDetail. The
        /// categories are either days or months, depending on para.type. The cells come from the
        /// four-argument UsGetOnePJValue, which uses different columns for each mode.
        /// </summary>
        public void UsLoadSum(AnalysisPara para)
        {
            Highcharts_Item item = new Highcharts_Item();
            List<string> cclist = UsGetEvaluationDetail(para.userid);
            for (int i = 0; i < cclist.Count; i++)
            {
                Highcharts_Item_Detail it = new Highcharts_Item_Detail();
                it.name = cclist[i];
                item.series.Add(it);
            }
            DateTime sdate = Convert.ToDateTime(para.sdate);
            DateTime edate = Convert.ToDateTime(para.edate);
            // Any type other than "day", including an empty one, selects the monthly mode.
            bool isDay = (para.type == "day" ? true : false);
            if (!isDay)
            {
                // In monthly mode the start moves to the 25th of sdate's month and then steps one
                // month at a time. For example, a start on the 10th of a month and an end on the
                // 5th of the third month after gives points on the 25th of the first three months.
                // The 25th of the end month is later than edate, so that month is left out.
                sdate = Convert.ToDateTime(sdate.ToString("yyyy-MM") + "-25");

            }
            while (sdate <= edate)
            {
                string name = "";
                string date = "";
                if (isDay)
                {
                    name = sdate.ToString("yy/MM/dd");
                    date = sdate.ToString("yyyy-MM-dd");
                    sdate = sdate.AddDays(1);
                }
                else
                {
                    name = sdate.ToString("MM/dd");
                    date = sdate.ToString("yyyy-MM");
                    sdate = sdate.AddMonths(1);
                }
                item.categories.Add(name);
                item.categoriesformat.Add(date);
            }
            DataTable dt = UsGetUserPJDetail(para.userid, para.dateid);
            for (int g = 0; g < item.series.Count; g++)
            {
                float totalg = 0;
                for (int i = 0; i < item.categories.Count; i++)
                {
                    float dd = UsGetOnePJValue(dt, item.series[g].name, para, item.categoriesformat[i]);
                    item.series[g].data.Add(dd);
                    totalg = totalg + dd;
                }
            }
            string json = JsonConvert.SerializeObject(item);
            UsLoadEnd(json);
        }
        /// <summary>
        /// In daily mode, rows match when rtData equals the day and rtName equals the series name.
        /// In monthly mode, rows match when rtRiqi equals the yyyy-MM text plus "-25" and rtBM
        /// equals the name. Either way the matching values are added, with 0 when none match.
        /// </summary>
        public float UsGetOnePJValue(DataTable dt, string ZbName, AnalysisPara para, string sDate)
        {
            DataRow[] drs;
            if (para.type == "day")
            {
                drs = dt.Select("rtData='" + sDate + "' and rtName='" + ZbName + "'");
            }
            else
            {
                drs = dt.Select("rtRiqi='" + sDate + "-25' and rtBM='" + ZbName + "'");
            }
            float result = 0;
            for (int i = 0; i < drs.Length; i++)
            {
                string tm = UsExten.UsIsDBNull(drs[i]["rtValue"]);
                float ti = UsExten.ExtExcelToSingle(tm);
                result += ti;
            }
            return result;
        }
        /// <summary>
        /// Looks up the sKeyID of the row named by the user's sPostID as a single scalar and passes
        /// it through UsSplitIn. It then reads the TB_AppEval rows with that key, ordered by
        /// nOrder. The trimmed sEval values are returned without duplicates, in first-seen order;
        /// an empty sEval is kept as an entry.
        /// </summary>
        public List<string> UsGetEvaluationDetail(string sUserID)
        {
            sSQL = @"SELECT sKeyID from  TB_Polulation where sKeyID=(SELECT sPostID FROM [TB_Polulation] where sKeyID='@userid')";
            // The quoted @userid placeholder is replaced as plain text, with quotes in the id
            // doubled first; a null id becomes an empty string.
            sSQL = sSQL.Replace("@userid", (sUserID ?? "").Replace("'", "''"));
            string sID = res.ExecuteSQLScalar(sSQL);
            sID = UsExten.UsSplitIn(sID);
            sSQL = "SELECT * FROM  [TB_AppEval] where sKeyID in (" + sID + ") order by nOrder";
            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);
            List<string> cclist = new List<string>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string tz = UsExten.UsIsDBNull(dt.Rows[i]["sEval"]).Trim();
                if (!cclist.Contains(tz))
                {
                    cclist.Add(tz);
                }
            }
            return cclist;
        }




        /// <summary>
        /// Missing query parameters default to an empty string, except type and key, which default
        /// to "day". The "sdate" parameter carries the whole range as two parts joined by '-'.
        /// </summary>
        public AnalysisPara UsGetPara()
        {
            AnalysisPara item = new AnalysisPara();
            item.type = "day";
            item.type = (Request.QueryString["type"] ?? "day"); 
            item.date = (Request.QueryString["sdate"] ?? "");
            item.userid = (Request.QueryString["userid"] ?? "");
            item.dateid = (Request.QueryString["dateid"] ?? "");
            item.key = (Request.QueryString["key"] ?? "day");
            item.evalname = (Request.QueryString["name"] ?? "");
            item.postid = (Request.QueryString["postid"] ?? "");
            string[] fmt = item.date.Split('-');
            // sdate and edate are set only when the split gives exactly two parts, so neither date
            // may contain a hyphen. A range written as yyyy-MM-dd on each side splits into six
            // parts and leaves both unset.
            if (fmt.Length == 2)
            {
                item.sdate = fmt[0].Trim();
                item.edate = fmt[1].Trim();

            }
            return item;
        }
        /// <summary>
        /// Response.End stops the request by throwing ThreadAbortException in classic ASP.NET, so
        /// nothing after a loader's call to this method runs.
        /// </summary>
        private void UsLoadEnd(string json)
        {
            Response.Write(json);
            Response.End();
        }
    }
}
