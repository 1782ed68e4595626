/*
 * Builds SQL text for book-stock queries over TB_ExtBookStock and related tables and hands it to
 * the inherited res object to run. Each list method follows the same order: start from a fixed
 * SELECT, append optional filters from non-empty entity fields into sSearch, call SkySortInit on
 * pPage, append its sKeyID and sOrder as ORDER BY, store the full text in pPage.sSQL, then
 * execute. The sSQL and sSearch fields are instance state that each list method overwrites, so
 * list calls on one instance reuse the same fields. The single-entity, add and update methods pass
 * the entity straight to res.
 */
using System;
using System.Linq;
using Us.Entity.Extend;
using System.Web;
using System.Web.Security;
using Us.FrameWork;
using System.Data;

namespace Us.BLL.Extend.extbook
{
    /// <summary>
    /// The res, sSQL, sSearch and SkySortInit members used below are not declared in this class and
    /// come from BaseService.
    /// </summary>
    public class TB_ExtBookStockService : BaseService, IService<TB_ExtBookStock>
    {
        public int GetList(TB_ExtBookStock entity, ref PaginationPage pPage)
        {
            int iReturn = 0;
            this.sSQL = @" select " + entity.GetType().Name + @".* FROM " + entity.GetType().Name + @" WHERE isnull(IsDel,0)=0 ";

            // Each stock row gets b.sName, the name of its sPub code among enum items of type
            // ExtBookIsAbroad; the left join leaves sName NULL when no item matches, and rows with
            // IsDel other than 0 are excluded.
            sSQL = @" select b.sName,a.*
                    from TB_ExtBookStock a
                    left join VIEW_CN_SYS_EnumItems b on a.sPub=b.sValue and b.sEnumTypeCode='ExtBookIsAbroad'
                    where 1=1 and a.IsDel=0 ";
            this.sSearch = "";
            if (!string.IsNullOrEmpty(entity.sISBN))
            {
                // This is a substring match, with '%' on both sides; single quotes are doubled so
                // that, for example, ab'c becomes ab''c and stays inside the literal.
                this.sSearch += @" And sISBN like '%" + entity.sISBN.Replace("'", "''") + @"%'";
            }
            if (!string.IsNullOrEmpty(entity.sIsDel))
            {
                // The sIsDel filter is an exact match on the sIsDel column, separate from the
                // fixed a.IsDel=0 condition.
                this.sSearch += @" And sIsDel= '" + entity.sIsDel.Replace("'", "''") + @"'";
            }
            // SkySortInit runs on pPage before its sKeyID and sOrder are read, and both are
            // appended as they are to the ORDER BY clause.
            SkySortInit(ref pPage);
            this.sSearch += @" Order By " + pPage.sKeyID + @" " + pPage.sOrder;
            sSQL = sSQL + sSearch;
            pPage.sSQL = sSQL;
            // The query text goes to res.PaginationPage with pPage by reference, and this method
            // returns whatever that call returns.
            iReturn = res.PaginationPage(sSQL, ref pPage);
            return iReturn;
        }

        public TB_ExtBookStock GetEntityByEntity(TB_ExtBookStock entity)
        {
            return (TB_ExtBookStock)res.GetEntityByEntity(entity);
        }
        public TB_ExtBookStock GetEntityByEntitySQL(TB_ExtBookStock entity)
        {
            // The query starts from TB_ExtBookNewList and left-joins stock by ISBN, so a listed
            // book with no stock row still yields a row; isnull turns its missing NewsNum,
            // SubscribeNum and RevalidateStock into 0, while the other stock columns stay NULL.
            sSQL = @"SELECT 
                        TB_ExtBookStock.iID,TB_ExtBookStock.iBCount,TB_ExtBookStock.iBAllCount,TB_ExtBookStock.eBookALLPrice,TB_ExtBookNewList.sISBN,TB_ExtBookNewList.sBName,TB_ExtBookNewList.sBName,TB_ExtBookNewList.sPublisher,
                        TB_ExtBookNewList.sWriter,TB_ExtBookNewList.iPrices,TB_ExtBookNewList.sLanguage,TB_ExtBookNewList.sArea,
                        TB_ExtBookNewList.iPage,TB_ExtBookNewList.sEdition,TB_ExtBookNewList.sPub,TB_ExtBookNewList.sBindingType,
                        TB_ExtBookNewList.sCategory,TB_ExtBookNewList.sApplicableLevel,TB_ExtBookNewList.sClassification,TB_ExtBookNewList.dExStorageDate,
                        TB_ExtBookNewList.dInitDate,TB_ExtBookNewList.sIsRepeat, TB_ExtBookNewList.sIsApplicable,TB_ExtBookNewList.sSupplier,
                        TB_ExtBookNewList.sSource,TB_ExtBookNewList.sUserID,TB_ExtBookNewList.sLocation,isnull(TB_ExtBookStock.NewsNum,0) as NewsNum,
                        isnull(TB_ExtBookStock.SubscribeNum,0) as SubscribeNum,isnull(TB_ExtBookStock.RevalidateStock,0) as RevalidateStock
                     FROM TB_ExtBookNewList left join TB_ExtBookStock
                     on TB_ExtBookNewList.sISBN=TB_ExtBookStock.sISBN 
                     WHERE TB_ExtBookNewList.IsDel = 0 ";
            // A null sISBN becomes an empty string here, so the condition reads sISBN = '' instead
            // of Replace being called on null.
            sSQL = sSQL + @" And TB_ExtBookNewList.sISBN= '" + (entity.sISBN ?? string.Empty).Replace("'", "''") + @"'";
            // Unlike GetEntityByEntity, this passes the custom SQL to the res overload that takes
            // query text.
            return (TB_ExtBookStock)res.GetEntityByEntity(entity, sSQL);
        }

