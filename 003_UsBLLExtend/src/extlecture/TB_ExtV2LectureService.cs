/*
 * Lists lecture records with teacher, class and department names, and counts each teacher's
 * lectures over a date range and term. GetList filters the lecture table a. GetListSum starts from
 * SkyTeacher, so teachers appear even with no lectures. Both pass their SQL and parameters to
 * PaginationPage. Single-row load, add and update go through res.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using Us.Entity.Extend;
using Us.FrameWork;

namespace Us.BLL.Extend.extlecture
{
    /// <summary>
    /// 讲座（授课）登记服务（TB_ExtV2Lecture）
    /// </summary>
    public class TB_ExtV2LectureService : BaseService, IService<TB_ExtV2Lecture>
    {
        /// <summary>
        /// 讲座列表：dCreateDate 为开始日期、iID 为截止日期（按讲座日期 sLecDate）
        /// </summary>
        public int GetList(TB_ExtV2Lecture entity, ref PaginationPage pPage)
        {
            List<DbParameter> para = new List<DbParameter>();
            // The left joins keep a lecture whose teacher, class or department has no match; those
            // names then come back null.
            sSQL = @"select a.*,t.sUserName,c.sSkyCName as cName,d.sSkyDName as dName
                     from TB_ExtV2Lecture a
                     left join SkyTeacher t on t.sUserID=a.sUserID
                     left join SkyClass c on c.sSkyCID=a.sSkyCID
                     left join SkyDepartment d on d.sSkyDID=a.sSkyDID
                     where 1=1 ";
            sSearch = "";
            SearchAdd(para, "a.sLecType", "=", entity.sLecType);
            SearchAdd(para, "a.sSkyDID", "=", entity.sSkyDID);
            SearchAdd(para, "a.sSkyCID", "=", entity.sSkyCID);
            SearchAdd(para, "a.sSkyTID", "=", entity.sSkyTID);
            SearchAdd(para, "a.sLecName", "like", entity.sLecName);
            SearchAdd(para, "a.sUserID", "like", entity.sUserID);
            SearchAdd(para, "a.sLecJieName", "like", entity.sLecJieName);
            // dCreateDate and iID carry the date bounds. Both sides are yyyy-mm-dd text, so the
            // comparison follows date order and the end day is included whole.
            SearchAdd(para, "convert(varchar(10),a.sLecDate,120)", ">=", entity.dCreateDate);
            SearchAdd(para, "convert(varchar(10),a.sLecDate,120)", "<=", entity.iID);
            SkySortInit(ref pPage);
            // The sort key is prefixed with a., so pPage.sKeyID must name a TB_ExtV2Lecture
            // column.
            sSearch += " order by a." + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;
            return PaginationPage(sSQL, para.ToArray(), ref pPage);
        }

        /// <summary>
        /// 教师讲座统计：dCreateDate 至 iID 期间各教师的讲座数 iNum；sSInd 为学期，sUState2013 为周次
        /// </summary>
        public int GetListSum(SkyTeacher entity, ref PaginationPage pPage)
        {
            List<DbParameter> para = new List<DbParameter>();
            // Null inputs become ''. With an empty @sEnd, no date text is <= '', so no lecture
            // joins and every teacher gets iNum 0. An empty @sTerm drops the term test.
            para.Add(new SqlParameter("@sBegin", entity.dCreateDate ?? ""));
            para.Add(new SqlParameter("@sEnd", entity.iID ?? ""));
            para.Add(new SqlParameter("@sTerm", entity.sSInd ?? ""));
            para.Add(new SqlParameter("@sWeek", entity.sUState2013 ?? ""));
            // The inputs are cast back out as columns, so each result row carries the term, range
            // and week it was counted for.
            sSQL = @"select t.sUserID,t.sUserName,t.sSkyDID,cast(@sTerm as varchar(50)) as sYear,
                        cast(@sBegin as varchar(20)) as dCreateDate,cast(@sEnd as varchar(20)) as iID,
                        cast(@sWeek as varchar(10)) as sUState2013,count(l.iID) as iNum
                     from SkyTeacher t
                     left join TB_ExtV2Lecture l on l.sUserID=t.sUserID
                        and convert(varchar(10),l.sLecDate,120)>=@sBegin and convert(varchar(10),l.sLecDate,120)<=@sEnd
                        and (@sTerm='' or l.sSkyTID=@sTerm)
                     where 1=1 ";
            sSearch = "";
            SearchAdd(para, "t.sSkyDID", "=", entity.sSkyDID);
            SearchAdd(para, "t.sUserID", "=", entity.sUserID);
            SearchAdd(para, "t.sUserName", "like", entity.sUserName);
            // The order is fixed: most lectures first, with ties broken by sUserID. pPage's sort
            // key is not read here.
            sSearch += " group by t.sUserID,t.sUserName,t.sSkyDID order by iNum desc,t.sUserID";
            sSQL += sSearch;
            return PaginationPage(sSQL, para.ToArray(), ref pPage);
        }

        public TB_ExtV2Lecture GetEntityByEntity(TB_ExtV2Lecture entity)
        {
            return (TB_ExtV2Lecture)res.GetEntityByEntity(entity);
        }

        public TB_ExtV2Lecture GetEntityByEntitySQL(TB_ExtV2Lecture entity)
        {
            return (TB_ExtV2Lecture)res.GetEntityByEntity(entity);
        }

        public int AddByEntity(TB_ExtV2Lecture entity)
        {
            return res.AddByEntity(entity);
        }

        public int UpdateByEntity(TB_ExtV2Lecture entity)
        {
            return res.UpdateByEntity(entity);
        }
    }
}
