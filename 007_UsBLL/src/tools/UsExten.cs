/*
 * Static helpers that turn raw text and database or spreadsheet cell values into usable strings
 * and numbers. Most of the string helpers work on the apostrophe: they trim it from the ends,
 * split on it, escape it before wrapping a value in quotes, or strip it along with one fixed
 * phrase. The conversion helpers never throw on bad text; instead they return a default, which is
 * zero for numbers and the current time for dates. No method keeps state, so they can be called in
 * any order.
 */
using System;
using System.Runtime.CompilerServices;

namespace Us.BLL.tools
{
    /// <summary>
    /// 字符串扩展
    /// </summary>
    public static class UsExten
    {
        #region 静态方法

        /// <summary>
        /// 去除特殊字符
        /// </summary>
        /// <param name="str">传入字符串</param>
        /// <returns>去除特殊字符后的字符串</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string UsTrim(string str)
        {
            // Only apostrophes at the two ends are removed, so "''abc'" becomes "abc" while "a'b"
            // is left as it is.
            return str.Trim("'".ToCharArray());
        }

        /// <summary>
        /// 转换为空字符串
        /// </summary>
        /// <param name="obj">传入对象</param>
        /// <returns>转换后的字符串</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string UsIsDBNull(object obj)
        {
            // A null reference and DBNull.Value, the marker a data reader uses for an empty
            // column, both map to an empty string, so callers always get a non-null string.
            if (obj == null)
            {
                return "";
            }
            if (Convert.IsDBNull(obj))
            {
                return "";
            }
            else
            {
                return obj.ToString();
            }
        }

        /// <summary>
        /// 分割字符串
        /// </summary>
        /// <param name="str">传入字符串</param>
        /// <returns>返回分割后的数组</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] UsSplit(string str)
        {
            // Empty pieces are kept, so "a'b''c" yields "a", "b", "" and "c".
            return str.Split("'".ToCharArray());
        }

        /// <summary>
        /// 给字符串两侧附加单引号'
        /// </summary>
        /// <param name="str">传入字符串</param>
        /// <returns>返回添加单引号后的字符串</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string UsSplitIn(string str)
        {
            // Quotes are replaced before wrapping so the two quotes added next are kept. For
            // example, O'Neil becomes 'O&#39Neil'.
            str = str.Replace("'", "&#39");
            str = "'" + str + "'";
            return str;
        }

        /// <summary>
        /// 截取字符串
        /// </summary>
        /// <param name="obj">传入对象</param>
        /// <param name="iLeft">截取长度</param>
        /// <returns>返回截取后的字符串</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string UsStringLeft(object obj, int iLeft)
        {
            if (obj == null)
            {
                return "";
            }
            if (Convert.IsDBNull(obj))
            {
                return "";
            }
            // iLeft is a maximum length and must not be negative, because Substring rejects a
            // negative length. For "abcdef" and 3 the result is "abc", and for "ab" and 3 the
            // whole "ab" comes back.
            if (obj.ToString().Length > iLeft)
            {
                return obj.ToString().Substring(0, iLeft);
            }
            else
            {
                return obj.ToString();
            }
        }

        /// <summary>
        /// 去除SQL中的特殊字符
        /// </summary>
        /// <param name="str">传入字符串</param>
        /// <returns>去除SQL中的特殊字符后的字符串</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string UsSQLBadChar(string str)
        {
            //特殊字符列表
            string sBadChar = @"' = null 1=1  _ 0 = 0 ";
            // The list starts with an apostrophe, so splitting gives two pieces: an empty one,
            // which is skipped below, and the whole text " = null 1=1  _ 0 = 0 ". That text is
            // removed only where it appears exactly, spaces included.
            string[] sSrc = sBadChar.Split("'".ToCharArray());
            for (int i = 0; i < sSrc.Length; i++)
            {
                if (sSrc[i].Length > 0)
                {
                    str = str.Replace(sSrc[i], "");
                }
            }
            // Apostrophes are removed last, so none remain whatever the loop matched.
            return str.Replace("'", "");
        }
        #endregion

        #region Excel方法
        /// <summary>
        /// 判断Excel字符串是否为有效Double类型
        /// </summary>
        /// <param name="sValue">传入的字符串</param>
        /// <returns>返回判断后的Double类型</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ExtExcelToDouble(string sValue)
        {
            double dResult = 0;
            // TryParse follows the current culture's number format, so "3.5" gives 3.5 only where
            // the dot is the decimal separator. Text that cannot be parsed, or null, gives 0.
            if (!double.TryParse(sValue, out dResult))
            {
                dResult = 0;
            }
            return dResult;
        }

        /// <summary>
        /// 判断Excel字符串是否为有效Integer类型
        /// </summary>
        /// <param name="sValue">传入的字符串</param>
        /// <returns>返回判断后的Integer类型</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ExtExcelToInt(string sValue)
        {
            int iResult = 0;
            // Text with a fraction, such as "3.5", fails here and gives 0 rather than being
            // rounded.
            if (!int.TryParse(sValue, out iResult))
            {
                iResult = 0;
            }
            return iResult;
        }

        /// <summary>
        /// 判断Excel字符串是否为有效Single类型
        /// </summary>
        /// <param name="sValue">传入的字符串</param>
        /// <returns>返回判断后的Single类型</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Single ExtExcelToSingle(string sValue)
        {
            Single fResult = 0;
            if (!Single.TryParse(sValue, out fResult))
            {
                fResult = 0;
            }
            return fResult;
        }

        /// <summary>
        /// 判断Excel字符串是否为有效DateTime类型
        /// </summary>
        /// <param name="sValue">传入的字符串</param>
        /// <returns>返回判断后的DateTime类型</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ExtExcelToDateTime(string sValue)
        {
            // The fallback is the time of the call, so a bad cell cannot be told apart from one
            // holding the current moment. Two bad cells read in one import may also get slightly
            // different times.
            DateTime dResult = DateTime.Now;
            if (!DateTime.TryParse(sValue, out dResult))
            {
                dResult = DateTime.Now;
            }
            return dResult;
        }
        #endregion
    }
}
