/*
 * Lists, loads, adds and updates book records in TB_ExtBookInfo. GetList builds a filtered, sorted
 * query and hands it to the paging helper. Most of the other methods delegate to the shared data
 * object res. The ISBN lookup is the exception: it runs its own query.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using Us.Entity.Extend;
using Us.FrameWork;

namespace Us.BLL.Extend.extbook
{
    /// <summary>
    /// 书籍信息服务（TB_ExtBookInfo）
    /// </summary>
    public class TB_ExtBookInfoService : BaseService, IService<TB_ExtBookInfo>
    {
        /// <summary>
        /// 书籍列表：ISBN、书名模糊匹配，其余条件精确匹配
        /// </summary>
        public int GetList(TB_ExtBookInfo entity, ref PaginationPage pPage)
        {
            List<DbParameter> para = new List<DbParameter>();
            // Deleted rows are left out. Because isnull turns a null sIsDel into '0', only '1'
            // hides a row.
            sSQL = "select TB_ExtBookInfo.* from TB_ExtBookInfo where isnull(TB_ExtBookInfo.sIsDel,'0')<>'1' ";
            // sSearch is not local to this method, so it is cleared before this query's conditions
            // are gathered and an earlier call's conditions don't carry over.
            sSearch = "";
            SearchAdd(para, "TB_ExtBookInfo.sISBN", "like", entity.sISBN);
            SearchAdd(para, "TB_ExtBookInfo.sBName", "like", entity.sBName);
            SearchAdd(para, "TB_ExtBookInfo.sBookPress", "=", entity.sBookPress);
            SearchAdd(para, "TB_ExtBookInfo.sSID", "=", entity.sSID);
            SearchAdd(para, "TB_ExtBookInfo.sTypeID", "=", entity.sTypeID);
            SearchAdd(para, "TB_ExtBookInfo.sBookType", "=", entity.sBookType);
            SearchAdd(para, "TB_ExtBookInfo.sBookHouse", "=", entity.sBookHouse);
            SkySortInit(ref pPage);
            sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;
            return PaginationPage(sSQL, para.ToArray(), ref pPage);
        }

        public TB_ExtBookInfo GetEntityByEntity(TB_ExtBookInfo entity)
        {
            return (TB_ExtBookInfo)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 按 ISBN 取书籍
        /// </summary>
        public TB_ExtBookInfo GetEntityByEntitySQL(TB_ExtBookInfo entity)
        {
            // When several rows share one ISBN, ordering by iID descending and taking top 1
            // returns the row with the highest iID. A null ISBN is sent as '' and so matches only
            // rows whose sISBN is empty.
            sSQL = "select top 1 * from TB_ExtBookInfo where sISBN=@sISBN order by iID desc";
            return (TB_ExtBookInfo)GetEntityByEntity(entity, sSQL, new DbParameter[] { new SqlParameter("@sISBN", entity.sISBN ?? "") });
        }

        public int AddByEntity(TB_ExtBookInfo entity)
        {
            return res.AddByEntity(entity);
        }

        public int UpdateByEntity(TB_ExtBookInfo entity)
        {
            return res.UpdateByEntity(entity);
        }
    }
}
