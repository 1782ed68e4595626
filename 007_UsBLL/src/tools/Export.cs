/*
 * Writes tab-separated text to a Unicode file: one header line, then one line per record taken
 * from either a SqlDataReader or the first table of a DataSet. Both overloads take comma-separated
 * header text and a comma-separated list of source column names that picks and orders each line's
 * fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.IO;
using System.Text;
using System.Web.UI;

namespace Us.BLL.tools
{
    public class Export
    {
        public void ExportToCSV(string fileOut, string columnChNames, string columnEnNames, SqlDataReader dr)
        {
            // Passing false overwrites any existing file, and Encoding.Unicode writes UTF-16.
            StreamWriter outStream = new StreamWriter(fileOut, false, Encoding.Unicode);
            string lin;
            string[] temp = columnEnNames.Split(',');
            // The header text only has its commas turned into tabs, so it is not checked against
            // the column list.
            outStream.WriteLine(columnChNames.Replace(',', '\t'));
            while (dr.Read())
            {
                lin = "";
                for (int i = 0; i < temp.Length; i++)
                {
                    // A name the reader lacks leaves an empty field but keeps its tab, so columns
                    // stay aligned: names "a,x,b" with no x give "1\t\t2".
                    if (DrIsHaveName(dr, temp[i]))
                    {
                        lin += dr[temp[i]].ToString();
                    }

                    if (i < temp.Length - 1)
                    {
                        lin += "\t";
                    }

                }
                outStream.WriteLine(lin);

            }

            outStream.Close();
            // Closes the caller's reader too.
            dr.Close();
        }
        public bool DrIsHaveName(SqlDataReader dr, string sFieldName)
        {
            bool bReturnValue = false;
            int iFildCount = dr.FieldCount;
            for (int i = 0; i < iFildCount; i++)
            {
                // Names match regardless of case.
                if (dr.GetName(i).ToLower() == sFieldName.ToLower())
                {
                    bReturnValue = true;
                    break;
                }
            }
            return bReturnValue;
        }
        public void ExportToCSV(string fileOut, string columnChNames, string columnEnNames, DataSet ds)
        {
            StreamWriter outStream = new StreamWriter(fileOut, false, Encoding.Unicode);
            string lin;
            string[] temp = columnEnNames.Split(',');
            outStream.WriteLine(columnChNames.Replace(',', '\t'));
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                lin = "";
                for (int i = 0; i < temp.Length; i++)
                {
                    // There is no name check here, so an unknown column name throws.
                    lin += dr[temp[i]].ToString();
                    if (i < temp.Length - 1)
                    {
                        lin += "\t";
                    }

                }
                outStream.WriteLine(lin);

            }

            outStream.Close();

        }





    }

}