        public int AddByEntity(TB_ExtBookStock entity)
        {
            return res.AddByEntity(entity);
        }
        
        public int UpdateByEntity(TB_ExtBookStock entity)
        {
            return res.UpdateByEntity(entity);
        }

        public int GetListSum(TB_ExtBookStock entity, ref PaginationPage pPage)
        {
            int iReturn = 0;
            // itotalamount is iStock times iPrices times 0.7, rounded down: iStock 3 and iPrices
            // 10 give FLOOR(21.0) = 21, and iStock 3 with iPrices 7 give FLOOR(14.7) = 14.
            sSQL = @" select sISBN,sapplocation,iStock,
                    FLOOR(iStock * iPrices *0.7)  as itotalamount 
                    from TB_ExtBookStock where 1=1";
            this.sSearch = "";
            if (!string.IsNullOrEmpty(entity.sISBN))
            {
                this.sSearch += @" And sISBN like '%" + entity.sISBN.Replace("'", "''") + @"%'";
            }
            if (!string.IsNullOrEmpty(entity.sIsDel))
            {
                this.sSearch += @" And sIsDel= '" + entity.sIsDel.Replace("'", "''") + @"'";
            }
            SkySortInit(ref pPage);
            this.sSearch += @" Order By " + pPage.sKeyID + @" " + pPage.sOrder;
            sSQL = sSQL + sSearch;
            pPage.sSQL = sSQL;
            DataTable dt = new DataTable();         
            // The full text runs through res.ExecuteSQL into a DataTable instead of
            // res.PaginationPage; the table goes into pPage.dt and the method returns 0 in every
            // case.
            res.ExecuteSQL(sSQL, ref dt);
            pPage.dt = dt;
            iReturn = 0;
            return iReturn;
        }

        public int GetListSumByBook(TB_ExtBookStock entity, ref PaginationPage pPage)
        {
            int iReturn = 0;
            // a.iUserId is matched against the department view's sDeptID, so sCName is the
            // department name for the user id on the stock row, or NULL if there is none.
            sSQL = @" select a.iID,b.sCName,a.sISBN,a.sapplocation,a.iStock,a.iUserId,
                    FLOOR(iStock * a.iPrices *0.7)  as itotalamount 
                    from TB_ExtBookStock a
					left join VIEW_SKY_HR_Depts b on a.iUserId=b.sDeptID where 1=1";
            this.sSearch = "";
            if (!string.IsNullOrEmpty(entity.sISBN))
            {
                this.sSearch += @" And sISBN like '%" + entity.sISBN.Replace("'", "''") + @"%'";
            }
            if (!string.IsNullOrEmpty(entity.sIsDel))
            {
                // Here the entity's sIsDel value is compared with the department name b.sCName,
                // not with a deletion flag.
                this.sSearch += @" And b.sCName= '" + entity.sIsDel.Replace("'", "''") + @"'";
            }
            SkySortInit(ref pPage);
            this.sSearch += @" Order By " + pPage.sKeyID + @" " + pPage.sOrder;
            sSQL = sSQL + sSearch;
            pPage.sSQL = sSQL;
            iReturn = res.PaginationPage(sSQL, ref pPage);
            return iReturn;
        }

