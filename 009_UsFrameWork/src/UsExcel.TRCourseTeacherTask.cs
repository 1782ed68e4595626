/*
 * Builds an .xls workbook with NPOI. Each row of uExcel.dt becomes its own sheet, listing the
 * courses from dtCourse whose c_id matches that row: teacher, role, hours, remark, score, head
 * teacher, plus one column per key in uExcel.sExcelTitleKey. Each sheet holds the same banner,
 * two-row header, data block and optional notes twice, stacked vertically. The second copy differs
 * only in its vertical side text, which comes from sZDefault[4] instead of sZDefault[3]. Paths are
 * resolved through HttpContext.Current.Server.MapPath, so the method must run inside an ASP.NET
 * request. The workbook is rewritten to disk after every sheet, and when bExcelToClient is set the
 * saved file is passed to UsExportExcelOut with the display name.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Web;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;

namespace Us.FrameWork
{
    public partial class UsExcel
    {

		/// <summary>
		/// 导出教研组教师授课情况Excel.
		/// </summary>
		/// <param name="uExcel">传入参数结构.</param>
		/// <param name="dtCourse">课程数据.</param>
		/// <param name="sZDefault">字段内容.</param>
		/// <returns>返回响应代码</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public int UsExcelDataTableTRCourseTeacherTask(ref UsExcelSet uExcel, DataTable dtCourse, string[] sZDefault)
		{
			// nRes is never changed below, so every path that does not throw returns 0. uExcel is
			// passed by ref, so the defaults filled into sSheet, sSavePath and sShowName, and the
			// per-sheet names, stay visible to the caller.
			int nRes = 0;
			DataTable dt = uExcel.dt;
			// nRow holds the index of the last row written. It starts at -1 so that the first
			// pre-increment creates row 0, and it is reset to -1 for each sheet.
			int nRow = -1;
            // A default sheet name is set only when none was given, but the loop below replaces it
            // with each generated sheet name.
            if (string.IsNullOrEmpty(uExcel.sSheet))
            {
                uExcel.sSheet = "教研组教师授课情况";
            }
			string sSavepath = uExcel.sSavePath;
            if (string.IsNullOrEmpty(uExcel.sSavePath))
            {
                // The relative default path is stored back into uExcel.sSavePath, so the caller
                // keeps the virtual path while sSavepath goes on to become the physical one.
                sSavepath = "tmp/" + DateTime.Now.ToString("yyyymmdd") + "_u.xls";
                uExcel.sSavePath = sSavepath;
            }
            // Everything after this, including the directory check and File.Create, works on the
            // physical path returned by MapPath.
            sSavepath = HttpContext.Current.Server.MapPath(sSavepath);
			if (string.IsNullOrEmpty(uExcel.sShowName))
			{
                uExcel.sShowName = "教研组教师授课情况_" + DateTime.Now.ToString("yyyymmdd") + "_u.xls";
			}
			// Creating the directory first keeps File.Create at the end of each sheet from failing
			// when the folder does not exist yet.
			string saveDir = Path.GetDirectoryName(sSavepath);
            if (!Directory.Exists(saveDir))
            {
                Directory.CreateDirectory(saveDir);
            }

            IWorkbook oWrk;
            ISheet oSheet;
            bool iswrk = false;
            // When this file exists under tmp, its workbook becomes the starting point. Its first
            // sheet is removed so that only generated sheets remain, and iswrk then skips the page
            // setup applied below.
            string stuf = HttpContext.Current.Server.MapPath("tmp/huanghun.xls");
            if (File.Exists(stuf))
            {
                // The stream is closed as soon as HSSFWorkbook has read it, because the workbook
                // is then held in memory and the template is only read.
                FileStream fs = new FileStream(stuf, FileMode.Open, FileAccess.ReadWrite);
                oWrk = new HSSFWorkbook(fs);
                fs.Close();
                oWrk.RemoveSheetAt(0);
                iswrk = true;
            }
            else
            {
                oWrk = new HSSFWorkbook();
            }

			// One sheet is built per row of uExcel.dt, where c_id selects the courses and c_name
			// names the sheet. With no rows, no sheet is created and the save inside the loop
			// never runs.
			for (int i = 0; i < uExcel.dt.Rows.Count; i++)
			{
				DataRow dv = uExcel.dt.Rows[i];
				string stclassid = dv["c_id"].ToString();
				string stclassname = dv["c_name"].ToString();
				// Prefixing the 1-based index keeps sheet names distinct even when two rows share
				// a c_name; two rows named "初一" become "1.初一" and "2.初一".
				uExcel.sSheet = (i + 1) + "." + stclassname;
				oSheet = oWrk.CreateSheet(uExcel.sSheet);
				nRow = -1;

				// Styles and fonts are created anew for every sheet in the same workbook. stcv
				// (centred, thin borders, wrapped, 10 pt) is the style used for all header and
				// data cells.
				ICellStyle stc = oWrk.CreateCellStyle();
				stc.Alignment = HorizontalAlignment.Center;
				stc.VerticalAlignment = VerticalAlignment.Distributed;
				stc.BorderBottom = BorderStyle.Thin;
				stc.BorderLeft = BorderStyle.Thin;
				stc.BorderRight = BorderStyle.Thin;
				stc.BorderTop = BorderStyle.Thin;
				stc.WrapText = true;
				IFont fonec = oWrk.CreateFont();
				fonec.FontHeightInPoints = 10;
				fonec.FontName = "宋体";
				stc.SetFont(fonec);

				ICellStyle stcv = oWrk.CreateCellStyle();
				stcv.Alignment = HorizontalAlignment.Center;
				stcv.VerticalAlignment = VerticalAlignment.Center;
				stcv.BorderBottom = BorderStyle.Thin;
				stcv.BorderLeft = BorderStyle.Thin;
				stcv.BorderRight = BorderStyle.Thin;
				stcv.BorderTop = BorderStyle.Thin;
				stcv.WrapText = true;
				IFont fonev = oWrk.CreateFont();
				fonev.FontHeightInPoints = 10;
				fonev.FontName = "宋体";
				stcv.SetFont(fonev);

				ICellStyle stcbg = oWrk.CreateCellStyle();
				ICellStyle stcbv = oWrk.CreateCellStyle();
				stcbv.Alignment = HorizontalAlignment.Left;
				stcbv.VerticalAlignment = VerticalAlignment.Center;
				stcbv.WrapText = true;
				stcbv.SetFont(fonev);
				ICellStyle stcbb = oWrk.CreateCellStyle();
				stcbb.Alignment = HorizontalAlignment.Center;
				stcbb.VerticalAlignment = VerticalAlignment.Center;
				stcbb.BorderBottom = BorderStyle.Thin;
				stcbb.BorderLeft = BorderStyle.Thin;
				stcbb.BorderRight = BorderStyle.Thin;
				stcbb.BorderTop = BorderStyle.Thin;
				stcbb.WrapText = true;
				IFont fonebb = oWrk.CreateFont();
				fonebb.FontHeightInPoints = 10;
				fonebb.Color = HSSFColor.Red.Index;
				fonebb.FontName = "宋体";
				stcbb.SetFont(fonebb);
				Color cCo = System.Drawing.Color.FromArgb(242, 242, 242);
				ICellStyle stchh = oWrk.CreateCellStyle();
				stchh.Alignment = HorizontalAlignment.Center;
				stchh.VerticalAlignment = VerticalAlignment.Distributed;
				stchh.BorderBottom = BorderStyle.Thin;
				stchh.BorderLeft = BorderStyle.Thin;
				stchh.BorderRight = BorderStyle.Thin;
				stchh.BorderTop = BorderStyle.Thin;
				stchh.WrapText = true;
				IFont fonehh = oWrk.CreateFont();
				fonehh.FontHeightInPoints = 10;
				fonehh.Color = HSSFColor.Black.Index;
				fonehh.FontName = "宋体";
				fonehh.Boldweight = 700;
				stchh.SetFont(fonehh);

				ICellStyle stcth = oWrk.CreateCellStyle();
				stcth.Alignment = HorizontalAlignment.Center;
				stcth.VerticalAlignment = VerticalAlignment.Distributed;
				stcth.BorderBottom = BorderStyle.None;
				stcth.BorderLeft = BorderStyle.None;
				stcth.BorderRight = BorderStyle.None;
				stcth.BorderTop = BorderStyle.None;
				stcth.WrapText = true;
				IFont fonet = oWrk.CreateFont();
				fonet.FontHeightInPoints = 20;
				fonet.FontName = "宋体";
				stcth.SetFont(fonet);

				ICellStyle stctj = oWrk.CreateCellStyle();
				stctj.Alignment = HorizontalAlignment.Left;
				stctj.VerticalAlignment = VerticalAlignment.Center;
				stctj.BorderBottom = BorderStyle.None;
				stctj.BorderLeft = BorderStyle.None;
				stctj.BorderRight = BorderStyle.None;
				stctj.BorderTop = BorderStyle.None;
				stctj.WrapText = true;
				IFont fonetj = oWrk.CreateFont();
				fonetj.FontHeightInPoints = 10;
				fonetj.FontName = "宋体";
				stctj.SetFont(fonetj);

				ICellStyle stcqm = oWrk.CreateCellStyle();
				stcqm.Alignment = HorizontalAlignment.Left;
				stcqm.VerticalAlignment = VerticalAlignment.Center;
				stcqm.BorderBottom = BorderStyle.None;
				stcqm.BorderLeft = BorderStyle.None;
				stcqm.BorderRight = BorderStyle.None;
				stcqm.BorderTop = BorderStyle.None;
				stcqm.WrapText = true;
				IFont fonetqm = oWrk.CreateFont();
				fonetqm.FontHeightInPoints = 12;
				fonetqm.FontName = "宋体";
				stcqm.SetFont(fonetqm);

				ICellStyle stcsj = oWrk.CreateCellStyle();
				stcsj.Alignment = HorizontalAlignment.Center;
				stcsj.VerticalAlignment = VerticalAlignment.Center;
				stcsj.BorderBottom = BorderStyle.None;
				stcsj.BorderLeft = BorderStyle.None;
				stcsj.BorderRight = BorderStyle.None;
				stcsj.BorderTop = BorderStyle.None;
				stcsj.WrapText = true;
				IFont fonetsj = oWrk.CreateFont();
				fonetsj.FontHeightInPoints = 10;
				fonetsj.FontName = "宋体";
				stcsj.SetFont(fonetsj);

				ICellStyle stcjz = oWrk.CreateCellStyle();
				stcjz.Alignment = HorizontalAlignment.Center;
				stcjz.VerticalAlignment = VerticalAlignment.Center;
				stcjz.BorderBottom = BorderStyle.None;
				stcjz.BorderLeft = BorderStyle.None;
				stcjz.BorderRight = BorderStyle.None;
				stcjz.BorderTop = BorderStyle.None;
				stcjz.WrapText = true;
				// Rotation -90 turns the text a quarter turn so it runs down the narrow merged
				// side column that this style is used for.
				stcjz.Rotation = -90;
				IFont fonetjz = oWrk.CreateFont();
				fonetjz.FontHeightInPoints = 10;
				fonetjz.FontName = "宋体";
				stcjz.SetFont(fonetjz);

				// Margins, orientation, paper and header text are set only when no template
				// workbook was loaded.
				if (!iswrk)
				{
					//页边距
					oSheet.SetMargin(MarginType.LeftMargin, 0.08);
					oSheet.SetMargin(MarginType.RightMargin, 0.08);
					oSheet.SetMargin(MarginType.TopMargin, 0.6);
					oSheet.SetMargin(MarginType.BottomMargin, 0.6);
					oSheet.SetMargin(MarginType.HeaderMargin, 1.14);
					oSheet.PrintSetup.Copies = 1;
					//打印方向
					oSheet.PrintSetup.Landscape = uExcel.Landscape;
					//纸张大小
					oSheet.PrintSetup.PaperSize = 9;
					// With FitToPage false, printing uses the 100 percent scale rather than the
					// fit values below. The right header uses Excel's &P and &N codes for the
					// current page and the page count.
					oSheet.FitToPage = false;
					//页宽
					oSheet.PrintSetup.FitHeight = 1;
					oSheet.PrintSetup.FitWidth = 1;
					oSheet.PrintSetup.Scale = 100;
					//页眉页脚
					((HSSFHeader)oSheet.Header).Right = "第&P 页 / 共&N 页";
				}

				// sZDefault[1] is overwritten for every sheet with that row's c_name plus a fixed
				// suffix. It is therefore never empty here, so the banner row gated on it is
				// always emitted, and the caller's array is changed in place.
				sZDefault[1] = stclassname + "上课纪律评语";
				// String.Split returns at least one element, so there is always at least one score
				// column. Each key serves both as the lower header caption and as the column name
				// read from every course row.
				string[] sttitlekey = (uExcel.sExcelTitleKey).Split(",".ToCharArray());
				string[] stvaluekey = (uExcel.sExcelValueKey).Split(",".ToCharArray());
				// Columns 0 to 7 are fixed, score columns start at 8, and nColumnCounttotal is the
				// narrow side column after them. For example, sExcelTitleKey "语文,数学" gives score
				// columns 8 and 9, side column 10, and banners merged over columns 0 to 10.
				int nColumnCount = 8;//7列是默认，8为默认加入评语
                int nColumnCounttotal = nColumnCount + sttitlekey.Length;
                // Up to three banner rows can appear: the title, a row gated on sZDefault[0] that
                // shows sZDefault[1], and a row gated on sZDefault[1] that shows sZDefault[2].
                // Each one is merged across every column, including the side column.
                if (!string.IsNullOrEmpty(uExcel.sTitle))
				{
					//标题
					nRow++;
					oSheet.CreateRow(nRow);
					// Row heights are in twips (1/20 point), so 700 is 35 pt.
					oSheet.GetRow(nRow).Height = 700;
					oSheet.GetRow(nRow).CreateCell(0).SetCellValue(uExcel.sTitle);
					oSheet.GetRow(nRow).GetCell(0).CellStyle = stcth;
					UsExcelSetCellMerge(oSheet, nRow, nRow, 0, nColumnCounttotal);
				}
				if (!string.IsNullOrEmpty(sZDefault[0]))
				{
					nRow++;
					oSheet.CreateRow(nRow);
					oSheet.GetRow(nRow).Height = 600;
					oSheet.GetRow(nRow).CreateCell(0).SetCellValue(sZDefault[1]);
					oSheet.GetRow(nRow).GetCell(0).CellStyle = stcqm;
					UsExcelSetCellMerge(oSheet, nRow, nRow, 0, nColumnCounttotal);
				}
				if (!string.IsNullOrEmpty(sZDefault[1]))
				{
					nRow++;
					oSheet.CreateRow(nRow);
					oSheet.GetRow(nRow).Height = 600;
					oSheet.GetRow(nRow).CreateCell(0).SetCellValue(sZDefault[2]);
					oSheet.GetRow(nRow).GetCell(0).CellStyle = stcqm;
					UsExcelSetCellMerge(oSheet, nRow, nRow, 0, nColumnCounttotal);
				}
				//表头
				nRow++;
				// The header takes two rows. Fixed columns 0 to 7 are each merged vertically
				// across both rows, while score columns share one caption on the upper row and
				// show their own key on the lower row.
				oSheet.CreateRow(nRow);
				oSheet.CreateRow(nRow + 1);
				oSheet.GetRow(nRow).Height = 400;
				oSheet.GetRow(nRow + 1).Height = 400;
				int cell = 0;
				//设置标题
				cell = 0;
				oSheet.GetRow(nRow).CreateCell(cell).SetCellValue("编号");
				oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
				oSheet.GetRow(nRow + 1).CreateCell(cell).SetCellValue("");
				oSheet.GetRow(nRow + 1).GetCell(cell).CellStyle = stcv;
				UsExcelSetCellMerge(oSheet, nRow, nRow + 1, cell, cell);
				cell = 1;
				oSheet.GetRow(nRow).CreateCell(cell).SetCellValue("课程名称");
				oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
				oSheet.GetRow(nRow + 1).CreateCell(cell).SetCellValue("");
				oSheet.GetRow(nRow + 1).GetCell(cell).CellStyle = stcv;
				UsExcelSetCellMerge(oSheet, nRow, nRow + 1, cell, cell);
				cell = 2;
				oSheet.GetRow(nRow).CreateCell(cell).SetCellValue("授课教师");
				oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
				oSheet.GetRow(nRow + 1).CreateCell(cell).SetCellValue("");
				oSheet.GetRow(nRow + 1).GetCell(cell).CellStyle = stcv;
				UsExcelSetCellMerge(oSheet, nRow, nRow + 1, cell, cell);
				cell = 3;
				oSheet.GetRow(nRow).CreateCell(cell).SetCellValue("角色");
				oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
				oSheet.GetRow(nRow + 1).CreateCell(cell).SetCellValue("");
				oSheet.GetRow(nRow + 1).GetCell(cell).CellStyle = stcv;
				UsExcelSetCellMerge(oSheet, nRow, nRow + 1, cell, cell);
				cell = 4;
				oSheet.GetRow(nRow).CreateCell(cell).SetCellValue("课时");
				oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
				oSheet.GetRow(nRow + 1).CreateCell(cell).SetCellValue("");
				oSheet.GetRow(nRow + 1).GetCell(cell).CellStyle = stcv;
				UsExcelSetCellMerge(oSheet, nRow, nRow + 1, cell, cell);
				cell = 5;
				oSheet.GetRow(nRow).CreateCell(cell).SetCellValue("备注");
				oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
				oSheet.GetRow(nRow + 1).CreateCell(cell).SetCellValue("");
				oSheet.GetRow(nRow + 1).GetCell(cell).CellStyle = stcv;
				UsExcelSetCellMerge(oSheet, nRow, nRow + 1, cell, cell);
				cell = 6;
				oSheet.GetRow(nRow).CreateCell(cell).SetCellValue("评语");
				oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
				oSheet.GetRow(nRow + 1).CreateCell(cell).SetCellValue("");
				oSheet.GetRow(nRow + 1).GetCell(cell).CellStyle = stcv;
				UsExcelSetCellMerge(oSheet, nRow, nRow + 1, cell, cell);
				cell = 7;
				oSheet.GetRow(nRow).CreateCell(cell).SetCellValue("任课老师");
				oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
				oSheet.GetRow(nRow + 1).CreateCell(cell).SetCellValue("");
				oSheet.GetRow(nRow + 1).GetCell(cell).CellStyle = stcv;
				UsExcelSetCellMerge(oSheet, nRow, nRow + 1, cell, cell);
				//设置列宽
				for (int j = 0; j <= 7; j++)
				{
					// All eight fixed columns first get 1720 units (1/256 of a character width
					// each). Columns 0 to 5 are then overridden, so only columns 6 and 7 keep this
					// width.
					oSheet.SetColumnWidth(j, 1800 - 80);
				}
				oSheet.SetColumnWidth(0, 1200 + 8);
				oSheet.SetColumnWidth(1, 4000 + 8 * 3);
				oSheet.SetColumnWidth(2, 3256);
				oSheet.SetColumnWidth(3, 2744);
				oSheet.SetColumnWidth(4, 2232);
				oSheet.SetColumnWidth(5, 3256);
				// The side column gets the same narrow width as column 0.
				oSheet.SetColumnWidth(nColumnCounttotal, 1200 + 8);
				for (int j = 0; j < sttitlekey.Length; j++)
				{
					cell = nColumnCount + j;
					oSheet.SetColumnWidth(cell, 3256);
					oSheet.GetRow(nRow).CreateCell(cell).SetCellValue("期末成绩及排名");
					oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
					oSheet.GetRow(nRow + 1).CreateCell(cell).SetCellValue(sttitlekey[j]);
					oSheet.GetRow(nRow + 1).GetCell(cell).CellStyle = stcv;
				}
				// After the loop, cell holds the last score column, so this merges the shared
				// caption across all score columns. With a single key it is a one-cell merge.
				UsExcelSetCellMerge(oSheet, nRow, nRow, nColumnCount, cell);
				// This steps past the lower header row, so the next pre-increment lands on the
				// first data row.
				nRow++;
				//数据
				DataRow[] dvcource = dtCourse.Select("c_id=" + stclassid, "t_order,Uk98PYeKTjXkoGRQA6aH8YrB0c6Dx asc");
				for (int j = 0; j < dvcource.Length; j++)
				{
					var yDataRow = dvcource[j];
					nRow++;
					oSheet.CreateRow(nRow);
					oSheet.GetRow(nRow).Height = 800;
					cell = 0;
					// Column 0 numbers the rows from 1 in the sorted order, independent of any
					// stored value.
					oSheet.GetRow(nRow).CreateCell(cell).SetCellValue((j + 1).ToString());
					oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
					cell = 1;
					// DBNull fields become empty cells here, because DBNull.ToString returns an
					// empty string.
					oSheet.GetRow(nRow).CreateCell(cell).SetCellValue(yDataRow["c_name"].ToString());
					oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
					cell = 2;
					oSheet.GetRow(nRow).CreateCell(cell).SetCellValue(yDataRow["teachername"].ToString());
					oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
					cell = 3;
					oSheet.GetRow(nRow).CreateCell(cell).SetCellValue(yDataRow["role"].ToString());
					oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
					cell = 4;
					oSheet.GetRow(nRow).CreateCell(cell).SetCellValue(yDataRow["num"].ToString());
					oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
					cell = 5;
					oSheet.GetRow(nRow).CreateCell(cell).SetCellValue(yDataRow["remark"].ToString());
					oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
					cell = 6;
					oSheet.GetRow(nRow).CreateCell(cell).SetCellValue(yDataRow["score"].ToString());
					oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
					cell = 7;
					oSheet.GetRow(nRow).CreateCell(cell).SetCellValue(yDataRow["headmaster_nickname"].ToString());
					oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
					for (int k = 0; k < sttitlekey.Length; k++)
					{
						cell = nColumnCount + k;
						// Each title key must name a column of dtCourse, since it is used directly
						// as the DataRow indexer.
						oSheet.GetRow(nRow).CreateCell(cell).SetCellValue(yDataRow[sttitlekey[k]].ToString());
						oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
					}
				}
				// Every copy of the table shows at least six data rows. With two matching courses,
				// four blank bordered rows follow and nRowCountdvcource is set to 6, so the side
				// merge spans all six. With more than six courses it stays at the course count.
				int nRowCount = 6;
				int nRowCountdvcource = dvcource.Length;
				if (nRowCountdvcource < nRowCount)
				{
					nRowCountdvcource = nRowCount - nRowCountdvcource;
					for (int j = 0; j < nRowCountdvcource; j++)
					{
						nRow++;
						oSheet.CreateRow(nRow);
						oSheet.GetRow(nRow).Height = 800;
						// Filler cells cover column 0 up to, but not including, the side column,
						// which is covered by the merged side cell instead.
						for (int k = 0; k < nColumnCounttotal; k++)
						{
							cell = k;
							oSheet.GetRow(nRow).CreateCell(cell).SetCellValue("");
							oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
						}
					}
					nRowCountdvcource = nRowCount;
				}
				// With a title and a non-empty sZDefault[0], rows 0 to 2 are banners, rows 3 and 4
				// the header, and row 5 the first data row. The side text from sZDefault[3]
				// therefore starts beside the first data row and merges down over
				// nRowCountdvcource rows.
				oSheet.GetRow(5).CreateCell(nColumnCounttotal).SetCellValue(sZDefault[3]);
				oSheet.GetRow(5).GetCell(nColumnCounttotal).CellStyle = stcjz;
				UsExcelSetCellMerge(oSheet, 5, 5 + nRowCountdvcource - 1, nColumnCounttotal, nColumnCounttotal);
				string stmemo = "";
				stmemo = sZDefault[0];
				// The notes block appears only when sZDefault[0] is non-empty. First comes a 60 pt
				// row with sZDefault[5] merged over the two columns just left of the side column.
				// Then comes a 注意事项 row whose memo is merged from column 1 up to the column before
				// the side column.
				if (!string.IsNullOrEmpty(stmemo))
				{
					nRow++;
					oSheet.CreateRow(nRow);
					oSheet.GetRow(nRow).Height = 1200;
					oSheet.GetRow(nRow).CreateCell(nColumnCounttotal - 2).SetCellValue(sZDefault[5]);
					oSheet.GetRow(nRow).GetCell(nColumnCounttotal - 2).CellStyle = stcsj;
                    // The empty right-hand cell is created and styled before merging, so both
                    // cells of the merged region carry stcsj.
                    oSheet.GetRow(nRow).CreateCell(nColumnCounttotal - 1).SetCellValue("");
                    oSheet.GetRow(nRow).GetCell(nColumnCounttotal - 1).CellStyle = stcsj;
                    UsExcelSetCellMerge(oSheet, nRow, nRow, nColumnCounttotal - 2, nColumnCounttotal - 1);
					nRow++;
					oSheet.CreateRow(nRow);
					oSheet.GetRow(nRow).Height = 1600;
					oSheet.GetRow(nRow).CreateCell(0).SetCellValue("注意事项");
					oSheet.GetRow(nRow).GetCell(0).CellStyle = stcsj;
                    oSheet.GetRow(nRow).CreateCell(1).SetCellValue(stmemo);
                    oSheet.GetRow(nRow).GetCell(1).CellStyle = stctj;
                    UsExcelSetCellMerge(oSheet, nRow, nRow, 1, nColumnCounttotal - 1);
				}
				//底部
				int nRowadd = nRow;
				// nRowadd marks the last row of the first copy. The second copy starts on the next
				// row and repeats the same banners, header, data and notes under the same
				// conditions.
				if (!string.IsNullOrEmpty(uExcel.sTitle))
				{
					//标题
					nRow++;
					oSheet.CreateRow(nRow);
					oSheet.GetRow(nRow).Height = 700;
					oSheet.GetRow(nRow).CreateCell(0).SetCellValue(uExcel.sTitle);
					oSheet.GetRow(nRow).GetCell(0).CellStyle = stcth;
                    UsExcelSetCellMerge(oSheet, nRow, nRow, 0, nColumnCounttotal);
				}
				if (!string.IsNullOrEmpty(sZDefault[0]))
				{
					nRow++;
					oSheet.CreateRow(nRow);
					oSheet.GetRow(nRow).Height = 600;
					oSheet.GetRow(nRow).CreateCell(0).SetCellValue(sZDefault[1]);
					oSheet.GetRow(nRow).GetCell(0).CellStyle = stcqm;
                    UsExcelSetCellMerge(oSheet, nRow, nRow, 0, nColumnCounttotal);
				}
				if (!string.IsNullOrEmpty(sZDefault[1]))
				{
					nRow++;
					oSheet.CreateRow(nRow);
					oSheet.GetRow(nRow).Height = 600;
					oSheet.GetRow(nRow).CreateCell(0).SetCellValue(sZDefault[2]);
					oSheet.GetRow(nRow).GetCell(0).CellStyle = stcqm;
                    UsExcelSetCellMerge(oSheet, nRow, nRow, 0, nColumnCounttotal);
				}
				//表头
				nRow++;
				oSheet.CreateRow(nRow);
				oSheet.CreateRow(nRow + 1);
				oSheet.GetRow(nRow).Height = 400;
                oSheet.GetRow(nRow + 1).Height = 400;
                //设置标题
                cell = 0;
				oSheet.GetRow(nRow).CreateCell(cell).SetCellValue("编号");
				oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
				oSheet.GetRow(nRow + 1).CreateCell(cell).SetCellValue("");
				oSheet.GetRow(nRow + 1).GetCell(cell).CellStyle = stcv;
                UsExcelSetCellMerge(oSheet, nRow, nRow + 1, cell, cell);
                cell = 1;
				oSheet.GetRow(nRow).CreateCell(cell).SetCellValue("课程名称");
				oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
				oSheet.GetRow(nRow + 1).CreateCell(cell).SetCellValue("");
				oSheet.GetRow(nRow + 1).GetCell(cell).CellStyle = stcv;
                UsExcelSetCellMerge(oSheet, nRow, nRow + 1, cell, cell);
                cell = 2;
				oSheet.GetRow(nRow).CreateCell(cell).SetCellValue("授课教师");
				oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
				oSheet.GetRow(nRow + 1).CreateCell(cell).SetCellValue("");
				oSheet.GetRow(nRow + 1).GetCell(cell).CellStyle = stcv;
                UsExcelSetCellMerge(oSheet, nRow, nRow + 1, cell, cell);
                cell = 3;
				oSheet.GetRow(nRow).CreateCell(cell).SetCellValue("角色");
				oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
				oSheet.GetRow(nRow + 1).CreateCell(cell).SetCellValue("");
				oSheet.GetRow(nRow + 1).GetCell(cell).CellStyle = stcv;
                UsExcelSetCellMerge(oSheet, nRow, nRow + 1, cell, cell);
                cell = 4;
				oSheet.GetRow(nRow).CreateCell(cell).SetCellValue("课时");
				oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
				oSheet.GetRow(nRow + 1).CreateCell(cell).SetCellValue("");
				oSheet.GetRow(nRow + 1).GetCell(cell).CellStyle = stcv;
                UsExcelSetCellMerge(oSheet, nRow, nRow + 1, cell, cell);
                cell = 5;
				oSheet.GetRow(nRow).CreateCell(cell).SetCellValue("备注");
				oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
				oSheet.GetRow(nRow + 1).CreateCell(cell).SetCellValue("");
				oSheet.GetRow(nRow + 1).GetCell(cell).CellStyle = stcv;
                UsExcelSetCellMerge(oSheet, nRow, nRow + 1, cell, cell);
                cell = 6;
				oSheet.GetRow(nRow).CreateCell(cell).SetCellValue("评语");
				oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
				oSheet.GetRow(nRow + 1).CreateCell(cell).SetCellValue("");
				oSheet.GetRow(nRow + 1).GetCell(cell).CellStyle = stcv;
                UsExcelSetCellMerge(oSheet, nRow, nRow + 1, cell, cell);
                cell = 7;
				oSheet.GetRow(nRow).CreateCell(cell).SetCellValue("任课老师");
				oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
				oSheet.GetRow(nRow + 1).CreateCell(cell).SetCellValue("");
				oSheet.GetRow(nRow + 1).GetCell(cell).CellStyle = stcv;
                UsExcelSetCellMerge(oSheet, nRow, nRow + 1, cell, cell);
                //设置列宽
                for (int j = 0; j <= 7; j++)
				{
					oSheet.SetColumnWidth(j, 1800 - 80);
				}
				oSheet.SetColumnWidth(0, 1200 + 8);
				oSheet.SetColumnWidth(1, 4000 + 8 * 3);
				oSheet.SetColumnWidth(2, 3256);
				oSheet.SetColumnWidth(3, 2744);
				oSheet.SetColumnWidth(4, 2232);
				oSheet.SetColumnWidth(5, 3256);
				oSheet.SetColumnWidth(nColumnCounttotal, 1200 + 8);
				for (int j = 0; j < sttitlekey.Length; j++)
				{
					cell = nColumnCount + j;
					oSheet.SetColumnWidth(cell, 3256);
					oSheet.GetRow(nRow).CreateCell(cell).SetCellValue("期末成绩及排名");
					oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
					oSheet.GetRow(nRow + 1).CreateCell(cell).SetCellValue(sttitlekey[j]);
					oSheet.GetRow(nRow + 1).GetCell(cell).CellStyle = stcv;
				}
				UsExcelSetCellMerge(oSheet, nRow, nRow, nColumnCount, cell);
				nRow++;
				//数据
				dvcource = dtCourse.Select("c_id=" + stclassid, "t_order,Uk98PYeKTjXkoGRQA6aH8YrB0c6Dx asc");
				for (int j = 0; j < dvcource.Length; j++)
				{
					var yDataRow = dvcource[j];
					nRow++;
					oSheet.CreateRow(nRow);
					oSheet.GetRow(nRow).Height = 800;
					cell = 0;
					oSheet.GetRow(nRow).CreateCell(cell).SetCellValue((j + 1).ToString());
					oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
					cell = 1;
					oSheet.GetRow(nRow).CreateCell(cell).SetCellValue(yDataRow["c_name"].ToString());
					oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
					cell = 2;
					oSheet.GetRow(nRow).CreateCell(cell).SetCellValue(yDataRow["teachername"].ToString());
					oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
					cell = 3;
					oSheet.GetRow(nRow).CreateCell(cell).SetCellValue(yDataRow["role"].ToString());
					oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
					cell = 4;
					oSheet.GetRow(nRow).CreateCell(cell).SetCellValue(yDataRow["num"].ToString());
					oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
					cell = 5;
					oSheet.GetRow(nRow).CreateCell(cell).SetCellValue(yDataRow["remark"].ToString());
					oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
					cell = 6;
					oSheet.GetRow(nRow).CreateCell(cell).SetCellValue(yDataRow["score"].ToString());
					oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
					cell = 7;
					oSheet.GetRow(nRow).CreateCell(cell).SetCellValue(yDataRow["headmaster_nickname"].ToString());
					oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
					for (int k = 0; k < sttitlekey.Length; k++)
					{
                        cell = nColumnCount + k;
						oSheet.GetRow(nRow).CreateCell(cell).SetCellValue(yDataRow[sttitlekey[k]].ToString());
						oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
					}
				}
				// The padding rule is applied again, so nRowCountdvcource once more equals the
				// larger of 6 and the course count for the second side merge.
				nRowCountdvcource = dvcource.Length;
				if (nRowCountdvcource < nRowCount)
				{
					nRowCountdvcource = nRowCount - nRowCountdvcource;
					for (int j = 0; j < nRowCountdvcource; j++)
					{
						nRow++;
						oSheet.CreateRow(nRow);
						oSheet.GetRow(nRow).Height = 800;
						for (int k = 0; k < nColumnCounttotal; k++)
						{
							cell = k;
							oSheet.GetRow(nRow).CreateCell(cell).SetCellValue("");
							oSheet.GetRow(nRow).GetCell(cell).CellStyle = stcv;
						}
					}
					nRowCountdvcource = nRowCount;
				}
				// The second side text, sZDefault[4], is anchored at nRowadd + 5 and merged down
				// over nRowCountdvcource rows in the side column.
				oSheet.GetRow(nRowadd + 5).CreateCell(nColumnCounttotal).SetCellValue(sZDefault[4]);
				oSheet.GetRow(nRowadd + 5).GetCell(nColumnCounttotal).CellStyle = stcjz;
				UsExcelSetCellMerge(oSheet, nRowadd + 5, nRowadd + 5 + nRowCountdvcource - 1, nColumnCounttotal, nColumnCounttotal);
				stmemo = sZDefault[0];
				if (!string.IsNullOrEmpty(stmemo))
				{
					nRow++;
					oSheet.CreateRow(nRow);
					oSheet.GetRow(nRow).Height = 1200;
					oSheet.GetRow(nRow).CreateCell(nColumnCounttotal - 2).SetCellValue(sZDefault[5]);
					oSheet.GetRow(nRow).GetCell(nColumnCounttotal - 2).CellStyle = stcsj;
                    oSheet.GetRow(nRow).CreateCell(nColumnCounttotal - 1).SetCellValue("");
                    oSheet.GetRow(nRow).GetCell(nColumnCounttotal - 1).CellStyle = stcsj;
                    UsExcelSetCellMerge(oSheet, nRow, nRow, nColumnCounttotal - 2, nColumnCounttotal - 1);
					nRow++;
					oSheet.CreateRow(nRow);
					oSheet.GetRow(nRow).Height = 1600;
					oSheet.GetRow(nRow).CreateCell(0).SetCellValue("注意事项");
					oSheet.GetRow(nRow).GetCell(0).CellStyle = stcsj;
                    oSheet.GetRow(nRow).CreateCell(1).SetCellValue(stmemo);
                    oSheet.GetRow(nRow).GetCell(1).CellStyle = stctj;
                    UsExcelSetCellMerge(oSheet, nRow, nRow, 1, nColumnCounttotal - 1);
				}

				// This flag asks Excel to recalculate any formulas when the file is opened.
				oSheet.ForceFormulaRecalculation = true;

                // At the end of each iteration, the whole workbook, including sheets from earlier
                // iterations, is written to the same path. File.Create replaces the existing file
                // each time, so after the loop the file holds every sheet.
                FileStream f = File.Create(sSavepath);
                oWrk.Write(f);
                f.Close();
			}

            // Only when bExcelToClient is set are the physical path and display name passed on.
            // Otherwise the file simply remains at the saved path.
            if (uExcel.bExcelToClient)
            {
                UsExportExcelOut(sSavepath,uExcel.sShowName);
            }
			return nRes;
		}
    }
}
