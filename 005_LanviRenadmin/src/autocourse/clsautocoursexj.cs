/*
 * Builds ASP.NET Table grids of a course timetable from a DataTable of scheduled lessons, in three
 * layouts: rows per course with teacher and name columns, rows per course with an added room
 * column, and rows per room. The day and period counts come from a SkyAutoCourseDesign record that
 * InitInfo loads during OnInit and keeps in Application state, so the Show methods depend on
 * OnInit having run first. Each Show method writes a header row of days and a header row of period
 * numbers, then a block of rows for each distinct key, filling every slot through one of the
 * GetSchoolCoruseByClassTime methods. At the end each method merges neighbouring period columns in
 * pairs. The Show methods also raise the inherited iCourseWeek field before using it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls; 
using System.Collections.Generic;
using System.Data.SqlClient;
using Us.Entity;
using Us.BLL.ver3.clsAutoCourse;

namespace LanviRen.admin.autocourse
{
    /// <summary>
    /// Page base that adds timetable rendering on top of clsautocourse; the inherited iCourseWeek
    /// and iCourseNumber fields set how many day groups and how many period columns per day the
    /// grids get.
    /// </summary>
    public class clsautocoursexj : clsautocourse
    {
        public clsautocoursexj()
        {
            // Short names longer than this many characters are cut in the slot cells, while the
            // tooltip keeps the full short name.
            iAllCourseLength = 15;
        }

        /// <summary>
        /// Public, so a page can change the cut length after construction; both slot-filling
        /// methods read it on each call.
        /// </summary>
        public int iAllCourseLength;
        /// <summary>
        /// Outside the designer, base initialisation runs first and InitInfo then sets the grid
        /// sizes; in design mode neither runs, so this method does not set the size fields.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            if (this.DesignMode)
            { }
            else
            {
                base.OnInit(e);
                InitInfo();
            }
        }
        private void InitInfo()
        {
            SkyAutoCourseDesign s_SkyAutoCourseDesign = new SkyAutoCourseDesign();
            // The design record is held application-wide under one fixed key: a request that finds
            // the key empty loads the record through the service and stores it, and every later
            // request reuses that stored object.
            if (Application["clsautocoursexj_SkyAutoCourseDesign"] != null)
            {
                s_SkyAutoCourseDesign = (SkyAutoCourseDesign)Application["clsautocoursexj_SkyAutoCourseDesign"];
            }
            else
            {
                SkyAutoCourseDesignService s_SkyAutoCourseDesignService = new SkyAutoCourseDesignService();
                // The record is looked up by the fixed id "12", set on a new entity that is then
                // passed to GetEntityByEntity.
                s_SkyAutoCourseDesign.iID = "12";
                s_SkyAutoCourseDesign = s_SkyAutoCourseDesignService.GetEntityByEntity(s_SkyAutoCourseDesign);
                Application["clsautocoursexj_SkyAutoCourseDesign"] = s_SkyAutoCourseDesign;
            }
            // Convert.ToInt32 turns a null string into 0 and throws FormatException on non-numeric
            // text, so a bad design record makes page init fail.
            iCourseWeek = Convert.ToInt32(s_SkyAutoCourseDesign.sCourseWeek);
            iCourseNumber = Convert.ToInt32(s_SkyAutoCourseDesign.sCourseNumber);
            // iDayJie is set to the same value as the period count.
            iDayJie = iCourseNumber;
            sTermID = s_SkyAutoCourseDesign.sSkyTID;
        }
        /// <summary>
        /// Returns the same cached design record that InitInfo uses, loading and caching it under
        /// the same key if it is absent, without changing any size field.
        /// </summary>
        public SkyAutoCourseDesign getSkyAutoCourseDesign()
        {
            SkyAutoCourseDesign s_SkyAutoCourseDesign = new SkyAutoCourseDesign();
            if (Application["clsautocoursexj_SkyAutoCourseDesign"] != null)
            {
                s_SkyAutoCourseDesign = (SkyAutoCourseDesign)Application["clsautocoursexj_SkyAutoCourseDesign"];
            }
            else
            {
                SkyAutoCourseDesignService s_SkyAutoCourseDesignService = new SkyAutoCourseDesignService();
                s_SkyAutoCourseDesign.iID = "12";
                s_SkyAutoCourseDesign = s_SkyAutoCourseDesignService.GetEntityByEntity(s_SkyAutoCourseDesign);
                Application["clsautocoursexj_SkyAutoCourseDesign"] = s_SkyAutoCourseDesign;
            }
            return s_SkyAutoCourseDesign;
        }
        /// <summary>
        /// Course layout: each distinct sCouID gets three rows, one with short course names per
        /// slot, one with teacher names and one with rooms, next to a teacher cell and a
        /// course-name cell.
        /// </summary>
        public void ShowSchoolCourse_new(Table tableInfo, DataTable dt)
        {
            Dictionary<string, AutoCourseIDName> d_AutoCourseIDName = new Dictionary<string, AutoCourseIDName>();
            List<AutoCourseIDName> l_AutoCourseIDName = new List<AutoCourseIDName>();
            string toltip_name = "";
            TableRow r = new TableRow();
            r.CssClass = "body";
            // Raises the field itself by one: with 5 days it becomes 6, giving header cells i =
            // 0..6, that is two fixed columns plus days 1..5, and the slot loops below then run i
            // from 1 to 5.
            iCourseWeek = iCourseWeek + 1;
            for (int i = 0; i <= iCourseWeek; i++)
            {
                TableCell tc = new TableCell();
                tc.CssClass = "courseLeft";
                if (i == 0)
                {
                    Literal l = new Literal();
                    l.Text = "星期";
                    tc.Controls.Add(l);
                    tc.RowSpan = 2;
                    tc.Width = 100;
                    tc.Attributes.Add("style", "width:100px;");
                }
                else if (i == 1)
                {
                    Literal l = new Literal();
                    l.Text = "时间";
                    tc.Controls.Add(l);
                    tc.RowSpan = 2;
                    tc.Width = 100;
                    tc.Attributes.Add("style", "width:100px;");
                }
                else
                {
                    Literal l = new Literal();
                    l.Text = UsToolCourseChina(i - 1);
                    tc.Controls.Add(l);
                    // Each day header spans one column per period, so it lines up with that day's
                    // period cells in the next row.
                    tc.ColumnSpan = iCourseNumber;
                }
                tc.Attributes.Add("index", "time" + i.ToString());
                r.Cells.Add(tc);
            }
            tableInfo.Rows.Add(r);
            TableRow ro = new TableRow();
            ro.CssClass = "body";
            for (int i = 1; i < iCourseWeek; i++)
            {
                for (int j = 0; j < iCourseNumber; j++)
                {
                    // The index attribute joins i + 1, added as a number, with the period as text;
                    // day 1 period 1 gives "21".
                    TableCell c = new TableCell();
                    c.CssClass = "courseLeft";
                    Literal l = new Literal();
                    l.Text = (j + 1).ToString();
                    c.Controls.Add(l);
                    //上下行都是两列
                    c.Attributes.Add("index", ((i + 1) + (j + 1).ToString()));
                    ro.Cells.Add(c);
                }
            }
            tableInfo.Rows.Add(ro);
            //清空
            for (int i = 2; i < tableInfo.Rows.Count; i = i + 1)
            {
                for (int j = 1; j < tableInfo.Rows[i].Cells.Count; j = j + 1)
                {
                    tableInfo.Rows[i].Cells[j].Text = "";
                }
            }
            //查询出之前是否有这个老师，有则不添加
            for (int i = 0; i < dt.Rows.Count; i = i + 1)
            {
                // Collects distinct sCouID values in first-seen order. The dictionary only tests
                // membership, so later rows with the same ID keep the first row's name and
                // teacher.
                string index = dt.Rows[i]["sCouID"].ToString();
                AutoCourseIDName c = new AutoCourseIDName();
                c.ID = dt.Rows[i]["sCouID"].ToString();
                c.Name = dt.Rows[i]["sCouName"].ToString();
                c.Teacher = dt.Rows[i]["sTeacher"].ToString();
                if (!d_AutoCourseIDName.ContainsKey(index))
                {
                    d_AutoCourseIDName.Add(index, c);
                    l_AutoCourseIDName.Add(c);
                }
            }
            for (int cl = 0; cl < l_AutoCourseIDName.Count; cl++)
            {
                AutoCourseIDName c = l_AutoCourseIDName[cl];
                TableRow row = new TableRow();
                TableCell cell = new TableCell();
                cell.CssClass = "courseInfo";
                row.Attributes.Add("index", c.ID);
                Literal ltcell = new Literal();
                ltcell.Text = c.Teacher;
                cell.ToolTip = c.ID;
                cell.Controls.Add(ltcell);
                cell.Attributes.Add("index", c.ID + "cnr");
                // The teacher cell spans the course's three rows, so row2 and row3 each have one
                // cell fewer than row.
                cell.RowSpan = 3;//三行，jk4增加一行
                row.Cells.Add(cell);
                TableCell cellName = new TableCell();
                cellName.CssClass = "courseInfo";
                cellName.Attributes.Add("index", c.ID);
                Literal ltcellname = new Literal();
                ltcellname.Text = c.Name;
                cellName.ToolTip = c.ID;
                cellName.Controls.Add(ltcellname);
                cellName.Attributes.Add("index", c.ID + "name");
                row.Cells.Add(cellName);
                //老师行
                TableRow row2 = new TableRow();
                TableRow row3 = new TableRow();
                TableCell cellTeacher1 = new TableCell();
                TableCell cellRoom1 = new TableCell();
                cellRoom1.Text = "";
                cellRoom1.CssClass = "courseInfo";
                // row2 and row3 each open with one filler cell under the course-name column
                // (row3's reads 房间), which keeps their slot cells aligned with row's.
                row2.Cells.Add(cellRoom1);
                TableCell cellTeacher2 = new TableCell();
                TableCell cellRoom2 = new TableCell();
                cellRoom2.Text = "房间";
                cellRoom2.CssClass = "courseInfo";
                row3.Cells.Add(cellRoom2);
                //jk2读取一个作息内的多节课
                for (int i = 1; i < iCourseWeek; i++)
                {
                    for (int j = 0; j < iCourseNumber; j++)
                    {
                        TableCell cellR = new TableCell();
                        cellR.CssClass = "cell";
                        TableCell cellTeacher = new TableCell();
                        cellTeacher.CssClass = "cell";
                        TableCell cellRoom = new TableCell();
                        cellRoom.CssClass = "cell";
                        string toltipname = "";
                        // The slot number runs across days: with 4 periods, day 2 period 3 gives
                        // (2-1)*4+2+1 = 7, and SkyAutoCourseIntToString turns that into the sValue
                        // matched in dt.
                        toltipname = SkyAutoCourseIntToString((i - 1) * iCourseNumber + j + 1);
                        // Matches dt rows on sSkyCID, not on the sCouID used for grouping above,
                        // and fills this slot's course, teacher and room cells.
                        GetSchoolCoruseByClassTime(dt, c.ID, toltipname, cellR, cellTeacher, cellRoom);
                        // For example, course "A" on day 2, period 3 gives "A0023".
                        cellR.Attributes.Add("index", c.ID + "00" + i.ToString() + (j + 1).ToString());
                        row.Cells.Add(cellR);
                        row2.Cells.Add(cellTeacher);
                        row3.Cells.Add(cellRoom);
                    }
                }
                tableInfo.Rows.Add(row);
                tableInfo.Rows.Add(row2);
                tableInfo.Rows.Add(row3);
            }
            //jk2上 增加跨行
            for (int j = tableInfo.Rows[1].Cells.Count - 1; j > 0; j = j - 2)
            {
                // Walks the period-number row backwards in steps of two, deleting each cell and
                // relabelling its left neighbour "first(second)" with span 2; with 10 cells, cell
                // 9 goes and cell 8 reads "1(2)", down to cell 0. Pairs are taken from the end
                // regardless of day, so they stay within one day only when iCourseNumber is even.
                TableCell cell = tableInfo.Rows[1].Cells[j];
                string toltip = ((Literal)cell.Controls[0]).Text;
                //去掉这个节块
                tableInfo.Rows[1].Cells.Remove(cell);
                // The neighbour's Literal is read before its Text is set, because the merged label
                // is built from it.
                toltip = ((Literal)tableInfo.Rows[1].Cells[j - 1].Controls[0]).Text + "(" + toltip + ")";
                tableInfo.Rows[1].Cells[j - 1].Text = toltip;
                tableInfo.Rows[1].Cells[j - 1].ColumnSpan = 2;
            }
            // Data rows from index 2 get the same pairing, which assumes tableInfo held no rows
            // before this call.
            for (int j = 2; j < tableInfo.Rows.Count; j = j + 1)
            {
                for (int i = tableInfo.Rows[j].Cells.Count - 1; i > 1; i = i - 2)
                {
                    // The loop stops once the index is 1 or lower, so in course rows (slots at
                    // 2..11 for 10 slots) cells 11, 9, ..., 3 go, and in teacher and room rows
                    // (slots at 1..10) cells 10, 8, ..., 2 go. The removed cell's content is
                    // dropped, so each merged cell shows only the first period of its pair.
                    TableCell cell = tableInfo.Rows[j].Cells[i];
                    tableInfo.Rows[j].Cells.Remove(cell);
                    tableInfo.Rows[j].Cells[i - 1].ColumnSpan = 2;
                }
            }
        }

        /// <summary>
        /// 按课程和节次填充课程表单元格内容
        /// </summary>
        /// <param name="dt">课程表数据</param>
        /// <param name="sSkyCID">课程id</param>
        /// <param name="sDateString">节次</param>
        /// <param name="tc">课程单元格</param>
        /// <param name="tcTeacher">老师单元格</param>
        /// <param name="tcRoom">房间单元格</param>
        /// <returns>返回单元格显示的课程简称</returns>
        public string GetSchoolCoruseByClassTime(DataTable dt, string sSkyCID, string sDateString, TableCell tc, TableCell tcTeacher, TableCell tcRoom)
        {
            // Joins all matching lessons with "/": two matches with short names "Math" and "Art"
            // and teachers "T1" and "T2" give "Math/Art" and "T1/T2".
            string txt = "";
            string name = "";
            string toltip = "";
            string room = "";
            // The filter selects this course's lessons in this one slot.
            DataRow[] dr = dt.Select("sSkyCID='" + sSkyCID + "' and sValue='" + sDateString + "' ");
            string Teacher = "";
            for (int i = 0; i < dr.Length; i++)
            {
                // The tooltip gets one "course/teacher/short name/room" entry per match, ending in
                // </br>, and it uses the short name before it is cut.
                name = dr[i]["sShortName"].ToString();
                toltip += dr[i]["sCouName"].ToString() + "/" + dr[i]["sTeacher"].ToString() + "/" + name + "/" + res.UsToolsIsDBNull(dr[i]["sRoom"]) + "</br>";
                // With the default length of 15, a 20-character short name keeps only its first 15
                // characters in the cell text.
                if (name.Length > iAllCourseLength)
                {
                    name = name.Substring(0, iAllCourseLength);
                }
                txt += name + "/";
                Teacher += dr[i]["sTeacher"].ToString() + "/";
                room += res.UsToolsIsDBNull(dr[i]["sRoom"]) + "/";
            }
            // Trim removes any run of the characters <, /, b, r and > from both ends rather than
            // the tag as a whole, so the last separator goes together with any such characters
            // next to it.
            toltip = toltip.Trim("</br>".ToCharArray());
            // With no matching rows every string stays empty, and the slot cells show nothing.
            txt = txt.Trim('/');
            Teacher = Teacher.Trim('/');
            room = room.Trim('/');
            Literal l = new Literal();
            l.Text = txt;
            tc.ToolTip = toltip;
            tc.Controls.Add(l);
            tcTeacher.Text = Teacher;
            // tcRoom may be null, as ShowSchoolCourse_new2 passes it; then the joined rooms are
            // built but not shown.
            if (tcRoom != null)
            {
                tcRoom.Text = room;
            }
            // The Show methods ignore this return value.
            return txt;
        }

        /// <summary>
        /// 基于师大考虑课程表按横轴显示为星期(两列)
        /// TableRow的cell[0]是老师的tableCell
        /// </summary>
        /// <param name="tableInfo"></param>
        /// <param name="dt"></param>
        public void ShowSchoolCourse_new2(Table tableInfo, DataTable dt)
        {
            // Course layout with an added room column: each distinct sCouID gets two rows, one
            // with short names per slot and one with teacher names.
            Dictionary<string, AutoCourseIDName> d_AutoCourseIDName = new Dictionary<string, AutoCourseIDName>();
            List<AutoCourseIDName> l_AutoCourseIDName = new List<AutoCourseIDName>();
            string toltip_name = "";
            TableRow r = new TableRow();
            r.CssClass = "body";
            // Adds two to the field: with 5 days it becomes 7, giving header cells 0..7, three
            // fixed columns (星期, 时间, 房间) plus days 1..5 from UsToolCourseChina(i - 2), and the
            // slot loops run i from 2 to 6.
            iCourseWeek = iCourseWeek + 2;
            for (int i = 0; i <= iCourseWeek; i++)
            {//加2，为了方便扩展，是作息的高度*2+表格标题
                TableCell tc = new TableCell();
                tc.CssClass = "courseLeft";
                if (i == 0)
                {
                    Literal l = new Literal();
                    l.Text = "星期";
                    tc.Controls.Add(l);
                    tc.RowSpan = 2;
                    tc.Width = 100;
                    tc.Attributes.Add("style", "width:100px;");
                }
                else if (i == 1)
                {
                    Literal l = new Literal();
                    l.Text = "时间";
                    tc.Controls.Add(l);
                    tc.RowSpan = 2;
                    tc.Width = 100;
                    tc.Attributes.Add("style", "width:100px;");
                }
                else if (i == 2)
                {
                    Literal l = new Literal();
                    l.Text = "房间";
                    tc.Controls.Add(l);
                    tc.RowSpan = 2;
                    tc.Width = 100;
                    tc.Attributes.Add("style", "width:100px;");
                }
                else
                {
                    Literal l = new Literal();
                    l.Text = UsToolCourseChina(i - 2);
                    tc.Controls.Add(l);
                    tc.ColumnSpan = iCourseNumber;
                }
                tc.Attributes.Add("index", "time" + i.ToString());
                r.Cells.Add(tc);
            }
            tableInfo.Rows.Add(r);
            TableRow ro = new TableRow();
            ro.CssClass = "body";
            for (int i = 2; i < iCourseWeek; i++)
            {
                for (int j = 0; j < iCourseNumber; j++)
                {
                    // The index here uses i - 1, so day 1 period 1 gives "11".
                    TableCell c = new TableCell();
                    c.CssClass = "courseLeft";
                    Literal l = new Literal();
                    l.Text = (j + 1).ToString();
                    c.Controls.Add(l);
                    //上下行都是两列
                    c.Attributes.Add("index", ((i - 1) + (j + 1).ToString()));
                    ro.Cells.Add(c);
                }
            }
            tableInfo.Rows.Add(ro);
            //清空
            for (int i = 2; i < tableInfo.Rows.Count; i = i + 1)
            {
                for (int j = 1; j < tableInfo.Rows[i].Cells.Count; j = j + 1)
                {
                    tableInfo.Rows[i].Cells[j].Text = "";
                }
            }
            //查询出之前是否有这个老师，有则不添加
            for (int i = 0; i < dt.Rows.Count; i = i + 1)
            {
                string index = dt.Rows[i]["sCouID"].ToString();
                AutoCourseIDName c = new AutoCourseIDName();
                c.ID = dt.Rows[i]["sCouID"].ToString();
                c.Name = dt.Rows[i]["sCouName"].ToString();
                c.Teacher = dt.Rows[i]["sTeacher"].ToString();
                // The room shown for a course comes from its first dt row only.
                c.Room = dt.Rows[i]["sRoom"].ToString();
                if (!d_AutoCourseIDName.ContainsKey(index))
                {
                    d_AutoCourseIDName.Add(index, c);
                    l_AutoCourseIDName.Add(c);
                }
            }
            for (int cl = 0; cl < l_AutoCourseIDName.Count; cl++)
            {
                AutoCourseIDName c = l_AutoCourseIDName[cl];
                TableRow row = new TableRow();
                //老师
                TableCell cell = new TableCell();
                cell.CssClass = "courseInfo";
                row.Attributes.Add("index", c.ID);
                Literal ltcell = new Literal();
                ltcell.Text = c.Teacher;
                cell.ToolTip = c.ID;
                cell.Controls.Add(ltcell);
                cell.Attributes.Add("index", c.ID + "cnr");
                // The teacher cell and the room cell span the course's two rows, so row2 needs
                // only one filler cell, under the course-name column.
                cell.RowSpan = 2;
                row.Cells.Add(cell);
                //课程
                TableCell cellName = new TableCell();
                cellName.CssClass = "courseInfo";
                cellName.Attributes.Add("index", c.ID);
                Literal ltcellname = new Literal();
                ltcellname.Text = c.Name;
                cellName.ToolTip = c.ID;
                cellName.Controls.Add(ltcellname);
                cellName.Attributes.Add("index", c.ID + "name");
                row.Cells.Add(cellName);
                TableCell cellRoom = new TableCell();
                cellRoom.CssClass = "courseInfo";
                cellRoom.Attributes.Add("index", c.ID);
                Literal ltcellroom = new Literal();
                ltcellroom.Text = c.Room;
                cellRoom.ToolTip = c.ID;
                cellRoom.Controls.Add(ltcellroom);
                cellRoom.RowSpan = 2;
                cellRoom.Attributes.Add("index", c.ID + "name");
                row.Cells.Add(cellRoom);
                //老师行
                TableRow row2 = new TableRow();
                TableCell cellTeacher1 = new TableCell();
                TableCell cellRoom1 = new TableCell();
                cellRoom1.Text = "";
                cellRoom1.CssClass = "courseInfo";
                row2.Cells.Add(cellRoom1);
                //jk2读取一个作息内的多节课
                for (int i = 2; i < iCourseWeek; i++)
                {
                    for (int j = 0; j < iCourseNumber; j++)
                    {
                        TableCell cellR = new TableCell();
                        cellR.CssClass = "cell";
                        TableCell cellTeacher = new TableCell();
                        cellTeacher.CssClass = "cell";
                        string toltipname = "";
                        // The subtraction of 2 starts the first day at slot 1, the same numbering
                        // as in ShowSchoolCourse_new.
                        toltipname = SkyAutoCourseIntToString((i - 2) * iCourseNumber + j + 1);
                        // Passes null for the room cell, so rooms appear only once per course, in
                        // the fixed column.
                        GetSchoolCoruseByClassTime(dt, c.ID, toltipname, cellR, cellTeacher, null);
                        // i counts from 2 here, so course "A" on day 1, period 1 gives "A0021".
                        cellR.Attributes.Add("index", c.ID + "00" + i.ToString() + (j + 1).ToString());
                        row.Cells.Add(cellR);
                        row2.Cells.Add(cellTeacher);
                    }
                }
                tableInfo.Rows.Add(row);
                tableInfo.Rows.Add(row2);
            }
            //jk2上 增加跨行
            for (int j = tableInfo.Rows[1].Cells.Count - 1; j > 0; j = j - 2)
            {
                TableCell cell = tableInfo.Rows[1].Cells[j];
                string toltip = ((Literal)cell.Controls[0]).Text;
                //去掉这个节块
                tableInfo.Rows[1].Cells.Remove(cell);
                toltip = ((Literal)tableInfo.Rows[1].Cells[j - 1].Controls[0]).Text + "(" + toltip + ")";
                tableInfo.Rows[1].Cells[j - 1].Text = toltip;
                tableInfo.Rows[1].Cells[j - 1].ColumnSpan = 2;
            }
            // Row parity tells the two row kinds apart, which holds only if tableInfo was empty
            // before the call: even rows are course rows and odd rows are teacher rows.
            for (int j = 2; j < tableInfo.Rows.Count; j = j + 1)
            {
                for (int i = tableInfo.Rows[j].Cells.Count - 1; i > 1; i = i - 2)
                {
                    if (j % 2 == 0)
                    {
                        // In course rows index 2 is the room column, so pairing stops above it:
                        // with 10 slots, cells 12, 10, ..., 4 are removed and cells 11, 9, ..., 3
                        // span two.
                        if (i > 2)//有表头行情况
                        {
                            TableCell cell = tableInfo.Rows[j].Cells[i];
                            tableInfo.Rows[j].Cells.Remove(cell);
                            tableInfo.Rows[j].Cells[i - 1].ColumnSpan = 2;
                        }
                    }
                    else
                    {
                        // Teacher rows start with one filler cell, so their slots sit at 1..10,
                        // and cells 10, 8, ..., 2 are removed.
                        TableCell cell = tableInfo.Rows[j].Cells[i];
                        tableInfo.Rows[j].Cells.Remove(cell);
                        tableInfo.Rows[j].Cells[i - 1].ColumnSpan = 2;
                    }
                }
            }
        }

        //查询当前学年学期
        public string UsGetTermString(string sSkyTID)
        {
            // Returns an empty string when no skyTerm row has this iID; otherwise it returns the
            // term name followed by 学期{begin}-{end}节, filled in from sBeginTime and sEndTime.
            string c = "";
            // A null id is treated as empty, and single quotes are doubled before the value goes
            // into the SQL string literal.
            string sql = "SELECT * FROM skyTerm where iID = '" + (sSkyTID ?? "").Replace("'", "''") + "' ";
            System.Data.DataTable dt = new System.Data.DataTable();
            // res.ExecuteSQL fills dt through the ref argument, and only the first returned row is
            // read.
            res.ExecuteSQL(sql, ref dt);
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                c = dr["sName"].ToString() + "学期{0}-{1}节";
                c = string.Format(c, dr["sBeginTime"].ToString(), dr["sEndTime"].ToString());
            }
            return c;
        }

        /// <summary>
        /// 课程表显示为横轴周数，上下是房间id
        /// </summary>
        /// <param name="tableInfo"></param>
        /// <param name="dt"></param>
        public void ShowSchoolCourse_newRoom(Table tableInfo, DataTable dt)
        {
            // Room layout: one pair of rows for each distinct sSkyRmsn, the first with course
            // short names per slot and the second with teacher names.
            Dictionary<string, AutoCourseIDName> d_AutoCourseIDName = new Dictionary<string, AutoCourseIDName>();
            List<AutoCourseIDName> l_AutoCourseIDName = new List<AutoCourseIDName>();
            string toltip_name = "";
            TableRow r = new TableRow();
            r.CssClass = "body";
            // Adds one, but the header loop uses <, so with 5 days the value 6 yields cells 0..5:
            // the 房间 column plus days 1..5 from UsToolCourseChina(i).
            iCourseWeek = iCourseWeek + 1;
            for (int i = 0; i < iCourseWeek; i++)
            {
                TableCell tc = new TableCell();
                tc.CssClass = "courseLeft";
                if (i == 0)
                {
                    Literal l = new Literal();
                    l.Text = "房间";
                    tc.Controls.Add(l);
                    tc.RowSpan = 2;
                    tc.Width = 100;
                    tc.Attributes.Add("style", "width:100px;");
                }
                else
                {
                    Literal l = new Literal();
                    l.Text = UsToolCourseChina(i);
                    tc.Controls.Add(l);
                    tc.ColumnSpan = iCourseNumber;
                }
                tc.Attributes.Add("index", "time" + i.ToString());
                r.Cells.Add(tc);
            }
            tableInfo.Rows.Add(r);
            TableRow ro = new TableRow();
            ro.CssClass = "body";
            for (int i = 1; i < iCourseWeek; i++)
            {
                for (int j = 0; j < iCourseNumber; j++)
                {
                    // Day 1 period 1 gives the index "01", since i - 1 is 0.
                    TableCell c = new TableCell();
                    c.CssClass = "courseLeft";
                    Literal l = new Literal();
                    l.Text = (j + 1).ToString();
                    c.Controls.Add(l);
                    //上下行都是两列
                    c.Attributes.Add("index", ((i - 1) + (j + 1).ToString()));
                    ro.Cells.Add(c);
                }
            }
            tableInfo.Rows.Add(ro);
            for (int i = 0; i < dt.Rows.Count; i = i + 1)
            {
                // Rooms are keyed by sSkyRmsn in first-seen order, and each keeps the name,
                // teacher and room of its first dt row.
                string index = dt.Rows[i]["sSkyRmsn"].ToString();
                AutoCourseIDName c = new AutoCourseIDName();
                c.ID = dt.Rows[i]["sSkyRmsn"].ToString();
                c.Name = dt.Rows[i]["sCouName"].ToString();
                c.Teacher = dt.Rows[i]["sTeacher"].ToString();
                c.Room = dt.Rows[i]["sRoom"].ToString();
                // Rows with an empty sSkyRmsn, which includes DBNull because its ToString is
                // empty, get no row in the grid.
                if (index == "")
                {
                }
                else if (!d_AutoCourseIDName.ContainsKey(index))
                {
                    d_AutoCourseIDName.Add(index, c);
                    l_AutoCourseIDName.Add(c);
                }
            }
            for (int cl = 0; cl < l_AutoCourseIDName.Count; cl++)
            {
                AutoCourseIDName c = l_AutoCourseIDName[cl];
                TableRow row = new TableRow();
                TableCell cell = new TableCell();
                cell.CssClass = "courseInfo";
                row.Attributes.Add("index", c.ID);
                Literal ltcell = new Literal();
                // The first column shows the room text from that room's first dt row, while the
                // tooltip and the index use the sSkyRmsn key.
                ltcell.Text = c.Room;
                cell.ToolTip = c.ID;
                cell.Controls.Add(ltcell);
                cell.Attributes.Add("index", c.ID + "cnr");
                cell.RowSpan = 2;
                row.Cells.Add(cell);
                // row2 has no leading cell; the room cell's two-row span covers its first column.
                TableRow row2 = new TableRow();
                TableCell cellName1 = new TableCell();
                TableCell cellName = new TableCell();
                cellName.Text = "";
                cellName.CssClass = "courseInfo";
                for (int i = 1; i < iCourseWeek; i++)
                {
                    for (int j = 0; j < iCourseNumber; j++)
                    {
                        TableCell cellR = new TableCell();
                        cellR.CssClass = "cell";
                        TableCell cellRoom = new TableCell();
                        cellRoom.CssClass = "cell";
                        string toltipname = "";
                        // The cell named cellRoom is passed as the teacher cell, so the second row
                        // shows the teacher names for each slot.
                        toltipname = SkyAutoCourseIntToString((i - 1) * iCourseNumber + j + 1);
                        //这里用的是房间的ID
                        GetSchoolCoruseByClassTimeRoom(dt, c.ID, toltipname, cellR, cellRoom);
                        cellR.Attributes.Add("index", c.ID + "00" + i.ToString() + (j + 1).ToString());
                        row.Cells.Add(cellR);
                        row2.Cells.Add(cellRoom);
                    }
                }
                tableInfo.Rows.Add(row);
                tableInfo.Rows.Add(row2);
            }
            //jk2上 增加跨行
            for (int j = tableInfo.Rows[1].Cells.Count - 1; j > 0; j = j - 2)
            {
                TableCell cell = tableInfo.Rows[1].Cells[j];
                string toltip = ((Literal)cell.Controls[0]).Text;
                //去掉这个节块
                tableInfo.Rows[1].Cells.Remove(cell);
                toltip = ((Literal)tableInfo.Rows[1].Cells[j - 1].Controls[0]).Text + "(" + toltip + ")";
                tableInfo.Rows[1].Cells[j - 1].Text = toltip;
                tableInfo.Rows[1].Cells[j - 1].ColumnSpan = 2;
            }
            // Here row2 starts directly with slots, so odd rows pair cells from index 0: with 10
            // slots, cells 9, 7, ..., 1 are removed and cells 8, 6, ..., 0 span two. Course rows
            // keep index 0 for the room and pair slots 1..10.
            for (int j = 2; j < tableInfo.Rows.Count; j = j + 1)
            {
                for (int i = tableInfo.Rows[j].Cells.Count - 1; i >= 1; i = i - 2)
                {
                    if (j % 2 == 0)
                    {
                        if (i > 0)//有表头行情况
                        {
                            TableCell cell = tableInfo.Rows[j].Cells[i];
                            tableInfo.Rows[j].Cells.Remove(cell);
                            tableInfo.Rows[j].Cells[i - 1].ColumnSpan = 2;
                        }
                    }
                    else
                    {
                        TableCell cell = tableInfo.Rows[j].Cells[i];
                        tableInfo.Rows[j].Cells.Remove(cell);
                        tableInfo.Rows[j].Cells[i - 1].ColumnSpan = 2;
                    }
                }
            }
        }

        /// <summary>
        /// 按房间和节次填充课程表单元格内容
        /// </summary>
        /// <param name="dt">课程表数据</param>
        /// <param name="sRoomID">房间id</param>
        /// <param name="sDateString">节次</param>
        /// <param name="tc">课程单元格</param>
        /// <param name="tcTeacher">老师单元格</param>
        /// <returns>返回单元格显示的课程简称</returns>
        public string GetSchoolCoruseByClassTimeRoom(DataTable dt, string sRoomID, string sDateString, TableCell tc, TableCell tcTeacher)
        {
            // Works the same way as GetSchoolCoruseByClassTime, but it matches on sSkyRmsn, has no
            // room cell, and writes the joined teacher names into tcTeacher.
            string txt = "";
            string name = "";
            string toltip = "";
            string room = "";
            // The filter selects all lessons held in this room in this slot, whatever their
            // course.
            DataRow[] dr = dt.Select("sSkyRmsn='" + sRoomID + "' and sValue='" + sDateString + "' ");
            string Teacher = "";
            for (int i = 0; i < dr.Length; i++)
            {
                name = dr[i]["sShortName"].ToString();
                toltip += dr[i]["sCouName"].ToString() + "/" + dr[i]["sTeacher"].ToString() + "/" + name + "/" + res.UsToolsIsDBNull(dr[i]["sRoom"]) + "</br>";
                if (name.Length > iAllCourseLength)
                {
                    name = name.Substring(0, iAllCourseLength);
                }
                txt += name + "/";
                Teacher += dr[i]["sTeacher"].ToString() + "/";
                room += res.UsToolsIsDBNull(dr[i]["sRoom"]) + "/";
            }
            // The same character-set trim applies here, so the last </br> goes together with any
            // of those characters next to it.
            toltip = toltip.Trim("</br>".ToCharArray());
            txt = txt.Trim('/');
            Teacher = Teacher.Trim('/');
            room = room.Trim('/');
            Literal l = new Literal();
            l.Text = txt;
            tc.ToolTip = toltip;
            tc.Controls.Add(l);
            tcTeacher.Text = Teacher;
            return txt;
        }
    }
}
