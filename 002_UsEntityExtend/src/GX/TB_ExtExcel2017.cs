namespace Us.Entity.Extend.GX
{
    /// <summary>
    /// Excel导入数据行
    /// </summary>
    public class TB_ExtExcel2017
    {
        /// <summary>
        /// 学生ID
        /// </summary>
        public string sID { get; set; }
        /// <summary>
        /// 学号
        /// </summary>
        public string sS3 { get; set; }
        /// <summary>
        /// 测试类别
        /// </summary>
        public string sS4 { get; set; }
        /// <summary>
        /// 测试部位
        /// </summary>
        public string sS7 { get; set; }
        /// <summary>
        /// 导入列5
        /// </summary>
        public string sS5 { get; set; }
        /// <summary>
        /// 导入列6
        /// </summary>
        public string sS6 { get; set; }
        /// <summary>
        /// 导入列8
        /// </summary>
        public string sS8 { get; set; }

        public TB_ExtExcel2017() { }
    }
}
