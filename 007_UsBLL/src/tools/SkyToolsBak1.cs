/*
 * Produces a spreadsheet download from a DataTable and reads spreadsheet files back into
 * DataTables. excelCreate concatenates fragments into a body made of an optional title row, an
 * optional header row and one row per DataTable row. It substitutes that body into a template
 * string and writes the result to a GUID-named file under a path mapped through the current
 * HttpContext. It then calls SkyExportOut, which sends the file as the response and ends it. The
 * two DataSkyDataCreateExcelDT overloads open an OLE DB connection for a file path and fill a
 * DataSet. They run either the given query or, for one special query text, a query on the first
 * table the schema lists.
 */
using System;
using System.Data;
using System.Web;
using System.Text;
using System.Data.OleDb;

using Us.FrameWork;
using Us.Entity;

namespace Us.BLL.tools
{
    /// <summary>
    /// 这里面用于控制Excel的创建
    /// </summary>
    public class SkyToolsBak1
    {
        /// <summary>
        /// The template comes from one fragment; excelCreate later replaces a placeholder fragment
        /// inside it with the generated body.
        /// </summary>
        private string GetExcelTemplate()
        {
            string sTemplate = "";
            sTemplate = Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(20850);
            return sTemplate;
        }
        #region excelCreate
        /// excelCreate
        public void excelCreate(DataTable dt, string sTitle, string sSheetName, string sTitleName, string sValueName, string sShowFileName)
        {
            string dealSql = "";
            string sTemp = "";

            // This value is replaced by the next assignment, so the body begins with the
            // sheet-name fragments.
            dealSql = Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(27408);
            // A null or empty sheet name falls back to a default fragment.
            if (string.IsNullOrEmpty(sSheetName))
            {
                sSheetName = Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(20394);
            }
            dealSql = Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(29118) + sSheetName + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(29162);
            if (!string.IsNullOrEmpty(sTitle))
            {
                #region
                // The number written here is the separator count of sTitleName; three names joined
                // by the separator split into 3 items, giving 2. sTitleName must not be null
                // whenever sTitle is non-empty, because Split is called on it.
                dealSql += Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(29424) + (sTitleName.Split(Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(20434).ToCharArray()).Length - 1).ToString() + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(29628) + sTitle + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(29716);


                dealSql += Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(29760);
                #endregion
            }
            // A null sTitleName passes this check and throws on Split; an empty one writes no
            // header row.
            if (sTitleName != "")
            {
                #region
                // Split uses every character of the separator fragment as a delimiter.
                string[] sTitleArr = sTitleName.Split(Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(20434).ToCharArray());

                sTemp = Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(29768);
                string sTemp1 = "";
                for (int j = 0; j < sTitleArr.Length; j++)
                {
                    sTemp1 += Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(29996) + sTitleArr[j] + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30130);
                }

                // All header cells are passed as the single format argument of the row template.
                dealSql += string.Format(sTemp, sTemp1);
                dealSql += Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(29760);
                #endregion




            }

