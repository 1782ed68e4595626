namespace Us.BLL.work
{
    /// <summary>
    /// 工作任务评价汇总的 SQL 文本：【sDateID】为月份占位；后接条件与
    /// " ) AS A WHERE ROW > {起始行} ) B ORDER BY {排序}" 组成分页查询
    /// </summary>
    internal static class Sql
    {
        internal static class User
        {
            /// <summary>
            /// 个人汇总：每个被评价人（sUserID）该月评价数与评价总分；sUpdateBy 为其姓名（按姓名查询）
            /// </summary>
            public const string GetListSQL = @"SELECT * FROM ( SELECT * FROM ( SELECT ROW_NUMBER() OVER(ORDER BY A.UserID) AS ROW, A.* FROM (
                        SELECT U.sUserName AS sUpdateBy, S.sUserID AS UserID, U.sUserName AS UserName, U.sDeptID AS DeptID, D.sDeptName AS DeptName,
                               COUNT(S.iID) AS iCount, SUM(CAST(ISNULL(S.sEValue,'0') AS DECIMAL(18,2))) AS decTotal
                        FROM TB_WorkScore S
                        LEFT JOIN TB_UserInfo U ON U.sUserID=S.sUserID
                        LEFT JOIN TB_Department D ON D.sDeptID=U.sDeptID
                        WHERE S.sDateID='【sDateID】' AND ISNULL(S.sIsDel,'0')='0'
                        GROUP BY S.sUserID, U.sUserName, U.sDeptID, D.sDeptName ) A WHERE 1=1 ";

            /// <summary>
            /// 个人汇总（Oracle）
            /// </summary>
            public const string GetListSQLOra = GetListSQL;

            /// <summary>
            /// 部门汇总：每部门该月评价数与评价总分
            /// </summary>
            public const string GetListSQLDept = @"SELECT * FROM ( SELECT * FROM ( SELECT ROW_NUMBER() OVER(ORDER BY B.DeptID) AS ROW, B.* FROM (
                        SELECT D.sDeptID AS DeptID, D.sDeptName AS DeptName, D.sUserID AS DeptLeaderID,
                               COUNT(S.iID) AS iCount, SUM(CAST(ISNULL(S.sEValue,'0') AS DECIMAL(18,2))) AS decTotal
                        FROM TB_Department D
                        LEFT JOIN TB_UserInfo U ON U.sDeptID=D.sDeptID
                        LEFT JOIN TB_WorkScore S ON S.sUserID=U.sUserID AND S.sDateID='【sDateID】' AND ISNULL(S.sIsDel,'0')='0'
                        GROUP BY D.sDeptID, D.sDeptName, D.sUserID ) B WHERE 1=1 ";

            /// <summary>
            /// 部门汇总（Oracle）
            /// </summary>
            public const string GetListSQLOraDept = GetListSQLDept;
        }
    }
}
