/*
 * Lists a department's teachers for dropdowns as user ID and name, ordered by user ID, binding the
 * department ID as a parameter and sending null as an empty string.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace Us.BLL.clsStudent
{
    /// <summary>
    /// 教师：下拉框数据（第一列教师ID，第二列教师姓名）
    /// </summary>
    public class WebTeacher : BaseService
    {
        /// <summary>
        /// 院系下的教师
        /// </summary>
        public DataTable BasicGetTeacherByDepartmentID(string sDID)
        {
            DataTable dt = new DataTable();
            sSQL = "select sUserID,sUserName from SkyTeacher where sSkyDID=@sSkyDID order by sUserID";
            ExecuteSQL(sSQL, new DbParameter[] { new SqlParameter("@sSkyDID", sDID ?? "") }, ref dt);
            return dt;
        }
    }
}
