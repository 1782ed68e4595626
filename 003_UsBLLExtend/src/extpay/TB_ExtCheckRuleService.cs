using System.Data.SqlClient;
using Us.FrameWork;
using Us.Entity.Extend;

namespace Us.BLL.Extend.extpay
{
	/// <summary>
	/// TB_ExtCheckRuleDAL  Business Logic Layer 
	/// TB_ExtCheckRule 业务逻辑层实现
	/// <Date>2020/2/29 14:11:35</Date>
	/// <summary>
	public class TB_ExtCheckRuleService : BaseService, Us.FrameWork.IService<Us.Entity.Extend.TB_ExtCheckRule>
    {
		#region  默认自动生成
		#region  查询

		/// <summary>
		/// List 查询
		/// <Date>2020/2/29 14:11:35</Date>
		/// <summary>
		public int GetList(Us.Entity.Extend.TB_ExtCheckRule entity, ref PaginationPage pPage)
        {
            int iResult = 0;//返回类型 <0 错误 

            // The four left joins only add display names. A rule with no matching stage, grade,
            // role or school still appears, with that name null.
            sSQL = "SELECT E.StageNAME as StageName, D.GradeName as GradeName, C.RO_Name as RoleName, B.ST_Name as STAreaName, A.* FROM TB_ExtCheckRule A left join TB_BA_Stage E on A.StageID = E.StageID left join TB_BA_Grade D on A.GradeID = D.GradeID Left Join TB_UC_Role C on A.sRoleID = C.RO_ID left join TB_OM_SchoolInfo B on A.SchoolLocID = B.ST_ID WHERE 0=0";
            sSearch = "";

            //Rule ID Search: 1132
            if (!string.IsNullOrEmpty(entity.sCRID))
            {
                // Null and empty both mean no filter. Single quotes are doubled so the value stays
                // inside the SQL literal.
                sSearch += " And A.sCRID = '" + entity.sCRID.Replace("'", "''") + "'  ";
            }

            //Rule Name Search: 1133
            if (!string.IsNullOrEmpty(entity.sCRName))
            {
                // The name is matched exactly, so a partial name finds nothing.
                sSearch += " And A.sCRName = '" + entity.sCRName.Replace("'", "''") + "'  ";
            }

            //Role Search: 1134
            if (!string.IsNullOrEmpty(entity.sRoleID))
            {
                sSearch += " And A.sRoleID = '" + entity.sRoleID.Replace("'", "''") + "'  ";
            }

            //ShowID: 1148
            if (!string.IsNullOrEmpty(entity.sShowID))
            {
                sSearch += " And A.sShowID = '" + entity.sShowID.Replace("'", "''") + "'  ";
            }

            //Order By Init Condition
            SkySortInit(ref pPage);
            // ORDER BY has to come after every And filter. The clause uses pPage.sKeyID and sOrder
            // as they stand after SkySortInit, which takes pPage by ref.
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
		/// <Date>2020/2/29 14:11:35</Date>
		/// <summary>
		public Us.Entity.Extend.TB_ExtCheckRule GetEntityByEntity(Us.Entity.Extend.TB_ExtCheckRule entity)
		{
			return res.GetEntityByEntity(entity) as Us.Entity.Extend.TB_ExtCheckRule;
		}
		

		/// <summary>
		/// BraroRa Regular SpecialSQL Function
		/// <Date>2020/2/29 14:11:35</Date>
		/// <summary>
		public Us.Entity.Extend.TB_ExtCheckRule GetEntityByEntitySQL(Us.Entity.Extend.TB_ExtCheckRule entity)
		{
			// This is the same call as GetEntityByEntity, and it returns null when the result is
			// not a TB_ExtCheckRule.
			return res.GetEntityByEntity(entity) as Us.Entity.Extend.TB_ExtCheckRule;
		}


		/// <summary>
		/// BraroRa Regular Special Function
		/// <Date>2020/2/29 14:11:35</Date>
		/// <summary>
		public int AddByEntity(Us.Entity.Extend.TB_ExtCheckRule entity)
		{
			return res.AddByEntity(entity);
		}


		/// <summary>
		/// BraroRa Regular Special Function
		/// <Date>2020/2/29 14:11:35</Date>
		/// <summary>
		public int UpdateByEntity(Us.Entity.Extend.TB_ExtCheckRule entity)
		{
			return res.UpdateByEntity(entity);
		}

		#endregion
		#endregion
	}
}
