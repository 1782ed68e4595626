/*
 * Returns class lists for dropdowns, filtered by major or by department, each as a two-column
 * table ordered by class ID. Both queries bind the filter as a parameter and send a null ID as an
 * empty string, so the parameter always has a value.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace Us.BLL.clsPublic
{
    /// <summary>
    /// 班级：下拉框数据（第一列班级ID，第二列班级名称）
    /// </summary>
    public class WebClass : BaseService
    {
        /// <summary>
        /// 专业下的班级
        /// </summary>
        public DataTable BasicGetClassByPID(string sPID)
        {
            DataTable dt = new DataTable();
            sSQL = "select sSkyCID,sSkyCName from SkyClass where sSkyPID=@sSkyPID order by sSkyCID";
            ExecuteSQL(sSQL, new DbParameter[] { new SqlParameter("@sSkyPID", sPID ?? "") }, ref dt);
            return dt;
        }

        /// <summary>
        /// 院系下的班级
        /// </summary>
        public DataTable BasicGetClassByDID(string sDID)
        {
            DataTable dt = new DataTable();
            sSQL = "select sSkyCID,sSkyCName from SkyClass where sSkyDID=@sSkyDID order by sSkyCID";
            ExecuteSQL(sSQL, new DbParameter[] { new SqlParameter("@sSkyDID", sDID ?? "") }, ref dt);
            return dt;
        }
    }
}
