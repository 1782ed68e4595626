/*
 * Fetches one SkyTerm row by sSkyTID through the inherited GetEntityByEntity, after setting the
 * sSQL field to the parameterized query.
 */
using System.Data.Common;
using System.Data.SqlClient;
using Us.Entity;

namespace Us.BLL.ver3.clsV3Basic
{
    /// <summary>
    /// 学期服务（SkyTerm）
    /// </summary>
    public class SkyTermService : BaseService
    {
        /// <summary>
        /// 按学期ID（sSkyTID）取学期，结果写回传入的实体
        /// </summary>
        public SkyTerm GetEntityByEntitySQL(SkyTerm entity)
        {
            sSQL = "select * from SkyTerm where sSkyTID=@sSkyTID";
            // A null sSkyTID is passed as an empty string, because ADO.NET treats a parameter
            // whose value is null as not supplied.
            return (SkyTerm)GetEntityByEntity(entity, sSQL, new DbParameter[] { new SqlParameter("@sSkyTID", entity.sSkyTID ?? "") });
        }
    }
}
