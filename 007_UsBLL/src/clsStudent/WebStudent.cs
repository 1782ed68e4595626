/*
 * Reads and saves SkyStudent records. Loading maps the first matching row onto an S_SkyStudent.
 * Saving copies the model's public fields by name onto the Add.SkyStudent entity, then either
 * inserts after a student-number check or updates by iID, and turns the result code into a
 * message.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Reflection;
using Us.Entity;

namespace Us.BLL.clsStudent
{
    /// <summary>
    /// 学生信息（SkyStudent）
    /// </summary>
    public class WebStudent : BaseService
    {
        /// <summary>
        /// 按ID取学生
        /// </summary>
        public S_SkyStudent BasicGetStudentByID(string sID)
        {
            DataTable dt = new DataTable();
            sSQL = "select * from SkyStudent where iID=@iID";
            ExecuteSQL(sSQL, new DbParameter[] { new SqlParameter("@iID", sID ?? "") }, ref dt);
            S_SkyStudent student = new S_SkyStudent();
            if (dt.Rows.Count > 0)
            {
                student = (S_SkyStudent)DataRowToFields(dt.Rows[0], student);
            }
            return student;
        }

        /// <summary>
        /// 保存学生：iID 为空时新增（学号不得重复），否则按 iID 修改；空值字段不改。返回提示信息
        /// </summary>
        /// <param name="model">学生</param>
        /// <param name="sUserID">当前操作用户</param>
        /// <param name="config">初始化配置</param>
        public string BasicUpdateStudentByID(S_SkyStudent model, string sUserID, S_SkyConfigXML config)
        {
            Us.Entity.Add.SkyStudent entity = new Us.Entity.Add.SkyStudent();
            // Only fields with a same-named writable string property on the entity are copied; any
            // other field is dropped.
            foreach (FieldInfo f in typeof(S_SkyStudent).GetFields())
            {
                PropertyInfo p = typeof(Us.Entity.Add.SkyStudent).GetProperty(f.Name);
                if (p != null && p.PropertyType == typeof(string) && p.CanWrite)
                {
                    p.SetValue(entity, f.GetValue(model), null);
                }
            }
            int iRet;
            // A null or empty iID means a new record, and iID is set to null before the insert.
            if (string.IsNullOrEmpty(entity.iID))
            {
                entity.iID = null;
                sSQL = "select count(*) from SkyStudent where sUserID=@sUserID";
                DataTable dt = new DataTable();
                ExecuteSQL(sSQL, new DbParameter[] { new SqlParameter("@sUserID", entity.sUserID ?? "") }, ref dt);
                // Any count other than "0" stops the insert, so a student number already stored
                // returns the exists message before AddByEntity runs.
                if (dt.Rows.Count > 0 && res.UsToolsIsDBNull(dt.Rows[0][0]) != "0")
                {
                    return "学号已存在";
                }
                iRet = res.AddByEntity(entity);
            }
            else
            {
                iRet = res.UpdateByEntity(entity);
            }
            // Only a return code of 0 counts as success.
            return iRet == 0 ? "保存成功" : "保存失败";
        }
    }
}
