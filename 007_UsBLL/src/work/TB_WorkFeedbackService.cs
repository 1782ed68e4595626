/*
 * Pages, reads, inserts and updates work feedback records through the inherited res object.
 * GetList builds its query in the inherited sSQL and sSearch fields. The query is a fixed select
 * over tab_work_feedback, plus an optional work ID filter with apostrophes doubled and a trailing
 * fragment that is always added. The text is stored in pPage.sSQL, and the count comes from
 * res.PaginationPage.
 */
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

using Us.FrameWork;
using Us.Entity;
using Us.BLL.tools;

namespace Us.BLL.work
{
    /// <summary>工作反馈表BLL 分页版</summary>
    public class TB_WorkFeedbackService : BaseService, IServiceV2<TB_WorkFeedback>
    {
        /// <summary>获取工作反馈表列表-分页</summary>       
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetList(TB_WorkFeedback entity, ref PaginationPage pPage)
        {
            int iRecordCount = 0;

            sSQL = StringTable.Get(98) + entity.GetType().Name + StringTable.Get(132);

            // The base condition 1 = 1 is always true, so when sWorkID is empty every row is
            // selected.
            sSQL = " Select * From tab_work_feedback where 1 = 1 ";
            sSearch = "";

            if (!string.IsNullOrEmpty(entity.sWorkID))
            {
                sSearch += StringTable.Get(8498) + entity.sWorkID.Replace("'", "''") + StringTable.Get(1946);
            }

            // This fragment is appended whether or not a filter was added, so it always ends the
            // query.
            sSearch += StringTable.Get(8532);
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            iRecordCount = res.PaginationPage(sSQL, ref pPage); 
            return iRecordCount;
        }

        /// <summary>获取工作反馈表实体</summary>     
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TB_WorkFeedback GetEntityByEntity(TB_WorkFeedback entity)
        {
            return (TB_WorkFeedback)res.GetEntityByEntity(entity);    
        }

        /// <summary>获取工作反馈表实体</summary>     
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TB_WorkFeedback GetEntityByEntitySQL(TB_WorkFeedback entity)
        {
            // Makes the same call as GetEntityByEntity, with no custom SQL.
            return (TB_WorkFeedback)res.GetEntityByEntity(entity);
        }

        /// <summary>工作反馈表信息 新增</summary>          
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int AddByEntity(TB_WorkFeedback entity)
        { 
            return res.AddByEntity(entity);
        }

        /// <summary>工作反馈表信息 编辑</summary>          
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UpdateByEntity(TB_WorkFeedback entity)
        {
            return res.UpdateByEntity(entity);

        }


        /// <summary>
        /// 判断主键（iID）是否存在
        /// </summary>
        public bool KeyIDIsHave(string sKeyID)
        {
            // Asks the inherited check whether sKeyID exists in the iID column of TB_WorkFeedback.
            return KeyIDIsHave("TB_WorkFeedback", "iID", sKeyID);
        }
    }

}
