/*
 * Handles dictionary entries: a filtered paged list, per-group entry counts, lookups by group code
 * and an HTML option list. Entity get, insert and update go to the DbTools instance from the
 * constructor. Both paged queries reset the public sSearch field and fill it from the non-empty
 * fields of the sample entity. They then append the sort from pPage after SkySortInit and store
 * the final SQL in pPage.sSQL before paging. Text values pass through SqlText before they enter
 * quoted literals.
 */
using System;
using Us.Entity;
using Us.FrameWork;
using System.Runtime.CompilerServices;
using System.Data;
namespace Us.BLL.basic
{
	/// <summary>
	/// TB_DictionaryService 的摘要说明。
	/// </summary>
	public class TB_DictionaryService : BaseService,IService<TB_Dictionary>
	{

			public DbTools res;
			public string sSQL;
			public string sSearch;

			#region 查询相关
			/// <summary>
			/// 得到一个对象实体集合
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public int GetList(TB_Dictionary objType,ref PaginationPage pPage)
		{
				int iR=0;
				//查询
				this.sSQL="select * from "+objType.GetType().Name+" where 1=1"; 
				//查询条件 精确查询
				this.sSQL="select * from TB_Dictionary where 1=1";
				// The reset drops filters left by an earlier call or set by a caller. Name fields
				// below match as substrings through like '%…%', and code fields by exact equality
				// after a cast to varchar.
				this.sSearch="";
				//查询条件 就近查询
				if(!string.IsNullOrEmpty(objType.sCodeName ))
				{
					//”就近查询”
					this.sSearch=this.sSearch + " and sCodeName like '%"+ SqlText(objType.sCodeName)+"%'";
				}
				if(!string.IsNullOrEmpty(objType.sCodeID ))
				{
					//“精确查询” 解决查询婴字搜索到櫻的问题
					this.sSearch=this.sSearch + " and cast(sCodeID as varchar)='"+ SqlText(objType.sCodeID)+"'";

				}
				if(!string.IsNullOrEmpty(objType.sUseOf ))
				{
					//“精确查询” 解决查询婴字搜索到櫻的问题
					this.sSearch=this.sSearch + " and cast(sUseOf as varchar)='"+ SqlText(objType.sUseOf)+"'";
				}
				if(!string.IsNullOrEmpty(objType.sUseOfName ))
				{
					//”就近查询”
					this.sSearch=this.sSearch + " and sUseOfName like '%"+ SqlText(objType.sUseOfName)+"%'";
				}
				if(!string.IsNullOrEmpty(objType.sIsSystem ))
				{
					//“精确查询” 解决查询婴字搜索到櫻的问题
					this.sSearch=this.sSearch + " and cast(sIsSystem as varchar)='"+ SqlText(objType.sIsSystem)+"'";
				}
				if(!string.IsNullOrEmpty(objType.dCreateDate))
				{
					// Both date bounds come from DBCreateSQLDatePara, which receives the column
					// clause, the value and the operator; dCreateDate gives the lower bound.
					this.sSearch=this.sSearch + this.res.DBCreateSQLDatePara(" and dCreateDate",objType.dCreateDate," >= ")  ;
				}
				if(!string.IsNullOrEmpty(objType.dUpdateDate))
				{
					// dUpdateDate is applied to the dCreateDate column as an upper bound, so the
					// two fields together select a creation-date range.
					this.sSearch=this.sSearch + this.res.DBCreateSQLDatePara(" and dCreateDate",objType.dUpdateDate," <= ")  ;
				}
				//排序
				SkySortInit(ref pPage);
				this.sSearch=this.sSearch+" ORDER BY "+pPage.sKeyID+" "+pPage.sOrder;

				this.sSQL=this.sSQL+this.sSearch;
				// The complete statement, sort included, is kept on pPage as well as passed to
				// PaginationPage.
				pPage.sSQL=this.sSQL;
				iR=this.res.PaginationPage(this.sSQL,ref pPage);
				return iR;
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TB_Dictionary GetEntityByEntity(TB_Dictionary entity)
		{

			return (TB_Dictionary) this.res.GetEntityByEntity(entity);

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TB_Dictionary GetEntityByEntitySQL(TB_Dictionary entity)
		{

			// Makes the same call as GetEntityByEntity; no custom SQL is built here.
			return (TB_Dictionary) this.res.GetEntityByEntity(entity);

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int AddByEntity(TB_Dictionary entity)
		{
			return this.res.AddByEntity(entity);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int UpdateByEntity(TB_Dictionary entity)
		{
			return this.res.UpdateByEntity(entity);
		}

		#endregion
		#region 特殊用途
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable GetDictionaryByUseOf(string UseOf)
		{
			DataTable dt=new DataTable();
			// Adds a constant isSelect column of 0 to every row and lists the highest iOrderID
			// first.
			this.sSQL="select *,0 isSelect from TB_Dictionary where sUseOf = '"+SqlText(UseOf)+"' order by iOrderID desc";
			this.res.ExecuteSQL(this.sSQL,ref dt);
			return dt;

		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetListGroup(TB_Dictionary objType,ref PaginationPage pPage)
		{
				int iR=0;
				//查询
				this.sSQL="select * from "+objType.GetType().Name+" where 1=1 "; 
				//查询条件 精确查询
				this.sSQL="SELECT sCodeID,(select sCodeName from TB_DictionaryGroup where sCodeID = t1.sUseOf) sCodeName,count(1) iCount FROM TB_Dictionary t1 where (1=1) and sUseOf<>''";
				this.sSearch="";
				//查询条件 就近查询
				if(!string.IsNullOrEmpty(objType.sUseOf ))
				{
					//”就近查询”
					this.sSearch=this.sSearch + " and sUseOf like '%"+ SqlText(objType.sUseOf)+"%'";
				}
				if(!string.IsNullOrEmpty(objType.sUseOfName ))
				{
					//”就近查询”
					this.sSearch=this.sSearch + " and sUseOfName like '%"+ SqlText(objType.sUseOfName)+"%'";
				}
				//排序
				SkySortInit(ref pPage);
				// group by follows the filters and precedes the sort, so the output has one row
				// per sUseOf value.
				this.sSearch=this.sSearch+" group by sUseOf ORDER BY "+pPage.sKeyID+" "+pPage.sOrder;

				this.sSQL=this.sSQL+this.sSearch;
				pPage.sSQL=this.sSQL;
				iR=this.res.PaginationPage(this.sSQL,ref pPage);
				return iR;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string SortGet(string sDType)
		{
			string sResult = "";

			this.sSQL = "Select * from TB_Dictionary where sUseOf='" + SqlText(sDType) + "' order by iOrderID ";

			DataTable dt = new DataTable();

			

			this.res.ExecuteSQL(this.sSQL, ref dt);


			string sall = "<option value='{0}'>{1}</option>";

			string sSelect = "";
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				// Only the name is HTML-encoded; the code goes into the value attribute exactly as
				// read.
				sSelect = string.Format(sall, dt.Rows[i]["sCodeID"].ToString(), System.Net.WebUtility.HtmlEncode(dt.Rows[i]["sCodeName"].ToString()));
				// Options are joined with a carriage return, one per entry in iOrderID order; no
				// matching rows gives an empty string.
				sResult = sResult + sSelect + (char)13;
			}
			return sResult;
		}

		private static string SqlText(string sValue)
		{
			// Doubles single quotes; null passes through unchanged.
			return sValue==null ? sValue : sValue.Replace("'","''");
		}

		#endregion
	
		#region 构造函数
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TB_DictionaryService()
        {
			this.res=new DbTools();
			this.sSQL="";
			this.sSearch="";
		}
		#endregion
	}
}
