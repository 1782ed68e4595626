/*
 * Renders a term's calendar into a web Table with one row per Monday-to-Sunday week and seven day
 * columns, and exports the same data to Excel. ShowCalendar drives the layout: it asks UsGetWeek
 * how many week rows the display range needs and fills in week labels and dates. It pulls each
 * day's entries from the supplied DataTable through UsGetCalenderDetail, then calls SetRowSpan to
 * merge repeated labels in the first column. SetRowSpans applies that merge to several columns,
 * and ExportXL loads the term itself and passes its calendar rows to the Excel builder.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using LanviRen.admin.autocourse;
namespace LanviRen.Extend.admin.extcalendar
{
    public class clsextcalendar : clsautocourse
    {
        public void ShowCalendar(Us.Entity.SkyTerm entity, System.Web.UI.WebControls.Table tableInfo, System.Data.DataTable dt)
        {
            // Removes every row after the first so repeated calls rebuild the body; counting down
            // keeps the indexes of the rows still to be removed valid.
            for (int i = tableInfo.Rows.Count - 1; i > 0; i--)//-------------------刷新课表格式
            {
                tableInfo.Rows.Remove(tableInfo.Rows[i]);
            }

            // The T dates set the displayed range and fall back to the term's own start and end
            // when blank; the plain dates are used later only to decide which day cells get a
            // colour class.
            if (string.IsNullOrEmpty(entity.sStartDateT))
            {
                entity.sStartDateT = entity.sStartDate;
            }
            if (string.IsNullOrEmpty(entity.sEndDateT))
            {
                entity.sEndDateT = entity.sEndDate;
            }

            System.DateTime dStartT = Convert.ToDateTime(entity.sStartDateT);
            System.DateTime dStart = Convert.ToDateTime(entity.sStartDate);
            System.DateTime dEnd = Convert.ToDateTime(entity.sEndDate);
            System.DateTime dEndT = Convert.ToDateTime(entity.sEndDateT);

            // Nine columns: 0 holds the row label that is merged at the end, 1 the week number,
            // and 2 to 8 the days, where column i shows weekday i - 1 with Monday as 1.
            int i1 = 9;
            int j1 = 7;
            // One row per calendar week the range touches, plus the header row; the 7 assigned
            // above is always replaced here.
            j1 = this.UsGetWeek(entity.sStartDateT, entity.sEndDateT) + 1;
            DateTime t1 = dStartT;

            for (int i = 0; i < j1; i++)
            {
                TableRow tblRowT = new TableRow();
                tblRowT.CssClass = StringTable.StringLookup.LXDs8KWgdV(206218);
                for (int j = 0; j < i1; j++)
                {
                    TableCell tblCellT = new TableCell();
                    tblCellT.Text = "";
                    if (i == 0)
                    {
                        tblCellT.CssClass = StringTable.StringLookup.LXDs8KWgdV(206240);
                    }
                    else
                    {
                        tblCellT.CssClass = StringTable.StringLookup.LXDs8KWgdV(206268);
                        if (j == 0)
                        {
                            tblCellT.CssClass = StringTable.StringLookup.LXDs8KWgdV(206302);
                        }
                    }
                    tblCellT.Attributes.Add(StringTable.StringLookup.LXDs8KWgdV(57604), j.ToString() + i.ToString());
                    tblRowT.Cells.Add(tblCellT);
                }
                tableInfo.Rows.Add(tblRowT);
            }
            tableInfo.Rows[0].Cells[0].Text = StringTable.StringLookup.LXDs8KWgdV(206336);
            tableInfo.Rows[0].Cells[1].Text = StringTable.StringLookup.LXDs8KWgdV(139490);
            // Each day header gets 100 / (9 + 1) = 10 as its width value.
            int iW = 100 / (i1 + 1);
            for (int i = 2; i < i1; i++) //-------------------给表格式的显示内容赋值，包括星期加如等
            {
                tableInfo.Rows[0].Cells[i].Text = this.UsToolCourseChina(i - 1);
                tableInfo.Rows[0].Cells[i].Attributes.Add(StringTable.StringLookup.LXDs8KWgdV(206346), iW.ToString() + StringTable.StringLookup.LXDs8KWgdV(206360));
            }
            for (int j = 1; j < j1; j++)
            {
                tableInfo.Rows[j].Cells[1].Text = StringTable.StringLookup.LXDs8KWgdV(131122) + j.ToString() + StringTable.StringLookup.LXDs8KWgdV(139490);
                tableInfo.Rows[j].Cells[0].Text = t1.ToString(StringTable.StringLookup.LXDs8KWgdV(206366));
                // For a week row whose start date falls on days 1 to 6 of a month, the label is
                // taken from the date one week earlier; the first week row is exempt. SetRowSpan
                // later merges consecutive rows whose labels are equal.
                if (t1.Day < 7 && j != 1)
                {
                    tableInfo.Rows[j].Cells[0].Text = t1.AddDays(-7).ToString(StringTable.StringLookup.LXDs8KWgdV(206366));
                }
                tableInfo.Rows[j].Cells[0].CssClass = StringTable.StringLookup.LXDs8KWgdV(206384);
                tableInfo.Rows[j].Cells[1].CssClass = StringTable.StringLookup.LXDs8KWgdV(206400);
                t1 = t1.AddDays(7);
            }

            t1 = dStartT;
            DateTime tLast = t1;//DataTable固定内容，日历生成
            // Maps Sunday from 0 to 7 so the result matches column i - 1. For example, a Wednesday
            // start gives 3, so columns 2 and 3 of the first week stay blank and the first date
            // lands in column 4.
            int iWeek = (int)t1.DayOfWeek;
            if (iWeek == 0)
            {
                iWeek = 7;
            }
            for (int j = 1; j < j1; j++)
            {
                for (int i = 2; i < i1; i++)
                {
                    // The first week skips the columns before the start weekday, and any cell past
                    // the display end stays empty; t1 advances only when a cell is filled.
                    if (j == 1 && i - 1 < iWeek)
                    {
                        continue;
                    }
                    else if (t1 > dEndT)
                    {
                        continue;
                    }
                    else
                    {
                        string sID = t1.Day.ToString();
                        // The month is appended only when it differs from the previously filled
                        // date, for example 30, 31, then 1 with its month. The first date has
                        // tLast equal to itself, so it shows no month.
                        if (t1.Month != tLast.Month)
                        {
                            sID = sID + StringTable.StringLookup.LXDs8KWgdV(8938) + t1.Month.ToString() + StringTable.StringLookup.LXDs8KWgdV(206416);
                        }
                        string str = UsGetCalenderDetail(t1, dt);
                        if (!string.IsNullOrEmpty(str))//插日历时插入的
                        {
                            sID = sID + StringTable.StringLookup.LXDs8KWgdV(19092) + str +
                                StringTable.StringLookup.LXDs8KWgdV(20874);
                        }
                        tableInfo.Rows[j].Cells[i].Text = sID;

                        int iDate = (int)t1.DayOfWeek;
                        // Only days inside the term's own start and end get a class: Monday to
                        // Friday (1 to 5) one class, Saturday (6) and Sunday (0) another. Days
                        // outside keep the class set when the row was built.
                        if (t1 >= dStart && t1 <= dEnd)
                        {
                            if (iDate <= 5 && iDate != 0)//------生成table内容时有颜色
                            {
                                tableInfo.Rows[j].Cells[i].CssClass = StringTable.StringLookup.LXDs8KWgdV(206422);
                            }
                            else
                            {
                                tableInfo.Rows[j].Cells[i].CssClass = StringTable.StringLookup.LXDs8KWgdV(206450);
                            }
                        }
                        tLast = t1; //-----------如果下一天和这记录，月份不同，才替换显示的数字
                        t1 = t1.AddDays(1);
                    }
                }
            }
            // Merges consecutive equal labels in column 0 across all body rows.
            SetRowSpan(tableInfo, 1, tableInfo.Rows.Count - 1, 0);
        }
        /// <summary>
        /// Joins one column's value from every row of dt that matches a filter, built by putting
        /// the day, formatted with a fixed pattern, into the expression twice. No match returns an
        /// empty string, so ShowCalendar adds nothing to that cell.
        /// </summary>
        public string UsGetCalenderDetail(DateTime dTime, DataTable dt)
        {                  //---------------------------指定这天，从表中找出该天发生的事情，拼接显示
            string str = "";
            string s = dTime.ToString(StringTable.StringLookup.LXDs8KWgdV(9168));
            string sFilter = StringTable.StringLookup.LXDs8KWgdV(206474) + s + StringTable.StringLookup.LXDs8KWgdV(206502) +
                s + StringTable.StringLookup.LXDs8KWgdV(1424);
            DataRow[] drs = dt.Select(sFilter);
            if (drs.Length != 0)
            {
                for (int i = 0; i < drs.Length; i++)
                {
                    string strT = drs[i][StringTable.StringLookup.LXDs8KWgdV(206538)].ToString();
                    if (string.IsNullOrEmpty(str))
                    {
                        str = strT;
                    }
                    else
                    {
                        str = str + StringTable.StringLookup.LXDs8KWgdV(492) + strT;
                    }
                }
            }
            return str;
        }


        /// <summary>
        /// Counts the Monday-based weeks from sDate to eDate: the ceiling of the day difference
        /// divided by 7, plus one when the end weekday is not after the start weekday (Sunday
        /// counts as 7). Monday to the next Sunday gives 6 days, so 1 week; Wednesday to the next
        /// Tuesday gives 1, plus 1 because 3 &gt; 2, so 2; the same day gives 0 + 1.
        /// </summary>
        public int UsGetWeek(string sDate, string eDate)
        {//-------------------------------得周数
            DateTime sTime = Convert.ToDateTime(sDate);
            DateTime eTime = Convert.ToDateTime(eDate);
            TimeSpan ts = eTime - sTime;
            int iWeek = 0;
            iWeek = (int)Math.Ceiling(ts.Days / 7.0);
            int W1 = (int)sTime.DayOfWeek;
            int W2 = (int)eTime.DayOfWeek;
            if (W1 == 0)
            {
                W1 = 7;
            }
            if (W2 == 0)
            {
                W2 = 7;
            }
            if (W1 == W2)
            {
                iWeek = iWeek + 1;
            }
            if (W1 > W2)
            {
                iWeek = iWeek + 1;
            }

            return iWeek;
        }


        /// <summary>
        /// Merges runs of equal text in column colIndex from startRow to endRow inclusive. The
        /// first row of a run keeps its cell with RowSpan set to the run length. Later rows lose
        /// that cell, so in those rows every cell to its right shifts left by one.
        /// </summary>
        public static void SetRowSpan(Table tbl, int startRow, int endRow, int colIndex)
        {
            int span = 0;
            int spanRowIndex = startRow;
            string spanContent = tbl.Rows[startRow].Cells[colIndex].Text;
            for (int i = startRow; i <= endRow; i++) {
                string newContent = tbl.Rows[i].Cells[colIndex].Text;
                if (newContent == spanContent)//-----------记下数字相同有多少层
                {
                    span++;
                    if (i != spanRowIndex)
                    {
                        tbl.Rows[i].Cells.RemoveAt(colIndex);//----如果不是第一个和前一个相同的，删去
                    }
                }
                else
                {
                    tbl.Rows[spanRowIndex].Cells[colIndex].RowSpan = span;
                    span = 0;
                    // Closes the run and steps i back so the loop revisits this row as the start
                    // of the next run; on that pass the row matches, counts as 1 and is kept
                    // because i equals spanRowIndex.
                    spanRowIndex = i--;
                    spanContent = newContent;
                }
            }
            // Sets the span of the final run, which the loop never closes itself.
            tbl.Rows[spanRowIndex].Cells[colIndex].RowSpan = span;
        }

        public static void SetRowSpans(Table tbl, int startRow, int endRow, params int[] colIndexs)
        {
            ArrayList colIndexList = new ArrayList(colIndexs);
            // Indexes are handled from highest to lowest because removing a cell shifts only the
            // cells after it, so lower column indexes stay correct.
            colIndexList.Sort();
            for (int i = (colIndexList.Count - 1); i >= 0; i--)
            {
                SetRowSpan(tbl, startRow, endRow, (int)colIndexList[i]);
            }
        }

        /// <summary>
        /// Loads the term by its ID and fetches calendar entries for its display dates. It then
        /// passes them to the Excel calendar export with landscape layout and a title built from
        /// the configured school name and the term name.
        /// </summary>
        public void ExportXL(string _SkyTID)
        {
            Us.BLL.ver3.clsV3Basic.SkyTermService bll = new Us.BLL.ver3.clsV3Basic.SkyTermService();
            Us.Entity.SkyTerm eT = new Us.Entity.SkyTerm();
            eT.sSkyTID = _SkyTID;
            bll.GetEntityByEntitySQL(eT);

            Us.BLL.Extend.extcalendar.TB_ExtCalendarService bllExtCal = new Us.BLL.Extend.extcalendar.TB_ExtCalendarService();
            DataTable dt = bllExtCal.UsGetCalendar(eT.sStartDateT, eT.sEndDateT);
            Us.BLL.Extend.UsExecel2019 excel = new Us.BLL.Extend.UsExecel2019();
            Us.FrameWork.UsExcelSet set = new Us.FrameWork.UsExcelSet();
            set.dt = dt;
            Us.BLL.clsPublic.WebSoftConfig webBasic = new Us.BLL.clsPublic.WebSoftConfig();
            Us.Entity.S_DorteVexConfig sEntity = webBasic.BasicGetSoftConfigByID(StringTable.StringLookup.LXDs8KWgdV(394));
            string sSchoolName = sEntity.sSchoolName;
            set.Landscape = true;
            set.bExcelToClient = true;
            set.sTitle = sSchoolName + StringTable.StringLookup.LXDs8KWgdV(7058) + eT.sSkyTName + StringTable.StringLookup.LXDs8KWgdV(165118);
            set.sTitleSub = StringTable.StringLookup.LXDs8KWgdV(9090);
            set.sExcelWidthKey = StringTable.StringLookup.LXDs8KWgdV(206554);
            set.sShowName = set.sTitle;
            // set is passed by ref, so the export may change its settings.
            excel.UsExcelDataTableCalendar(ref set, dt, eT);
        }
    }
}