            #region value信息
            string rowValue = "";
            sTemp = Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30162);
            // With sValueName, cells are read by column name in the listed order, and a name that
            // is not a column of dt throws ArgumentException. With an empty sValueName, every
            // column is written in table order.
            if (sValueName != "")
            {
                string[] sValueArr = sValueName.Split(Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(20434).ToCharArray());

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string sTemp1 = "";
                    for (int j = 0; j < sValueArr.Length; j++)
                    {
                        // Values are converted by string concatenation, so DBNull becomes empty
                        // text.
                        sTemp1 += Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30408) + dt.Rows[i][sValueArr[j]] + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30542);
                    }

                    rowValue += string.Format(sTemp, sTemp1);
                }
            }
            else
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string sTemp1 = "";
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        sTemp1 += Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30408) + dt.Rows[i][j] + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30542);
                    }

                    rowValue += string.Format(sTemp, sTemp1);
                }

            }

            dealSql += rowValue;
            #endregion

            dealSql += Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(29760);


            #region Excel底部信息

            dealSql += Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30578);

            string TempFilePath = GetExcelTemplate();
            // Every occurrence of the placeholder fragment in the template is replaced by the
            // whole body.
            dealSql = TempFilePath.Replace(Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30598), dealSql);
            // A fresh GUID per call gives each export its own file name; MapPath turns the
            // relative path into a physical one and needs a current HTTP request.
            string sPath = Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30618) + System.Guid.NewGuid().ToString() + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(20124);
            sPath = System.Web.HttpContext.Current.Server.MapPath(sPath);

            FrameWork.UsFile.UsFileWritePhysics(sPath, dealSql.ToString(), true, System.Text.Encoding.UTF8);


            #endregion


            #region 写文本

            // SkyExportOut ends the response, so statements after this call do not normally run.
            SkyExportOut(sPath, sShowFileName);
            #endregion
        }

        /// excelCreate
        public void excelCreate(DataTable dt, string sTitleName, string sValueName)
        {
            // These overloads pass empty strings for the omitted parts: no title row, the default
            // sheet name and no display name, so SkyExportOut builds a name from the current time.
            excelCreate(dt, "", "", sTitleName, sValueName, "");
        }
        /// excelCreate
        public void excelCreate(DataTable dt, string sTitleName, string sValueName, string sTitle, string sShowFileName)
        {
            excelCreate(dt, sTitle, "", sTitleName, sValueName, sShowFileName);
        }

        /// excelCreate
        public void excelCreate(DataTable dt)
        {
            // With all names empty, no header row is written and every column of every row is
            // output.
            excelCreate(dt, "", "", "", "", "");
        }

        #endregion

        public void SkyExportOut(string sSaveName, string sShowFileName)
        {
            // Clearing first drops any buffered output, so only the file content reaches the
            // client.
            System.Web.HttpContext.Current.Response.Clear();//清除所有Reponse的文本输出
            System.Web.HttpContext.Current.Response.Charset = Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(20452);
            System.Web.HttpContext.Current.Response.Buffer = true;
            System.Web.HttpContext.Current.Response.ContentType = Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(20466);
            // Charset and content encoding come from the same fragment.
            System.Web.HttpContext.Current.Response.ContentEncoding = System.Text.Encoding.GetEncoding(Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(20452));

            if (!string.IsNullOrEmpty(sShowFileName))
            {
                // The display name is URL-encoded as UTF-8 before it goes into the header value.
                sShowFileName = System.Web.HttpUtility.UrlEncode(sShowFileName, System.Text.Encoding.UTF8);
                System.Web.HttpContext.Current.Response.AddHeader(Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(20518), Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(20560) + sShowFileName + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(20124));
            }
            else
            {
                // Without a display name, the header uses the current time formatted with a
                // fragment-supplied pattern.
                System.Web.HttpContext.Current.Response.AddHeader(Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(20518), Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30660) + System.DateTime.Now.ToString(Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30716)) + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(20124));
            }

            System.Web.HttpContext.Current.Response.WriteFile(sSaveName);
            System.Web.HttpContext.Current.Response.Flush();
            System.Web.HttpContext.Current.Response.Close();
            // In classic ASP.NET, Response.End stops the request by raising ThreadAbortException
            // after the file has been flushed.
            System.Web.HttpContext.Current.Response.End();
        }
        /// <summary>
        /// 通过组织SQL读Excel的信息
        /// </summary>
        /// <param name="sSQL"></param>
        /// <param name="Upath"></param>
        /// <returns></returns>
        public DataTable DataSkyDataCreateExcelDT(string sSQL, string Upath)
        {
            // The connection string is derived from the file path by UsExcelConnStringGet.
            string connString = Us.FrameWork.UsExcel.UsExcelConnStringGet(Upath);

            using (OleDbConnection conn = new OleDbConnection(connString))
            {
            // The query is lowercased before both the comparison and the execution, so any literal
            // inside it runs in lowercase.
            sSQL = sSQL.ToLower();
            // Only for this one query text is the connection opened here and the first row of the
            // table schema used to name the sheet; any other text runs as given.
            if (sSQL.ToLower() == Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30760))
            {
                if (conn.State == ConnectionState.Broken || conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                DataTable shemaTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                // Rows[0] throws IndexOutOfRangeException when the file lists no tables.
                string sheetName = shemaTable.Rows[0][Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30810)].ToString().Trim();

                sSQL = Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30834) + sheetName + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30868);

            }


            OleDbCommand cmd = new OleDbCommand(sSQL, conn);
            OleDbDataAdapter ap = new OleDbDataAdapter(cmd);
            DataSet ds = new System.Data.DataSet();
            // Fill opens a closed connection itself, which covers queries that skip the schema
            // branch; the using block disposes the connection when the method leaves it.
            ap.Fill(ds);

            DataTable dt = new DataTable();
            // Only the first table of the DataSet is returned, replacing the empty DataTable
            // created just before.
            dt = ds.Tables[0];
            return dt;
            }
        }
        /// <summary>
        /// 通过组织SQL读Excel的信息
        /// </summary>
        /// <param name="sSQL"></param>
        /// <param name="Upath"></param>
        /// <returns></returns>
        public void DataSkyDataCreateExcelDT(string sSQL, string Upath, ref DataTable dt)
        {
            // Same steps as the returning overload, except that the result reaches the caller
            // through the ref parameter.
            string connString = Us.FrameWork.UsExcel.UsExcelConnStringGet(Upath);

            using (OleDbConnection conn = new OleDbConnection(connString))
            {
            sSQL = sSQL.ToLower();
            if (sSQL.ToLower() == Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30760))
            {
                if (conn.State == ConnectionState.Broken || conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                DataTable shemaTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                string sheetName = shemaTable.Rows[0][Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30810)].ToString().Trim();

                sSQL = Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30834) + sheetName + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30868);

            }



            OleDbCommand cmd = new OleDbCommand(sSQL, conn);
            OleDbDataAdapter ap = new OleDbDataAdapter(cmd);
            DataSet ds = new System.Data.DataSet();
            ap.Fill(ds);


            // The caller's variable is replaced by the first filled table, not merged into the
            // table it held.
            dt = ds.Tables[0];
            }
        }
    }
}
