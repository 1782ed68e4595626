/*
 * Serves SkyCourseAttendanceDetail records through the inherited res object. It builds SQL text
 * from Strings.Get fragments and hands paging, single-row lookup, insert and update to res. The
 * SQL is kept in the sSQL and sSearch instance fields, which each call overwrites.
 */
using System;
using System.Runtime.CompilerServices;
using Us.Entity.Extend;
using Us.FrameWork;
using StringProtection;

namespace Us.BLL.Extend.extcourse
{
	public class SkyCourseAttendanceDetailService : BaseService, IService<SkyCourseAttendanceDetail>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetList(SkyCourseAttendanceDetail entity, ref PaginationPage pPage)
		{
			int result = 0;
			this.sSQL = Strings.Get(380) + entity.GetType().Name + Strings.Get(414);
			this.sSQL = Strings.Get(30352);
			// No entity field adds a condition here, so sSearch ends up holding only the ordering
			// clause built from pPage after SkySortInit.
			this.sSearch = "";
			this.SkySortInit(ref pPage);
			SkyCourseAttendanceDetailService skyCourseAttendanceDetailService = this;
			skyCourseAttendanceDetailService.sSearch = string.Concat(new string[]
			{
				skyCourseAttendanceDetailService.sSearch,
				Strings.Get(1874),
				pPage.sKeyID,
				Strings.Get(1898),
				pPage.sOrder
			});
			this.sSQL += this.sSearch;
			pPage.sSQL = this.sSQL;
			result = this.res.PaginationPage(this.sSQL, ref pPage);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SkyCourseAttendanceDetail GetEntityByEntity(SkyCourseAttendanceDetail entity)
		{
			return (SkyCourseAttendanceDetail)this.res.GetEntityByEntity(entity);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SkyCourseAttendanceDetail GetEntityByEntitySQL(SkyCourseAttendanceDetail entity)
		{
			// The fetched text is a format string with three slots, filled in order by the course,
			// user and attendance IDs, each with its quotes doubled.
			this.sSQL = Strings.Get(30540);
			this.sSQL = string.Format(this.sSQL, SqlValue(entity.sSkyDepartCourseID), SqlValue(entity.sUserID), SqlValue(entity.sAttID));
			return (SkyCourseAttendanceDetail)this.res.GetEntityByEntity(entity, this.sSQL);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int AddByEntity(SkyCourseAttendanceDetail entity)
		{
			return this.res.AddByEntity(entity);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int UpdateByEntity(SkyCourseAttendanceDetail entity)
		{
			return this.res.UpdateByEntity(entity);
		}

		/// <summary>
		/// Turns each ' into '' so the value fits inside a quoted SQL literal. A null value passes
		/// through as null.
		/// </summary>
		private static string SqlValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
