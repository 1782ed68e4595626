/*
 * Wraps queries and writes for SkyDefaultCourse rows around the inherited res data object. GetList
 * builds a filtered, sorted SQL string in the shared sSQL and sSearch fields and hands it to res
 * for paging. AddByEntity checks KeyIDIsHave before inserting, and GetDefaultByCourseID reads a
 * course's textbooks joined with their book names. The methods all overwrite sSQL, so calls on one
 * instance should not overlap.
 */
using System;
using System.Linq;
using System.Data;
using System.Runtime.CompilerServices;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.Entity.Extend;

namespace Us.BLL.Extend.extcourse
{
    /// <summary>
    /// 功能模块：SkyDefaultCourse的Business Logic Layer类
    /// 创建时间:2018-05-06 17:27:56 
    /// </summary> 
    public class SkyDefaultCourseService : BaseService, IService<SkyDefaultCourse>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetList(SkyDefaultCourse entity, ref PaginationPage pPage)
        {
            // Holds whatever res.PaginationPage returns, which becomes the method's result.
            int iRet = 0;
            sSQL = smMessage.sSelectTable + entity.GetType().Name + smMessage.sFrom1;
            //形成查询SQL
            sSQL = smMessage.sBasicSQL;
            // Cleared so filters from an earlier call on this instance are not carried into this
            // query.
            sSearch = "";
            // Each non-empty field adds one " and ... like '%value%'" clause, and empty fields add
            // nothing. Single quotes are doubled, so O'Neil is written as O''Neil.
            if (!string.IsNullOrEmpty(entity.sCourseID))
            {
                sSearch = sSearch + " and sCourseID like '%" + entity.sCourseID.Replace("'", "''") + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sCourseName))
            {
                sSearch = sSearch + " and sCourseName like '%" + entity.sCourseName.Replace("'", "''") + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sCourseType))
            {
                sSearch = sSearch + " and sCourseType  like '%" + entity.sCourseType.Replace("'", "''") + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sCourseSType))
            {
                sSearch = sSearch + " and sCourseSType  like '%" + entity.sCourseSType.Replace("'", "''") + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sRoomType))
            {
                sSearch = sSearch + " and sRoomType  like '%" + entity.sRoomType.Replace("'", "''") + "%'";
            }
            //分页排序
            SkySortInit(ref pPage);
            // Appended after all filters so the order by clause closes the query. The sort column
            // and direction are read from pPage after SkySortInit.
            this.sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;
            // Stores the finished SQL on the page object, so the caller can see the exact text
            // that was run.
            pPage.sSQL = sSQL;
            iRet=res.PaginationPage(sSQL, ref pPage);
            return iRet;
        }
        /// <summary>
        /// 功能：根据Entity查询对应的实体
        /// 参数：entity
        /// 返回：Entity
        /// </summary>       
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SkyDefaultCourse GetEntityByEntity(SkyDefaultCourse entity)
        {
            return (SkyDefaultCourse)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 功能：根据Entity查询对应的实体
        /// 参数：entity
        /// 返回：Entity
        /// </summary>       
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SkyDefaultCourse GetEntityByEntitySQL(SkyDefaultCourse entity)
        {
            // Makes the same res.GetEntityByEntity call as GetEntityByEntity, so both return the
            // same row.
            return (SkyDefaultCourse)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 功能：添加entity
        /// 参数：entity
        /// 返回：逻辑1成功 2 失败 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int AddByEntity(SkyDefaultCourse entity)
        {
            //过滤后台
            if (this.KeyIDIsHave(entity.sCourseID)) { return 1; }
            // Reached only when no row with this sCourseID exists. An existing id returns 1 above
            // without inserting or changing the row.
            return res.AddByEntity(entity);
        }
        /// <summary>
        /// 功能：根据Entity 修改Entity，where 主键条件
        /// 参数：entity
        /// 返回：逻辑1成功 2 失败 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UpdateByEntity(SkyDefaultCourse entity)
        {
            return res.UpdateByEntity(entity);
        }
        /// <summary>
        /// 根据课程编号获取教材（sTBType 教材/图书，sUserID 书号，sUserName 书名）
        /// </summary>
        /// <param name="sCourseID">主题ID</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetDefaultByCourseID(string sCourseID)
        {
            DataTable rDt = new DataTable();
            sSQL = @" select b.sTBType,b.sUserID,k.sBookName as sUserName from TB_ExtCourseTBooks b left join TB_ExtBook k on k.sBookID=b.sUserID where b.sCourseID='SPM20173814599' order by b.sTBType,b.iShowID";
            // A null course id becomes empty text, and quotes are doubled so the id stays inside
            // the SQL string literal.
            sSQL = sSQL.Replace(@"SPM20173814599", (sCourseID ?? string.Empty).Replace("'", "''"));
            // The result rows are written into rDt through the ref argument. They are ordered by
            // sTBType and then iShowID.
            res.ExecuteSQL(sSQL, ref rDt);
            return rDt;
        }

        /// <summary>
        ///  判断系统是否存在
        /// </summary>
        /// <param name="sKeyID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool KeyIDIsHave(string sKeyID)
        {
            // Starts as true, so anything other than a count of "0" is treated as existing.
            bool tRet = true;
            sSQL = @"select count(*) from SkyDefaultCourse where sCourseID='" + (sKeyID ?? string.Empty).Replace("'", "''") + "'";
            // Reuses sSQL to hold the scalar result as text.
            sSQL = res.ExecuteSQLScalar(sSQL);
            // Only the exact text "0" marks the id as absent.
            if (sSQL == "0")
            {
                tRet = false;
            }
            return tRet;
        }
    }
}
