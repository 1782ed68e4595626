/*
 * Queries TB_ExtStudentProfile records and a student's score rows, using the inherited res, sSQL
 * and sSearch members and local copies of the SqlText and SortText helpers. GetList filters on
 * non-empty profile fields and pages the result, while the lookup methods select by exact sProID
 * or sUserID. GetStudentCJByUserID reads score rows from View_ScoreResult and reshapes them,
 * through the table built by CreateUserTable, into rows that each hold two name-and-value pairs,
 * padded with blank rows.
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
	/// TB_ExtStudentProfileService 的摘要说明
	/// </summary>
	public class TB_ExtStudentProfileService : BaseService, IService<Us.Entity.Extend.TB_ExtStudentProfile>
	{
		#region 方法列表

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetList(Us.Entity.Extend.TB_ExtStudentProfile entity, ref Us.FrameWork.PaginationPage pPage)
		{
			int iReturn = 0;
			sSQL = "select * from " + typeof(Us.Entity.Extend.TB_ExtStudentProfile).Name + " ";
			sSQL += "where 1=1 ";
			sSearch = "";

			// Each non-empty field adds a substring LIKE condition, and all conditions are joined
			// with "and", so a row must satisfy every one of them.
			if (!string.IsNullOrEmpty(entity.sProID))
			{
				sSearch += "and sProID like '%" + SqlText(entity.sProID) + "%' ";
			}

			if (!string.IsNullOrEmpty(entity.sSkyDID))
			{
				sSearch += "and sSkyDID like '%" + SqlText(entity.sSkyDID) + "%' ";
			}

			if (!string.IsNullOrEmpty(entity.sSkyPID))
			{
				sSearch += "and sSkyPID like '%" + SqlText(entity.sSkyPID) + "%' ";
			}

			if (!string.IsNullOrEmpty(entity.sUserID))
			{
				sSearch += "and sUserID like '%" + SqlText(entity.sUserID) + "%' ";
			}

			if (!string.IsNullOrEmpty(entity.sUserName))
			{
				sSearch += "and sUserName like '%" + SqlText(entity.sUserName) + "%' ";
			}

			if (!string.IsNullOrEmpty(entity.sUserSex))
			{
				sSearch += "and sUserSex like '%" + SqlText(entity.sUserSex) + "%' ";
			}


			// SkySortInit must run before SortText reads the sort key and direction from pPage;
			// SortText throws if the key names no TB_ExtStudentProfile property.
			SkySortInit(ref pPage);
			sSearch += "order by " + SortText(typeof(Us.Entity.Extend.TB_ExtStudentProfile), pPage);
			sSQL += sSearch;
			pPage.sSQL = sSQL;


			iReturn = res.PaginationPage(sSQL, ref pPage);

			return iReturn;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Us.Entity.Extend.TB_ExtStudentProfile GetEntityByEntity(Us.Entity.Extend.TB_ExtStudentProfile entity)
		{

			return (Us.Entity.Extend.TB_ExtStudentProfile) res.GetEntityByEntity(entity);
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public Us.Entity.Extend.TB_ExtStudentProfile GetEntityByEntitySQL(Us.Entity.Extend.TB_ExtStudentProfile entity)
		{
			// Exact match on sProID; unlike GetEntityByEntity, this query text fixes which row is
			// selected.
			sSQL = "select * from " + typeof(Us.Entity.Extend.TB_ExtStudentProfile).Name + " where sProID = '" + SqlText(entity.sProID) + "'";

			return (Us.Entity.Extend.TB_ExtStudentProfile) res.GetEntityByEntity(entity, sSQL);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int AddByEntity(Us.Entity.Extend.TB_ExtStudentProfile entity)
		{
			return res.AddByEntity(entity);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int UpdateByEntity(Us.Entity.Extend.TB_ExtStudentProfile entity)
		{
			return res.UpdateByEntity(entity);
		}

		/// <summary>
		/// This overload reads the same TB_ExtStudentProfile table by exact sUserID but has res
		/// fill and return a SkyStudent; the cast throws InvalidCastException if res returns an
		/// object of another type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SkyStudent GetEntityByEntitySQL(SkyStudent entity)
		{
			sSQL = "select * from TB_ExtStudentProfile where sUserID = '" + SqlText(entity.sUserID) + "'";

			return (SkyStudent)res.GetEntityByEntity(entity, sSQL);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable GetStudentByID(string sUserID)
		{
			sSQL = "select * from TB_ExtStudentProfile where sUserID = '" + SqlText(sUserID) + "'";
			DataTable tableStudsent = new DataTable();
			res.ExecuteSQL(sSQL, ref tableStudsent);
			return tableStudsent;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable GetStudentCJByUserID(string sUserID)
		{
			// Selects score rows for student xh, keeping only rows where Ti_Mu is shorter than 5
			// characters, ordered by the alias sClassName; sZF is n_nian minus n_cj, with NULLs
			// replaced by '0'.
			sSQL = "select isnull(Ti_Mu,'----***----') AS sClassName,isnull(n_nian,'0')-isnull(n_cj,'0') as sZF from View_ScoreResult where xh='" + SqlText(sUserID) + "' and len(Ti_Mu) < 5  ORDER BY sClassName";
			DataTable originTable = new DataTable();
			res.ExecuteSQL(sSQL, ref originTable);

			DataTable newTable = this.CreateUserTable();

			//align origin data in table
			int i = 0;
			// Packs two source rows into one output row: row j fills sClassName and sZF, and row
			// j+1 fills sClassName1 and sZF1. With 5 source rows, j takes 0, 2 and 4, giving 3
			// output rows.
			for (int j = 0; j < originTable.Rows.Count; j += 2)
			{
				DataRow newRow = newTable.NewRow();
				i = j;
				newRow["sClassName"] = originTable.Rows[i]["sClassName"].ToString();
				newRow["sZF"] = originTable.Rows[i]["sZF"].ToString();
				// True only when row i+1 exists; otherwise the second pair is set to empty
				// strings, as for the third output row in the 5-row example.
				if (i < originTable.Rows.Count - 1)
				{
					newRow["sClassName1"] = originTable.Rows[i + 1]["sClassName"].ToString();
					newRow["sZF1"] = originTable.Rows[i + 1]["sZF"].ToString();
				}
				else
				{
					newRow["sClassName1"] = "";
					newRow["sZF1"] = "";
				}
				newTable.Rows.Add(newRow);
			}
			//align table rows
			if (originTable.Rows.Count < 15)
			{
				int fillCount = 15 - originTable.Rows.Count;
				for (int j = 0; j < fillCount; j++)
				{
					DataRow newRow = newTable.NewRow();
					newRow["sClassName"] = "";
					newRow["sZF"] = "";
					newRow["sClassName1"] = "";
					newRow["sZF1"] = "";

					newTable.Rows.Add(newRow);
				}
			}
			return newTable;

		}
		/// <summary>
		/// Builds the empty StudentScore table with four string columns that GetStudentCJByUserID
		/// fills; the column names must match the ones it writes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable CreateUserTable()
		{
			DataTable dataTable = new DataTable("StudentScore");
			dataTable.Columns.Add("sClassName", typeof(string));
			dataTable.Columns.Add("sZF", typeof(string));
			dataTable.Columns.Add("sClassName1", typeof(string));
			dataTable.Columns.Add("sZF1", typeof(string));
			return dataTable;
		}

		/// <summary>
		/// Doubles single quotes so the value stays inside its quoted literal; O'Neil becomes
		/// O''Neil, and null passes through as null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Accepts only a trimmed, case-insensitive match of a public property of type as the sort
		/// column and only empty, asc or desc as the direction, throwing ArgumentException
		/// otherwise.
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
