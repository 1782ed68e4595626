namespace Us.Entity
{
    /// <summary>
    /// Table_EvaluationRole 表结构
    /// </summary>
    public struct S_SkyEvaluationRole
    {
        /// <summary>
        /// Going by its comment, small-class IDs 9 and 10 are system defaults, so they should not
        /// be treated as ordinary user entries.
        /// </summary>
        public string iID;	//ID
        /// <summary>
        /// '-10:9 9-10为系统默认项'
        /// </summary>
        public string sCourseSType;	//小类ID
        public string sRoleID;	//角色ID
        public string iShowID;	//显示顺序
        public string dCreateDate;	//创建日期
    }
}
