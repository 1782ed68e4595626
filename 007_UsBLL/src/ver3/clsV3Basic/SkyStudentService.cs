/*
 * Fetches one SkyStudent row by sUserID through the inherited GetEntityByEntity, after setting the
 * sSQL field to the parameterized query.
 */
using System.Data.Common;
using System.Data.SqlClient;
using Us.Entity.Add;

namespace Us.BLL.ver3.clsV3Basic
{
    /// <summary>
    /// 学生服务（SkyStudent）
    /// </summary>
    public class SkyStudentService : BaseService
    {
        /// <summary>
        /// 按学号（sUserID）取学生
        /// </summary>
        public SkyStudent GetEntityByEntitySQL(SkyStudent entity)
        {
            sSQL = "select * from SkyStudent where sUserID=@sUserID";
            // A null sUserID is sent as an empty string, because ADO.NET treats a parameter whose
            // value is null as not supplied.
            return (SkyStudent)GetEntityByEntity(entity, sSQL, new DbParameter[] { new SqlParameter("@sUserID", entity.sUserID ?? "") });
        }
    }
}
