/*
 * Reads and writes TB_WXRedPack records through the inherited res object. GetList builds a
 * filtered, sorted query string and passes it, with the paging object, to res.PaginationPage. The
 * lookup, add and update methods pass the entity straight to res and return its result. GetList
 * appends to the inherited sSearch field without clearing it first, so whatever sSearch holds on
 * entry becomes part of the query.
 */
using System;
using Us.FrameWork;   //数据库操作工具
using System.Data;//数据访问
using Us.Entity.Extend;//实体
using System.Runtime.CompilerServices;

namespace Us.BLL.Extend.extpay  //命名空间
{
	//红包信息服务
	public class TB_WXRedPackService : BaseService, IService<TB_WXRedPack>
	{
		#region  获取列表方法 + int GetList(TB_WXRedPack entity, ref PaginationPage pPage)
		/// <summary>获取红包数据列表</summary>
		/// <param name="entity">实体类</param>
		/// <param name="pPage">分页类</param>
		/// <returns>条数</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]public int GetList(TB_WXRedPack entity, ref PaginationPage pPage)
		{
			int count = 0;
			sSQL = DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(380) + entity.GetType().Name + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(414);

			#region //2008 及更高
			// This fragment replaces the value set on the line above and becomes the base that the
			// filters and sort below are appended to.
			sSQL = DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(196176);
			#endregion


			#region //(返回字符串)
			// Each text filter is added only when its field is non-empty, so unset fields add
			// nothing. The value goes through EscapeSql and is placed between its opening fragment
			// and the shared closing fragment.
			if (!string.IsNullOrEmpty(entity.sUserID))
			{
				sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(8170) + EscapeSql(entity.sUserID) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
			}
			if (!string.IsNullOrEmpty(entity.sUserName))
			{
				sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(87486) + EscapeSql(entity.sUserName) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
			}
			if (!string.IsNullOrEmpty(entity.sRPState))
			{
				sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(196968) + EscapeSql(entity.sRPState) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
			}
			if (!string.IsNullOrEmpty(entity.sRPRuleID))
			{
				sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(197012) + EscapeSql(entity.sRPRuleID) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
			}
			if (!string.IsNullOrEmpty(entity.sRPType))
			{
				sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(197058) + EscapeSql(entity.sRPType) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
			}
			if (!string.IsNullOrEmpty(entity.sAgentID))
			{
				sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(197100) + EscapeSql(entity.sAgentID) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
			}
			if (!string.IsNullOrEmpty(entity.sRPTitle))
			{
				sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(197144) + EscapeSql(entity.sRPTitle) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
			}
			if (!string.IsNullOrEmpty(entity.sRPSeqNO))
			{
				sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(197188) + EscapeSql(entity.sRPSeqNO) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
			}
			if (!string.IsNullOrEmpty(entity.sSData))
			{
				sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(176952) + EscapeSql(entity.sSData) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1602);
			}
			#endregion
			#region// 按数据库类型筛选日期与编号
			// The clause forms for creation date and ID depend on whether DbTools.DbType matches
			// this fragment. Both branches escape the values the same way and use the same closing
			// fragment.
			if(DbTools.DbType == DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(29732))
			{
				if (!string.IsNullOrEmpty(entity.dCreateDate))
				{
					sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(178878) + EscapeSql(entity.dCreateDate) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(4560);
				}
				if (!string.IsNullOrEmpty(entity.iID))
				{
					sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(178960) + EscapeSql(entity.iID) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(4560);
				}
			} else {
				if (!string.IsNullOrEmpty(entity.dCreateDate))
				{
					sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(179042) + EscapeSql(entity.dCreateDate) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(4560);
				}
				if (!string.IsNullOrEmpty(entity.iID))
				{
					sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(179134) + EscapeSql(entity.iID) + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(4560);
				}
			}
			#endregion
			#region

			// SkySortInit has to run first because the next line reads pPage.sKeyID and
			// pPage.sOrder. Those two values are appended without EscapeSql.
			SkySortInit(ref pPage);
			sSearch += DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1874) + pPage.sKeyID + DIKKIusJ2GMj5xaAIM.Gs1G7UEQdhBh99SRNl.IKI8uJ2GM(1898) + pPage.sOrder;

			sSQL += sSearch;

			// The finished text is stored on pPage before res.PaginationPage runs it. That call
			// receives pPage by reference, and its count is returned unchanged.
			pPage.sSQL = sSQL;
			count = res.PaginationPage(sSQL,ref pPage);

			return count;
			#endregion
		}
		#endregion

		/// <summary>转义拼接到SQL中的文本值</summary>
		private static string EscapeSql(string value)
		{
			// Doubles every single quote so a value stays inside its quoted literal; for example,
			// O'Neil becomes O''Neil. GetList calls this only for non-empty strings, so Replace
			// never gets null from there.
			return value.Replace("'", "''");
		}

		#region  根据实体返回实体  + TB_WXRedPack GetEntityByEntity(TB_WXRedPack entity)
		/// <summary>根据实体返回实体</summary>
		/// <param name="entity">实体类</param>
		/// <returns>实体类</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]public TB_WXRedPack GetEntityByEntity(TB_WXRedPack entity)
		{
			// Delegates to res.GetEntityByEntity and casts the result to TB_WXRedPack. If res
			// returns an object of another type, the cast throws InvalidCastException.
			return ((TB_WXRedPack)res.GetEntityByEntity(entity));
		}
		#endregion
		#region  查询当前实体是否存在  +TB_WXRedPack  GetEntityByEntitySQL(TB_WXRedPack entity)
		/// <summary>查询当前实体是否存在</summary>
		/// <param name="entity">实体类</param>
		/// <returns>实体类</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]public TB_WXRedPack GetEntityByEntitySQL(TB_WXRedPack entity)
		{
			// Makes the same call and cast as GetEntityByEntity, so both methods return the same
			// result for the same entity.
			return (TB_WXRedPack)res.GetEntityByEntity(entity);
		}
		#endregion


		#region  添加方法 +int AddByEntity(TB_WXRedPack entity)
		/// <summary>添加方法</summary>
		/// <param name="entity">实体类</param>
		/// <returns>条数</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]public int AddByEntity(TB_WXRedPack entity)
		{
			// Returns the count that res.AddByEntity reports; the entity is not checked here.
			return res.AddByEntity(entity);
		}
		#endregion
		#region  修改方法 +int UpdateByEntity(TB_WXRedPack entity)
		/// <summary>修改方法</summary>
		/// <param name="entity">实体类</param>
		/// <returns>条数</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]public int UpdateByEntity(TB_WXRedPack entity)
		{
			// Returns the count from res.UpdateByEntity unchanged.
			return res.UpdateByEntity(entity);
		}
		#endregion
	}
}
