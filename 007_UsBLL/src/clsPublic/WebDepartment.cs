/*
 * Lists every department for dropdowns as ID and name, ordered by iShowID and then by ID, so
 * departments sharing a display order come out in a fixed order.
 */
using System.Data;

namespace Us.BLL.clsPublic
{
    /// <summary>
    /// 院系：下拉框数据（第一列院系ID，第二列院系名称）
    /// </summary>
    public class WebDepartment : BaseService
    {
        /// <summary>
        /// 全部院系
        /// </summary>
        public DataTable BasicGetDepartmentAll()
        {
            DataTable dt = new DataTable();
            sSQL = "select sSkyDID,sSkyDName from SkyDepartment order by iShowID,sSkyDID";
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }
    }
}
