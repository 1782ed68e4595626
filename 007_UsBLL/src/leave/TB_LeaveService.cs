/*
 * Builds SQL for leave requests: paged lists, lookups of one request or one user, a detail view
 * with each auditor's latest decision, and three summary reports (per user, per day over a date
 * range, and per leave type). Most paged methods follow one pattern. They reset sSearch, build the
 * base query in sSQL, and append filters and sort text taken from pPage after SkySortInit. They
 * then copy the text to pPage.sSQL and return the int result of res.PaginationPage. Several
 * queries branch on DbTools.DbType so that MSSQL gets its own syntax. GetListSumByUserType first
 * runs a plain query to learn which type codes to report.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Us.Entity;
using Us.FrameWork;
using System.Data.SqlClient;




namespace Us.BLL.leave
{
    /// <summary>
    /// 作用:		TB_Leave业务类
    /// </summary>
    public class TB_LeaveService : BaseService, IService<TB_Leave>
    {
        #region 属性字段
        /// <summary>
        /// All methods share this helper; sSQL and sSearch are overwritten on each call, so they
        /// reflect only the latest query.
        /// </summary>
        public DbTools res = new DbTools();
        public string sSQL = "";
        public string sSearch = "";
        #endregion

        #region IService<TB_Leave> 成员

        /// <summary>
        /// 请假列表，根据userid
        /// </summary>
        /// <param name="objType"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetList(TB_Leave objType, ref PaginationPage pPage)
        {
            int iReturn = 0;
            sSearch = "";
            sSQL = @" select * from " + objType.GetType().Name + @" where 1=1 ";
            sSQL = @" select * from (";
            // Filter values are concatenated after 'column=' without quotes, so each must already
            // be a valid SQL value, such as a number or a string the caller has quoted.
            if (!string.IsNullOrEmpty(objType.sLType))
            {
                sSearch += @" and sLType=" + objType.sLType + @" ";
            }
            if (!string.IsNullOrEmpty(objType.sLCType))
            {
                sSearch += @" and sLCType=" + objType.sLCType + @" ";
            }
            if (!string.IsNullOrEmpty(objType.sSubmitState))
            {
                sSearch += @" and sSubmitState=" + objType.sSubmitState + @" ";
            }
            if (!string.IsNullOrEmpty(objType.sLeaveState))
            {
                sSearch += @" and sLeaveState=" + objType.sLeaveState + @" ";
            }

            if (!string.IsNullOrEmpty(objType.sUserID))
            {
                sSearch += @" and sUserID=" + objType.sUserID + @" ";
            }
			
			if (!string.IsNullOrEmpty(objType.sCreateBy))
            {
                sSearch += @" and sCreateBy=" + objType.sCreateBy + @" ";
            }

            // dCreateDate gives the lower bound and dUpdateDate the upper bound, both applied to
            // the dCreateDate column. DBCreateSQLDatePara builds each comparison from the column
            // prefix, the date string and the operator.
            if (!string.IsNullOrEmpty(objType.dCreateDate))
            {
                sSearch += res.DBCreateSQLDatePara(" and dCreateDate ", objType.dCreateDate, ">=");
            }

            if (!string.IsNullOrEmpty(objType.dUpdateDate))
            {
                sSearch += res.DBCreateSQLDatePara(" and dCreateDate ", objType.dUpdateDate, "<=");
            }

            SkySortInit(ref pPage);
            sSearch += @"order by a." + pPage.sKeyID + @" " + pPage.sOrder;
            sSQL += sSearch;

            pPage.sSQL = sSQL;
            iReturn = res.PaginationPage(sSQL, ref pPage);            
            return iReturn;
        }		

		public TB_Leave GetEntityByEntity(TB_Leave entity)
        {
            return (TB_Leave)res.GetEntityByEntity(entity); 
        }
			
		public TB_Leave GetEntityByEntitySQL(TB_Leave entity)
        {
            // Looks the request up by sLeaveID alone. sLeaveID must not be null, since Replace is
            // called on it; its single quotes are doubled.
            sSQL = @"select * from TB_Leave where sLeaveID='" + entity.sLeaveID.Replace("'", "''") + "' ";
            return (TB_Leave)res.GetEntityByEntity(entity, sSQL);
        }

        public int AddByEntity(TB_Leave entity)
        {
            return res.AddByEntity(entity);
        }

        public int UpdateByEntity(TB_Leave entity)
        {
            return res.UpdateByEntity(entity);
        }

        /// <summary>
        /// 获取用户及所属部门信息
        /// </summary>
        /// <param name="sUserID"></param>
        /// <returns></returns>
        public DataTable getUserInfoAndDepartmentInfo(string sUserID)
        {
            DataTable dt = new DataTable();
            // Reads only tb_user, filtered by the quoted user id. A null sUserID throws before any
            // query runs.
            sSQL = @"select * from tb_user where sUserID='"+sUserID.Replace("'", "''")+"' ";
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }

        /// <summary>
        /// 查看假期详情
        /// </summary>
        /// <param name="sLeaveID"></param>
        /// <returns></returns>
        public DataTable GetLeaveForShow(string sLeaveID)
        {
            DataTable dt = new DataTable();
            sSQL = @"select * from tb_leave where sLeaveID =" + sLeaveID + @" ";
            // Derived table c picks the highest iflow for each leave and auditor. Joining c back
            // to tb_leaveflow b gives that step's sYesNo, so d holds each auditor's latest
            // decision. CONVERT style 120 into varchar(16) keeps yyyy-mm-dd hh:mi and drops the
            // seconds.
            sSQL = @"select a.sLeaveID,convert(varchar(16), datestart, 120) as datestart,convert(varchar(16), dateend, 120) as dateend,d.sYesNo as AuditResult,''"
                + @"from tb_leave a,(select c.sLeaveID,c.sAudit,b.sYesNo"
                + @" from tb_leaveflow b,( select max(iflow) iflow, sAudit, sLeaveID from tb_leaveflow group by sLeaveID,sAudit) c "
                + @" where b.sleaveid = c.sLeaveID and b.sAudit = c.sAudit and b.iflow = c.iflow ) d";
            // Limiting the query to one sLeaveID gives one row per auditor with flow rows for this
            // leave, each carrying that auditor's latest result as AuditResult.
            sSQL += @" where a.sleaveid = d.sLeaveID and a.sLeaveID ='" + sLeaveID.Replace("'", "''") + @"' ";
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }


        /// <summary>
        /// 按照员工,按年月统计假期
        /// </summary>
        /// <param name="objType"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetListSumByUserMonth(TB_Leave objType, ref PaginationPage pPage)
        {
            int iReturn = 0;
            sSearch = "";
            sSQL = @" select * from " + objType.GetType().Name + @" where 1=1 ";
            // The correlated subquery totals sAllDays for the row's user, and isnull returns 0.0
            // when that user has no leave rows.
            sSQL = @" select a.sUserID,b.sLAllDays,(select isnull(sum(sAllDays),0.0) from tb_leave where sUserID=a.sUserID  ";
            if (DbTools.DbType == DbTools.Types.MSSQL)
            {
                sSQL = @" select a.sUserID,b.sLAllDays,(select isnull(sum(sAllDays),0.0) from tb_leave where sUserID=a.sUserID  ";
            }
            // sUserID filters alias a and sUpdateBy filters alias b on its sUserID column; both
            // values go in unquoted.
            if (!string.IsNullOrEmpty(objType.sUserID))
            {
                sSearch += @" and a.sUserID=" + objType.sUserID + @" ";
            }
            if (!string.IsNullOrEmpty(objType.sUpdateBy))
            {
                sSearch += @" and b.sUserID=" + objType.sUpdateBy + @" ";
            }

            sSQL = sSQL.Replace("{{yyyy-yyyy-yyyy MM}}", objType.dCreateDate).Replace("{{yyyy-yyyy-yyyy MM 000}}", "andd datestart>" + objType.sLType + "");

            SkySortInit(ref pPage);
            sSearch += @"order by a." + pPage.sKeyID + @" " + pPage.sOrder;
            sSQL += sSearch;

            pPage.sSQL = sSQL;
            iReturn = res.PaginationPage(sSQL, ref pPage);            
            return iReturn;
        }

        /// <summary>
        /// 按照员工,按日期统计
        /// </summary>
        /// <param name="objType"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetListSumByUserDay(TB_Leave objType, ref PaginationPage pPage)
        {
            int iReturn = 0;
            sSearch = "";
            
            sSQL = @" select * from " + objType.GetType().Name + @" where 1=1 ";
            sSQL = @"select tb_riqi.days, case when b.sLAllDays is null then '' else b.sLAllDays end sLAllDays, ";
            // Convert.ToDateTime throws FormatException for text it cannot parse. These two dates
            // bound the day range of the report.
            DateTime dStart = Convert.ToDateTime(objType.dCreateDate);
            DateTime dEnd = Convert.ToDateTime(objType.dUpdateDate);
            string sTemp = "";
            // do-while adds at least one branch even when the end date precedes the start.
            // Otherwise it adds one select per day, so a three-day range yields three branches,
            // each carrying the type and that day as sDate.
            do
            {
                string start = dStart.ToString("yyyy/MM/dd");
                string end = dStart.ToString("yyyy-MM-dd"); //local
                if (DbTools.DbType == DbTools.Types.MSSQL)
                { end = dStart.ToString("yyyy MM dd");  }//mssql
                sTemp += @"select '" + objType.sLType + "' sLType,'" + start + "' sDate,sum(isnull(sAllDays,0)) as sAllDays";
                sTemp += @" from tb_leave where sltype=" + objType.sLType + " andd '"+start+"' between conv(tb_leave.datestart,date) and conv(tb_leave.dateend,date) union all ";
                dStart = dStart.AddDays(1);

            } while (dStart <= dEnd);

            // Trim removes leading and trailing characters drawn from the set space, u, n, i, o,
            // a, l, not the exact phrase. Here it strips the final ' union all ' and stops at the
            // closing parenthesis before it. At the front it stops at once, because the 's' of
            // select is outside the set.
            sTemp =  sTemp.Trim(" union all".ToCharArray());

            // On MSSQL the day list comes from master.dbo.spt_values numbers of type 'p' added to
            // the start date. It keeps days not after the end date and formats them as yyyy-mm-dd
            // with CONVERT style 20. Other databases use the union built in the loop.
            if (DbTools.DbType == DbTools.Types.MSSQL)
            {//mssql
                sSQL = "(SELECT CONVERT(nvarchar(10), DATEADD(dd, number, '" + objType.dCreateDate + "'), 20) AS days FROM  master.dbo.spt_values WHERE type = 'p' "
                + "AND DATEDIFF(dd, DATEADD(dd, number, '" + objType.dCreateDate + "'), '" + objType.dUpdateDate + "') >= 0) tb_riqi left join (";
            }
            else { sSQL = "(" + sTemp + ") tb_riqi left join ("; }//local


            // This aggregate becomes derived table b and is left-joined, so every day in tb_riqi
            // appears even when no total matches it on sDate.
            sSQL += @" select sLType,sDate,sAllDays from (select 0 as isTitle, '" + objType.sLType + @"' sLType, conv(s.std_date,char) as sDate, ''+sum(s.AllTime) as sAllDays from
                        ( 
                            SELECT * FROM (select l.*
                                 from tb_leave l 
                                ) t
                       ) 
                       s where s.sLType = " + objType.sLType + @" group by conv(s.std_date,char) ) tbb where 1=1 ";
            // These filters land inside b's where clause, before the closing ')b on ...' text
            // added below.
            if (!string.IsNullOrEmpty(objType.sUserID))
            {
                sSearch += @" and sUserID=" + objType.sUserID + @" ";
            }
            if (!string.IsNullOrEmpty(objType.sUpdateBy))
            {
                sSearch += @" and b.sUserID=" + objType.sUpdateBy + @" ";
            }

            SkySortInit(ref pPage);
            sSearch += @"and a." + pPage.sKeyID + @" " + pPage.sOrder;
            // The join matches the day text from tb_riqi against b.sDate, so both sides must
            // produce the same date format.
            sSQL += sSearch + " )b on tb_riqi.days=b.sDate ";

            pPage.sSQL = sSQL;
            iReturn = res.PaginationPage(sSQL, ref pPage);
            return iReturn;
        }


        /// <summary>
        /// 按照假期类型统计
        /// </summary>
        /// <param name="objType"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetListSumByUserType(TB_Leave objType, ref PaginationPage pPage)
        {
            int iReturn = 0;
            sSearch = "";
            // The leave types to report come from tb_code children of 'SYS001' when sLType equals
            // Constant.LEAVE, and otherwise from tb_laToiLst rows with sLState '1'. Each sCoding
            // value is read back as njson.
            if (objType.sLType == Constant.LEAVE)
            {
                sSQL = @"select CONVERT(NVARCHAR(100),a.sCoding) as njson FROM tb_code a where a.sPCoding='SYS001'";
            }
            else
            {
                sSQL = @"select CONVERT(NVARCHAR(100),a.sCoding) as njson FROM tb_laToiLst a where a.sLState='1'";
            }
            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);

            sSQL = @" select * from (";
            if (DbTools.DbType == DbTools.Types.MSSQL)
            { sSQL = @"select * from ( select ROW_NUMBER() OVER(" + sSortOrderName + ") AS rowNumber,* "; }
            string sSearchTemp = "";
            string sSearchTemp2 = "";

            // Each type code becomes one union branch holding the code as sLType, the loop index
            // as isTitle, and the summed sAllDays for that type in a column named by the code.
            // isnull gives 0.0 when nothing matches, so two codes produce two rows.
            for (int i = 0; i < dt.Rows.Count; i++) //最外层按假期类型循环
            {
                sSearchTemp2 = @" select '"+dt.Rows[i]["njson"].ToString()+"' as sLType ,";
                sSearchTemp = @" isnull((select sum(sAllDays) from tb_leave a where sLType='" + dt.Rows[i]["njson"].ToString() + @"' ";
                // sUserID and sUpdateBy both narrow a.sUserID, so setting both to different values
                // matches no rows.
                if (!string.IsNullOrEmpty(objType.sUserID))
                {
                    sSearchTemp += @" and a.sUserID=" + objType.sUserID + @" ";
                }
                if (!string.IsNullOrEmpty(objType.sUpdateBy))
                {
                    sSearchTemp += @" and a.sUserID=" + objType.sUpdateBy + @" ";
                }
                // Outside MSSQL the date bounds go through DBCreateSQLDatePara; on MSSQL they are
                // inlined as quoted strings.
                if (DbTools.DbType != DbTools.Types.MSSQL)
                {
                    sSearchTemp += res.DBCreateSQLDatePara(" and a.dCreateDate ", objType.dCreateDate, ">=");
                    sSearchTemp += res.DBCreateSQLDatePara(" and a.dCreateDate ", objType.dUpdateDate, "<=");
                    sSearchTemp += @"),0.0)";

                }
                else //mssql
                {
                    sSearchTemp += @" and a.dCreateDate>='" + objType.dCreateDate + @"' ";
                    sSearchTemp += @" and a.dCreateDate<='" + objType.dUpdateDate + @"' ";
                    sSearchTemp += @"),0.0)";
                    
                }

                sSearchTemp = @" "+i+" as isTitle," + sSearchTemp + " as '" + dt.Rows[i]["njson"].ToString() + @"' ";
                sSQL += sSearchTemp2 + sSearchTemp + " union all ";
            }
            // The character-set Trim strips the last ' union all ' back to the closing quote of
            // the column alias, plus the prefix's leading space. With no type codes, no branch is
            // added.
            sSQL = sSQL.Trim(" union all".ToCharArray());
            sSQL = @" select * from ( " + sSQL + " )b where 1=1 ";
            

            if (!string.IsNullOrEmpty(objType.sUserID))
            {
                sSearch += @" and sUserID=" + objType.sUserID + @" ";
            }
            if (!string.IsNullOrEmpty(objType.sUpdateBy))
            {
                sSearch += @" and a.sUserID=" + objType.sUpdateBy + @" ";
            }

            SkySortInit(ref pPage);
            sSearch += @"order by a." + pPage.sKeyID + @" " + pPage.sOrder;
            sSQL += sSearch;

            pPage.sSQL = sSQL;
            iReturn = res.PaginationPage(sSQL, ref pPage);
            return iReturn;
        }

        /// <summary>
        /// 将按iso-8859-1读取的字符串转换成我们可以读懂的字符串
        /// </summary>
        /// <param name="read"></param>
        /// <returns></returns>
        public string ISO8859_GB2312(string read)
        {
            // ISO-8859-1 maps each character from U+0000 to U+00FF to one byte of the same value,
            // so GetBytes recovers the raw bytes of text that was decoded as Latin-1. Characters
            // outside that range become '?'.
            System.Text.Encoding fromEncoding = System.Text.Encoding.GetEncoding("iso-8859-1");//读取的时候默认的就是iso-8859-1编码，所以这里不能设置成其他的编码
            // The bytes are then reinterpreted as GB2312. On .NET Core this code page is available
            // only after CodePagesEncodingProvider has been registered.
            System.Text.Encoding toEncoding = System.Text.Encoding.GetEncoding("GB2312");
            byte[] byteArray = fromEncoding.GetBytes(read);
            return toEncoding.GetString(byteArray);
        }

        #endregion
    }

}
