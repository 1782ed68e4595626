namespace Us.Entity
{
    /// <summary>
    /// EvaluationDetail
    /// </summary>
    public struct S_SkyEvaluationDetail
    {
        public string iID;	//ID
        public string sSkyGID;	//评价组ID
        public string sSkySID;	//小类ID
        public string sDName;	//明细名称
        public string sDInfo;	//明细描述
        /// <summary>
        /// 客观分数值或主观问答题的页数
        /// </summary>
        public string sDValue;
        /// <summary>
        /// 1 客观题  2 主观题
        /// </summary>
        public string sDType;
        /// <summary>
        /// The range is held as two strings; nothing here checks that the minimum does not exceed
        /// the maximum or that a score falls between them.
        /// </summary>
        public string sMaxValue;	//最大值
        public string sMinValue;	//最小值
        public string iShowID;	//显示顺序
        public string dCreateDate;	//创建日期
        public string sIP;	//创建人IP
    }
}
