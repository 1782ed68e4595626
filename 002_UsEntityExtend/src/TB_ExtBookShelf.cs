namespace Us.Entity.Extend
{
    /// <summary>
    /// 书架
    /// </summary>
    public class TB_ExtBookShelf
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
        /// 名称
        /// </summary>
        public string sSName { get; set; }
        /// <summary>
        /// 管理人
        /// </summary>
        public string sSUser { get; set; }
        /// <summary>
        /// 书库
        /// </summary>
        public string sBookHouse { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string sSUserTel { get; set; }
        /// <summary>
        /// 图片
        /// </summary>
        public string sSPic { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sSInfo { get; set; }

        public TB_ExtBookShelf() { }
    }
}
