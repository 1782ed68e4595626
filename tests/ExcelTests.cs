/*
 * Exercises a list's spreadsheet export and its import. Each test fills a settings object with a
 * DataTable, comma-separated header titles, column keys and a save path, and exports to a
 * temporary .xls file. It then reopens that file, either directly with NPOI's HSSF reader or
 * through the import helper. The tests share only the temp folder, and each writes a file under
 * its own name.
 */
using System;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NUnit.Framework;
using Us.FrameWork;

namespace LanviRen.Tests
{
    /// <summary>The Excel export of a list (UsExcel with UsExcelSet) and the import (UsExcelNPOITools).</summary>
    public class ExcelTests
    {
        /// <summary>
        /// Builds a fresh two-row table on each call so tests never share rows; Clone of it gives
        /// the same two columns with no rows.
        /// </summary>
        static DataTable Students()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("sName");
            dt.Columns.Add("iAge", typeof(int));
            dt.Rows.Add("张三", 18);
            dt.Rows.Add("李四", 20);
            return dt;
        }

        /// <summary>
        /// CreateDirectory does nothing when the folder exists, so repeated runs reuse it and
        /// overwrite files of the same name.
        /// </summary>
        static string TempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "lanviren-tests");
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        [Test]
        public void ExportWritesTitleHeaderAndValuesAndImportReadsThemBack()
        {
            UsExcelSet set = new UsExcelSet();
            set.dt = Students();
            set.sTitle = "学生名单";
            set.sExcelTitleKey = "姓名,年龄";
            set.sExcelValueKey = "sName,iAge";
            set.sSheet = "名单";
            set.sSavePath = TempFile("students.xls");
            set.bExcelToClient = false;
            // Expects 2 here for the two rows written; the empty-list test expects 0 for none.
            Assert.AreEqual(2, new UsExcel().UsExcelDataTable(ref set));

            using (FileStream fs = File.OpenRead(set.sSavePath))
            {
                ISheet sheet = new HSSFWorkbook(fs).GetSheet("名单");
                Assert.IsNotNull(sheet);
                // With a title set, row 0 holds the title and row 1 the headers, and data starts
                // at row 2. The first student's age 18 is therefore read at row 2, column 1.
                Assert.AreEqual("学生名单", sheet.GetRow(0).GetCell(0).StringCellValue);
                Assert.AreEqual("年龄", sheet.GetRow(1).GetCell(1).StringCellValue);
                Assert.AreEqual(18, sheet.GetRow(2).GetCell(1).NumericCellValue);
            }

            // With no title or sheet name, the import reads the headers back as column names from
            // a sheet named Sheet1, and both rows follow as data.
            UsExcelSet plain = new UsExcelSet();
            plain.dt = Students();
            plain.sExcelTitleKey = "姓名,年龄";
            plain.sExcelValueKey = "sName,iAge";
            plain.sSavePath = TempFile("plain.xls");
            plain.bExcelToClient = false;
            new UsExcel().UsExcelDataTable(ref plain);
            DataTable back = UsExcelNPOITools.UsReadExcelFile(plain.sSavePath, "Sheet1");
            Assert.AreEqual("姓名", back.Columns[0].ColumnName);
            Assert.AreEqual(2, back.Rows.Count);
            Assert.AreEqual("李四", back.Rows[1][0].ToString());
        }

        [Test]
        public void ExportOfAnEmptyListWritesOnlyTheHeader()
        {
            UsExcelSet set = new UsExcelSet();
            set.dt = Students().Clone();
            set.sExcelTitleKey = "姓名,年龄";
            set.sExcelValueKey = "sName,iAge";
            set.sSavePath = TempFile("empty.xls");
            set.bExcelToClient = false;
            Assert.AreEqual(0, new UsExcel().UsExcelDataTable(ref set));
            // Read without a sheet name; the header row alone still yields both columns.
            DataTable back = UsExcelNPOITools.UsReadExcelFile(set.sSavePath);
            Assert.AreEqual(2, back.Columns.Count);
            Assert.AreEqual(0, back.Rows.Count);
        }

        [Test]
        public void ImportOfAFileThatIsNoWorkbookGivesAnEmptyTable()
        {
            string path = TempFile("notes.txt");
            File.WriteAllText(path, "not a workbook");
            // A text file gives an empty table and an empty set here, not an exception.
            Assert.AreEqual(0, UsExcelNPOITools.UsReadExcelFile(path).Columns.Count);
            Assert.AreEqual(0, UsExcelNPOITools.UsReadExcelFileDs(path).Tables.Count);
        }
    }
}