        public int GetListSumBySuppliers(TB_ExtBookSuppliers entity, ref PaginationPage pPage)
        {
            int iReturn = 0;
            // Suppliers are listed with the real name of the admin user, joined through
            // iCompanyAdminID, and are filtered by the entity's sUserID, sCName, sCUser and sCTel.
            sSQL = @" select a.iCompanyID,a.iCompanyAdminID,a.sCName,a.sCUser,a.sCTel,b.sUserRealName
                    from TB_ExtBookSuppliers a
					left join VIEW_SKY_SYS_Users b on a.iCompanyAdminID=b.sUserID where 1=1";
            this.sSearch = "";
            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                this.sSearch += @" And iCompanyAdminID= '" + entity.sUserID.Replace("'", "''") + @"'";
            }
            if (!string.IsNullOrEmpty(entity.sCName))
            {
                // LIKE with no added wildcards matches the whole value unless the caller puts % or
                // _ into it.
                this.sSearch += @" And sCName like '" + entity.sCName.Replace("'", "''") + @"'";
            }
            if (!string.IsNullOrEmpty(entity.sCUser))
            {
                this.sSearch += @" And sCUser like '" + entity.sCUser.Replace("'", "''") + @"'";
            }
            if (!string.IsNullOrEmpty(entity.sCTel))
            {
                this.sSearch += @" And sCTel like '" + entity.sCTel.Replace("'", "''") + @"'";
            }
            SkySortInit(ref pPage);
            this.sSearch += @" Order By " + pPage.sKeyID + @" " + pPage.sOrder;
            sSQL = sSQL + sSearch;
            pPage.sSQL = sSQL;
            iReturn = res.PaginationPage(sSQL, ref pPage);
            return iReturn;
        }
        public int GetListSumByDepartment(TB_ExtBookStock entity, ref PaginationPage pPage)
        {
            int iReturn = 0;
            // This is a self-join on the department view: a is each department with urnk=2 and b
            // is its parent found through iPID, so sCName is the parent's name.
            sSQL = @" select b.sCName,a.iID,a.sNum,a.sIsDel
                    from VIEW_SKY_HR_Depts  a
                    left join VIEW_SKY_HR_Depts b on a.iPID = b.sDeptID where a.urnk=2";
            this.sSearch = "";
            // iID is tested with string.IsNullOrEmpty, so it is a string here, and it is matched
            // as a substring of a.iID.
            if (!string.IsNullOrEmpty(entity.iID))
            {
                this.sSearch += @" And a.iID like '%" + entity.iID.Replace("'", "''") + @"%'";
            }
            if (!string.IsNullOrEmpty(entity.sIsDel))
            {
                this.sSearch += @" And a.sIsDel= '" + entity.sIsDel.Replace("'", "''") + @"'";
            }
            SkySortInit(ref pPage);
            this.sSearch += @" Order By " + pPage.sKeyID + @" " + pPage.sOrder;
            sSQL = sSQL + sSearch;
            pPage.sSQL = sSQL;
            iReturn = res.PaginationPage(sSQL, ref pPage);
            return iReturn;
        }
        public int GetListSumByFessional(TB_ExtBookStock entity, ref PaginationPage pPage)
        {
            int iReturn = 0;
            // The WHERE test on b.IsDel = 0 drops stock rows whose ISBN has no list row, because
            // their b columns are NULL.
            sSQL = @" select a.iID,a.iUserId,a.sISBN,a.iStock,b.sClassification
                    from TB_ExtBookStock  a
                    left join TB_ExtBookNewList b on a.sISBN = b.sISBN WHERE b.IsDel = 0";
            this.sSearch = "";
            if (!string.IsNullOrEmpty(entity.sISBN))
            {
                this.sSearch += @" And a.sISBN like '%" + entity.sISBN.Replace("'", "''") + @"%'";
            }
            // entity.iID filters a.iUserId as a substring, and entity.sIsDel below filters
            // b.sClassification exactly.
            if (!string.IsNullOrEmpty(entity.iID))
            {
                this.sSearch += @" And a.iUserId like '%" + entity.iID.Replace("'", "''") + @"%'";
            }
            if (!string.IsNullOrEmpty(entity.sIsDel))
            {
                this.sSearch += @" And b.sClassification= '" + entity.sIsDel.Replace("'", "''") + @"'";
            }
            SkySortInit(ref pPage);
            this.sSearch += @" Order By " + pPage.sKeyID + @" " + pPage.sOrder;
            sSQL = sSQL + sSearch;
            pPage.sSQL = sSQL;
            iReturn = res.PaginationPage(sSQL, ref pPage);
            return iReturn;
        }
        public int GetListSumByClass(TB_ExtBookStock entity, ref PaginationPage pPage)
        {
            int iReturn = 0;
            // The joins and filters are the same as in GetListSumByFessional; only the column
            // order differs.
            sSQL = @" select a.iID,a.sISBN,b.sClassification,a.iUserId,a.iStock
                    from TB_ExtBookStock  a
                    left join TB_ExtBookNewList b on a.sISBN = b.sISBN WHERE b.IsDel = 0";
            this.sSearch = "";
            if (!string.IsNullOrEmpty(entity.sISBN))
            {
                this.sSearch += @" And a.sISBN like '%" + entity.sISBN.Replace("'", "''") + @"%'";
            }
            if (!string.IsNullOrEmpty(entity.iID))
            {
                this.sSearch += @" And a.iUserId like '%" + entity.iID.Replace("'", "''") + @"%'";
            }
            if (!string.IsNullOrEmpty(entity.sIsDel))
            {
                this.sSearch += @" And b.sClassification= '" + entity.sIsDel.Replace("'", "''") + @"'";
            }
            SkySortInit(ref pPage);
            this.sSearch += @" Order By " + pPage.sKeyID + @" " + pPage.sOrder;
            sSQL = sSQL + sSearch;
            pPage.sSQL = sSQL;
            iReturn = res.PaginationPage(sSQL, ref pPage);
            return iReturn;
        }
    }
}
