namespace Us.Entity.Extend
{
    /// <summary>
    /// 试题收藏
    /// </summary>
    public class TB_ExtExamCollection
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 试题编号
        /// </summary>
        public string sDID { get; set; }
        /// <summary>
        /// 收藏类型
        /// </summary>
        public string sEECType { get; set; }
        /// <summary>
        /// 考生编号
        /// </summary>
        public string sEppUserID { get; set; }
        /// <summary>
        /// 收藏内容
        /// </summary>
        public string sEECInfo { get; set; }
        /// <summary>
        /// 考生姓名
        /// </summary>
        public string sEppUserName { get; set; }
        /// <summary>
        /// 收藏子类型
        /// </summary>
        public string sEECCType { get; set; }
        /// <summary>
        /// 试题名称
        /// </summary>
        public string sDName { get; set; }

        public TB_ExtExamCollection() { }
    }
}
