using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Us.FrameWork
{
    /// <summary>
    /// 数据库操作接口（DbTools、DbToolsMySql、DataAccess.SqlDatabase、DataAccess.SqlDataAccess 共同实现）
    /// 返回值约定：0 成功，-1 执行出现异常；AddByEntity/UpdateByEntity 另有 1 失败
    /// </summary>
    public interface IDbTools
    {
        /// <summary>
        /// 分页查询，结果写入 entity.dt、entity.iRecordCount、entity.iPageCount
        /// </summary>
        int PaginationPage(string sSQL, ref PaginationPage entity);

        /// <summary>
        /// 统计语句的记录数
        /// </summary>
        int ExecNumber(string sSQL);

        /// <summary>
        /// 执行SQL 仅增删改功能
        /// </summary>
        int ExecuteSQL(string sSQL);

        /// <summary>
        /// 执行SQL 返回首行首列
        /// </summary>
        int ExecuteSQL(string sSQL, ref object oObj);

        /// <summary>
        /// 执行SQL 返回表
        /// </summary>
        int ExecuteSQL(string sSQL, ref DataTable dt);

        /// <summary>
        /// 执行SQL 返回数据集
        /// </summary>
        int ExecuteSQL(string sSQL, ref DataSet ds);

        /// <summary>
        /// 执行SQL（第二个参数未使用）
        /// </summary>
        int ExecuteSQL(string sSQL, bool tran);

        /// <summary>
        /// 逐条执行多条SQL
        /// </summary>
        int ExecuteSQL(List<string> sSQL);

        /// <summary>
        /// 执行带参数的SQL
        /// </summary>
        int ExecuteSQL(string sSQL, DbParameter[] para);

        /// <summary>
        /// 执行SQL并取首行首列的字符串值
        /// </summary>
        string ExecuteSQLScalar(string sSQL);

        /// <summary>
        /// 根据属性名前缀获取参数类型
        /// </summary>
        DbType GetSqlDbType(string sPreFix);

        /// <summary>
        /// 添加:根据实体对象
        /// </summary>
        int AddByEntity(object entity, ref string IDENTITY);

        /// <summary>
        /// 添加:根据实体对象
        /// </summary>
        int AddByEntity(object entity);

        /// <summary>
        /// 编辑:根据实体对象，sPrimaryKeyName 为主键属性名
        /// </summary>
        int UpdateByEntity(object entity, string sPrimaryKeyName);
    }
}
