/*
 * Builds paged list queries for TB_ExtExamPaperType rows and passes single-entity reads, adds and
 * updates straight to res. GetList starts from the base text for key 74776 and adds an escaped
 * filter fragment for each filled field among sTID, sEPTName, sEPTInfo, sEPCType and sEPID. It
 * then adds the pPage sort clause, stores the text on pPage and returns the count from
 * res.PaginationPage.
 */
using System;
using System.Runtime.CompilerServices;
using Us.FrameWork;

namespace Us.BLL.Extend.extexam
{ 
    public class TB_ExtExamPaperTypeService : BaseService, IService<Us.Entity.Extend.TB_ExtExamPaperType>
    {
        #region 代码生成
        /// <summary>
        /// 获取 
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="pPage">分页参数</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetList(Us.Entity.Extend.TB_ExtExamPaperType entity, ref PaginationPage pPage)
        {
            int iCount = 0;
            sSQL = DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(380) + entity.GetType().Name + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(414); //始终保留该句
            sSQL = DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(74776);
            // sSearch is emptied before the filters so that this query starts with no fragments
            // left from an earlier call.
            sSearch = "";

            #region 控件值查询
            //类型编号
            if (!string.IsNullOrEmpty(entity.sTID))
            {
                // Null or empty fields add nothing. With every field empty, only the sort clause
                // follows the base text.
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(64990) + SqlValue(entity.sTID) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
            }
            //试卷类型名称
            if (!string.IsNullOrEmpty(entity.sEPTName))
            {
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(75470) + SqlValue(entity.sEPTName) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
            }
            //试卷类型描述
            if (!string.IsNullOrEmpty(entity.sEPTInfo))
            {
                // Example: sEPTInfo = "it's" becomes "it''s" through SqlValue and sits between the
                // texts for 75514 and 1602.
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(75514) + SqlValue(entity.sEPTInfo) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
            }
            //试卷分类编号
            if (!string.IsNullOrEmpty(entity.sEPCType))
            {
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(69174) + SqlValue(entity.sEPCType) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
            }
            //所属试卷编号
            if (!string.IsNullOrEmpty(entity.sEPID))
            {
                // The sEPID filter closes with the text for 4560, unlike the other four, which
                // close with 1602. Its opening text 75558 also differs from the 69006 used for
                // sEPID in the other services.
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(75558) + SqlValue(entity.sEPID) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(4560);
            }

            #endregion

            // SkySortInit runs first because the next line reads pPage.sKeyID and pPage.sOrder.
            SkySortInit(ref pPage);
            sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1874) + pPage.sKeyID + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1898) + pPage.sOrder;

            sSQL += sSearch;
            pPage.sSQL = sSQL;
            // pPage, already holding the statement, goes to res.PaginationPage by ref, and the
            // returned count becomes the result.
            iCount = res.PaginationPage(sSQL, ref pPage);
            return iCount;
        }


        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Us.Entity.Extend.TB_ExtExamPaperType GetEntityByEntity(Us.Entity.Extend.TB_ExtExamPaperType entity)
        {
            return (Us.Entity.Extend.TB_ExtExamPaperType)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Us.Entity.Extend.TB_ExtExamPaperType GetEntityByEntitySQL(Us.Entity.Extend.TB_ExtExamPaperType entity)
        {
            // Makes the same single-argument res call as GetEntityByEntity, so both methods return
            // the same entity.
            return (Us.Entity.Extend.TB_ExtExamPaperType)res.GetEntityByEntity(entity);
        }


        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int AddByEntity(Us.Entity.Extend.TB_ExtExamPaperType entity)
        {
            // The int from res.AddByEntity is returned as is. The same holds for UpdateByEntity
            // below.
            return res.AddByEntity(entity);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UpdateByEntity(Us.Entity.Extend.TB_ExtExamPaperType entity)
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
            // One quote becomes two, so b'c becomes b''c. Null returns null, so a null filter
            // never reaches Replace.
            return sValue == null ? null : sValue.Replace("'", "''");
        }
    }
}
