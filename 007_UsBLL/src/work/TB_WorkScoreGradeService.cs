/*
 * Builds the paged list query for grade settings and passes single-record lookup, insert, update
 * and key checks to the inherited res member and the base KeyIDIsHave overload. GetList reads only
 * TB_WorkScoreGrade rows whose sIsDel is '0', adds an exact-match AND clause for each non-empty
 * field among sSGID, sSGName, sSGInfo and sSGNote, then sorts by the page's key and direction. The
 * finished query is stored on pPage.sSQL before it runs.
 */
using System;

using Us.Entity;
using Us.FrameWork;
using System.Web;

namespace Us.BLL.work
{
    /// <summary> 
    /// 功能：工作任务评价设置等级 业务处理类
    /// </summary>
    public class TB_WorkScoreGradeService : BaseService, IServiceV2<TB_WorkScoreGrade>
    {
        /// <summary> 
        /// 查询 - 分页列表
        /// </summary> 
        /// <param name="entity">实体类 - 工作任务评价设置等级</param>
        /// <param name="pPage">分页参数</param> 
        public int GetList(TB_WorkScoreGrade entity, ref PaginationPage pPage)
        {
            int res = 0;
            sSearch = "";
            sSQL = "SELECT * FROM " + entity.GetType().Name + Res.Str.WHERE;

            // The fixed WHERE already holds one condition, so every filter below can begin with
            // AND.
            sSQL = @"SELECT * FROM TB_WorkScoreGrade WHERE sIsDel = '0'";

            if (!string.IsNullOrEmpty(entity.sSGID))
                sSearch += " AND sSGID='" + entity.sSGID.Replace("'", "''") + "'";

            if (!string.IsNullOrEmpty(entity.sSGName))
                sSearch += " AND sSGName='" + entity.sSGName.Replace("'", "''") + "'";

            if (!string.IsNullOrEmpty(entity.sSGInfo))
                sSearch += " AND sSGInfo='" + entity.sSGInfo.Replace("'", "''") + "'";

            if (!string.IsNullOrEmpty(entity.sSGNote))
                sSearch += " AND sSGNote='" + entity.sSGNote.Replace("'", "''") + "'";

            // No table alias is put before sKeyID because the query reads a single table, e.g.
            // sKeyID iID and sOrder ASC give ORDER BY iID ASC.
            SkySortInit(ref pPage);
            sSearch += " ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;

            sSQL += sSearch;
            pPage.sSQL = sSQL;

            // this.res is the member; the local int res only holds the value returned by the paged
            // call.
            res = this.res.PaginationPage(sSQL, ref pPage);

            return res;
        }

        /// <summary> 
        /// 查询 - 根据ID
        /// </summary>  
        /// <param name="entity">实体类 - 工作任务评价设置等级</param>
        public TB_WorkScoreGrade GetEntityByEntity(TB_WorkScoreGrade entity)
        {
            return (TB_WorkScoreGrade)res.GetEntityByEntity(entity);
        }

        /// <summary> 
        /// 查询 - 根据ID SQL
        /// </summary>  
        /// <param name="entity">实体类 - 工作任务评价设置等级</param>
        public TB_WorkScoreGrade GetEntityByEntitySQL(TB_WorkScoreGrade entity)
        {
            return (TB_WorkScoreGrade)res.GetEntityByEntity(entity);
        }

        /// <summary> 
        /// 添加
        /// </summary>  
        /// <param name="entity">实体类 - 工作任务评价设置等级</param>
        public int AddByEntity(TB_WorkScoreGrade entity)
        {
            return res.AddByEntity(entity);
        }

        /// <summary> 
        /// 修改
        /// </summary>  
        /// <param name="entity">实体类 - 工作任务评价设置等级</param>
        public int UpdateByEntity(TB_WorkScoreGrade entity)
        {
            return res.UpdateByEntity(entity);
        }


   

        /// <summary>
        /// 判断主键（iID）是否存在
        /// </summary>
        public bool KeyIDIsHave(string sKeyID)
        {
            // The given text is checked against the iID column of TB_WorkScoreGrade, whatever the
            // parameter is called.
            return KeyIDIsHave("TB_WorkScoreGrade", "iID", sKeyID);
        }
    }
}
