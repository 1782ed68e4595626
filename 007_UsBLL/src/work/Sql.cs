/*
 * Holds SQL Server text for the monthly work-score summaries, one query per person and one per
 * department, each wrapped for paging. A caller replaces every 【sDateID】 mark with the month and
 * appends its own AND conditions after the trailing WHERE 1=1. It then closes the two open
 * subqueries with the row bound and ORDER BY named in the class comment. ROW_NUMBER numbers the
 * grouped rows by person or department ID, so the page window follows that order even when the
 * final sort differs. The Oracle-named constants hold the same text as their SQL Server
 * counterparts.
 */
namespace Us.BLL.work
{
    /// <summary>
    /// 工作任务评价汇总的 SQL 文本：【sDateID】为月份占位；后接条件与
    /// " ) AS A WHERE ROW > {起始行} ) B ORDER BY {排序}" 组成分页查询
    /// </summary>
    internal static class Sql
    {
        /// <summary>
        /// Score values are stored as text, and ISNULL turns a missing one into '0' before the
        /// DECIMAL(18,2) cast, so blanks add zero. The person query starts from TB_WorkScore, so
        /// only people scored that month appear. The department query starts from TB_Department and
        /// keeps the month and deletion filters in the score JOIN rather than in WHERE, so a
        /// department without scores still yields a row with iCount 0 and a total of 0.
        /// </summary>
        internal static class User
        {
            /// <summary>
            /// 个人汇总：每个被评价人（sUserID）该月评价数与评价总分；sUpdateBy 为其姓名（按姓名查询）；导出读性别与评价数
            /// （MemberSex, MemberSexCount），图表读姓名与总分（sName, value）
            /// </summary>
            public const string GetListSQL = @"SELECT * FROM ( SELECT * FROM ( SELECT ROW_NUMBER() OVER(ORDER BY A.UserID) AS ROW, A.* FROM (
                        SELECT U.sUserName AS sUpdateBy, S.sUserID AS UserID, U.sUserName AS UserName, U.sDeptID AS DeptID, D.sDeptName AS DeptName,
                               COUNT(S.iID) AS iCount, SUM(CAST(ISNULL(S.sEValue,'0') AS DECIMAL(18,2))) AS decTotal,
                               U.sUserSex AS MemberSex, COUNT(S.iID) AS MemberSexCount, U.sUserName AS sName, SUM(CAST(ISNULL(S.sEValue,'0') AS DECIMAL(18,2))) AS value
                        FROM TB_WorkScore S
                        LEFT JOIN TB_UserInfo U ON U.sUserID=S.sUserID
                        LEFT JOIN TB_Department D ON D.sDeptID=U.sDeptID
                        WHERE S.sDateID='【sDateID】' AND ISNULL(S.sIsDel,'0')='0'
                        GROUP BY S.sUserID, U.sUserName, U.sDeptID, D.sDeptName, U.sUserSex ) A WHERE 1=1 ";

            /// <summary>
            /// 个人汇总（Oracle）
            /// </summary>
            public const string GetListSQLOra = GetListSQL;

            /// <summary>
            /// 部门汇总：每部门该月评价数与评价总分（总得分）；工作计划设置数与达成度满 100 的完成数（TB_WorkPlan），
            /// 已完成（sWorkState 3）与未完成的工作（TB_Work，按填报人）；消费积分无处记录，为 0
            /// </summary>
            public const string GetListSQLDept = @"SELECT * FROM ( SELECT * FROM ( SELECT ROW_NUMBER() OVER(ORDER BY B.DeptID) AS ROW, B.* FROM (
                        SELECT D.sDeptID AS DeptID, D.sDeptName AS DeptName, D.sUserID AS DeptLeaderID, D.sDeptName AS DeptFullName,
                               COUNT(S.iID) AS iCount, SUM(CAST(ISNULL(S.sEValue,'0') AS DECIMAL(18,2))) AS decTotal,
                               SUM(CAST(ISNULL(S.sEValue,'0') AS DECIMAL(18,2))) AS SumScore, 0 AS CostScore,
                               (SELECT COUNT(*) FROM TB_WorkPlan P, TB_UserInfo PU WHERE PU.sUserID=P.sUserID AND PU.sDeptID=D.sDeptID AND P.sDateID='【sDateID】' AND ISNULL(P.sIsDel,'0')='0') AS PlanCount,
                               (SELECT COUNT(*) FROM TB_WorkPlan P, TB_UserInfo PU WHERE PU.sUserID=P.sUserID AND PU.sDeptID=D.sDeptID AND P.sDateID='【sDateID】' AND ISNULL(P.sIsDel,'0')='0' AND P.fPRate>=100) AS PlanFinish,
                               (SELECT COUNT(*) FROM TB_Work W, TB_UserInfo WU WHERE WU.sUserID=W.sFUserID AND WU.sDeptID=D.sDeptID AND W.sDateID='【sDateID】' AND ISNULL(W.sIsDel,'0')='0' AND W.sWorkState='3') AS PPlanFinish,
                               (SELECT COUNT(*) FROM TB_Work W, TB_UserInfo WU WHERE WU.sUserID=W.sFUserID AND WU.sDeptID=D.sDeptID AND W.sDateID='【sDateID】' AND ISNULL(W.sIsDel,'0')='0' AND ISNULL(W.sWorkState,'')<>'3') AS PPlanNoDo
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
