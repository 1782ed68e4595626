/*
 * Passes SkyProfessional reads and writes to the shared res data layer, building SQL text in the
 * inherited sSQL and sSearch fields, which each method overwrites before use. Listing selects
 * distinct rows with NoteType 'S', appends an order clause taken from the pagination object and
 * lets res page the result. Updating first copies SkySystem to the matching 'C' rows, then saves
 * the entity itself.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.Entity.Extend;

namespace Us.BLL.Extend.extcourse
{
    /// <summary>
    /// 功能模块：SkyProfessional的Business Logic Layer类
    /// 创建时间:2017/11/28 13:51:56
    /// </summary> 
    public class SkyProfessionalService : BaseService, IService<SkyProfessional>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetList(SkyProfessional entity, ref PaginationPage pPage)
        {
            int iRet = 0;
            sSQL = smMessage.sSelectTable + entity.GetType().Name + smMessage.sFrom1;
            //形成查询SQL
            sSQL = @"select distinct  SkyTName,SkyTID,SkySystem,NoteType from SkyProfessional where NoteType='S' ";
            // sSearch is a shared field, so it is cleared before the order clause is appended;
            // otherwise text from an earlier call would carry over.
            this.sSearch = "";
            //分页排序
            SkySortInit(ref pPage);
            // The order clause follows the fixed NoteType='S' filter, e.g. " order by SkyTID asc"
            // when pPage holds those values after SkySortInit.
            this.sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;
            // The final SQL is kept on pPage so the caller can see the query that was paged.
            pPage.sSQL = sSQL;
            // The value from res.PaginationPage is returned unchanged.
            iRet=res.PaginationPage(sSQL, ref pPage);
            return iRet;
        }
        /// <summary>
        /// 功能：根据Entity查询对应的实体
        /// 参数：entity
        /// 返回：Entity
        /// </summary>       
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SkyProfessional GetEntityByEntity(SkyProfessional entity)
        {
            return (SkyProfessional)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 功能：根据Entity查询对应的实体
        /// 参数：entity
        /// 返回：Entity
        /// </summary>       
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SkyProfessional GetEntityByEntitySQL(SkyProfessional entity)
        {
            // A null sSkyPID becomes an empty string and each single quote is doubled, so O'Neil
            // becomes O''Neil inside the literal.
            sSQL = "select * from SkyProfessional where sSkyPID='" + (entity.sSkyPID ?? string.Empty).Replace("'", "''") + "'";
            return (SkyProfessional)res.GetEntityByEntity(entity,sSQL);
        }
        /// <summary>
        /// 功能：添加entity
        /// 参数：entity
        /// 返回：逻辑1成功 2 失败 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int AddByEntity(SkyProfessional entity)
        {
            return res.AddByEntity(entity);
        }
        /// <summary>
        /// 功能：根据Entity 修改Entity，where 主键条件
        /// 参数：entity
        /// 返回：逻辑1成功 2 失败 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UpdateByEntity(SkyProfessional entity)
        {
            // Sets SkySystem from sSSystem on every 'C' row with the entity's SkyTID, except the
            // row whose iID matches, using the same quote doubling.
            sSQL = @"update SkyProfessional set SkySystem='"
                + (entity.sSSystem ?? string.Empty).Replace("'", "''") + "' where SkyTID='"
                + (entity.sSkyTID ?? string.Empty).Replace("'", "''") + "' and [NoteType]='C' and iID <>'"
                + (entity.iID ?? string.Empty).Replace("'", "''") + "'";
            res.ExecuteSQL(sSQL);
            // The entity's own row is saved only after the other rows; the ExecuteSQL result is
            // not checked, so the return value comes from res.UpdateByEntity alone.
            return res.UpdateByEntity(entity);
        }
    }
}
