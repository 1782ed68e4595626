/*
 * Builds SQL text for task records in TB_Task and hands it to a DbTools instance for paged lists,
 * single-record reads, inserts, updates and a stored procedure call. The four list methods share
 * one pattern: set a base statement in sSQL, collect AND filters from the non-empty fields of the
 * search entity into sSearch, let SkySortInit prepare pPage, append a closing clause built from
 * pPage.sKeyID and pPage.sOrder, then pass the joined text to res.PaginationPage. Every
 * caller-supplied string placed inside a quoted SQL literal goes through SqlText first. sSQL and
 * sSearch are instance fields, so each call overwrites what the previous call left in them.
 */
using System.Data;
using System.Web;
using Us.FrameWork;
using System;

namespace Us.BLL.task
{
    /// <summary>
    /// Exposes the IService contract for TB_Task and inherits SkySortInit from BaseService, which
    /// every list method calls before reading the sort settings from pPage.
    /// </summary>
    public class TB_TaskService:BaseService,IService<Us.Entity.TB_Task>
    {
        /// <summary>
        ///  数据库操作类
        /// </summary>
        public DbTools res = new DbTools();
        /// <summary>
        /// SQL 语句
        /// </summary>
        public string sSQL = "";
        /// <summary>
        /// Holds the AND fragments of the list query being built. Each list method resets it to
        /// empty before appending, and afterwards it remains holding the last search that was
        /// built.
        /// </summary>
        public string sSearch = "";

