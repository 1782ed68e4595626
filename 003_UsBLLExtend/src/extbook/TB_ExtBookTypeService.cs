/*
 * Serves TB_ExtBookType records through the inherited res data object. It builds SQL text from
 * Strings.Get fragments plus caller values with their quotes doubled, then hands that text to res
 * for paging, single-row lookup, execution, insert or update. Two methods turn a query result into
 * one markup string and flag each row whose ID appears in a caller's delimited ID list.
 * AjaExtBookType rewrites the parent and order of a list of IDs. sSQL and sSearch are instance
 * fields that each call overwrites, so one instance should serve one call at a time.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Us.Entity.Extend;
using Us.FrameWork;
using StringProtection;

namespace Us.BLL.Extend.extbook
{
	public class TB_ExtBookTypeService : BaseService, IService<TB_ExtBookType>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetList(TB_ExtBookType entity, ref PaginationPage pPage)
		{
			int result = 0;
			this.sSQL = Strings.Get(380) + entity.GetType().Name + Strings.Get(414);
			this.sSQL = Strings.Get(27628);
			this.sSearch = "";
			// Each non-empty filter field adds one condition to sSearch. Null or empty fields add
			// nothing, so an all-empty entity adds no condition.
			if (!string.IsNullOrEmpty(entity.sTypeID))
			{
				this.sSearch = this.sSearch + Strings.Get(1738) + SqlValue(entity.sTypeID) + Strings.Get(1602);
			}
			if (!string.IsNullOrEmpty(entity.sTypeName))
			{
				this.sSearch = this.sSearch + Strings.Get(28020) + SqlValue(entity.sTypeName) + Strings.Get(1602);
			}
			if (!string.IsNullOrEmpty(entity.sParentID))
			{
				this.sSearch = this.sSearch + Strings.Get(28066) + SqlValue(entity.sParentID) + Strings.Get(1602);
			}
			if (!string.IsNullOrEmpty(entity.sIsExpand))
			{
				this.sSearch = this.sSearch + Strings.Get(28112) + SqlValue(entity.sIsExpand) + Strings.Get(1602);
			}
			// SkySortInit gets pPage by ref before the ordering clause is appended, and that
			// clause then reads pPage.sKeyID and pPage.sOrder.
			this.SkySortInit(ref pPage);
			TB_ExtBookTypeService tb_ExtBookTypeService = this;
			tb_ExtBookTypeService.sSearch = string.Concat(new string[]
			{
				tb_ExtBookTypeService.sSearch,
				Strings.Get(1874),
				pPage.sKeyID,
				Strings.Get(1898),
				pPage.sOrder
			});
			this.sSQL += this.sSearch;
			// The full SQL is stored on pPage as well as passed to res.PaginationPage, whose
			// return value becomes the method's result.
			pPage.sSQL = this.sSQL;
			result = this.res.PaginationPage(this.sSQL, ref pPage);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TB_ExtBookType GetEntityByEntity(TB_ExtBookType entity)
		{
			return (TB_ExtBookType)this.res.GetEntityByEntity(entity);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TB_ExtBookType GetEntityByEntitySQL(TB_ExtBookType entity)
		{
			// The lookup uses sTypeID alone, so no other field of entity shapes the query.
			this.sSQL = Strings.Get(28158) + SqlValue(entity.sTypeID) + Strings.Get(4560);
			return (TB_ExtBookType)this.res.GetEntityByEntity(entity, this.sSQL);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int AddByEntity(TB_ExtBookType entity)
		{
			return this.res.AddByEntity(entity);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int UpdateByEntity(TB_ExtBookType entity)
		{
			return this.res.UpdateByEntity(entity);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetBookShelfTree(int iType, string sIDList)
		{
			// Reads every row of one query and emits a header, a fragment chosen by type, and one
			// formatted entry per row, each followed by text2, then a closing fragment.
			string text = "";
			this.sSQL = Strings.Get(28248);
			DataTable dataTable = new DataTable();
			this.res.ExecuteSQL(this.sSQL, ref dataTable);
			string text2 = Strings.Get(28436);
			text = Strings.Get(28442) + text2;
			string str = Strings.Get(28474);
			// iType 2 swaps in a different fragment, and every other value keeps the default.
			if (iType == 2)
			{
				str = Strings.Get(28794);
			}
			text += str;
			string str2 = Strings.Get(29126);
			string arg = "";
			for (int i = 0; i < dataTable.Rows.Count; i++)
			{
				DataRow dataRow = dataTable.Rows[i];
				string str3 = "";
				string arg2 = "";
				string str4 = "";
				arg2 = Strings.Get(29286);
				str4 = this.res.UsToolsIsDBNull(dataRow[Strings.Get(29310)]);
				// Values longer than 8 characters are cut to 8, so a 12-character value keeps its
				// first 8.
				if (str4.Length > 8)
				{
					str4 = str4.Substring(0, 8);
				}
				// Only iType 1 and 2 build a link text in str3, each with its own prefix plus the
				// row's 29420 and 29310 columns. Any other iType leaves str3 empty.
				if (iType == 1)
				{
					arg2 = Strings.Get(29286);
					str3 = Strings.Get(29330) + this.res.UsToolsIsDBNull(dataRow[Strings.Get(29420)]) + Strings.Get(29436) + this.res.UsToolsIsDBNull(dataRow[Strings.Get(29310)]);
				}
				if (iType == 2)
				{
					arg2 = Strings.Get(29286);
					str3 = Strings.Get(29460) + this.res.UsToolsIsDBNull(dataRow[Strings.Get(29420)]) + Strings.Get(29436) + this.res.UsToolsIsDBNull(dataRow[Strings.Get(29310)]);
				}
				string arg3 = Strings.Get(29562);
				// Trimming sIDList and rewrapping it in the delimiter lets each ID be searched as
				// delimiter+ID+delimiter, so ID 1 is not found inside 12 or 21. Repeating this on
				// every row yields the same string.
				sIDList = sIDList.Trim(Strings.Get(29576).ToCharArray());
				sIDList = Strings.Get(29576) + sIDList + Strings.Get(29576);
				if (sIDList.IndexOf(Strings.Get(29576) + this.res.UsToolsIsDBNull(dataRow[Strings.Get(29420)]) + Strings.Get(29576)) >= 0)
				{
					arg3 = Strings.Get(29582);
				}
				// str2 takes seven values, {0} to {6}: the row ID, another column, the cut value,
				// a fixed fragment, arg2, str3 and the selection flag arg3.
				arg = string.Format(str2, new object[]
				{
					this.res.UsToolsIsDBNull(dataRow[Strings.Get(29420)]),
					this.res.UsToolsIsDBNull(dataRow[Strings.Get(29594)]),
					str4,
					Strings.Get(29582),
					arg2,
					str3,
					arg3
				});
				arg = Strings.Get(29614) + arg + Strings.Get(29620);
				if (dataTable.Rows.Count != i)
				{
					arg += Strings.Get(29576);
				}
				text = text + arg + text2;
			}
			text += Strings.Get(29626);
			return text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int DeleteById(string sID)
		{
			// Deletes by sID with its quotes doubled and returns 0 whatever ExecuteSQL does.
			this.sSQL = Strings.Get(29634) + SqlValue(sID) + Strings.Get(4560);
			this.res.ExecuteSQL(this.sSQL);
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string AjaExtBookType(string sPid, string sIDList)
		{
			string result = Strings.Get(29732);
			// Entries equal to Strings.Get(29732), which is also the returned value, are skipped
			// but still use up a position.
			string[] array = sIDList.Split(Strings.Get(29576).ToCharArray());
			string text = "";
			for (int i = 0; i < array.Length; i++)
			{
				if (!(array[i] == Strings.Get(29732)))
				{
					TB_ExtBookTypeService tb_ExtBookTypeService = this;
					// The order value is i + 1, the entry's position in the split list, so entries
					// x, skipped, y get order values 1 and 3.
					tb_ExtBookTypeService.sSQL = string.Concat(new string[]
					{
						Strings.Get(29738),
						SqlValue(sPid),
						Strings.Get(29814),
						(i + 1).ToString(),
						Strings.Get(29836),
						SqlValue(array[i]),
						Strings.Get(4560)
					});
					// Each statement is added to one batch joined by Strings.Get(29870), and the
					// batch runs once after the loop. When DbTools.DbType equals
					// Strings.Get(29732), each statement also runs at once.
					text = text + this.sSQL + Strings.Get(29870);
					if (DbTools.DbType == Strings.Get(29732))
					{
						this.res.ExecuteSQL(this.sSQL);
					}
				}
			}
			this.res.ExecuteSQL(text);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetBookType(string iType, string sIDList)
		{
			string text = "";
			// Only a trailing delimiter is added here, so a row is selected when its ID followed
			// by the delimiter occurs anywhere in the list.
			sIDList += Strings.Get(29576);
			this.sSQL = Strings.Get(29876);
			DataTable dataTable = new DataTable();
			this.res.ExecuteSQL(this.sSQL, ref dataTable);
			string text2 = Strings.Get(28436);
			text = Strings.Get(28442) + text2;
			text += Strings.Get(29968);
			string str = Strings.Get(30172);
			string arg = "";
			for (int i = 0; i < dataTable.Rows.Count; i++)
			{
				DataRow dataRow = dataTable.Rows[i];
				string str2 = "";
				string arg2 = "";
				string str3 = "";
				arg2 = Strings.Get(29286);
				str3 = this.res.UsToolsIsDBNull(dataRow[Strings.Get(29310)]);
				// Values are cut to 10 characters here rather than the 8 used in GetBookShelfTree.
				if (str3.Length > 10)
				{
					str3 = str3.Substring(0, 10);
				}
				string arg3 = Strings.Get(29562);
				if (sIDList.IndexOf(this.res.UsToolsIsDBNull(dataRow[Strings.Get(29420)]) + Strings.Get(29576)) >= 0)
				{
					arg3 = Strings.Get(29582);
				}
				// Eight values fill the format: the same seven as in GetBookShelfTree with str2
				// always empty, plus the row ID again at {7}.
				arg = string.Format(str, new object[]
				{
					this.res.UsToolsIsDBNull(dataRow[Strings.Get(29420)]),
					this.res.UsToolsIsDBNull(dataRow[Strings.Get(29594)]),
					str3,
					Strings.Get(29582),
					arg2,
					str2,
					arg3,
					this.res.UsToolsIsDBNull(dataRow[Strings.Get(29420)])
				});
				arg = Strings.Get(29614) + arg + Strings.Get(29620);
				if (dataTable.Rows.Count != i)
				{
					arg += Strings.Get(29576);
				}
				text = text + arg + text2;
			}
			text += Strings.Get(29626);
			return text;
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal. Null stays
		/// null.
		/// </summary>
		private static string SqlValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
