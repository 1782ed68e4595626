/*
 * Lists calendar items by text, type and start-date range. It also returns the items that overlap
 * a date window, for display or export. Single-row load, add and update go through res.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Us.Entity.Extend;
using Us.FrameWork;

namespace Us.BLL.Extend.extcalendar
{
    /// <summary>
    /// 校历服务（TB_ExtCalendar）
    /// </summary>
    public class TB_ExtCalendarService : BaseService, IService<TB_ExtCalendar>
    {
        /// <summary>
        /// 校历列表：dCreateDate 为开始日期、iID 为截止日期（按 sStartDate）
        /// </summary>
        public int GetList(TB_ExtCalendar entity, ref PaginationPage pPage)
        {
            List<DbParameter> para = new List<DbParameter>();
            sSQL = "select TB_ExtCalendar.* from TB_ExtCalendar where 1=1 ";
            sSearch = "";
            SearchAdd(para, "sCTitle", "like", entity.sCTitle);
            SearchAdd(para, "sCInfo", "like", entity.sCInfo);
            SearchAdd(para, "sCalType", "=", entity.sCalType);
            // convert with style 120, cut to 10 characters, yields yyyy-mm-dd. Text comparison
            // then follows date order, and because the time of day is dropped, the end bound
            // covers its whole day.
            SearchAdd(para, "convert(varchar(10),sStartDate,120)", ">=", entity.dCreateDate);
            SearchAdd(para, "convert(varchar(10),sStartDate,120)", "<=", entity.iID);
            SkySortInit(ref pPage);
            sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;
            return PaginationPage(sSQL, para.ToArray(), ref pPage);
        }

        /// <summary>
        /// 与 sStartDate 至 sEndDate 期间相交的校历事项，按开始日期排序
        /// </summary>
        public DataTable UsGetCalendar(string sStartDate, string sEndDate)
        {
            DataTable dt = new DataTable();
            // An item overlaps the window when it starts on or before the window's end and ends on
            // or after its start; a null sEndDate makes it a one-day item. For example, an item
            // from day 3 to day 10 and a window from day 8 to day 15 give 3 <= 15 and 10 >= 8, so
            // the item is returned.
            sSQL = @"select * from TB_ExtCalendar
                     where convert(varchar(10),sStartDate,120)<=@sEndDate and convert(varchar(10),isnull(sEndDate,sStartDate),120)>=@sStartDate
                     order by sStartDate,iID";
            // A null sEndDate argument is sent as ''. No date text is <= '', so the table then
            // comes back empty.
            ExecuteSQL(sSQL, new DbParameter[] { new SqlParameter("@sStartDate", sStartDate ?? ""), new SqlParameter("@sEndDate", sEndDate ?? "") }, ref dt);
            return dt;
        }

        public TB_ExtCalendar GetEntityByEntity(TB_ExtCalendar entity)
        {
            return (TB_ExtCalendar)res.GetEntityByEntity(entity);
        }

        public TB_ExtCalendar GetEntityByEntitySQL(TB_ExtCalendar entity)
        {
            return (TB_ExtCalendar)res.GetEntityByEntity(entity);
        }

        public int AddByEntity(TB_ExtCalendar entity)
        {
            return res.AddByEntity(entity);
        }

        public int UpdateByEntity(TB_ExtCalendar entity)
        {
            return res.UpdateByEntity(entity);
        }
    }
}
