using System.Data.SqlClient;
using Us.FrameWork;
using Us.Entity.Extend;

namespace Us.BLL.Extend.extpay
{
	/// <summary>
	/// TB_ExtCheckSyncLogDAL  Business Logic Layer 
	/// TB_ExtCheckSyncLog 业务逻辑层实现
	/// <Date>2020/2/29 14:13:57</Date>
	/// <summary>
	public class TB_ExtCheckSyncLogService : BaseService, Us.FrameWork.IService<Us.Entity.Extend.TB_ExtCheckSyncLog>
    {
		#region  默认自动生成
		#region  查询

		/// <summary>
		/// List 查询
		/// <Date>2020/2/29 14:13:57</Date>
		/// <summary>
		public int GetList(Us.Entity.Extend.TB_ExtCheckSyncLog entity, ref PaginationPage pPage)
        {
            int iResult = 0;//返回类型 <0 错误 
            // This is a single-table query, so the filters use bare column names. 0=0 lets each
            // optional filter begin with And.
            sSQL = "select * from TB_ExtCheckSyncLog where 0=0";
            sSearch = "";

            //样本类型: 1153
            if (!string.IsNullOrEmpty(entity.sSyncType))
            {
                // The column is SyncType while the property is sSyncType. Only rows whose whole
                // value equals the input match.
                sSearch += " And SyncType = '" + entity.sSyncType.Replace("'", "''") + "'  ";
            }

            //输入数据: 1152
            if (!string.IsNullOrEmpty(entity.sSData))
            {
                // SData and RData are compared by equality on the full stored text, not by
                // substring.
                sSearch += " And SData = '" + entity.sSData.Replace("'", "''") + "'  ";
            }

            //返回数据: 1155
            if (!string.IsNullOrEmpty(entity.sRData))
            {
                sSearch += " And RData = '" + entity.sRData.Replace("'", "''") + "'  ";
            }

            //业务执行返回: 1156
            if (!string.IsNullOrEmpty(entity.sSReturn))
            {
                sSearch += " And SReturn = '" + entity.sSReturn.Replace("'", "''") + "'  ";
            }

            //Order By Init Condition
            SkySortInit(ref pPage);
            // ORDER BY stays last, because a filter appended after it would give invalid SQL.
            sSearch += " ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;

            sSQL += sSearch;
            // pPage carries the final text, with filters and order, and is passed by ref, so the
            // caller sees it.
            pPage.sSQL = sSQL;

            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }
        
		
		#endregion
		#region  更改


		/// <summary>
		/// BraroRa Regular Special Function
		/// <Date>2020/2/29 14:13:57</Date>
		/// <summary>
		public Us.Entity.Extend.TB_ExtCheckSyncLog GetEntityByEntity(Us.Entity.Extend.TB_ExtCheckSyncLog entity)
		{
			return res.GetEntityByEntity(entity) as Us.Entity.Extend.TB_ExtCheckSyncLog;
		}
		

		/// <summary>
		/// BraroRa Regular SpecialSQL Function
		/// <Date>2020/2/29 14:13:57</Date>
		/// <summary>
		public Us.Entity.Extend.TB_ExtCheckSyncLog GetEntityByEntitySQL(Us.Entity.Extend.TB_ExtCheckSyncLog entity)
		{
			// This is the same call as GetEntityByEntity, and it returns null when the result is
			// not this type.
			return res.GetEntityByEntity(entity) as Us.Entity.Extend.TB_ExtCheckSyncLog;
		}


		/// <summary>
		/// BraroRa Regular Special Function
		/// <Date>2020/2/29 14:13:57</Date>
		/// <summary>
		public int AddByEntity(Us.Entity.Extend.TB_ExtCheckSyncLog entity)
		{
			return res.AddByEntity(entity);
		}


		/// <summary>
		/// BraroRa Regular Special Function
		/// <Date>2020/2/29 14:13:57</Date>
		/// <summary>
		public int UpdateByEntity(Us.Entity.Extend.TB_ExtCheckSyncLog entity)
		{
			return res.UpdateByEntity(entity);
		}

		#endregion
		#endregion
	}
}
