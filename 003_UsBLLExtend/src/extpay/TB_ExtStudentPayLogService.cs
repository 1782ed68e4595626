/*
 * Builds a filtered, sorted query over student pay log rows, each joined out to the payment
 * subject it leads to, and hands it to the shared paging routine. The other methods pass an entity
 * straight to the data access object held in res. GetList works through the inherited sSQL and
 * sSearch fields and resets them at its start, so an instance should not run two GetList calls at
 * once.
 */
using System.Data.SqlClient;
using Us.FrameWork;
using Us.Entity.Extend;

namespace Us.BLL.Extend.extpay
{
	/// <summary>
	/// TB_ExtStudentPayLogDAL  Business Logic Layer 
	/// TB_ExtStudentPayLog 业务逻辑层实现
	/// <Date>2020/3/3 15:54:10</Date>
	/// <summary>
	public class TB_ExtStudentPayLogService : BaseService, Us.FrameWork.IService<Us.Entity.Extend.TB_ExtStudentPayLog>
    {
		#region  默认自动生成
		#region  查询

		/// <summary>
		/// List 查询
		/// <Date>2020/3/3 15:54:10</Date>
		/// <summary>
		public int GetList(Us.Entity.Extend.TB_ExtStudentPayLog entity, ref PaginationPage pPage)
        {
            int iResult = 0;//返回类型 <0 错误 

            // The left joins go from log to pay item, student cost, cost info and payment subject,
            // so a log with no match at any step still appears, with null PayNo and PayNoID.
            // Distinct matters because one log can reach several rows. If its sSPID matches two
            // pay items that lead to the same subject, the two identical rows collapse to one,
            // while two different subjects still give two rows. 0=0 lets every filter below begin
            // with And.
            sSQL = "SELECT Distinct E.SA_Code as PayNo, E.SA_ID as PayNoID, A.* FROM [dbo].[TB_ExtStudentPayLog] A left join [TB_ExtStudentPayItem] B on A.sSPID = B.SPID left join [TB_FM_StudentCost] C on B.SCID = C.SC_ID left join [TB_FM_StudentCostInfo] D on C.SCID = D.SC_ID left join [TB_FM_ExtPaymentSubject] E on D.SA_ID = E.SA_ID where 0=0 ";
            sSearch = "";

            //SPID: 1245
            if (!string.IsNullOrEmpty(entity.sSPID))
            {
                // Single quotes are doubled, so a'b is sent as a''b and stays inside its literal;
                // the filters combine with And as exact matches.
                sSearch += " And A.sSPID = '" + entity.sSPID.Replace("'", "''") + "'  ";
            }

            //外部系统支付ID: 1246
            if (!string.IsNullOrEmpty(entity.sSkyYID))
            {
                sSearch += " And A.sSkyYID = '" + entity.sSkyYID.Replace("'", "''") + "'  ";
            }

            //User ID Search: 1194
            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                sSearch += " And A.sUserID = '" + entity.sUserID.Replace("'", "''") + "'  ";
            }

            //角色: 1247
            if (!string.IsNullOrEmpty(entity.sRoleID))
            {
                sSearch += " And A.sRoleID = '" + entity.sRoleID.Replace("'", "''") + "'  ";
            }

            //缴费登记状态: 1248
            if (!string.IsNullOrEmpty(entity.sPLState))
            {
                sSearch += " And A.sPLState = '" + entity.sPLState.Replace("'", "''") + "'  ";
            }

            //缴费状态: 1032
            if (!string.IsNullOrEmpty(entity.sSPState))
            {
                sSearch += " And A.sSPState = '" + entity.sSPState.Replace("'", "''") + "'  ";
            }

            //Order By Init Condition
            SkySortInit(ref pPage);
            // The sort key and direction are read from pPage only after SkySortInit has been given
            // the page.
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
		/// <Date>2020/3/3 15:54:10</Date>
		/// <summary>
		public Us.Entity.Extend.TB_ExtStudentPayLog GetEntityByEntity(Us.Entity.Extend.TB_ExtStudentPayLog entity)
		{
			return res.GetEntityByEntity(entity) as Us.Entity.Extend.TB_ExtStudentPayLog;
		}
		

		/// <summary>
		/// BraroRa Regular SpecialSQL Function
		/// <Date>2020/3/3 15:54:10</Date>
		/// <summary>
		public Us.Entity.Extend.TB_ExtStudentPayLog GetEntityByEntitySQL(Us.Entity.Extend.TB_ExtStudentPayLog entity)
		{
			// This makes the same call as GetEntityByEntity. The as cast yields null rather than
			// throwing if the result is not a TB_ExtStudentPayLog.
			return res.GetEntityByEntity(entity) as Us.Entity.Extend.TB_ExtStudentPayLog;
		}


		/// <summary>
		/// BraroRa Regular Special Function
		/// <Date>2020/3/3 15:54:10</Date>
		/// <summary>
		public int AddByEntity(Us.Entity.Extend.TB_ExtStudentPayLog entity)
		{
			return res.AddByEntity(entity);
		}


		/// <summary>
		/// BraroRa Regular Special Function
		/// <Date>2020/3/3 15:54:10</Date>
		/// <summary>
		public int UpdateByEntity(Us.Entity.Extend.TB_ExtStudentPayLog entity)
		{
			return res.UpdateByEntity(entity);
		}

		#endregion
		#endregion
	}
}
