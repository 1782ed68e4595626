namespace Us.Entity
{
    /// <summary>
    /// Table_EvaluationSmallGroup 表结构
    /// </summary>
    public struct S_SkyEvaluationSmallGroup
    {
        /// <summary>
        /// The middle level of the evaluation tree: sSkyGID links it to a group, and detail rows
        /// link to it through sSkySID.
        /// </summary>
        public string iID;	//ID
        public string sSkySID;	//小类别ID
        public string sSkyGID;	//归属评价组ID
        public string sSkySName;	//小类别名称
        public string sSInfo;	//小类别描述
        public string iShowID;	//显示顺序
        public string dCreateDate;	//创建日期
        public string sIP;	//创建人IP
    }
}
