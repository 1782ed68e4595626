namespace Us.BLL.evaluation
{
    /// <summary>
    /// TB_EvaluationValue_UserService 的 SQL 文本。
    /// SEL_COUNT* 以 "AS " 结尾，其后由调用方接上结果集别名（BLL_ValueSp / BLL_ValueSp_Float）；
    /// {0} 为搜索条件，{#...#} 为调用方替换的占位
    /// </summary>
    internal static class TB_EvaluationValue_UserSql
    {
        /// <summary>查询起始</summary>
        public const string SEL = "SELECT * FROM ";

        /// <summary>条件起始</summary>
        public const string SELWHERE = " WHERE 1=1 ";

        /// <summary>个人评分列表</summary>
        public const string SELALL = "SELECT * FROM (SELECT a.*, u.sUserName AS sEUserName FROM TB_EvaluationValue_User a LEFT JOIN TB_UserInfo u ON u.sUserID=a.sEUserID) t WHERE 1=1 ";

        /// <summary>评比人列表（usr 用户，a 评分，updUser 评分修改人，U 已由 {#sCreateBy#} 评过的用户，di 组织项）；
        /// 调用方的条件既用别名（usr. a. updUser. U. di.）也用不带别名的用户列，故只有 usr 含用户列</summary>
        public const string SELALLBYEUSER = @"SELECT usr.*, a.dCreateDate AS dEvalDate
            FROM (SELECT u.*, u.sUserName AS UserName FROM TB_UserInfo u) usr
            LEFT JOIN (SELECT sEUserID, sIsDel, dCreateDate, sUpdateBy FROM TB_EvaluationValue_User) a ON a.sEUserID=usr.sUserID
            LEFT JOIN (SELECT sUserID AS sUpdUserID, sCreateBy FROM TB_UserInfo) updUser ON updUser.sUpdUserID=a.sUpdateBy
            LEFT JOIN (SELECT DISTINCT sEUserID AS UserID FROM TB_EvaluationValue_User WHERE sCreateBy='{#sCreateBy#}') U ON U.UserID=usr.sUserID
            LEFT JOIN (SELECT iID AS sDefItemID, sOrgs FROM TB_DefItem) di ON CAST(di.sDefItemID AS VARCHAR(50))=usr.sDeptID WHERE 1=1 ";

        /// <summary>评分项统计（{0} 条件，{1} 岗位名，{2} 岗位ID，{3} 修改人，{4} 大类）</summary>
        public const string SEL_COUNT = @"SELECT * FROM (SELECT evab.*, evab.sPostID AS sDeptID, '0' AS sIDType, evab.sEValue AS iVal1
            FROM (SELECT *, sEvalName AS sTBName FROM TB_EvaluationDetail) evab WHERE evab.sSmallID='{#sSmallID#}' AND ISNULL(evab.sIsDel,'0')='0' {0}) AS ";

        /// <summary>历史评分项统计（{0} 条件，{1} 岗位名，{2} 岗位ID）</summary>
        public const string SEL_COUNT_HISTORY = @"SELECT * FROM (SELECT evab.*, evab.sPostID AS sDeptID, '0' AS sIDType, evab.sEValue AS iVal1
            FROM (SELECT *, sEvalName AS sTBName FROM TB_EvaluationDetail) evab WHERE ISNULL(evab.sIsDel,'0')='{#sIsDel#}' AND (evab.sUpdateBy='{#sUpdateBy#}' OR evab.sCreateBy='{#sCreateBy#}') {0}) AS ";

        /// <summary>2017 年历史评分项（调用方接条件，再接 ") AS " 与别名）</summary>
        public const string SEL_COUNT_HISTORY_NEW = @"SELECT * FROM (SELECT evab.*, '0' AS sIDType, evab.sEValue AS iVal1 FROM TB_EvaluationDetail evab WHERE 1=1 ";

        /// <summary>小类下的历史评分项</summary>
        public const string SEL_COUNT_HISTORY_SMALL_SP = "SELECT * FROM TB_EvaluationDetail WHERE sSmallID='{#iDefClassID#}' ";

        /// <summary>考核包下的历史评分</summary>
        public const string SEL_COUNT_HISTORY_BIG_SP = "SELECT * FROM TB_EvaluationValue_User WHERE sPackID='{#sPackID#}' ";

        /// <summary>个人月度总分明细</summary>
        public const string SEL_SUM_BY_USERID_AND_DATE = @"SELECT * FROM (SELECT a.*, u.sUserName, e.sUserName AS sEUserName
            FROM TB_EvaluationValue_User a
            LEFT JOIN TB_UserInfo u ON u.sUserID=a.sUserID
            LEFT JOIN TB_UserInfo e ON e.sUserID=a.sEUserID) a WHERE 1=1 ";
    }
}