        /// <summary>
        /// Doubles each single quote so a value stays inside the quoted literal it is placed in.
        /// For example, O'Neil becomes O''Neil. A null input returns null, and concatenating null
        /// in C# adds nothing, so the literal becomes ''. The percent sign and underscore are left
        /// as they are, so inside LIKE patterns they still act as wildcards.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 查询方法
        /// </summary>
        /// <param name="objType">实体</param>
        /// <param name="pPage">分页控制</param>
        /// <returns>返回结果</returns>
        public int GetList(Us.Entity.TB_Task objType, ref PaginationPage pPage)
        {
            int rv = 0;        
            sSQL = @"SELECT * From " + objType.GetType().Name + @"  WHERE 1=1 ";
            sSQL = @" AND sIsDel=0 ";
            sSQL = @" AND sCreateBy ='"+ SqlText(objType.sCreateBy) + @"'";//仅查看自己布置的任务
            sSearch = "";

            // With DbType "0" the base becomes a SELECT that numbers rows by dTDate1 into ROW_ID;
            // the filters in sSearch are appended after its WHERE 1=1.
            if (DbTools.DbType == "0")
            {
                sSQL = @"SELECT *,ROW_NUMBER() OVER (ORDER BY dTDate1) AS ROW_ID From TB_Task  WHERE 1=1 ";
            }

            // Each filter is added only when its field is non-empty, so an entity with every field
            // empty adds no filter here. Name, user and department use substring matching: a name
            // of abc gives AND sTaskName LIKE N'%abc%', where the N prefix marks a Unicode
            // literal.
            if (!string.IsNullOrEmpty(objType.sTaskName))
            {
                sSearch += @" AND sTaskName LIKE N'%" + SqlText(objType.sTaskName) + @"%'";
            }
            if (!string.IsNullOrEmpty(objType.sUserID))
            {
                sSearch += @" AND sUserID LIKE N'%" + SqlText(objType.sUserID) + @"%'";
            }
            if (!string.IsNullOrEmpty(objType.sDeptID))
            {
                sSearch += @" AND sDeptID LIKE N'%" + SqlText(objType.sDeptID) + @"%'";
            }
            // Type, state, receive state and score state must match exactly instead of by
            // substring.
            if (!string.IsNullOrEmpty(objType.sTaskType))
            {
                sSearch += @" AND sTaskType = '" + SqlText(objType.sTaskType) + @"'";
            }
            if (!string.IsNullOrEmpty(objType.sTaskState))
            {
                sSearch += @" AND sTaskState = '" + SqlText(objType.sTaskState) + @"'";
            }
            if (!string.IsNullOrEmpty(objType.sTaskReceiveState))
            {
                sSearch += @" AND sTaskReceiveState = '" + SqlText(objType.sTaskReceiveState) + @"'";
            }
            if (!string.IsNullOrEmpty(objType.sTaskScoreState))
            {
                sSearch += @" AND sTaskScoreState = '" + SqlText(objType.sTaskScoreState) + @"'";
            }
           

            // A non-empty sIsDel is used here only as a switch and its value never reaches the
            // SQL. When it is set, a row matches if the user created it or if sBrotherGlid
            // contains the user anywhere. When it is not set, only rows the user created match.
            if (!string.IsNullOrEmpty(objType.sCreateBy))
            {
                if (!string.IsNullOrEmpty(objType.sIsDel))
                {
                    sSearch += @" AND (sCreateBy = '" + SqlText(objType.sCreateBy) + @"' or sBrotherGlid like '%"+ SqlText(objType.sCreateBy) + @"%')";
                }
                else
                {
                    sSearch += @" AND sCreateBy ='"+ SqlText(objType.sCreateBy) + @"'";
                }
            }
            // A parent id of "0" filters on sTParentID = '0'. Any other non-empty value compares
            // two columns of the same row, dTDate1 and sdTDate1, and the given id itself is not
            // written into the SQL.
            if(!string.IsNullOrEmpty(objType.sTParentID))
            {
                if (objType.sTParentID == "0")
                {
                    sSearch += @" AND sTParentID = '" + SqlText(objType.sTParentID) + @"'";
                }
                else
                {
                    sSearch += @" AND dTDate1 >=  sdTDate1  ";
                }  
            }
            // Both date fields are passed to DBCreateSQLDatePara against the dCreateDate column,
            // dCreateDate with "<" and dUpdateDate with ">". Together they bound the creation date
            // from above and below.
            if (!string.IsNullOrEmpty(objType.dCreateDate))
            {
                sSearch += res.DBCreateSQLDatePara("dCreateDate", objType.dCreateDate, "<");
            }
            if (!string.IsNullOrEmpty(objType.dUpdateDate))
            {
                sSearch += res.DBCreateSQLDatePara("dCreateDate", objType.dUpdateDate, ">");
            }
            // Must run before the next line, which reads pPage.sKeyID and pPage.sOrder as they
            // stand after this call.
            SkySortInit(ref pPage);
            // Closes the statement with ") as Temp", filters Temp on pPage.sKeyID >= 0000000001,
            // and appends the sort text in pPage.sOrder unchanged. Neither pPage value goes
            // through SqlText.
            sSearch += @" ) as Temp  WHERE Temp." + pPage.sKeyID + @" >= " + @"0000000001" + pPage.sOrder;
            
           sSQL += sSearch;
           // Stores the final statement on pPage before paging, so the caller can read the exact
           // SQL that was run.
           pPage.sSQL = sSQL;
           // The count comes back from res.PaginationPage, and because pPage is passed by ref,
           // that call can also update the paging state the caller sees.
           rv = res.PaginationPage(sSQL, ref pPage);
            return rv;
        }
   
