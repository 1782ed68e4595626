/*
 * Lists, reads, adds and updates TB_ExtJPCourse rows through the data access object res. GetList
 * turns each non-empty field of a sample entity into an equality filter, appends the sort held in
 * pPage and passes the SQL to res for paging. GetEntityByEntitySQL reads one row by sCourseID with
 * its own SELECT; the other methods hand the entity straight to res. Text values are escaped
 * through SqlText before being placed in SQL.
 */
using System;
using Us.Entity.Extend;
using System.Data.SqlClient;
using Us.FrameWork;
using Us.DAL;

namespace Us.BLL.Extend.extjpcourse
{
    public partial class TB_ExtJPCourseService : BaseService, IService<TB_ExtJPCourse>
    {

        /// <summary>
        /// Each non-empty filter field appends " and column='value' " after WHERE (1=1), in the
        /// fixed order below. Null or empty fields add nothing, so an entity with no fields set
        /// lists every row. For example, sCourseID "C1" plus sIsShow "1" give two clauses joined by
        /// and.
        /// </summary>
        public int GetList(TB_ExtJPCourse entity, ref PaginationPage pPage)
        {
            int iRes = 0;

            sSQL = SkySQLDefine.exCUSSQLStart + entity.GetType().Name + SkySQLDefine.exCUSSQLEnd;

        sSQL = @"
SELECT iID,sCourseID,sCourseName,sCourseType,sCourseIntr,sCourseTopic,sIndex,sRemark,sIsShow,sKeyWord,dDate,sSkyDID,sSkyPID,sSkyCID,dt,sCourseLevel,sUserID FROM TB_ExtJPCourse WHERE (1=1)";
            sSearch = "";

            if (!string.IsNullOrEmpty(entity.sCourseID))
            {
                sSearch += " and " + TB_ExtJPCourse.F_sCourseID + "='" + SqlText(entity.sCourseID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sCourseName))
            {
                sSearch += " and " + TB_ExtJPCourse.F_sCourseName + "='" + SqlText(entity.sCourseName) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sIsShow))
            {
                sSearch += " and " + TB_ExtJPCourse.F_sIsShow + "='" + SqlText(entity.sIsShow) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyDID))
            {
                sSearch += " and " + TB_ExtJPCourse.F_sSkyDID + "='" + SqlText(entity.sSkyDID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyPID))
            {
                sSearch += " and " + TB_ExtJPCourse.F_sSkyPID + "='" + SqlText(entity.sSkyPID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sCourseLevel))
            {
                sSearch += " and " + TB_ExtJPCourse.F_sCourseLevel + "='" + SqlText(entity.sCourseLevel) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sCourseType))
            {
                sSearch += " and " + TB_ExtJPCourse.F_sCourseType + "='" + SqlText(entity.sCourseType) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                sSearch += " and " + TB_ExtJPCourse.F_sUserID + "='" + SqlText(entity.sUserID) + "' ";
            }

            // SkySortInit runs before pPage.sKeyID and pPage.sOrder are read, so the ORDER BY uses
            // whatever sort it leaves in pPage.
            this.SkySortInit(ref pPage);
            this.sSearch += " ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;

            sSQL += sSearch;
            // The final SQL is also stored on pPage, so the caller can see the exact query that
            // was paged.
            pPage.sSQL = sSQL;

            iRes = this.res.PaginationPage(sSQL, ref pPage);

            return iRes;
        }



        public TB_ExtJPCourse GetEntityByEntity(TB_ExtJPCourse entity)
        {
            return (TB_ExtJPCourse)this.res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// Only sCourseID from the entity is used as the key; its other fields are ignored, and iID
        /// is not in the select list.
        /// </summary>
        public TB_ExtJPCourse GetEntityByEntitySQL(TB_ExtJPCourse entity)
        {
            sSQL = @"
SELECT sCourseID,sCourseName,sCourseType,sCourseIntr,sCourseTopic,sIndex,sRemark,sIsShow,sKeyWord,dDate,sSkyDID,sSkyPID,sSkyCID,dt,sCourseLevel,sUserID FROM TB_ExtJPCourse WHERE " + TB_ExtJPCourse.F_sCourseID + "='" + SqlText(entity.sCourseID) + "' ";

            return (TB_ExtJPCourse)this.res.GetEntityByEntity(entity, sSQL);
        }
        public int AddByEntity(TB_ExtJPCourse entity)
        {
            return this.res.AddByEntity(entity);
        }
        public int UpdateByEntity(TB_ExtJPCourse entity)
        {
            return this.res.UpdateByEntity(entity);
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its SQL string literal; for example,
        /// O'Neil becomes O''Neil. Null passes through as null.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }
    }
}
