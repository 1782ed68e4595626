namespace Us.Entity
{
    /// <summary>
    /// Table_EvaluationGroup 表结构
    /// </summary>
    public struct S_SkyEvaluationGroup
    {
        /// <summary>
        /// Top level of the evaluation tree; sSkyGID is what detail rows and small groups use to
        /// refer to this group.
        /// </summary>
        public string iID;	//ID
        public string sSkyGID;	//评价组ID
        public string sSkyGName;	//评价组名称
        public string sGInfo;	//评价组描述
        public string iShowID;	//显示顺序
        public string dCreateDate;	//创建日期
        public string sIP;	//创建人IP
    }
}
