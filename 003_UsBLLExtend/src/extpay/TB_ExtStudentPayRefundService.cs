/*
 * Pages through refund records from a single table, matching each non-empty entity property
 * against its column. Single entities go straight to the data access object in res for lookup,
 * insert and update. GetList rebuilds the inherited sSQL and sSearch fields on each call and
 * stores the final statement on pPage before paging.
 */
using System.Data.SqlClient;
using Us.FrameWork;
using Us.Entity.Extend;

namespace Us.BLL.Extend.extpay
{
	/// <summary>
	/// TB_ExtStudentPayRefundDAL  Business Logic Layer 
	/// TB_ExtStudentPayRefund 业务逻辑层实现
	/// <Date>2020/3/4 18:49:59</Date>
	/// <summary>
	public class TB_ExtStudentPayRefundService : BaseService, Us.FrameWork.IService<Us.Entity.Extend.TB_ExtStudentPayRefund>
    {
		#region  默认自动生成
		#region  查询

		/// <summary>
		/// List 查询
		/// <Date>2020/3/4 18:49:59</Date>
		/// <summary>
		public int GetList(Us.Entity.Extend.TB_ExtStudentPayRefund entity, ref PaginationPage pPage)
        {
            int iResult = 0;//返回类型 <0 错误 

            // With no joins, columns are named without an alias. 0=0 gives every filter an And to
            // attach to, and with no filters set every row is returned, sorted.
            sSQL = "select * from TB_ExtStudentPayRefund where 0=0";
            sSearch = "";

            //按TB_ExtStudentPayRefund.SkyTID查询
            if (!string.IsNullOrEmpty(entity.sSkyTID))
            {
                // Doubling single quotes keeps each value inside its literal, so a'b is sent as
                // a''b. Matches are exact string equality, not LIKE.
                sSearch += " And sSkyTID = '" + entity.sSkyTID.Replace("'", "''") + "'  ";
            }

            //按TB_ExtStudentPayRefund.SkyDID查询
            if (!string.IsNullOrEmpty(entity.sSkyDID))
            {
                sSearch += " And sSkyDID = '" + entity.sSkyDID.Replace("'", "''") + "'  ";
            }

            //按TB_ExtStudentPayRefund.SkyCID查询
            if (!string.IsNullOrEmpty(entity.sSkyCID))
            {
                sSearch += " And sSkyCID = '" + entity.sSkyCID.Replace("'", "''") + "'  ";
            }

            //按TB_ExtStudentPayRefund.UserID查询
            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                sSearch += " And sUserID = '" + entity.sUserID.Replace("'", "''") + "'  ";
            }

            //按TB_ExtStudentPayRefund.CreateBy查询
            if (!string.IsNullOrEmpty(entity.sCreateBy))
            {
                sSearch += " And sCreateBy = '" + entity.sCreateBy.Replace("'", "''") + "'  ";
            }

            //按TB_ExtStudentPayRefund.RefundType查询
            if (!string.IsNullOrEmpty(entity.sRefundType))
            {
                sSearch += " And sRefundType = '" + entity.sRefundType.Replace("'", "''") + "'  ";
            }

            //按TB_ExtStudentPayRefund.RID查询
            if (!string.IsNullOrEmpty(entity.sRID))
            {
                sSearch += " And sRID = '" + entity.sRID.Replace("'", "''") + "'  ";
            }

            // Both branches append the CreateDate and ID filters in the same form, so the SQL text
            // is the same whatever DbType holds.
            if (Us.FrameWork.DbTools.DbType == "DB_TYPE")
            {
                //按TB_ExtStudentPayRefund.CreateDate查询
                if (!string.IsNullOrEmpty(entity.dCreateDate))
                {
                    // dCreateDate and iID are tested and embedded as strings and compared against
                    // sCreateDate and sID as quoted literals.
                    sSearch += " And sCreateDate = '" + entity.dCreateDate.Replace("'", "''") + "'  ";
                }

                //按TB_ExtStudentPayRefund.ID查询
                if (!string.IsNullOrEmpty(entity.iID))
                {
                    sSearch += " And sID = '" + entity.iID.Replace("'", "''") + "'  ";
                }
            }
            else
            {
                //按TB_ExtStudentPayRefund.CreateDate查询
                if (!string.IsNullOrEmpty(entity.dCreateDate))
                {
                    sSearch += " And sCreateDate = '" + entity.dCreateDate.Replace("'", "''") + "'  ";
                }

                //按TB_ExtStudentPayRefund.ID查询
                if (!string.IsNullOrEmpty(entity.iID))
                {
                    sSearch += " And sID = '" + entity.iID.Replace("'", "''") + "'  ";
                }
            }

            //Order By Init Condition
            SkySortInit(ref pPage);
            // The ORDER BY is appended after all filters because it must close the statement; its
            // key and direction come from pPage after SkySortInit has run on it.
            sSearch += " ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;

            sSQL += sSearch;
            pPage.sSQL = sSQL;

            // res.PaginationPage receives pPage by reference, and its int result is returned
            // unchanged.
            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }
        
		
		#endregion
		#region  更改


		/// <summary>
		/// BraroRa Regular Special Function
		/// <Date>2020/3/4 18:49:59</Date>
		/// <summary>
		public Us.Entity.Extend.TB_ExtStudentPayRefund GetEntityByEntity(Us.Entity.Extend.TB_ExtStudentPayRefund entity)
		{
			return res.GetEntityByEntity(entity) as Us.Entity.Extend.TB_ExtStudentPayRefund;
		}
		

		/// <summary>
		/// BraroRa Regular SpecialSQL Function
		/// <Date>2020/3/4 18:49:59</Date>
		/// <summary>
		public Us.Entity.Extend.TB_ExtStudentPayRefund GetEntityByEntitySQL(Us.Entity.Extend.TB_ExtStudentPayRefund entity)
		{
			// This makes the same call as GetEntityByEntity. The as cast yields null instead of
			// throwing if the returned object is not a TB_ExtStudentPayRefund.
			return res.GetEntityByEntity(entity) as Us.Entity.Extend.TB_ExtStudentPayRefund;
		}


		/// <summary>
		/// BraroRa Regular Special Function
		/// <Date>2020/3/4 18:49:59</Date>
		/// <summary>
		public int AddByEntity(Us.Entity.Extend.TB_ExtStudentPayRefund entity)
		{
			return res.AddByEntity(entity);
		}


		/// <summary>
		/// BraroRa Regular Special Function
		/// <Date>2020/3/4 18:49:59</Date>
		/// <summary>
		public int UpdateByEntity(Us.Entity.Extend.TB_ExtStudentPayRefund entity)
		{
			// The int from res.UpdateByEntity is returned unchanged, and this class adds no checks
			// before the write.
			return res.UpdateByEntity(entity);
		}

		#endregion
		#endregion
	}
}
