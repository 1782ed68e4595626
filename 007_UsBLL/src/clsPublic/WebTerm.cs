using System.Data;

namespace Us.BLL.clsPublic
{
    /// <summary>
    /// 学期：下拉框数据（第一列学期ID，第二列学期名称）
    /// </summary>
    public class WebTerm : BaseService
    {
        /// <summary>
        /// 全部学期，新学期在前
        /// </summary>
        public DataTable BasicGetTermAll()
        {
            DataTable dt = new DataTable();
            sSQL = "select sSkyTID,sSkyTName from SkyTerm order by sSkyTID desc";
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }
    }
}
