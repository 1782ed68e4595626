/*
 * Supplies major lists for dropdowns as ID and name columns, either for one department or for all,
 * both sorted by display order and then by ID. The department filter is bound as a parameter,
 * while the full list runs unfiltered through res.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace Us.BLL.clsPublic
{
    /// <summary>
    /// 专业：下拉框数据（第一列专业ID，第二列专业名称）
    /// </summary>
    public class WebProfessional : BaseService
    {
        /// <summary>
        /// 院系下的专业
        /// </summary>
        public DataTable BasicGetProfessionalByDID(string sDID)
        {
            DataTable dt = new DataTable();
            sSQL = "select sSkyPID,sSkyPName from SkyProfessional where sSkyDID=@sSkyDID order by iShowID,sSkyPID";
            // A null department ID is sent as an empty string so the parameter never holds null.
            ExecuteSQL(sSQL, new DbParameter[] { new SqlParameter("@sSkyDID", sDID ?? "") }, ref dt);
            return dt;
        }

        /// <summary>
        /// 全部专业
        /// </summary>
        public DataTable BasicGetProfessionalALL()
        {
            DataTable dt = new DataTable();
            sSQL = "select sSkyPID,sSkyPName from SkyProfessional order by iShowID,sSkyPID";
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }
    }
}
