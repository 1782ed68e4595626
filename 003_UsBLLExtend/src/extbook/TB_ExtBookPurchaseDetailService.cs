/*
 * Queries and writes purchase detail rows of the TB_ExtBookPurchaseDetail table. GetList builds a
 * filtered, sorted SELECT and hands it to res for paging. GetListAuto instead fetches every row of
 * one purchase into a single page with extra computed columns. The get, add and update methods
 * pass the entity straight to res. Both list methods also store the SQL they build in pPage.sSQL.
 */
using System;
using System.Data;
using Us.Entity.Extend;
using Us.FrameWork;

namespace Us.BLL.Extend.extbook
{
    public class TB_ExtBookPurchaseDetailService : BaseService, IService<TB_ExtBookPurchaseDetail>
    {
        public int GetList(TB_ExtBookPurchaseDetail entity, ref PaginationPage pPage)
        {
            Int32 ret = 0;

            this.sSQL = "SELECT ";
            // The table qualifier comes from the entity's runtime type name, so it lines up with
            // the FROM clause only while that class name equals the table name.
            this.sSQL += " 0 AS iSel, " + entity.GetType().Name + ".* ";//iSel选择标识字段，用于SpreadJS操作
            // WHERE 1=1 lets every optional filter below begin with " and", whether or not an
            // earlier filter was added.
            this.sSQL += " FROM TB_ExtBookPurchaseDetail WHERE 1=1 ";
            sSearch = "";

            //搜索内容
            if (!string.IsNullOrEmpty(entity.sBPID))
            {
                // Doubling single quotes keeps the value inside its literal, e.g. it's becomes
                // 'it''s'.
                sSearch += " and sBPID='" + entity.sBPID.Replace("'", "''") + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sISBN))
            {
                sSearch += " and sISBN='" + entity.sISBN.Replace("'", "''") + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sBName))
            {
                sSearch += " and sBName='" + entity.sBName.Replace("'", "''") + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSDDetail))
            {
                // Prefix match: a search of AB matches AB12 and ABC but not XAB.
                sSearch += " and sSDDetail LIKE '" + entity.sSDDetail.Replace("'", "''") + "%'";
            }

            //排序
            SkySortInit(ref pPage);
            // The ORDER BY uses pPage.sKeyID and pPage.sOrder after SkySortInit has run on pPage,
            // e.g. Order By sISBN desc.
            sSearch += " Order By " + pPage.sKeyID + " " + pPage.sOrder;
            this.sSQL += sSearch;
            pPage.sSQL= sSQL;
            //获取数据
            ret = res.PaginationPage(sSQL, ref pPage);
            // Returns what res.PaginationPage reports; the rows themselves come back through
            // pPage.
            return ret;
        }

        public TB_ExtBookPurchaseDetail GetEntityByEntity(TB_ExtBookPurchaseDetail entity)
        {
            return (TB_ExtBookPurchaseDetail)res.GetEntityByEntity(entity);
        }

        public TB_ExtBookPurchaseDetail GetEntityByEntitySQL(TB_ExtBookPurchaseDetail entity)
        {
            return (TB_ExtBookPurchaseDetail)res.GetEntityByEntity(entity);
        }

        public int AddByEntity(TB_ExtBookPurchaseDetail entity)
        {
            return this.res.AddByEntity(entity);
        }

        public int UpdateByEntity(TB_ExtBookPurchaseDetail entity)
        {
            return this.res.UpdateByEntity(entity);
        }

        /// <summary>
        /// Loads all details of one purchase with no paging. A null sBPID is treated as empty, so
        /// it matches only rows whose sBPID is ''. iBeforeNum is SupplyNum + EndNum, e.g. 5 and 3
        /// give 8.
        /// </summary>
        public int GetListAuto(TB_ExtBookPurchaseDetail entity, ref PaginationPage pPage)
        {
            int ret = 0;

            //SQL语句
            this.sSQL = @"SELECT 
                                0  AS iSel, 
                                " + entity.GetType().Name + @".*,
                                sBookHouse AS sBookHouse_Text,
                                null AS sBGUID_Button,
                                SupplyNum + EndNum AS iBeforeNum
                              FROM TB_ExtBookPurchaseDetail
                              WHERE sBPID = '" + (entity.sBPID ?? string.Empty).Replace("'", "''") + @"' ";
            sSearch = "";

            //排序
            SkySortInit(ref pPage);
            sSearch += " Order By " + pPage.sKeyID + " " + pPage.sOrder;
            this.sSQL += sSearch;
            pPage.sSQL = sSQL;

            DataTable table = new DataTable();
            //执行SQL
            this.res.ExecuteSQL(sSQL, ref table);

            // The whole result is presented as page 1 of 1, with iRecordCount equal to the row
            // count, so callers read pPage the same way as a paged result.
            pPage.dt = table;
            pPage.iPageIndex = 1;
            pPage.iPageCount = 1;
            pPage.iRecordCount = table.Rows.Count;
            pPage.iPageCount = 1;

            // Always returns 0; the results travel only through pPage.
            ret = 0;

            return ret;
        }

    }
}
