/*
 * Builds query text for exam paper data and runs it through res. There are two kinds of query. The
 * list queries start from a base statement, add an optional filter fragment for each filled field,
 * add a sort clause, and hand the text to res.PaginationPage with pPage. The detail queries fill a
 * placeholder template and load rows into a DataTable through res.ExecuteSQL. All statement text
 * comes from DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM lookups keyed by integer, and every
 * caller value is passed through SqlValue before it is inserted. Each query method overwrites
 * sSQL, and the list methods also overwrite sSearch, so after a call these hold only that call's
 * query.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Us.FrameWork;

namespace Us.BLL.Extend.extexam
{ 
    /// <summary>
    /// Besides SqlValue, every helper used below (res, sSQL, sSearch, SkySortInit) is used without
    /// a declaration in this class, so it comes from BaseService.
    /// </summary>
    public class TB_ExtExamPaperService : BaseService, IService<Us.Entity.Extend.TB_ExtExamPaper>
    {
        #region 代码生成
        /// <summary>
        /// 获取 
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="pPage">分页参数</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetList(Us.Entity.Extend.TB_ExtExamPaper entity, ref PaginationPage pPage)
        {
            int iCount = 0;
            sSQL = DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(380) + entity.GetType().Name + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(414); //始终保留该句

            // The base statement is the text for key 68416. The filter fragments and the sort
            // clause are collected in sSearch and appended to it at the end.
            sSQL = DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(68416);
            // sSearch is reset first so that fragments left from an earlier call on this instance
            // never leak into this query.
            sSearch = "";

            #region 控件值查询
            // A fragment is added only when its field is non-null and non-empty. Each fragment is
            // an opening text, the escaped value and the closing text for 1602. If every field is
            // empty, only the sort clause follows the base statement.
            if (!string.IsNullOrEmpty(entity.sEPID))
            {
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(69006) + SqlValue(entity.sEPID) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
            }
            //标题
            if (!string.IsNullOrEmpty(entity.sEPName))
            {
                // Worked example: sEPName = "Tom's" passes through SqlValue as "Tom''s" and sits
                // between the texts for 69044 and 1602.
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(69044) + SqlValue(entity.sEPName) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
            }
            //作者
            if (!string.IsNullOrEmpty(entity.sEPAuthor))
            {
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(69086) + SqlValue(entity.sEPAuthor) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
            }
            //试卷类型
            if (!string.IsNullOrEmpty(entity.sEPType))
            {
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(69132) + SqlValue(entity.sEPType) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
            }
            //试卷分类编号
            if (!string.IsNullOrEmpty(entity.sEPCType))
            {
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(69174) + SqlValue(entity.sEPCType) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
            }

            #endregion

            // SkySortInit receives pPage by ref and runs before the next line reads pPage.sKeyID
            // and pPage.sOrder, so the sort clause uses the values left after it.
            SkySortInit(ref pPage);
            // The sort clause is added last, so in the final text it always comes after every
            // filter fragment.
            sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1874) + pPage.sKeyID + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1898) + pPage.sOrder;

            sSQL += sSearch;
            // The finished statement is stored on pPage before paging, so the caller can read back
            // the exact text that produced the page.
            pPage.sSQL = sSQL;
            // The count returned by res.PaginationPage becomes the method result unchanged, and
            // pPage goes in by ref.
            iCount = res.PaginationPage(sSQL, ref pPage);
            return iCount;
        }


        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Us.Entity.Extend.TB_ExtExamPaper GetEntityByEntity(Us.Entity.Extend.TB_ExtExamPaper entity)
        {
            // The object from res is cast, so a result of another type throws
            // InvalidCastException, while null passes through as null.
            return (Us.Entity.Extend.TB_ExtExamPaper)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Us.Entity.Extend.TB_ExtExamPaper GetEntityByEntitySQL(Us.Entity.Extend.TB_ExtExamPaper entity)
        {
            // Unlike GetEntityByEntity, this method builds its own lookup statement from the
            // escaped sEPID and hands it to res together with the entity.
            sSQL = DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(69218) + SqlValue(entity.sEPID) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(4560);
            return (Us.Entity.Extend.TB_ExtExamPaper)res.GetEntityByEntity(entity, sSQL);
        }


        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int AddByEntity(Us.Entity.Extend.TB_ExtExamPaper entity)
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
        public int UpdateByEntity(Us.Entity.Extend.TB_ExtExamPaper entity)
        {
            // Returns the int from res.UpdateByEntity as is.
            return res.UpdateByEntity(entity);
        }


        #endregion


        /// <summary>
        /// Get Question List
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="pPage"></param>
        /// <param name="sOrder"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetList(Us.Entity.Extend.TB_ExtExamPaper entity, ref PaginationPage pPage, string sOrder)
        {
            int iCount = 0;
            sSQL = DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(380) + entity.GetType().Name + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(414); //始终保留该句
            // This overload starts from key 69318 instead of 68416. Its first five filters match
            // the two-argument GetList.
            sSQL = DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(69318);
            sSearch = "";

            #region 控件值查询
            if (!string.IsNullOrEmpty(entity.sEPID))
            {
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(69006) + SqlValue(entity.sEPID) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
            }
            //标题
            if (!string.IsNullOrEmpty(entity.sEPName))
            {
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(69044) + SqlValue(entity.sEPName) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
            }
            //作者
            if (!string.IsNullOrEmpty(entity.sEPAuthor))
            {
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(69086) + SqlValue(entity.sEPAuthor) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
            }
            //试卷类型
            if (!string.IsNullOrEmpty(entity.sEPType))
            {
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(69132) + SqlValue(entity.sEPType) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
            }
            //试卷分类编号
            if (!string.IsNullOrEmpty(entity.sEPCType))
            {
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(69174) + SqlValue(entity.sEPCType) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
            }

            //公开性
            if (!string.IsNullOrEmpty(entity.sIsPublic))
            {
                // The sIsPublic and sCTID filters exist only in this overload, and both close with
                // the text for 4560 instead of 1602.
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(70106) + SqlValue(entity.sIsPublic) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(4560);
            }

            if (!string.IsNullOrEmpty(entity.sCTID))
            {
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(70144) + SqlValue(entity.sCTID) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(4560);
            }


            #endregion


            // If sOrder equals the text for key 70174, the fixed text for 70180 is appended and
            // SkySortInit is skipped. Any other value, including null, uses the pPage sort exactly
            // as the two-argument GetList does.
            if (sOrder == DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(70174))
            {
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(70180);
            }
            else
            {
                SkySortInit(ref pPage);
                sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1874) + pPage.sKeyID + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1898) + pPage.sOrder;
            }

            sSQL += sSearch;
            pPage.sSQL = sSQL;
            iCount = res.PaginationPage(sSQL, ref pPage);
            return iCount;
        }

        /// <summary>
        /// 获取试卷视图
        /// </summary>
        /// <param name="sPaperID">试卷ID</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetListByPaperID(string sPaperID)
        {
            // dt starts as a new empty table and is passed by ref, so the method returns whatever
            // res.ExecuteSQL leaves in it.
            DataTable dt = new DataTable();
            sSQL = DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(70232) + SqlValue(sPaperID) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(4560);
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }


        /// <summary>
        /// 获取试卷题型列表
        /// </summary>
        /// <param name="sPaperID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetExamPaperTypeList(string sPaperID)
        {
            DataTable dt = new DataTable();
            // The template for key 70912 is used instead of concatenation, and the paper id goes
            // into its placeholder on the next line.
            sSQL = DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(70912);
            // string.Replace swaps every occurrence of the placeholder text 71232, so the id may
            // appear several times in the template. A null sPaperID makes SqlValue return null,
            // and Replace then removes the placeholder instead of inserting a value.
            sSQL = sSQL.Replace(DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(71232), SqlValue(sPaperID));
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }

        /// <summary>
        /// 获取试卷明细列表
        /// </summary>
        /// <param name="sPaperID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetExamPaperDataList(string sPaperID)
        {
            DataTable dt = new DataTable();
            // Same steps as GetExamPaperTypeList: a different template (key 71244) with the same
            // placeholder text (71232).
            sSQL = DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(71244);
            sSQL = sSQL.Replace(DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(71232), SqlValue(sPaperID));
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }


        /// <summary>
        /// 获取试卷明细列表包含答题和评分信息
        /// </summary>
        /// <param name="sPaperID"></param>
        /// <param name="sEESID"></param>
        /// <param name="sUserID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetExamPaperDataList(string sPaperID, string sEESID, string sUserID)
        {
            DataTable dt = new DataTable();
            sSQL = DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(71828);
            // The placeholders are filled in order: paper id, then sEESID, then sUserID. Each
            // Replace works on the output of the one before. A null argument removes its
            // placeholder.
            sSQL = sSQL.Replace(DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(71232), SqlValue(sPaperID)).Replace(DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(73578), SqlValue(sEESID)).Replace(DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(68386), SqlValue(sUserID));
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }


        /// <summary>
        /// 通过实体获取考试计划
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Us.Entity.Extend.TB_ExtExamPlan GetEntityByEntitySQLGUID(Us.Entity.Extend.TB_ExtExamPlan entity)
        {
            // Although this is the paper service, this method reads a TB_ExtExamPlan keyed by the
            // escaped sEPGuid, using the same statement-plus-entity call as GetEntityByEntitySQL.
            sSQL = DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(73592) + SqlValue(entity.sEPGuid) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(4560);
            return (Us.Entity.Extend.TB_ExtExamPlan)res.GetEntityByEntity(entity, sSQL);
        }

        /// <param name="sEESID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetExamPaperScore(string sEESID)
        {
            DataTable dt = new DataTable();
            sSQL = DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(73694);
            // Same template pattern: every occurrence of the placeholder text 74520 in template
            // 73694 becomes the escaped sEESID.
            sSQL = sSQL.Replace(DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(74520), SqlValue(sEESID));
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        private static string SqlValue(string sValue)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal: O'Neil
            // becomes O''Neil. Null stays null and an empty string stays empty.
            return sValue == null ? null : sValue.Replace("'", "''");
        }


    }
}
