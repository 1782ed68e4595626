/*
 * Builds and runs paged queries over work daily report records, and passes single-record lookup,
 * insert and update straight to the inherited res object. Each list method resets the inherited
 * sSQL and sSearch fields. It then appends one SQL fragment for each non-empty filter property of
 * the entity, escaping text values through SqlQuote. Next it calls SkySortInit on the page object
 * and appends the sort key and direction. The finished text is stored in pPage.sSQL and handed to
 * res.PaginationPage, whose return value becomes the record count.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

using Us.FrameWork;
using Us.Entity;
using Us.BLL.tools;

namespace Us.BLL.work
{
    /// <summary>工作日报BLL 分页版</summary>
    public class TB_WorkDailyService : BaseService, IServiceV2<TB_WorkDaily>
    {
        /// <summary>工作日报信息（分页显示）</summary>       
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetList(TB_WorkDaily entity, ref PaginationPage pPage)
        {
            int iRecordCount = 0;

            sSQL = StringTable.Get(98) + entity.GetType().Name + StringTable.Get(132);
            // sSearch is an inherited field, so it is cleared before filters are appended;
            // otherwise text from an earlier call on this instance would stay in the query.
            sSearch = "";

            //按工作日报信息表单的某一个字段信息精确搜索（相等）
            sSQL = StringTable.Get(168);
            // Each non-empty property adds one fragment, in the order these checks appear, with
            // its value passed through SqlQuote; for example, with only sWorkID and sWorkState
            // set, exactly two fragments are appended, most of them closed by
            // StringTable.Get(1382).
            if (!string.IsNullOrEmpty(entity.sWorkID))
            {
                sSearch += StringTable.Get(1340) + SqlQuote(entity.sWorkID) + StringTable.Get(1382);
            }
            if (!string.IsNullOrEmpty(entity.sDateID))
            {
                sSearch += StringTable.Get(1390) + SqlQuote(entity.sDateID) + StringTable.Get(1382);
            }
            if (!string.IsNullOrEmpty(entity.sWorkName))
            {
                sSearch += StringTable.Get(1432) + SqlQuote(entity.sWorkName) + StringTable.Get(1382);
            }
            if (!string.IsNullOrEmpty(entity.sBITypeID))
            {
                sSearch += StringTable.Get(1478) + SqlQuote(entity.sBITypeID) + StringTable.Get(1382);
            }
            if (!string.IsNullOrEmpty(entity.sSITypeID))
            {
                sSearch += StringTable.Get(1524) + SqlQuote(entity.sSITypeID) + StringTable.Get(1382);
            }
            if (!string.IsNullOrEmpty(entity.sEvalID))
            {
                sSearch += StringTable.Get(1570) + SqlQuote(entity.sEvalID) + StringTable.Get(1382);
            }
            if (!string.IsNullOrEmpty(entity.sWorkState))
            {
                sSearch += StringTable.Get(1612) + SqlQuote(entity.sWorkState) + StringTable.Get(1382);
            }
            if (!string.IsNullOrEmpty(entity.sPUserName))
            {
                sSearch += StringTable.Get(1660) + SqlQuote(entity.sPUserName) + StringTable.Get(1382);
            }
            if (!string.IsNullOrEmpty(entity.sPFUserName))
            {
                sSearch += StringTable.Get(1708) + SqlQuote(entity.sPFUserName) + StringTable.Get(1382);
            }
            if (!string.IsNullOrEmpty(entity.sPFUserName))
            {
                sSearch += StringTable.Get(1708) + SqlQuote(entity.sPFUserName) + StringTable.Get(1382);
            }
            // This clause needs both sPUserID and sPFUserID; if either is empty nothing is added
            // here, and sPFUserID on its own is still matched further down.
            if (!string.IsNullOrEmpty(entity.sPUserID) && !string.IsNullOrEmpty(entity.sPFUserID))
            {
                sSearch += StringTable.Get(1758) + SqlQuote(entity.sPUserID) + StringTable.Get(1804) + SqlQuote(entity.sPFUserID) + StringTable.Get(1852);
            }
            if (!string.IsNullOrEmpty(entity.sUpdateBy))
            {
                sSearch += StringTable.Get(1862) + SqlQuote(entity.sUpdateBy) + StringTable.Get(1900);
            }
            if (!string.IsNullOrEmpty(entity.sCreateBy))
            {
                sSearch += StringTable.Get(1908) + SqlQuote(entity.sCreateBy) + StringTable.Get(1946);
            }
            // dCreateDate is held as a string; its date condition is built by
            // res.DBCreateSQLDatePara, which gets the same leading fragment as the update-date
            // filter but a different trailing one.
            if (!string.IsNullOrEmpty(entity.dCreateDate))
            {
                sSearch += res.DBCreateSQLDatePara(StringTable.Get(1952), entity.dCreateDate, StringTable.Get(1976));
            }
            if (!string.IsNullOrEmpty(entity.dUpdateDate))
            {
                sSearch += res.DBCreateSQLDatePara(StringTable.Get(1952), entity.dUpdateDate, StringTable.Get(1984));
            }
            if (!string.IsNullOrEmpty(entity.sEvalAddr))
            {
                sSearch += StringTable.Get(1992) + SqlQuote(entity.sEvalAddr) + StringTable.Get(1382);
            }
            if (!string.IsNullOrEmpty(entity.sEvalInfo))
            {
                sSearch += StringTable.Get(2038) + SqlQuote(entity.sEvalInfo) + StringTable.Get(1382);
            }
            if (!string.IsNullOrEmpty(entity.sPFUserID))
            {
                sSearch += StringTable.Get(2084) + SqlQuote(entity.sPFUserID) + StringTable.Get(1382);
            }
            if (!string.IsNullOrEmpty(entity.sIsDel))
            {
                sSearch += entity.sIsDel;
            }
        
            //排序结构： 主键字段 ｜ 排序方式        

            SkySortInit(ref pPage);
            // SkySortInit is called first on the same page object, before its sKeyID and sOrder
            // are read; the sort key and direction go after every filter, so the ordering always
            // closes the query text.
            sSearch += StringTable.Get(2128) + pPage.sKeyID + StringTable.Get(2152) + pPage.sOrder;

            sSQL += sSearch;
            // The full query is copied onto the page object, so the caller can read the exact text
            // that was run.
            pPage.sSQL = sSQL;
            // res.PaginationPage runs the text with the paging settings in pPage, which is passed
            // by ref so it can be written back; its return value is passed on as the record count.
            iRecordCount = res.PaginationPage(sSQL, ref pPage);
            return iRecordCount;
        }

        /// <summary>工作日报信息 获取实体</summary>     
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TB_WorkDaily GetEntityByEntity(TB_WorkDaily entity)
        {
            return (TB_WorkDaily)res.GetEntityByEntity(entity);
        }

        /// <summary>工作日报信息 获取实体</summary>     
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TB_WorkDaily GetEntityByEntitySQL(TB_WorkDaily entity)
        {
            // The lookup key is sWorkID only; if it is null, SqlQuote returns null and C#
            // concatenation treats that as an empty string, so the two fragments are joined with
            // nothing between them.
            sSQL = StringTable.Get(2158) + SqlQuote(entity.sWorkID) + StringTable.Get(1946);
            // Unlike GetEntityByEntity, this overload hands res the prebuilt SQL along with the
            // entity.
            return (TB_WorkDaily)res.GetEntityByEntity(entity, sSQL);
        }

        /// <summary>SQL 字符串字面量转义</summary>
        private static string SqlQuote(string s)
        {
            // Doubling single quotes keeps a value inside a T-SQL string literal, e.g. it's
            // becomes it''s; null passes through as null rather than throwing.
            return s == null ? null : s.Replace("'", "''");
        }

        /// <summary>工作日报信息 新增</summary>          
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int AddByEntity(TB_WorkDaily entity)
        {
            // Insert and update add no logic here; the entity goes unchanged to res and its int
            // result is returned as is.
            return res.AddByEntity(entity);
        }

        /// <summary>工作日报信息 编辑</summary>          
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UpdateByEntity(TB_WorkDaily entity)
        {
            return res.UpdateByEntity(entity);
        }

        #region 所有的附加方法

        /// <summary>工作报分页 获取列表 GetListUser</summary>       
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetListUser(TB_WorkDaily entity, ref PaginationPage pPage)
        {
            int iRecordCount = 0;
            sSearch = "";
            // This query reads from the table-valued function TF_WorkCUD, whose argument list is
            // written as @ names; the Replace calls below change this text before it runs.
            sSQL = " SELECT * FROM [dbo].[TF_WorkCUD] (@sDateID,@dCreateDate,@dUpdateDate,@sUpdateBy,@sWorkState,@sIsDel,@sCreateBy)\n";
            if (!string.IsNullOrEmpty(entity.sDateID))
            {
                // When sDateID is set, the text returned by StringTable.Get(3896) is replaced by
                // the escaped date ID wrapped in single quotes; when it is empty, that text stays
                // as written.
                sSQL = sSQL.Replace(StringTable.Get(3896), "'" + SqlQuote(entity.sDateID) + "'");
            }
            // dcd collects zero, one or two date conditions from res.DBCreateSQLDatePara, built
            // with the same fragments GetList uses.
            string dcd = "";
            if (!string.IsNullOrEmpty(entity.dCreateDate))
            {
                dcd+=res.DBCreateSQLDatePara(StringTable.Get(1952), entity.dCreateDate, StringTable.Get(1976));
            }
            if (!string.IsNullOrEmpty(entity.dUpdateDate))
            {
                dcd+=res.DBCreateSQLDatePara(StringTable.Get(1952), entity.dUpdateDate, StringTable.Get(1984));
            }
            // This Replace runs even when dcd is empty, and in that case every occurrence of the
            // StringTable.Get(3908) text is removed from the query.
            sSQL = sSQL.Replace(StringTable.Get(3908), dcd);

            // These filters go into sSearch, which is appended after the function call. sUpdateBy
            // has its own leading fragment, while sWorkState and sIsDel reuse the fragments that
            // GetList uses for sEvalInfo and sEvalAddr.
            if (!string.IsNullOrEmpty(entity.sUpdateBy))
            {
                sSearch += StringTable.Get(3918) + SqlQuote(entity.sUpdateBy) + StringTable.Get(1382);
            }
            if (!string.IsNullOrEmpty(entity.sWorkState))
            {
                sSearch += StringTable.Get(2038) + SqlQuote(entity.sWorkState) + StringTable.Get(1382);
            }
            if (!string.IsNullOrEmpty(entity.sIsDel))
            {
                sSearch += StringTable.Get(1992) + SqlQuote(entity.sIsDel) + StringTable.Get(1382);
            }
            if (!string.IsNullOrEmpty(entity.sCreateBy))
            {
                sSearch += StringTable.Get(3964) + SqlQuote(entity.sCreateBy) + StringTable.Get(1946);
            }
            if (!string.IsNullOrEmpty(entity.iID))
            {
                sSearch += entity.iID;
            }

            //排序结构： 主键字段 ｜ 排序方式        
            SkySortInit(ref pPage);
            // This is the same closing step as GetList: the sort goes after all filters, then the
            // text is stored on pPage and res.PaginationPage returns the count.
            sSearch += StringTable.Get(2128) + pPage.sKeyID + StringTable.Get(2152) + pPage.sOrder;

            sSQL += sSearch;
            pPage.sSQL = sSQL;
            iRecordCount = res.PaginationPage(sSQL, ref pPage);
            return iRecordCount;
        }

        /// <summary>工作报分页 获取列表 GetListRankDepartment</summary>       
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetListRankDepartment(TB_WorkDaily entity, ref PaginationPage pPage)
        {
            int iRecordCount = 0;
            sSearch = "";
            // Built the same way as GetListUser but over TF_WorkCUDPF, with one more filter on
            // sWorkID through the fragment StringTable.Get(5844).
            sSQL = " SELECT * FROM [dbo].[TF_WorkCUDPF] (@sDateID,@dCreateDate,@dUpdateDate,@sUpdateBy,@sWorkState,@sIsDel,@sCreateBy)\n";
            if (!string.IsNullOrEmpty(entity.sDateID))
            {
                sSQL = sSQL.Replace(StringTable.Get(3896), "'" + SqlQuote(entity.sDateID) + "'");
            }
            string dcd = "";
            if (!string.IsNullOrEmpty(entity.dCreateDate))
            {
                dcd += res.DBCreateSQLDatePara(StringTable.Get(1952), entity.dCreateDate, StringTable.Get(1976));
            }
            if (!string.IsNullOrEmpty(entity.dUpdateDate))
            {
                dcd += res.DBCreateSQLDatePara(StringTable.Get(1952), entity.dUpdateDate, StringTable.Get(1984));
            }
            sSQL = sSQL.Replace(StringTable.Get(3908), dcd);

            if (!string.IsNullOrEmpty(entity.sUpdateBy))
            {
                sSearch += StringTable.Get(3918) + SqlQuote(entity.sUpdateBy) + StringTable.Get(1382);
            }
            if (!string.IsNullOrEmpty(entity.sWorkState))
            {
                sSearch += StringTable.Get(2038) + SqlQuote(entity.sWorkState) + StringTable.Get(1382);
            }
            if (!string.IsNullOrEmpty(entity.sIsDel))
            {
                sSearch += StringTable.Get(1992) + SqlQuote(entity.sIsDel) + StringTable.Get(1382);
            }
            if (!string.IsNullOrEmpty(entity.sCreateBy))
            {
                sSearch += StringTable.Get(3964) + SqlQuote(entity.sCreateBy) + StringTable.Get(1946);
            }
            if (!string.IsNullOrEmpty(entity.sWorkID))
            {
                sSearch += StringTable.Get(5844) + SqlQuote(entity.sWorkID) +StringTable.Get(1946);
            }
            if (!string.IsNullOrEmpty(entity.iID))
            {
                sSearch += entity.iID;
            }

            //排序结构： 主键字段 ｜ 排序方式        
            SkySortInit(ref pPage);
            sSearch += StringTable.Get(2128) + pPage.sKeyID + StringTable.Get(2152) + pPage.sOrder;

            sSQL += sSearch;
            pPage.sSQL = sSQL;
            iRecordCount = res.PaginationPage(sSQL, ref pPage);
            return iRecordCount;
        }

        /// <summary>工作报分页 获取列表 GetListRankPost</summary>       
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetListRankPost(TB_WorkDaily entity, ref PaginationPage pPage)
        {
            int iRecordCount = 0;
            sSearch = "";
            // TF_WorkCUDPS takes a different argument list; only the date text is substituted
            // here, and the filters cover work ID, work name, sFUserID and sEvalAddr.
            sSQL = " SELECT * FROM [dbo].[TF_WorkCUDPS] (@sDateID,@sWorkID,@sWorkName,@sFUserName,@sEvalAddr)\n";
            if (!string.IsNullOrEmpty(entity.sDateID))
            {
                sSQL = sSQL.Replace(StringTable.Get(3896), "'" + SqlQuote(entity.sDateID) + "'");
            }
            if (!string.IsNullOrEmpty(entity.sWorkID))
            {
                sSearch += StringTable.Get(5844) + SqlQuote(entity.sWorkID) + StringTable.Get(1946);
            }
            if (!string.IsNullOrEmpty(entity.sWorkName))
            {
                // sWorkName has its own leading fragment and is closed the same way as the sWorkID
                // filter.
                sSearch += StringTable.Get(7720) + SqlQuote(entity.sWorkName) + StringTable.Get(1946);
            }
            if (!string.IsNullOrEmpty(entity.sFUserID))
            {
                string sFUserName=entity.sFUserID;
                // The filter reads sFUserID, although the local is named sFUserName; the value
                // passes through UsExten.UsSplitIn, and the result sits between
                // StringTable.Get(7754) and StringTable.Get(7884).
                sFUserName = UsExten.UsSplitIn(sFUserName);
                sSearch += StringTable.Get(7754) + sFUserName + StringTable.Get(7884);
            }
            if (!string.IsNullOrEmpty(entity.sEvalAddr))
            {
                string sEvalAddr = entity.sEvalAddr;
                // sEvalAddr is handled the same way, wrapped by the fragments
                // StringTable.Get(7892) and StringTable.Get(7928).
                sEvalAddr = UsExten.UsSplitIn(sEvalAddr);
          
                sSearch += StringTable.Get(7892) + sEvalAddr + StringTable.Get(7928);
            }

            //排序结构： 主键字段 ｜ 排序方式        
            SkySortInit(ref pPage);
            sSearch += StringTable.Get(2128) + pPage.sKeyID + StringTable.Get(2152) + pPage.sOrder;

            sSQL += sSearch;
            pPage.sSQL = sSQL;
            iRecordCount = res.PaginationPage(sSQL, ref pPage);
            return iRecordCount;
        }
        #endregion

        /// <summary>
        /// 判断主键（iID）是否存在
        /// </summary>
        public bool KeyIDIsHave(string sKeyID)
        {
            // Delegates to the inherited overload, naming the TB_WorkDaily table and its iID
            // column, to report whether sKeyID is present there.
            return KeyIDIsHave("TB_WorkDaily", "iID", sKeyID);
        }
    }
}
