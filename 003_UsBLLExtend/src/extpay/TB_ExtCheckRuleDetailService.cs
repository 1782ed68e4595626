using System.Data.SqlClient;
using Us.FrameWork;
using Us.Entity.Extend;

namespace Us.BLL.Extend.extpay
{
	/// <summary>
	/// TB_ExtCheckRuleDetailDAL  Business Logic Layer 
	/// TB_ExtCheckRuleDetail 业务逻辑层实现
	/// <Date>2020/2/29 14:15:32</Date>
	/// <summary>
	public class TB_ExtCheckRuleDetailService : BaseService, Us.FrameWork.IService<Us.Entity.Extend.TB_ExtCheckRuleDetail>
    {
		#region  默认自动生成
		#region  查询

		/// <summary>
		/// List 查询
		/// <Date>2020/2/29 14:15:32</Date>
		/// <summary>
		public int GetList(Us.Entity.Extend.TB_ExtCheckRuleDetail entity, ref PaginationPage pPage)
        {
            int iResult = 0;//返回类型 <0 错误 
            // WHERE 0=0 is always true, so every optional filter below can start with " And". The
            // left join keeps detail rows whose sCRID matches no rule, with CRName null.
            sSQL = "SELECT B.sCRName as CRName, A.* FROM [dbo].[TB_ExtCheckRuleDetail] A left join TB_ExtCheckRule B on A.sCRID = B.sCRID WHERE 0=0";
            sSearch = "";

            //WEEK Search: 1135
            if (!string.IsNullOrEmpty(entity.sWeekID))
            {
                // The A prefix is needed because B also has sCRID. Doubling quotes keeps a value
                // like a'b inside the literal as 'a''b'.
                sSearch += " And A.sWeekID = '" + entity.sWeekID.Replace("'", "''") + "'  ";
            }

            //Rule Search: 1136
            if (!string.IsNullOrEmpty(entity.sCRID))
            {
                sSearch += " And A.sCRID = '" + entity.sCRID.Replace("'", "''") + "'  ";
            }

            //Order By Init Condition
            SkySortInit(ref pPage);
            // ORDER BY must follow every filter. SkySortInit takes pPage by ref just before, and
            // the clause reads sKeyID and sOrder after that call.
            sSearch += " ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;

            sSQL += sSearch;
            pPage.sSQL = sSQL;

            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }
        
		
		#endregion
		#region  更改


		/// <summary>
		/// BraroRa Regular Special Function
		/// <Date>2020/2/29 14:15:32</Date>
		/// <summary>
		public Us.Entity.Extend.TB_ExtCheckRuleDetail GetEntityByEntity(Us.Entity.Extend.TB_ExtCheckRuleDetail entity)
		{
			return res.GetEntityByEntity(entity) as Us.Entity.Extend.TB_ExtCheckRuleDetail;
		}
		

		/// <summary>
		/// BraroRa Regular SpecialSQL Function
		/// <Date>2020/2/29 14:15:32</Date>
		/// <summary>
		public Us.Entity.Extend.TB_ExtCheckRuleDetail GetEntityByEntitySQL(Us.Entity.Extend.TB_ExtCheckRuleDetail entity)
		{
			// This is the same call as GetEntityByEntity. `as` yields null when the result is not
			// this type.
			return res.GetEntityByEntity(entity) as Us.Entity.Extend.TB_ExtCheckRuleDetail;
		}


		/// <summary>
		/// BraroRa Regular Special Function
		/// <Date>2020/2/29 14:15:32</Date>
		/// <summary>
		public int AddByEntity(Us.Entity.Extend.TB_ExtCheckRuleDetail entity)
		{
			return res.AddByEntity(entity);
		}


		/// <summary>
		/// BraroRa Regular Special Function
		/// <Date>2020/2/29 14:15:32</Date>
		/// <summary>
		public int UpdateByEntity(Us.Entity.Extend.TB_ExtCheckRuleDetail entity)
		{
			return res.UpdateByEntity(entity);
		}

		#endregion
		#endregion
	}
}
