/*
 * Lists, loads, adds and updates stock-out registrations in TB_ExtBookOutMain. GetList turns the
 * entity's filled fields into conditions, applies the page's sort and pages the result. The load,
 * add and update methods pass straight through to res.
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
    /// 图书出库登记服务（TB_ExtBookOutMain）
    /// </summary>
    public class TB_ExtBookOutMainService : BaseService, IService<TB_ExtBookOutMain>
    {
        /// <summary>
        /// 出库登记列表：单号、项目名称、部门、负责人、电话模糊匹配，类型与状态精确匹配
        /// </summary>
        public int GetList(TB_ExtBookOutMain entity, ref PaginationPage pPage)
        {
            List<DbParameter> para = new List<DbParameter>();
            // "where 1=1" lets every added condition begin with "and". Unlike the book list, this
            // query keeps rows marked deleted.
            sSQL = "select TB_ExtBookOutMain.* from TB_ExtBookOutMain where 1=1 ";
            sSearch = "";
            // sBSID, and further down sSkyDID, use like, so a partial order number or department
            // code still matches.
            SearchAdd(para, "TB_ExtBookOutMain.sBSID", "like", entity.sBSID);
            SearchAdd(para, "TB_ExtBookOutMain.sBSName", "like", entity.sBSName);
            SearchAdd(para, "TB_ExtBookOutMain.sBSType", "=", entity.sBSType);
            SearchAdd(para, "TB_ExtBookOutMain.sSkyDID", "like", entity.sSkyDID);
            SearchAdd(para, "TB_ExtBookOutMain.sBSUser", "like", entity.sBSUser);
            SearchAdd(para, "TB_ExtBookOutMain.sBSUserTel", "like", entity.sBSUserTel);
            SearchAdd(para, "TB_ExtBookOutMain.sBSState", "=", entity.sBSState);
            SearchAdd(para, "TB_ExtBookOutMain.sWFState", "=", entity.sWFState);
            SkySortInit(ref pPage);
            // SkySortInit is called on pPage before its sKeyID and sOrder are written into the
            // order by clause.
            sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;
            return PaginationPage(sSQL, para.ToArray(), ref pPage);
        }

        public TB_ExtBookOutMain GetEntityByEntity(TB_ExtBookOutMain entity)
        {
            return (TB_ExtBookOutMain)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// Loads the same way as GetEntityByEntity, through res; no custom SQL is used here.
        /// </summary>
        public TB_ExtBookOutMain GetEntityByEntitySQL(TB_ExtBookOutMain entity)
        {
            return (TB_ExtBookOutMain)res.GetEntityByEntity(entity);
        }

        public int AddByEntity(TB_ExtBookOutMain entity)
        {
            return res.AddByEntity(entity);
        }

        public int UpdateByEntity(TB_ExtBookOutMain entity)
        {
            return res.UpdateByEntity(entity);
        }
    }
}
