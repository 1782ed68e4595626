/*
 * Lists, reads, adds and updates TB_ExtJPCourseWare rows through the data access object res.
 * GetList turns each non-empty field of a sample entity into an equality filter, appends the
 * page's sort and passes the SQL to res for paging. GetEntityByEntitySQL reads one row by sEECID
 * with its own SELECT; add and update go straight to res. Text values are quoted through SqlText
 * before being placed in SQL.
 */
using System;
using Us.Entity.Extend;
using System.Data.SqlClient;
using Us.FrameWork;
using Us.DAL;

namespace Us.BLL.Extend.extjpcourse
{
    public class TB_ExtJPCourseWareService : BaseService, IService<TB_ExtJPCourseWare>
    {
        /// <summary>
        /// Filters are added in the order below, each as " and column='value' " after WHERE (1=1).
        /// An entity with only sCourseID set returns every ware row of that course. An entity with
        /// no fields set returns all rows.
        /// </summary>
        public int GetList(TB_ExtJPCourseWare entity, ref PaginationPage pPage)
        {
            int iRes = 0;

            sSQL = SkySQLDefine.exCUSSQLStart + entity.GetType().Name + SkySQLDefine.exCUSSQLEnd; 

            sSQL = @"
SELECT iID,sEECID,sEECName,sEECType,sEECState,sWareType,sWareFile,sWareURL,dDate,sSkyDID,sSkyPID,sSkyCID,dt,sCourseID FROM TB_ExtJPCourseWare WHERE (1=1)";
            sSearch = "";

            if (!string.IsNullOrEmpty(entity.sEECID))
            {
                sSearch += " and " + TB_ExtJPCourseWare.F_sEECID + "='" + SqlText(entity.sEECID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sEECName))
            {
                sSearch += " and " + TB_ExtJPCourseWare.F_sEECName + "='" + SqlText(entity.sEECName) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sEECState))
            {
                sSearch += " and " + TB_ExtJPCourseWare.F_sEECState + "='" + SqlText(entity.sEECState) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sEECType))
            {
                sSearch += " and " + TB_ExtJPCourseWare.F_sEECType + "='" + SqlText(entity.sEECType) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sWareType))
            {
                sSearch += " and " + TB_ExtJPCourseWare.F_sWareType + "='" + SqlText(entity.sWareType) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyDID))
            {
                sSearch += " and " + TB_ExtJPCourseWare.F_sSkyDID + "='" + SqlText(entity.sSkyDID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyPID))
            {
                sSearch += " and " + TB_ExtJPCourseWare.F_sSkyPID + "='" + SqlText(entity.sSkyPID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sCourseID))
            {
                sSearch += " and " + TB_ExtJPCourseWare.F_sCourseID + "='" + SqlText(entity.sCourseID) + "' ";
            }

            // Sorting must be initialised before sKeyID and sOrder are copied into the ORDER BY,
            // which closes sSearch after all filters.
            this.SkySortInit(ref pPage);
            this.sSearch += " ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;

            sSQL += sSearch;
            // The exact SQL sent for paging is kept on pPage, and the method returns whatever
            // res.PaginationPage reports.
            pPage.sSQL = sSQL;

            iRes = this.res.PaginationPage(sSQL, ref pPage);

            return iRes;
        }



        public TB_ExtJPCourseWare GetEntityByEntity(TB_ExtJPCourseWare entity)
        {
            return (TB_ExtJPCourseWare)this.res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// Keyed on sEECID alone: sCourseID and the other entity fields do not narrow the lookup,
        /// and iID is left out of the select list.
        /// </summary>
        public TB_ExtJPCourseWare GetEntityByEntitySQL(TB_ExtJPCourseWare entity)
        {
            sSQL = @"
SELECT sEECID,sEECName,sEECType,sEECState,sWareType,sWareFile,sWareURL,dDate,sSkyDID,sSkyPID,sSkyCID,dt,sCourseID FROM TB_ExtJPCourseWare WHERE " + TB_ExtJPCourseWare.F_sEECID + "='" + SqlText(entity.sEECID) + "' ";
            
            return (TB_ExtJPCourseWare)this.res.GetEntityByEntity(entity, sSQL);
        }
        public int AddByEntity(TB_ExtJPCourseWare entity)
        {
            return this.res.AddByEntity(entity);
        }
        public int UpdateByEntity(TB_ExtJPCourseWare entity)
        {
            return this.res.UpdateByEntity(entity);
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal, so Tom's becomes Tom''s; null
        /// stays null.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }
    }
}
