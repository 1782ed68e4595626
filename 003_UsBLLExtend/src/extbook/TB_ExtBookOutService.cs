/*
 * Lists, loads, adds and updates stock-out detail rows in TB_ExtBookOut. GetList filters by order
 * numbers and states. GetListOut adds display text for deletion and stock-out state, for the
 * student order screen. Both build conditions in sSearch, append the page's sort and page through
 * PaginationPage. The remaining methods pass through to res.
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
    /// 图书出库明细服务（TB_ExtBookOut）
    /// </summary>
    public class TB_ExtBookOutService : BaseService, IService<TB_ExtBookOut>
    {
        /// <summary>
        /// 出库明细列表：出库单号、预约单号、状态、类型精确匹配，ISBN、书名模糊匹配
        /// </summary>
        public int GetList(TB_ExtBookOut entity, ref PaginationPage pPage)
        {
            List<DbParameter> para = new List<DbParameter>();
            sSQL = "select TB_ExtBookOut.* from TB_ExtBookOut where 1=1 ";
            sSearch = "";
            // sBOID and sBSID are matched exactly here, so a partial order number finds nothing,
            // unlike on the main stock-out list.
            SearchAdd(para, "TB_ExtBookOut.sBOID", "=", entity.sBOID);
            SearchAdd(para, "TB_ExtBookOut.sBSID", "=", entity.sBSID);
            SearchAdd(para, "TB_ExtBookOut.sISBN", "like", entity.sISBN);
            SearchAdd(para, "TB_ExtBookOut.sBName", "like", entity.sBName);
            SearchAdd(para, "TB_ExtBookOut.sOutState", "=", entity.sOutState);
            SearchAdd(para, "TB_ExtBookOut.sOutType", "=", entity.sOutType);
            SearchAdd(para, "TB_ExtBookOut.sSDDetail", "=", entity.sSDDetail);
            SkySortInit(ref pPage);
            sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;
            return PaginationPage(sSQL, para.ToArray(), ref pPage);
        }

        /// <summary>
        /// 学生订书出库列表：带删除状态、订单详情的显示文字
        /// </summary>
        public int GetListOut(TB_ExtBookOut entity, ref PaginationPage pPage)
        {
            List<DbParameter> para = new List<DbParameter>();
            sSQL = @"select TB_ExtBookOut.*,
                        case when isnull(TB_ExtBookOut.sIsDel,'0')='1' then '已删除' else '正常' end as sIsDelText,
                        case when TB_ExtBookOut.sSDDetail='1' then '已出库' else '未出库' end as sSDDetailText
                     from TB_ExtBookOut where 1=1 ";
            sSearch = "";
            SearchAdd(para, "TB_ExtBookOut.sBSID", "=", entity.sBSID);
            SearchAdd(para, "TB_ExtBookOut.sISBN", "like", entity.sISBN);
            SearchAdd(para, "TB_ExtBookOut.sBName", "like", entity.sBName);
            // This compares the raw column, so rows whose sIsDel is null, though shown as 正常,
            // match neither a '0' nor a '1' filter.
            SearchAdd(para, "TB_ExtBookOut.sIsDel", "=", entity.sIsDel);
            SearchAdd(para, "TB_ExtBookOut.sSDDetail", "=", entity.sSDDetail);
            SkySortInit(ref pPage);
            sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;
            return PaginationPage(sSQL, para.ToArray(), ref pPage);
        }

        public TB_ExtBookOut GetEntityByEntity(TB_ExtBookOut entity)
        {
            return (TB_ExtBookOut)res.GetEntityByEntity(entity);
        }

        public TB_ExtBookOut GetEntityByEntitySQL(TB_ExtBookOut entity)
        {
            // Same load as GetEntityByEntity, through res.
            return (TB_ExtBookOut)res.GetEntityByEntity(entity);
        }

        public int AddByEntity(TB_ExtBookOut entity)
        {
            return res.AddByEntity(entity);
        }

        public int UpdateByEntity(TB_ExtBookOut entity)
        {
            return res.UpdateByEntity(entity);
        }
    }
}
