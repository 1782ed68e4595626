/*
 * Lists, reads, adds and updates SkySalaryStudent rows through the data access object res. GetList
 * treats every non-empty string field of a sample entity as an exact-match filter, including iID
 * and each fee field. It then appends the sort from pPage and hands the SQL to res for paging.
 * Both single-row readers pass the entity to res.GetEntityByEntity without a custom query, so they
 * behave identically.
 */
using System;
using Us.Entity.Extend;
using System.Data.SqlClient;
using Us.FrameWork;
using Us.DAL;

namespace Us.BLL.Extend.extpay
{
    public class SkySalaryStudentService : BaseService, IService<SkySalaryStudent>
    {
        /// <summary>
        /// Every filter, including iID and the fee fields, is written as a quoted literal in an
        /// equality test. For example, with s用户编号 "S01" and s缴费学期 set, two clauses are joined by
        /// and after WHERE (1=1). Fields left null or empty add nothing, so an empty entity pages
        /// through every row.
        /// </summary>
        public int GetList(SkySalaryStudent entity, ref PaginationPage pPage)
        {
            int iRes = 0;

            sSQL = SkySQLDefine.exCUSSQLStart + entity.GetType().Name + SkySQLDefine.exCUSSQLEnd;

            sSQL = @"
SELECT iID,s用户编号,s姓名,s所属班级,s学费,s住宿费,s书本费,s校服费,s餐费,s体检费,s军训费,s一老一小医保,s余额,s说明,s缴费学期,s应缴费用,s收费人,dt,sSPState,sISExempt FROM SkySalaryStudent WHERE  (1=1)";
            sSearch = "";
            // iID is tested with IsNullOrEmpty, so on this entity it is a string and filters only
            // when non-empty.
            if (!string.IsNullOrEmpty(entity.iID))
            {
                sSearch += " and " + SkySalaryStudent.F_iID + "='" + SqlText(entity.iID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.s用户编号))
            {
                sSearch += " and " + SkySalaryStudent.F_s用户编号 + "='" + SqlText(entity.s用户编号) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.s姓名))
            {
                sSearch += " and " + SkySalaryStudent.F_s姓名 + "='" + SqlText(entity.s姓名) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.s所属班级))
            {
                sSearch += " and " + SkySalaryStudent.F_s所属班级 + "='" + SqlText(entity.s所属班级) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.s学费))
            {
                sSearch += " and " + SkySalaryStudent.F_s学费 + "='" + SqlText(entity.s学费) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.s住宿费))
            {
                sSearch += " and " + SkySalaryStudent.F_s住宿费 + "='" + SqlText(entity.s住宿费) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.s书本费))
            {
                sSearch += " and " + SkySalaryStudent.F_s书本费 + "='" + SqlText(entity.s书本费) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.s校服费))
            {
                sSearch += " and " + SkySalaryStudent.F_s校服费 + "='" + SqlText(entity.s校服费) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.s餐费))
            {
                sSearch += " and " + SkySalaryStudent.F_s餐费 + "='" + SqlText(entity.s餐费) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.s体检费))
            {
                sSearch += " and " + SkySalaryStudent.F_s体检费 + "='" + SqlText(entity.s体检费) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.s军训费))
            {
                sSearch += " and " + SkySalaryStudent.F_s军训费 + "='" + SqlText(entity.s军训费) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.s一老一小医保))
            {
                sSearch += " and " + SkySalaryStudent.F_s一老一小医保 + "='" + SqlText(entity.s一老一小医保) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.s余额))
            {
                sSearch += " and " + SkySalaryStudent.F_s余额 + "='" + SqlText(entity.s余额) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.s说明))
            {
                sSearch += " and " + SkySalaryStudent.F_s说明 + "='" + SqlText(entity.s说明) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.s缴费学期))
            {
                sSearch += " and " + SkySalaryStudent.F_s缴费学期 + "='" + SqlText(entity.s缴费学期) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.s应缴费用))
            {
                sSearch += " and " + SkySalaryStudent.F_s应缴费用 + "='" + SqlText(entity.s应缴费用) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.s收费人))
            {
                sSearch += " and " + SkySalaryStudent.F_s收费人 + "='" + SqlText(entity.s收费人) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSPState))
            {
                sSearch += " and " + SkySalaryStudent.F_sSPState + "='" + SqlText(entity.sSPState) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sISExempt))
            {
                sSearch += " and " + SkySalaryStudent.F_sISExempt + "='" + SqlText(entity.sISExempt) + "' ";
            }

            // SkySortInit is called before pPage's sort key and order are copied into ORDER BY.
            // The ORDER BY is appended last so it follows every filter clause.
            this.SkySortInit(ref pPage);
            this.sSearch += " ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;

            sSQL += sSearch;
            // pPage keeps the final SQL text alongside the paging result, and the return value
            // comes from res.PaginationPage unchanged.
            pPage.sSQL = sSQL;

            iRes = this.res.PaginationPage(sSQL, ref pPage);

            return iRes;
        }



        public SkySalaryStudent GetEntityByEntity(SkySalaryStudent entity)
        {
            return (SkySalaryStudent)this.res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// Unlike the course services, no key-based SELECT is built here; the call is the same as
        /// GetEntityByEntity, so every key the data layer reads from the entity applies.
        /// </summary>
        public SkySalaryStudent GetEntityByEntitySQL(SkySalaryStudent entity)
        {
            return (SkySalaryStudent)this.res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// Add and update pass the entity unchanged to res and return its integer result.
        /// </summary>
        public int AddByEntity(SkySalaryStudent entity)
        {
            return this.res.AddByEntity(entity);
        }
        public int UpdateByEntity(SkySalaryStudent entity)
        {
            return this.res.UpdateByEntity(entity);
        }

        /// <summary>
        /// Doubles each single quote before the value is put between quotes, so a remark such as
        /// it's paid becomes it''s paid. Null returns null, though GetList never passes null
        /// because each field is checked first.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }
    }
}