        /// <summary>
        /// 获取单挑记录根据实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>记录</returns>
        public Us.Entity.TB_Task GetEntityByEntity(Us.Entity.TB_Task entity)
        {
            // Hands the lookup to DbTools, which works from the entity itself, and casts the
            // result back to TB_Task.
            return (Us.Entity.TB_Task)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 获取单挑记录根据实体(SQL条件)
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>记录</returns>
        public Us.Entity.TB_Task GetEntityByEntitySQL(Us.Entity.TB_Task entity)
        {
            // Requires both sTaskID and sCreateBy to match, so a task is returned only to the
            // account that created it. A null field becomes '' and matches only empty column
            // values.
            sSQL = @"SELECT * FROM TB_Task WHERE 1=1 AND sTaskID='" + SqlText(entity.sTaskID) + @"' AND sCreateBy='"+SqlText(entity.sCreateBy)+@"'";
            return (Us.Entity.TB_Task)res.GetEntityByEntity(entity, sSQL);
        }
        /// <summary>
        /// 获取单挑记录根据实体(SQL条件)
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>记录</returns>
        public Us.Entity.TB_Task GetEntityByEntitySQLTaskID(Us.Entity.TB_Task entity)
        {
            // Matches on sTaskID alone and does not check the creator, unlike
            // GetEntityByEntitySQL.
            sSQL = @"SELECT * FROM TB_Task WHERE 1=1 AND sTaskID='" + SqlText(entity.sTaskID) + @"'";
            return (Us.Entity.TB_Task)res.GetEntityByEntity(entity, sSQL);
        }
        /// <summary>
        /// 增加记录根据实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>是否增加成功</returns>
        public int AddByEntity(Us.Entity.TB_Task entity)
        {
            // Inserts through DbTools; the returned int comes straight from res.AddByEntity.
            return res.AddByEntity(entity);
        }
        /// <summary>
        /// 修改记录根据实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>是否修改成功</returns>
        public int UpdateByEntity(Us.Entity.TB_Task entity)
        {
            // Updates through DbTools; the returned int comes straight from res.UpdateByEntity.
            return res.UpdateByEntity(entity);
        }
        /// <summary>
        ///  根据用户账户返回用户的详情
        /// </summary>
        /// <param name="sUserID"></param>
        /// <returns></returns>
        public System.Data.DataTable getUserInfoAndDepartmentInfo(string sUserID)
        {
            System.Data.DataTable dtResult = new System.Data.DataTable();
            // Runs the stored procedure p_GetUserInfoAndDepartmentInfo with the user id as a
            // single quoted argument.
            sSQL = @"exec dbo.p_GetUserInfoAndDepartmentInfo '" + SqlText(sUserID) + @"'";
            // dtResult is passed by ref, so the rows ExecuteSQL loads are the rows returned to the
            // caller.
            res.ExecuteSQL(sSQL, ref dtResult);
            return dtResult;
        }
        /// <summary>
        /// 规模制定列表
        /// </summary>
        /// <param name="objType">实体</param>
        /// <param name="pPage">分页控制</param>
        /// <returns>返回结果</returns>
        public int GetReceiveList(Us.Entity.TB_Task objType, ref PaginationPage pPage)
        {
            int rv = 0;
            // Unlike GetList, this method resets sSearch before building the base statement; both
            // methods still start each search from an empty filter.
            sSearch = "";
            sSQL = @"SELECT * From " + objType.GetType().Name + @"  WHERE 1=1 ";
            sSQL = @" AND sIsDel=0 ";
            if (DbTools.DbType == "0")
            {
                sSQL = @"SELECT *,ROW_NUMBER() OVER (ORDER BY dTDate1) AS ROW_ID From TB_Task  WHERE 1=1 ";
            }

            if (!string.IsNullOrEmpty(objType.sTaskName))
            {
                sSearch += @" AND sTaskName LIKE N'%" + SqlText(objType.sTaskName) + @"%'";
            }
            if (!string.IsNullOrEmpty(objType.sUserID))
            {
                sSearch += @" AND sUserID LIKE N'%" + SqlText(objType.sUserID) + @"%'";
            }
            if (!string.IsNullOrEmpty(objType.sDeptID))
            {
                sSearch += @" AND sDeptID LIKE N'%" + SqlText(objType.sDeptID) + @"%'";
            }
            if (!string.IsNullOrEmpty(objType.sTaskType))
            {
                sSearch += @" AND sTaskType = '" + SqlText(objType.sTaskType) + @"'";
            }
            if (!string.IsNullOrEmpty(objType.sTaskState))
            {
                // In the receive lists a state filter also lets '04' through. For example, state
                // 02 gives AND sTaskState in ('02','04').
                sSearch += @" AND sTaskState in ('" + SqlText(objType.sTaskState) + @"','04')";
            }
            if (!string.IsNullOrEmpty(objType.sTaskReceiveState))
            {
                sSearch += @" AND sTaskReceiveState = '" + SqlText(objType.sTaskReceiveState) + @"'";
            }
            if (!string.IsNullOrEmpty(objType.sTaskScoreState))
            {
                sSearch += @" AND sTaskScoreState = '" + SqlText(objType.sTaskScoreState) + @"'";
            }
            
            if (!string.IsNullOrEmpty(objType.sCreateBy))
            {
                if (!string.IsNullOrEmpty(objType.sIsDel))
                {
                    sSearch += @" AND (sCreateBy = '" + SqlText(objType.sCreateBy) + @"' or sBrotherGlid like '%" + SqlText(objType.sCreateBy) + @"%')";
                }
                else
                {
                    // Without sIsDel this list matches rows whose sBrotherGlid starts with the
                    // user, using the pattern 'user%'. The sIsDel branch above instead matches the
                    // user anywhere in sBrotherGlid with '%user%'.
                    sSearch += @" AND sBrotherGlid like '" + SqlText(objType.sCreateBy) + @"%'";//显示学校发送的
                }
            } 
            if (!string.IsNullOrEmpty(objType.dCreateDate))
            {
                sSearch += res.DBCreateSQLDatePara("dCreateDate", objType.dCreateDate, "<");
            }
            if (!string.IsNullOrEmpty(objType.dUpdateDate))
            {
                sSearch += res.DBCreateSQLDatePara("dCreateDate", objType.dUpdateDate, ">");
            }
           
            if (!string.IsNullOrEmpty(objType.sTParentID))
            {
                if (objType.sTParentID == "0")
                {
                    sSearch += @" AND sTParentID = '" + SqlText(objType.sTParentID) + @"'";
                }
                else
                {
                    sSearch += @" AND dTDate1 >=  sdTDate1  ";
                }  
            }

            SkySortInit(ref pPage);
            // Same closing clause as GetList, and likewise it must come after SkySortInit.
            sSearch += @" ) as Temp  WHERE Temp." + pPage.sKeyID + @" >= " + @"0000000001" + pPage.sOrder;

            sSQL += sSearch;
            pPage.sSQL = sSQL;
            rv = res.PaginationPage(sSQL, ref pPage);
            return rv;
        }

        /// <summary>
        /// 规模制定列表(不限制结束时间)
        /// </summary>
        /// <param name="objType">实体</param>
        /// <param name="pPage">分页控制</param>
        /// <returns>返回结果</returns>
        public int GetReceiveListNew(Us.Entity.TB_Task objType, ref PaginationPage pPage)
        {
            int rv = 0;
            sSQL = @"SELECT * From " + objType.GetType().Name + @"  WHERE 1=1 ";
            sSQL = @" AND sIsDel=0 ";
            sSQL = @" AND sIsDel=0 AND sCreateBy ='" + SqlText(objType.sCreateBy) + @"' ";
            sSearch = "";
            // The base chosen here depends on DbTools.DbType: the "0" branch takes the numbered
            // SELECT, and the "Access" branch below sets a different base.
            if (DbTools.DbType == "0")
            {
                sSQL = @"SELECT *,ROW_NUMBER() OVER (ORDER BY dTDate1) AS ROW_ID From TB_Task  WHERE 1=1 ";
            }

            if(DbTools.DbType == "Access")
            {
                sSQL = @" AND sCreateBy ='" + SqlText(objType.sCreateBy) + @"' ";
            }

            if (!string.IsNullOrEmpty(objType.sTaskName))
            {
                sSearch += @" AND sTaskName LIKE N'%" + SqlText(objType.sTaskName) + @"%'";
            }
            if (!string.IsNullOrEmpty(objType.sUserID))
            {
                sSearch += @" AND sUserID LIKE N'%" + SqlText(objType.sUserID) + @"%'";
            }
            if (!string.IsNullOrEmpty(objType.sDeptID))
            {
                sSearch += @" AND sDeptID LIKE N'%" + SqlText(objType.sDeptID) + @"%'";
            }
            if (!string.IsNullOrEmpty(objType.sTaskType))
            {
                sSearch += @" AND sTaskType = '" + SqlText(objType.sTaskType) + @"'";
            }
            if (!string.IsNullOrEmpty(objType.sTaskState))
            {
                // The same state rule as GetReceiveList applies: the given state or '04'.
                sSearch += @" AND sTaskState in ('" + SqlText(objType.sTaskState) + @"','04')";
            }
            if (!string.IsNullOrEmpty(objType.sTaskReceiveState))
            {
                sSearch += @" AND sTaskReceiveState = '" + SqlText(objType.sTaskReceiveState) + @"'";
            }
            if (!string.IsNullOrEmpty(objType.sTaskScoreState))
            {
                sSearch += @" AND sTaskScoreState = '" + SqlText(objType.sTaskScoreState) + @"'";
            }


            if (!string.IsNullOrEmpty(objType.sCreateBy))
            {
                if (!string.IsNullOrEmpty(objType.sIsDel))
                {
                    sSearch += @" AND (sCreateBy = '" + SqlText(objType.sCreateBy) + @"' or sBrotherGlid like '%" + SqlText(objType.sCreateBy) + @"%')";
                }
                else
                {
                    // This is the same prefix match on sBrotherGlid as GetReceiveList, which
                    // applies when sIsDel is empty.
                    sSearch += @" AND sBrotherGlid like '" + SqlText(objType.sCreateBy) + @"%'";//显示学校发送的
                }
            }
            if (!string.IsNullOrEmpty(objType.dCreateDate))
            {
                sSearch += res.DBCreateSQLDatePara("dCreateDate", objType.dCreateDate, "<");
            }
            if (!string.IsNullOrEmpty(objType.dUpdateDate))
            {
                sSearch += res.DBCreateSQLDatePara("dCreateDate", objType.dUpdateDate, ">");
            }

            if (!string.IsNullOrEmpty(objType.sTParentID))
            {
                if (objType.sTParentID == "0")
                {
                    sSearch += @" AND sTParentID = '" + SqlText(objType.sTParentID) + @"'";
                }
                else
                {
                    sSearch += @" AND dTDate1 >=  sdTDate1  ";
                }
            }

            // Paging, storing the SQL on pPage, and returning the count follow the same order as
            // in the other list methods.
            SkySortInit(ref pPage);
            sSearch += @" ) as Temp  WHERE Temp." + pPage.sKeyID + @" >= " + @"0000000001" + pPage.sOrder;

            sSQL += sSearch;
            pPage.sSQL = sSQL;
            rv = res.PaginationPage(sSQL, ref pPage);
            return rv;
        }


        /// <summary>
        /// 图工室发布任务查询
        /// </summary>
        /// <param name="objType">实体</param>
        /// <param name="pPage">分页控制</param>
        /// <returns>返回结果</returns>
        public int GetReceiveListV3(Us.Entity.TB_Task objType, ref PaginationPage pPage)
        { 
            int rv = 0;
            sSQL = @"SELECT * From " + objType.GetType().Name + @"  WHERE 1=1 ";
            sSQL = @"SELECT * From TB_Task Where 1=1 and sISDel=0 and datediff(month,dCreateDate,getdate())<3  and sCreateBy='@sCreateBy' order by dCreateDate"; 
            sSQL = sSQL.Replace("@sCreateBy",SqlText(objType.sCreateBy));
            sSearch = "";
            if (DbTools.DbType == "0")
            {
                // With DbType "0" the numbered SELECT is used, as in the other list methods.
                sSQL = @"SELECT *,ROW_NUMBER() OVER (ORDER BY dTDate1) AS ROW_ID From TB_Task  WHERE 1=1 ";
            }

            if (!string.IsNullOrEmpty(objType.sTaskName))
            {
                sSearch += @" AND sTaskName LIKE N'%" + SqlText(objType.sTaskName) + @"%'";
            }
            if (!string.IsNullOrEmpty(objType.sUserID))
            {
                sSearch += @" AND sUserID LIKE N'%" + SqlText(objType.sUserID) + @"%'";
            }
            if (!string.IsNullOrEmpty(objType.sDeptID))
            {
                sSearch += @" AND sDeptID LIKE N'%" + SqlText(objType.sDeptID) + @"%'";
            }
            if (!string.IsNullOrEmpty(objType.sTaskType))
            {
                sSearch += @" AND sTaskType = '" + SqlText(objType.sTaskType) + @"'";
            }
            if (!string.IsNullOrEmpty(objType.sTaskState))
            {
                // This list also admits state '04' alongside the requested state.
                sSearch += @" AND sTaskState in ('" + SqlText(objType.sTaskState) + @"','04')";
            }
            if (!string.IsNullOrEmpty(objType.sTaskReceiveState))
            {
                sSearch += @" AND sTaskReceiveState = '" + SqlText(objType.sTaskReceiveState) + @"'";
            }
            if (!string.IsNullOrEmpty(objType.sTaskScoreState))
            {
                sSearch += @" AND sTaskScoreState = '" + SqlText(objType.sTaskScoreState) + @"'";
            }
            if (!string.IsNullOrEmpty(objType.sCreateBy))
            {
                if (!string.IsNullOrEmpty(objType.sIsDel))
                {
                    sSearch += @" AND (sCreateBy = '" + SqlText(objType.sCreateBy) + @"' or sBrotherGlid like '%" + SqlText(objType.sCreateBy) + @"%')";
                }
                else
                {
                    // Without sIsDel this list keeps only rows the user created. It neither
                    // matches sBrotherGlid by prefix, as the other receive lists do, nor by
                    // substring.
                    sSearch += @" AND (sCreateBy = '" + SqlText(objType.sCreateBy) + @"')";
                }
            }
            // Filters dTDate1 by partial text: a value of 05 matches any row whose dTDate1, as the
            // database renders it as text, contains 05.
            if (!string.IsNullOrEmpty(objType.dTDate1))
            {
                sSearch += @" AND dTDate1 LIKE '%" + SqlText(objType.dTDate1) + @"%' ";
            }
            if (!string.IsNullOrEmpty(objType.dCreateDate))
            {
                sSearch += res.DBCreateSQLDatePara("dCreateDate", objType.dCreateDate, "<");
            }

            if (!string.IsNullOrEmpty(objType.dUpdateDate))
            {
                sSearch += res.DBCreateSQLDatePara("dCreateDate", objType.dUpdateDate, ">");
            }
            if (!string.IsNullOrEmpty(objType.sTParentID))
            {
                if (objType.sTParentID == "0")
                {
                    sSearch += @" AND sTParentID = '" + SqlText(objType.sTParentID) + @"'";
                }
                else
                {
                    sSearch += @" AND dTDate1 >=  sdTDate1  ";
                }
            }

            // Sort setup runs after every filter has been collected and before the closing clause
            // reads pPage.
            SkySortInit(ref pPage);
            sSearch += @" ) as Temp  WHERE Temp." + pPage.sKeyID + @" >= " + @"0000000001" + pPage.sOrder;

            sSQL += sSearch;
            pPage.sSQL = sSQL;
            // Returns the count from res.PaginationPage, with pPage.sSQL already set to the
            // statement that was run.
            rv = res.PaginationPage(sSQL, ref pPage);
            return rv;
        }

    }
}
