namespace Us.Entity
{
    /// <summary>
    /// Table_EvaluationGrade 表结构
    /// </summary>
    public struct S_SkyEvaluationGrade
    {
        /// <summary>
        /// One rating level; its result is text with no range, so matching a score to a level is
        /// left to the reading code.
        /// </summary>
        public string iID;	//ID
        public string sGName;	//评级名称
        public string sGInfo;	//评级描述
        public string sGResults;	//评级结果
        public string dCreateDate;	//创建日期
        public string sIP;	//创建人IP
    }
}
