/*
 * Data access for TB_ExtCertificate records. GetList builds a filtered, sorted SQL query for paged
 * listing, and the other methods pass single-record reads, inserts and updates straight to the res
 * object taken from vm in the constructor. GetList adds one condition for each non-empty filter
 * field, then a sort clause from pPage, and hands the finished text to res.PaginationPage.
 */
using System;
using System.Runtime.CompilerServices;
using Us.FrameWork;
using Us.Entity.Extend;

namespace Us.BLL.Extend.extpay
{
    public class TB_ExtCertificateService : BaseService, IService<TB_ExtCertificate>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TB_ExtCertificateService()
        {
            // Every method below calls through res, which is set here from vm.res.
            res = vm.res;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetList(TB_ExtCertificate entity, ref Us.FrameWork.PaginationPage pPage)
        {
            int resultCount = 0;
            sSQL = vm.Str[380] + entity.GetType().Name + vm.Str[414];
            sSQL = vm.Str[151158];
            // Reset so that fragments from an earlier call are not carried over; each non-empty
            // filter field then appends its own fragment.
            sSearch = "";
            if (!string.IsNullOrEmpty(entity.sCID))
            {
                // Single quotes in the value are doubled, so O'Neil becomes O''Neil inside the
                // quoted SQL literal; a null or empty field adds no condition.
                sSearch += vm.Str[152350] + entity.sCID.Replace("'", "''") + vm.Str[1602];
            }
            if (!string.IsNullOrEmpty(entity.sCName))
            {
                sSearch += vm.Str[14222] + entity.sCName.Replace("'", "''") + vm.Str[1602];
            }
            if (!string.IsNullOrEmpty(entity.sCerUser))
            {
                sSearch += vm.Str[152386] + entity.sCerUser.Replace("'", "''") + vm.Str[1602];
            }
            if (!string.IsNullOrEmpty(entity.sCerType))
            {
                sSearch += vm.Str[152430] + entity.sCerType.Replace("'", "''") + vm.Str[1602];
            }
            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                sSearch += vm.Str[8170] + entity.sUserID.Replace("'", "''") + vm.Str[1602];
            }
            if (!string.IsNullOrEmpty(entity.sCerGrade))
            {
                sSearch += vm.Str[152474] + entity.sCerGrade.Replace("'", "''") + vm.Str[1602];
            }

            // Called before the sort fragment is built, because that fragment reads pPage.sKeyID
            // and pPage.sOrder.
            SkySortInit(ref pPage);
            sSearch += vm.Str[1874] + pPage.sKeyID + vm.Str[1898] + pPage.sOrder;

            sSQL += sSearch;
            // The final SQL is also kept on pPage, and the count returned by res.PaginationPage
            // becomes this method's result.
            pPage.sSQL = sSQL;
            resultCount = res.PaginationPage(sSQL, ref pPage);
            return resultCount;
        }

        /// <summary>
        /// 通過參數獲取資料
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>返回資料</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TB_ExtCertificate GetEntityByEntity(TB_ExtCertificate entity)
        {
            return (TB_ExtCertificate)res.GetEntityByEntity(entity);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TB_ExtCertificate GetEntityByEntitySQL(TB_ExtCertificate entity)
        {
            // Makes the same res call as GetEntityByEntity.
            return (TB_ExtCertificate)res.GetEntityByEntity(entity);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int AddByEntity(TB_ExtCertificate entity)
        {
            return res.AddByEntity(entity);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UpdateByEntity(TB_ExtCertificate entity)
        {
            return res.UpdateByEntity(entity);
        }

    }
}
