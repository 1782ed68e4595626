/*
 * Builds paged list queries for TB_ExtExamPaperTypeItem rows and passes single-entity reads, adds
 * and updates straight to res. GetList starts from the base text for key 74532, adds a filter
 * fragment for each filled field among sTID, sEPID, sEPTID and sDID, then adds the pPage sort
 * clause. It stores the final text on pPage and returns the count from res.PaginationPage. Every
 * value is escaped by SqlValue before concatenation.
 */
using System;
using System.Runtime.CompilerServices;
using Us.FrameWork;

namespace Us.BLL.Extend.extexam
{ 
    public class TB_ExtExamPaperTypeItemService : BaseService, IService<Us.Entity.Extend.TB_ExtExamPaperTypeItem>
    {
        #region 代码生成
        /// <summary>
        /// 获取 
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="pPage">分页参数</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetList(Us.Entity.Extend.TB_ExtExamPaperTypeItem entity, ref PaginationPage pPage)
        {
            int iCount = 0;
            sSQL = DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(380) + entity.GetType().Name + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(414); //始终保留该句

            sSQL = DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(74532);
            // sSearch is cleared so that fragments from an earlier call on this instance are not
            // carried into this query.
            sSearch = "";

            #region 控件值查询
            //类型编号
            if (!string.IsNullOrEmpty(entity.sTID))
            {
                // Example: with only sTID = "7" set, sSearch becomes the 64990 text, then 7, then
                // the 1602 text, then the sort clause.
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(64990) + SqlValue(entity.sTID) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
            }
            //试卷编号
            if (!string.IsNullOrEmpty(entity.sEPID))
            {
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(69006) + SqlValue(entity.sEPID) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
            }
            //试卷试题类型编号
            if (!string.IsNullOrEmpty(entity.sEPTID))
            {
                // Each filter has its own opening text, and all four share the closing text for
                // 1602.
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(74736) + SqlValue(entity.sEPTID) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
            }
            //数据字典编号
            if (!string.IsNullOrEmpty(entity.sDID))
            {
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(62484) + SqlValue(entity.sDID) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
            }

            #endregion

            // SkySortInit must run before the next line reads pPage.sKeyID and pPage.sOrder.
            SkySortInit(ref pPage);
            sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1874) + pPage.sKeyID + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1898) + pPage.sOrder;

            sSQL += sSearch;
            pPage.sSQL = sSQL;
            // pPage carries the finished statement into res.PaginationPage by ref, and the
            // returned count is passed back unchanged.
            iCount = res.PaginationPage(sSQL, ref pPage);
            return iCount;
        }


        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Us.Entity.Extend.TB_ExtExamPaperTypeItem GetEntityByEntity(Us.Entity.Extend.TB_ExtExamPaperTypeItem entity)
        {
            // The object from res is cast, so a result of another type throws
            // InvalidCastException, while null stays null.
            return (Us.Entity.Extend.TB_ExtExamPaperTypeItem)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Us.Entity.Extend.TB_ExtExamPaperTypeItem GetEntityByEntitySQL(Us.Entity.Extend.TB_ExtExamPaperTypeItem entity)
        {
            // Makes the same single-argument res call as GetEntityByEntity, so both methods give
            // the same result for the same entity.
            return (Us.Entity.Extend.TB_ExtExamPaperTypeItem)res.GetEntityByEntity(entity);
        }


        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int AddByEntity(Us.Entity.Extend.TB_ExtExamPaperTypeItem entity)
        {
            return res.AddByEntity(entity);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UpdateByEntity(Us.Entity.Extend.TB_ExtExamPaperTypeItem entity)
        {
            return res.UpdateByEntity(entity);
        }


        #endregion

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        private static string SqlValue(string sValue)
        {
            // A null value is returned as null rather than dereferenced. Otherwise each single
            // quote becomes two, so a'b becomes a''b.
            return sValue == null ? null : sValue.Replace("'", "''");
        }
    }
}
