/*
 * Builds and runs SQL queries over the TB_ExtStudentDirection table, taking the table name from
 * the entity type, and hands execution, paging, inserts and updates to the inherited res object.
 * The two list methods build a "where" clause with one "and" condition for each non-empty entity
 * field. They then append an ORDER BY from the paging object, store the text in pPage.sSQL and
 * pass it to res.PaginationPage. String values go through SqlText before concatenation, and the
 * sort column and direction go through SortText, which accepts only entity property names and asc
 * or desc. The query text lives in the inherited sSQL and sSearch fields, so each call overwrites
 * what the previous call left there.
 */
namespace Us.BLL.Extend.extjob
{
	using System;
	using System.Data;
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
	/// TB_ExtStudentDirectionService 的摘要说明
	/// </summary>
	public class TB_ExtStudentDirectionService : BaseService, IService<Us.Entity.Extend.TB_ExtStudentDirection>
	{
		#region 方法列表

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetList(Us.Entity.Extend.TB_ExtStudentDirection entity, ref Us.FrameWork.PaginationPage pPage)
		{
			int iReturn = 0;
			sSQL = "select * from " + typeof(Us.Entity.Extend.TB_ExtStudentDirection).Name + " ";
			// The always-true 1=1 lets every optional filter start with "and", whether or not an
			// earlier filter was added.
			sSQL += "where 1=1 ";
			sSearch = "";

			// Text fields match as substrings: a sUserName of "li" becomes "and sUserName like
			// '%li%'", which matches any name containing li.
			if (!string.IsNullOrEmpty(entity.sDNumber))
			{
				sSearch += "and sDNumber like '%" + SqlText(entity.sDNumber) + "%' ";
			}

			if (!string.IsNullOrEmpty(entity.sUserName))
			{
				sSearch += "and sUserName like '%" + SqlText(entity.sUserName) + "%' ";
			}

			if (!string.IsNullOrEmpty(entity.sCName))
			{
				sSearch += "and sCName like '%" + SqlText(entity.sCName) + "%' ";
			}

			if (!string.IsNullOrEmpty(entity.sJName))
			{
				sSearch += "and sJName like '%" + SqlText(entity.sJName) + "%' ";
			}

			if (!string.IsNullOrEmpty(entity.sUserID))
			{
				sSearch += "and sUserID like '%" + SqlText(entity.sUserID) + "%' ";
			}

			if (!string.IsNullOrEmpty(entity.sSkyDID))
			{
				sSearch += "and sSkyDID like '%" + SqlText(entity.sSkyDID) + "%' ";
			}

			if (!string.IsNullOrEmpty(entity.sSkyPID))
			{
				sSearch += "and sSkyPID like '%" + SqlText(entity.sSkyPID) + "%' ";
			}

			if (!string.IsNullOrEmpty(entity.sSkyCID))
			{
				sSearch += "and sSkyCID like '%" + SqlText(entity.sSkyCID) + "%' ";
			}

			if (!string.IsNullOrEmpty(entity.sWSalary))
			{
				sSearch += "and sWSalary like '%" + SqlText(entity.sWSalary) + "%' ";
			}

			// iCID is an exact string comparison, not a LIKE, so "3" does not match "13".
			if (!string.IsNullOrEmpty(entity.iCID))
			{
				sSearch += "and iCID = '" + SqlText(entity.iCID) + "' ";
			}


			// SkySortInit takes pPage by ref and runs before SortText reads pPage.sKeyID and
			// pPage.sOrder, so any values it sets there are the ones checked and used.
			SkySortInit(ref pPage);
			sSearch += "order by " + SortText(typeof(Us.Entity.Extend.TB_ExtStudentDirection), pPage);
			sSQL += sSearch;
			// The finished query is also kept on the page object, so the caller can see the exact
			// text that was paged.
			pPage.sSQL = sSQL;


			// Returns whatever res.PaginationPage returns; pPage comes back by ref carrying the
			// changes that call makes.
			iReturn = res.PaginationPage(sSQL, ref pPage);

			return iReturn;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Us.Entity.Extend.TB_ExtStudentDirection GetEntityByEntity(Us.Entity.Extend.TB_ExtStudentDirection entity)
		{

			return (Us.Entity.Extend.TB_ExtStudentDirection) res.GetEntityByEntity(entity);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Us.Entity.Extend.TB_ExtStudentDirection GetEntityByEntitySQL(Us.Entity.Extend.TB_ExtStudentDirection entity)
		{
			// Looks up by exact sUserID and accepts a row whose sDirectionStatus equals the
			// literal here or is NULL; the NULL test is spelled out because an equality test alone
			// never matches NULL in SQL.
			sSQL = "select * from " + typeof(Us.Entity.Extend.TB_ExtStudentDirection).Name + " where sUserID = '" + SqlText(entity.sUserID) + "' and (sDirectionStatus = '已提交' or sDirectionStatus is null)";
			return (Us.Entity.Extend.TB_ExtStudentDirection) res.GetEntityByEntity(entity, sSQL);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Us.Entity.Extend.TB_ExtStudentDirection GetEntityByEntityDNumber(Us.Entity.Extend.TB_ExtStudentDirection entity)
		{
			// Uses the same status filter as GetEntityByEntitySQL, but keys on the exact sDNumber
			// instead of sUserID.
			sSQL = "select * from " + typeof(Us.Entity.Extend.TB_ExtStudentDirection).Name + " where sDNumber = '" + SqlText(entity.sDNumber) + "' and (sDirectionStatus = '已提交' or sDirectionStatus is null)";
			return (Us.Entity.Extend.TB_ExtStudentDirection) res.GetEntityByEntity(entity, sSQL);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int AddByEntity(Us.Entity.Extend.TB_ExtStudentDirection entity)
		{
			return res.AddByEntity(entity);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int UpdateByEntity(Us.Entity.Extend.TB_ExtStudentDirection entity)
		{
			return res.UpdateByEntity(entity);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable GetStudentByDNumber(string DNumber)
		{
			// Reads only the sChild_UFGL column of View_General_Information, for rows whose
			// sXuehao equals DNumber.
			sSQL = " select sChild_UFGL from View_General_Information where sXuehao='" + SqlText(DNumber) + "'";
			DataTable tableStudsent = new DataTable();
			res.ExecuteSQL(sSQL, ref tableStudsent);
			return tableStudsent;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetListSX(Us.Entity.Extend.TB_ExtStudentDirection entity, ref Us.FrameWork.PaginationPage pPage)
		{
			int iReturn = 0;
			sSQL = "select * from " + typeof(Us.Entity.Extend.TB_ExtStudentDirection).Name + " ";
			// The "<>" test also drops rows whose status is NULL, because a comparison with NULL
			// is never true. So a NULL-status row that GetEntityByEntitySQL can find never appears
			// in this list.
			sSQL += "where 1=1 and sDirectionStatus<>'未提交' ";
			sSearch = "";

			if (!string.IsNullOrEmpty(entity.sDNumber))
			{
				sSearch += "and sDNumber like '%" + SqlText(entity.sDNumber) + "%' ";
			}

			if (!string.IsNullOrEmpty(entity.sUserName))
			{
				sSearch += "and sUserName like '%" + SqlText(entity.sUserName) + "%' ";
			}

			if (!string.IsNullOrEmpty(entity.sCName))
			{
				sSearch += "and sCName like '%" + SqlText(entity.sCName) + "%' ";
			}

			if (!string.IsNullOrEmpty(entity.sJName))
			{
				sSearch += "and sJName like '%" + SqlText(entity.sJName) + "%' ";
			}

			if (!string.IsNullOrEmpty(entity.sUserID))
			{
				sSearch += "and sUserID like '%" + SqlText(entity.sUserID) + "%' ";
			}

			if (!string.IsNullOrEmpty(entity.sSkyDID))
			{
				sSearch += "and sSkyDID like '%" + SqlText(entity.sSkyDID) + "%' ";
			}

			if (!string.IsNullOrEmpty(entity.sSkyPID))
			{
				sSearch += "and sSkyPID like '%" + SqlText(entity.sSkyPID) + "%' ";
			}

			if (!string.IsNullOrEmpty(entity.sSkyCID))
			{
				sSearch += "and sSkyCID like '%" + SqlText(entity.sSkyCID) + "%' ";
			}

			if (!string.IsNullOrEmpty(entity.sWSalary))
			{
				sSearch += "and sWSalary like '%" + SqlText(entity.sWSalary) + "%' ";
			}
			// The status filter is a substring match and only narrows the rows already left by the
			// base condition.
			if (!string.IsNullOrEmpty(entity.sDirectionStatus))
			{
				sSearch += "and sDirectionStatus like '%" + SqlText(entity.sDirectionStatus) + "%' ";
			}
			if (!string.IsNullOrEmpty(entity.iCID))
			{
				sSearch += "and iCID = '" + SqlText(entity.iCID) + "' ";
			}


			SkySortInit(ref pPage);
			sSearch += "order by " + SortText(typeof(Us.Entity.Extend.TB_ExtStudentDirection), pPage);
			sSQL += sSearch;
			pPage.sSQL = sSQL;


			iReturn = res.PaginationPage(sSQL, ref pPage);

			return iReturn;
		}

		/// <summary>
		/// Doubles each single quote so the value stays inside one quoted SQL literal: O'Neil
		/// becomes O''Neil; null stays null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Turns the requested sort into "column direction" for ORDER BY. sKeyID is trimmed and
		/// matched, ignoring case, against the public property names of type, and the property's
		/// own spelling is returned; a null, empty or unknown key throws ArgumentException. sOrder
		/// must be empty, or asc or desc in any case. Example: sKeyID " sdnumber " with sOrder
		/// "DESC" gives "sDNumber DESC"; an empty sOrder gives "sDNumber ", leaving the database's
		/// default ascending order.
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
	}

}
