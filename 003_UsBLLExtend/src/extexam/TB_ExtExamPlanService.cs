/*
 * Builds paged list queries for TB_ExtExamPlan rows and handles single-plan reads, adds and
 * updates through res. GetList starts from the base text for key 75588, adds an escaped filter
 * fragment for each filled field among sEppName, sEPID, sEppType and sEppMode, then adds the pPage
 * sort clause. It returns the count from res.PaginationPage. GetEntityByEntitySQL builds its own
 * lookup by sEppID, while GetEntityByEntity leaves the lookup to res.
 */
using System;
using System.Runtime.CompilerServices;
using Us.FrameWork;

namespace Us.BLL.Extend.extexam
{ 
    public class TB_ExtExamPlanService : BaseService, IService<Us.Entity.Extend.TB_ExtExamPlan>
    {
        #region 代码生成
        /// <summary>
        /// 获取 
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="pPage">分页参数</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetList(Us.Entity.Extend.TB_ExtExamPlan entity, ref PaginationPage pPage)
        {
            int iCount = 0;
            sSQL = DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(380) + entity.GetType().Name + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(414); //始终保留该句

            sSQL = DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(75588);
            // sSearch is cleared so that no fragment from an earlier call stays in this query.
            sSearch = "";

            #region 控件值查询
            //计划名称
            if (!string.IsNullOrEmpty(entity.sEppName))
            {
                // Example: sEppName = "Bob's" becomes "Bob''s" and sits between the texts for
                // 76948 and 1602. Null or empty names add nothing.
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(76948) + SqlValue(entity.sEppName) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
            }
            //试卷编号
            if (!string.IsNullOrEmpty(entity.sEPID))
            {
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(69006) + SqlValue(entity.sEPID) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
            }
            //计划类型
            if (!string.IsNullOrEmpty(entity.sEppType))
            {
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(76992) + SqlValue(entity.sEppType) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
            }
            //计划流程
            if (!string.IsNullOrEmpty(entity.sEppMode))
            {
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(77036) + SqlValue(entity.sEppMode) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
            }

            #endregion

            // SkySortInit must come before the next line, which reads pPage.sKeyID and
            // pPage.sOrder.
            SkySortInit(ref pPage);
            sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1874) + pPage.sKeyID + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1898) + pPage.sOrder;

            sSQL += sSearch;
            // The full statement is kept on pPage so the caller can see the exact text used for
            // the page.
            pPage.sSQL = sSQL;
            iCount = res.PaginationPage(sSQL, ref pPage);
            return iCount;
        }


        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Us.Entity.Extend.TB_ExtExamPlan GetEntityByEntity(Us.Entity.Extend.TB_ExtExamPlan entity)
        {
            // The cast throws InvalidCastException if res returns another type, and lets null
            // through as null.
            return (Us.Entity.Extend.TB_ExtExamPlan)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Us.Entity.Extend.TB_ExtExamPlan GetEntityByEntitySQL(Us.Entity.Extend.TB_ExtExamPlan entity)
        {
            // The lookup uses the escaped sEppID. TB_ExtExamPaperService.GetEntityByEntitySQLGUID
            // reads the same entity type keyed by sEPGuid instead.
            sSQL = DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(77080) + SqlValue(entity.sEppID) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(4560);
            return (Us.Entity.Extend.TB_ExtExamPlan)res.GetEntityByEntity(entity, sSQL);
        }


        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int AddByEntity(Us.Entity.Extend.TB_ExtExamPlan entity)
        {
            // Returns the int from res.AddByEntity as is.
            return res.AddByEntity(entity);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UpdateByEntity(Us.Entity.Extend.TB_ExtExamPlan entity)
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
            // Each single quote is doubled, so x'y becomes x''y. Null stays null.
            return sValue == null ? null : sValue.Replace("'", "''");
        }
    }
}
