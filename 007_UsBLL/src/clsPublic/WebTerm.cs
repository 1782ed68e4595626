/*
 * Lists all terms newest first for dropdowns, renaming the columns to STermID and STermName and
 * turning iIsDefault into a Y/N IsState.
 */
using System.Data;

namespace Us.BLL.clsPublic
{
    /// <summary>
    /// 学期：下拉框数据（STermID 学期ID，STermName 学期名称，IsState 默认学期为Y）
    /// </summary>
    public class WebTerm : BaseService
    {
        /// <summary>
        /// 全部学期，新学期在前
        /// </summary>
        public DataTable BasicGetTermAll()
        {
            DataTable dt = new DataTable();
            // Any iIsDefault other than 1, including NULL, yields 'N'.
            sSQL = "select sSkyTID as STermID,sSkyTName as STermName,case when iIsDefault=1 then 'Y' else 'N' end as IsState from SkyTerm order by sSkyTID desc";
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }
    }
}
