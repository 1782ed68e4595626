namespace Us.Entity.Extend
{
    /// <summary>
    /// 考试科目
    /// </summary>
    public class TB_ExtExamSort
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 书架编号
        /// </summary>
        public string sSID { get; set; }
        /// <summary>
        /// 考试类型
        /// </summary>
        public string sSExamType { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string sSName { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string dCreateTime { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public string iSort { get; set; }
        /// <summary>
        /// 上级编号
        /// </summary>
        public string sSParentID { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public string dEditTime { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string sCreateDate { get; set; }
        /// <summary>
        /// 说明
        /// </summary>
        public string sSInfo { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string sSState { get; set; }
        /// <summary>
        /// 上级编号
        /// </summary>
        public string sParentID { get; set; }
        /// <summary>
        /// 显示顺序
        /// </summary>
        public string iShowID { get; set; }
        /// <summary>
        /// 分类路径
        /// </summary>
        public string sSTree { get; set; }

        public TB_ExtExamSort() { }
    }
}
