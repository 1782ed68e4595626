/*
 * Renders a DataTable as an HTML horizontal bar chart. UsCharts stores the settings; at render
 * time one column is picked as the category label and numeric columns are chosen as series. Bars
 * are scaled against the largest value, and each data row becomes a table row with one colored bar
 * per series. If UsCharts was not called, or was given no table, nothing is written. Text from the
 * data and the settings is HTML-encoded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Us.FrameWork
{
    /// <summary>
    /// 统计图控件：按 UsChartSet 把数据源画成横向条形图（HTML），每个分类一行，每个数值列一条
    /// </summary>
    [ToolboxData("<{0}:UsChart runat=\"server\"></{0}:UsChart>")]
    public class UsChart : WebControl
    {
        /// <summary>
        /// These separators are accepted in every configured list.
        /// </summary>
        static readonly char[] cSplit = new char[] { ',', '^', '$', '|', ';' };
        /// <summary>
        /// Series colors cycle by index, so a seventh series reuses the first color.
        /// </summary>
        static readonly string[] sColors = new string[] { "#4572A7", "#AA4643", "#89A54E", "#80699B", "#3D96AE", "#DB843D" };

        UsChartSet _ChartSet;

        /// <summary>
        /// 设置图表数据
        /// </summary>
        public void UsCharts(UsChartSet chartSet)
        {
            _ChartSet = chartSet;
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (_ChartSet == null || _ChartSet.dt == null)
            {
                return;
            }
            DataTable dt = _ChartSet.dt;
            string sCategory = null;
            foreach (string s in (_ChartSet.sConfigCName ?? "").Split(cSplit))
            {
                if (dt.Columns.Contains(s.Trim()))
                {
                    sCategory = s.Trim();
                    break;
                }
            }
            // The fallback is the first column, whatever its type; that column is then excluded
            // from the series.
            if (sCategory == null && dt.Columns.Count > 0)
            {
                sCategory = dt.Columns[0].ColumnName;
            }
            //数值列与名称
            List<string> lValues = new List<string>();
            List<string> lNames = new List<string>();
            string[] vEN = (_ChartSet.sConfigGroupEN ?? "").Split(cSplit);
            string[] vName = (_ChartSet.sConfigGroupName ?? "").Split(cSplit);
            // Names are taken by position in the GroupEN list, so a skipped column does not shift
            // them: GroupEN "a,x,b" with GroupName "A,X" and no column x gives series a named A
            // and b named b.
            for (int i = 0; i < vEN.Length; i++)
            {
                string s = vEN[i].Trim();
                if (s != sCategory && dt.Columns.Contains(s) && UsIsNumberColumn(dt, s) && !lValues.Contains(s))
                {
                    lValues.Add(s);
                    lNames.Add(i < vName.Length && vName[i].Trim() != "" ? vName[i].Trim() : s);
                }
            }
            // When no configured column qualifies, every numeric column other than the category
            // becomes a series, named by its column name.
            if (lValues.Count == 0)
            {
                foreach (DataColumn col in dt.Columns)
                {
                    if (col.ColumnName != sCategory && UsIsNumberColumn(dt, col.ColumnName))
                    {
                        lValues.Add(col.ColumnName);
                        lNames.Add(col.ColumnName);
                    }
                }
            }
            // dMax starts at 0, so it stays 0 when all values are zero or negative, and then every
            // bar has width 0.
            double dMax = 0;
            foreach (DataRow dr in dt.Rows)
            {
                foreach (string s in lValues)
                {
                    dMax = Math.Max(dMax, UsNumber(dr[s]));
                }
            }
            if (!string.IsNullOrEmpty(_ChartSet.sTitle))
            {
                writer.Write("<div class=\"UsChartTitle\" style=\"font-weight:bold;text-align:center\">" + HttpUtility.HtmlEncode(_ChartSet.sTitle) + "</div>");
            }
            //图例
            writer.Write("<div class=\"UsChartLegend\">");
            for (int i = 0; i < lNames.Count; i++)
            {
                writer.Write("<span style=\"margin-right:12px\"><span style=\"display:inline-block;width:10px;height:10px;background:" + sColors[i % sColors.Length] + "\"></span> " + HttpUtility.HtmlEncode(lNames[i]) + "</span>");
            }
            writer.Write("</div><table class=\"UsChart\" cellspacing=\"0\" cellpadding=\"2\">");
            foreach (DataRow dr in dt.Rows)
            {
                // sCategory is null only when the table has no columns.
                writer.Write("<tr><td style=\"white-space:nowrap;vertical-align:top\">" + HttpUtility.HtmlEncode(sCategory == null ? "" : Convert.ToString(dr[sCategory])) + "</td><td style=\"width:400px\">");
                for (int i = 0; i < lValues.Count; i++)
                {
                    double d = UsNumber(dr[lValues[i]]);
                    // Bars scale to at most 360 px: with dMax 200, a value of 50 gets 50*360/200 =
                    // 90 px.
                    int iWidth = dMax > 0 ? (int)Math.Round(d * 360 / dMax) : 0;
                    writer.Write("<div style=\"white-space:nowrap\"><span style=\"display:inline-block;height:12px;width:" + iWidth.ToString() + "px;background:" + sColors[i % sColors.Length] + "\"></span> " + d.ToString(CultureInfo.InvariantCulture) + "</div>");
                }
                writer.Write("</td></tr>");
            }
            writer.Write("</table>");
        }

        /// <summary>
        /// 列是否数值（列类型为数值，或每个非空值都能转为数值）
        /// </summary>
        static bool UsIsNumberColumn(DataTable dt, string sColumn)
        {
            // Only int, long, short, decimal, double and float count directly; other non-string
            // types, such as byte, are treated as non-numeric.
            Type t = dt.Columns[sColumn].DataType;
            if (t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(decimal) || t == typeof(double) || t == typeof(float))
            {
                return true;
            }
            // A string column counts as numeric only if it has rows and every non-null cell parses
            // under the invariant culture, so "1.5" passes and "1,5" fails.
            if (t != typeof(string) || dt.Rows.Count == 0)
            {
                return false;
            }
            double d;
            foreach (DataRow dr in dt.Rows)
            {
                if (!(dr[sColumn] is DBNull) && !double.TryParse(dr[sColumn].ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                {
                    return false;
                }
            }
            return true;
        }

        static double UsNumber(object o)
        {
            double d;
            // Null, DBNull and unparsable values read as 0; formatting with the invariant culture
            // first keeps decimals parseable, as in "1.5".
            return o == null || o is DBNull || !double.TryParse(Convert.ToString(o, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? 0 : d;
        }
    }
}
