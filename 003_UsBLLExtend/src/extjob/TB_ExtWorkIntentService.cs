/*
 * Filters, pages, reads, inserts and updates TB_ExtWorkIntent rows through the inherited res
 * object. GetList joins one "and" condition for each non-empty entity field onto "where 1=1". It
 * uses LIKE for sUserID, sUserName and sEmploymentStatus and exact equality for iJID, iCID,
 * sCreateBy and sUpdateBy. It then orders by the sort that SortText validates and pages through
 * res.PaginationPage. The query text is kept in the inherited sSQL and sSearch fields and is also
 * stored on pPage.
 */
namespace Us.BLL.Extend.extjob
{
	using System;
	using System.Data.SqlClient;
	using System.Runtime.CompilerServices;
	using System.Security.Cryptography.X509Certificates;
	using System.Web;
	using System.Web.Configuration;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	using Us.FrameWork;
	using Us.Entity.Extend;


	/// <summary>
	/// TB_ExtWorkIntentService 的摘要说明
	/// </summary>
	public class TB_ExtWorkIntentService : BaseService, IService<Us.Entity.Extend.TB_ExtWorkIntent>
	{
		#region 方法列表

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetList(Us.Entity.Extend.TB_ExtWorkIntent entity, ref Us.FrameWork.PaginationPage pPage)
		{
			int iReturn = 0;
			sSQL = "select * from " + typeof(Us.Entity.Extend.TB_ExtWorkIntent).Name + " ";
			sSQL += "where 1=1 ";
			sSearch = "";

			if (!string.IsNullOrEmpty(entity.sUserID))
			{
				sSearch += "and sUserID like '%" + SqlText(entity.sUserID) + "%' ";
			}

			if (!string.IsNullOrEmpty(entity.sUserName))
			{
				sSearch += "and sUserName like '%" + SqlText(entity.sUserName) + "%' ";
			}

			// Equality rather than LIKE, so an iJID of "3" does not match "13".
			if (!string.IsNullOrEmpty(entity.iJID))
			{
				sSearch += "and iJID = '" + SqlText(entity.iJID) + "' ";
			}

			if (!string.IsNullOrEmpty(entity.iCID))
			{
				sSearch += "and iCID = '" + SqlText(entity.iCID) + "' ";
			}

			if (!string.IsNullOrEmpty(entity.sEmploymentStatus))
			{
				sSearch += "and sEmploymentStatus like '%" + SqlText(entity.sEmploymentStatus) + "%' ";
			}

			// sCreateBy and sUpdateBy must match exactly; a partial user name finds nothing.
			if (!string.IsNullOrEmpty(entity.sCreateBy))
			{
				sSearch += "and sCreateBy = '" + SqlText(entity.sCreateBy) + "' ";
			}

			if (!string.IsNullOrEmpty(entity.sUpdateBy))
			{
				sSearch += "and sUpdateBy = '" + SqlText(entity.sUpdateBy) + "' ";
			}


			// SkySortInit runs first so that SortText validates the sort key and direction as they
			// stand after it; an unknown key throws ArgumentException before any query runs.
			SkySortInit(ref pPage);
			sSearch += "order by " + SortText(typeof(Us.Entity.Extend.TB_ExtWorkIntent), pPage);
			sSQL += sSearch;
			pPage.sSQL = sSQL;


			iReturn = res.PaginationPage(sSQL, ref pPage);

			return iReturn;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Us.Entity.Extend.TB_ExtWorkIntent GetEntityByEntity(Us.Entity.Extend.TB_ExtWorkIntent entity)
		{

			return (Us.Entity.Extend.TB_ExtWorkIntent) res.GetEntityByEntity(entity);
		}
		/// <summary>
		/// Passes no query text, so it makes the same one-argument res.GetEntityByEntity call as
		/// GetEntityByEntity and returns the same result for the same entity.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Us.Entity.Extend.TB_ExtWorkIntent GetEntityByEntitySQL(Us.Entity.Extend.TB_ExtWorkIntent entity)
		{

			return (Us.Entity.Extend.TB_ExtWorkIntent)res.GetEntityByEntity(entity);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int AddByEntity(Us.Entity.Extend.TB_ExtWorkIntent entity)
		{
			return res.AddByEntity(entity);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int UpdateByEntity(Us.Entity.Extend.TB_ExtWorkIntent entity)
		{
			return res.UpdateByEntity(entity);
		}

		/// <summary>
		/// Doubles single quotes so a value such as O'Neil stays inside one quoted literal as
		/// O''Neil; null stays null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Maps a trimmed sKeyID, ignoring case, to the exact spelling of a TB_ExtWorkIntent
		/// property and allows only an empty, asc or desc sOrder; anything else throws
		/// ArgumentException.
		/// </summary>
		private static string SortText(Type type, Us.FrameWork.PaginationPage pPage)
		{
			string sKey = pPage.sKeyID == null ? "" : pPage.sKeyID.Trim();
			string sColumn = null;
			foreach (var property in type.GetProperties())
			{
				if (string.Equals(property.Name, sKey, StringComparison.OrdinalIgnoreCase))
				{
					sColumn = property.Name;
					break;
				}
			}
			if (sColumn == null)
			{
				throw new ArgumentException("sKeyID");
			}
			string sOrder = pPage.sOrder == null ? "" : pPage.sOrder.Trim();
			if (sOrder.Length > 0 && !sOrder.Equals("asc", StringComparison.OrdinalIgnoreCase) && !sOrder.Equals("desc", StringComparison.OrdinalIgnoreCase))
			{
				throw new ArgumentException("sOrder");
			}
			return sColumn + " " + sOrder;
		}


		#endregion

		#region 实例化

		/// <summary>
		/// Takes no arguments and does nothing beyond the base class constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TB_ExtWorkIntentService()
		{
		}

		#endregion


	}

}
