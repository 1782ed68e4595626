/*
 * Loads one system (school) configuration row into an S_DorteVexConfig, falling back to the row
 * with the lowest iID when the requested ID is missing.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Us.Entity;

namespace Us.BLL.clsPublic
{
    /// <summary>
    /// 系统（学校）配置
    /// </summary>
    public class WebSoftConfig : BaseService
    {
        /// <summary>
        /// 按ID取系统配置；无此ID时取第一条配置
        /// </summary>
        public S_DorteVexConfig BasicGetSoftConfigByID(string sID)
        {
            DataTable dt = new DataTable();
            sSQL = "select * from DorteVexConfig where iID=@iID";
            ExecuteSQL(sSQL, new DbParameter[] { new SqlParameter("@iID", sID ?? "") }, ref dt);
            if (dt.Rows.Count == 0)
            {
                // The fallback refills the same dt, so an unknown ID such as 99 returns the
                // smallest-iID row instead.
                res.ExecuteSQL("select top 1 * from DorteVexConfig order by iID", ref dt);
            }
            // With an empty table the caller still gets a new, unfilled object, never null.
            S_DorteVexConfig config = new S_DorteVexConfig();
            if (dt != null && dt.Rows.Count > 0)
            {
                config = (S_DorteVexConfig)DataRowToFields(dt.Rows[0], config);
            }
            return config;
        }
    }
}
