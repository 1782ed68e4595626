namespace Us.Entity.Extend
{
    /// <summary>
    /// 同步部门
    /// </summary>
    public class TB_ExtDept
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 部门编号
        /// </summary>
        public string sdeptid { get; set; }
        /// <summary>
        /// 部门名称
        /// </summary>
        public string sdeptname { get; set; }
        /// <summary>
        /// 部门说明
        /// </summary>
        public string sdescription { get; set; }
        /// <summary>
        /// 删除标记
        /// </summary>
        public string sIsDel { get; set; }

        public TB_ExtDept() { }
    }
}
