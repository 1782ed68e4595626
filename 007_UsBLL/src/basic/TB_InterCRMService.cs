/*
 * Handles TB_InterCRM rows: a paged list filtered by the public sSearch field, a lookup by
 * sUserID, and insert and update. All of these run through the DbTools instance created in the
 * constructor.
 */
using System;
using Us.Entity;
using Us.FrameWork;
using System.Runtime.CompilerServices;
namespace Us.BLL.basic
{
	/// <summary>
	/// TB_InterCRM 的摘要说明。
	/// </summary>
	public class TB_InterCRMService : BaseService,IService<TB_InterCRM>
	{

			public DbTools res;
			public string sSQL;
			public string sSearch;

			#region 查询相关
			/// <summary>
			/// 得到一个对象实体集合
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public int GetList(TB_InterCRM objType,ref PaginationPage pPage)
		{
				int iR=0;
				//查询
				this.sSQL="select * from "+objType.GetType().Name+" where 1=1 "; 
				//排序
				SkySortInit(ref pPage);
				// The sort is combined in a local, so the sSearch field keeps only the caller's
				// filter text across calls.
				string sSearchOrder=this.sSearch+" ORDER BY "+pPage.sKeyID+" "+pPage.sOrder;

				this.sSQL=this.sSQL+sSearchOrder;
				iR=this.res.PaginationPage(this.sSQL,ref pPage);
				return iR;
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TB_InterCRM GetEntityByEntity(TB_InterCRM entity)
		{

			return (TB_InterCRM) this.res.GetEntityByEntity(entity);

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TB_InterCRM GetEntityByEntitySQL(TB_InterCRM entity)
		{
			// Finds the row by sUserID alone, with single quotes doubled by SqlText.
			this.sSQL="select * from TB_InterCRM where sUserID='"+SqlText(entity.sUserID)+"'";

			return (TB_InterCRM) this.res.GetEntityByEntity(entity,sSQL);

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int AddByEntity(TB_InterCRM entity)
		{
			return this.res.AddByEntity(entity);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int UpdateByEntity(TB_InterCRM entity)
		{
			return this.res.UpdateByEntity(entity);
		}

		private static string SqlText(string sValue)
		{
			return sValue==null ? sValue : sValue.Replace("'","''");
		}

		#endregion
	
		#region 构造函数
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TB_InterCRMService()
        {
			// Fields start non-null so that GetList can concatenate sSearch without a null check.
			this.res=new DbTools();
			this.sSQL="";
			this.sSearch="";
		}
		#endregion
	}
}
