/*
 * Serves TB_ExtExamData question rows through a paged filtered list, single-row fetch, insert and
 * update, and three DataTable queries that return the questions for a paper or a question set.
 * Queries are built as text in the inherited sSQL field. String values pass through SqlSafe and
 * are either appended or swapped in for placeholder tokens such as CRPPTID before res.ExecuteSQL
 * or res.PaginationPage runs them. The DataTable queries left-join TB_ExtExamCourseType rows with
 * sCTType='1', so a question whose type row is missing or disabled is still returned.
 */
using System.Data;
using Us.FrameWork;
using Us.Entity.Extend;
using System.Data.SqlClient;
namespace Us.BLL.Extend.extexam
{
    public class TB_ExtExamDataService : BaseService, IService<TB_ExtExamData>
    {
        /// <summary>
        /// 根据查询条件得到分页后的列表(分页S)
        /// </summary>
        /// <param name="entity">TB_ExtExamData实体对象限定条件</param>
        /// <param name="pPage">分页函数实体</param>
        /// <returns>不是0执行成功</returns>
        public int GetList(TB_ExtExamData entity, ref PaginationPage pPage)
        {
            int iResult = 0;
            sSQL = "select * from [" + entity.GetType().Name + "] where 1=1 and Enable=1 ";
            sSearch = "";
            // Each non-empty string property adds an exact-match filter. Empty properties are
            // skipped, so a blank entity lists every enabled row.
            if (!string.IsNullOrEmpty(entity.sDID))
            {
                sSearch += "and sDID ='" + SqlSafe(entity.sDID) + "'";
            }
            if (!string.IsNullOrEmpty(entity.sSID))
            {
                sSearch += "and sSID ='" + SqlSafe(entity.sSID) + "'";
            }
            if (!string.IsNullOrEmpty(entity.sTID))
            {
                sSearch += "and sTID ='" + SqlSafe(entity.sTID) + "'";
            }
            if (!string.IsNullOrEmpty(entity.sDGrade))
            {
                sSearch += "and sDGrade ='" + SqlSafe(entity.sDGrade) + "'";
            }
            if (!string.IsNullOrEmpty(entity.sEnableState))
            {
                sSearch += "and sEnableState ='" + SqlSafe(entity.sEnableState) + "'";
            }
            if (!string.IsNullOrEmpty(entity.sDTitle))
            {
                sSearch += "and sDTitle ='" + SqlSafe(entity.sDTitle) + "'";
            }
            int iIsDel;
            // sIsDel is added unquoted, and only when it parses as an integer: "1" gives and
            // sIsDel =1, while "x" adds no filter at all.
            if (!string.IsNullOrEmpty(entity.sIsDel) && int.TryParse(entity.sIsDel, out iIsDel))
            {
                sSearch += "and sIsDel =" + iIsDel + "";
            }
            if (!string.IsNullOrEmpty(entity.dUpdateDate))
            {
                // The pattern has a leading % only, so it matches dUpdateDate values that end with
                // the given text. For example, abc matches xyzabc but not abcx.
                sSearch += "and dUpdateDate like '%" + SqlSafe(entity.dUpdateDate) + "'";
            }
            // SkySortInit runs before sKeyID and sOrder are read for the order by, and the final
            // text is also kept in pPage.sSQL.
            SkySortInit(ref pPage);
            sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }
        /// <summary>
        /// 根据实体类得到在数据库符合的record回传如果其属性都为空返回首record
        /// </summary>
        /// <param name="entity">实体类对象</param>
        /// <returns>实体类对象</returns>
        public TB_ExtExamData GetEntityByEntity(TB_ExtExamData entity)
        {
            return (TB_ExtExamData)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 根据问卷调查标识得到实体
        /// </summary>
        /// <param name="entity">实体类对象</param>
        /// <returns>实体类对象</returns>
        public TB_ExtExamData GetEntityByEntitySQL(TB_ExtExamData entity)
        {
            // A like with no wildcards acts as equality on sDID unless the value contains % or _.
            // The built text goes to the two-argument res.GetEntityByEntity overload.
            sSQL = "select * from [TB_ExtExamData] where 1=1 and Enable=1 and sDID like '" + SqlSafe(entity.sDID) + "';";
            return (TB_ExtExamData)res.GetEntityByEntity(entity, this.sSQL);
        }
        /// <summary>
        /// 添加根据实体类
        /// </summary>
        /// <param name="entity">实体类对象</param>
        ///<returns>不是0执行成功</returns>
        public int AddByEntity(TB_ExtExamData entity)
        {
            return res.AddByEntity(entity);
        }
        /// <summary>
        /// 根据实体类中不是null的属性来更新数据库
        /// </summary>
        /// <param name="entity">实体类对象</param>
        ///<returns>不是0执行成功</returns>
        public int UpdateByEntity(TB_ExtExamData entity)
        {
            return res.UpdateByEntity(entity);
        }
        /// <summary>
        /// 根据试题标识和试卷标识得到试题列表
        /// </summary>
        /// <param name="sIDList">试题标识列表（以,分割）</param>
        /// <param name="EPID">试卷标识</param>
        /// <returns>试题列表DataTable</returns>
        public DataTable GetExamDataByIDList(string sIDList, string EPID,string EPTID)
        {
            DataTable dt = new DataTable();
            // Trim removes leading and trailing commas, so ",3,7," becomes 3,7 and the query reads
            // in (3,7). The list is placed unquoted, so it must be comma-separated numeric iID
            // values, and a null list throws here.
            sIDList = sIDList.Trim(',');
            // CRPPTID and CRPTID are placeholders. The paper and paper-type ids are echoed as
            // constant sPaperID and sPaperTypeID columns on every row.
            sSQL = @" select d.iID ID,d.sTID tid,'CRPPTID' sPaperID,'CRPTID' sPaperTypeID,d.sDID did,d.sDGrade dGrade,d.sDTitle DTitle,d.sEPTID 
                        from TB_ExtExamData d
                        left join TB_ExtExamCourseType dt on d.sTID=dt.sCTID and dt.sCTType='1' and dt.Enable=1 where d.iID in (CRDIDList) ";
            sSQL = sSQL
                   .Replace("CRPPTID", SqlSafe(EPID))
                   .Replace("CRPTID", SqlSafe(EPTID))
                   .Replace("CRDIDList", sIDList);
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }
        /// <summary>
        /// 得到随机试题列表
        /// </summary>
        /// <param name="EPID">试卷标识</param>
        /// <param name="EPTID">试卷标识</param>
        /// <returns>试题列表DataTable</returns>
        public DataTable GetExamDataByIDList(string EPID, string EPTID)
        {
            DataTable dt = new DataTable();
            // This takes the questions assigned to one paper and paper type through
            // TB_ExtExamPaperTypeItem, matched by sDID, in iShowID order. Here the paper ids and
            // sTID come from the item rows, not the question rows.
            sSQL = @" select d.iID ID,i.sTID tid,i.sEPID sPaperID,i.sEPTID sPaperTypeID,d.sDID did,d.sDGrade dGrade,d.sDTitle DTitle,d.sEPTID 
                        from TB_ExtExamPaperTypeItem i join TB_ExtExamData d on d.sDID=i.sDID
                        left join TB_ExtExamCourseType dt on d.sTID=dt.sCTID and dt.sCTType='1' and dt.Enable=1 where i.sEPID='CRPPTID' and i.sEPTID='CRPTID' order by i.iShowID ";
            sSQL = sSQL
                   .Replace("CRPPTID", SqlSafe(EPID))
                   .Replace("CRPTID", SqlSafe(EPTID));
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }
        /// <summary>
        /// 得到随机试题列表
        /// </summary>
        /// <param name="sDID">试题集标识</param>
        /// <param name="sUserID">用户标识</param>
        /// <returns>试题列表DataTable</returns>
        public DataTable GetExamDataByDID(string sDID, string sUserID)
        {
            DataTable dt = new DataTable();
            // select * over the join returns the question columns followed by the matching type
            // row's columns, or nulls when no type row matches. The order by NEWID() gives the
            // set's questions in a new random order on each call.
            sSQL = @" select * 
                        from TB_ExtExamData d
                        left join TB_ExtExamCourseType dt on d.sTID=dt.sCTID and dt.sCTType='1' and dt.Enable=1 
                        where d.sDID='CRDID'
                        order by NEWID()";
            sSQL = sSQL.Replace("CRDID", SqlSafe(sDID)).Replace("CRUID",SqlSafe(sUserID));
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlSafe(string value)
        {
            // Doubles single quotes so the value stays inside its quoted literal; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
