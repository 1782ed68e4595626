namespace Us.Entity.Extend
{
    /// <summary>
    /// 精品课程导航
    /// </summary>
    public class TB_ExtJPCourseNavigation
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 导航编号
        /// </summary>
        public string sNID { get; set; }
        /// <summary>
        /// 导航标题
        /// </summary>
        public string sNName { get; set; }
        /// <summary>
        /// 英文导航标题
        /// </summary>
        public string sNENName { get; set; }
        /// <summary>
        /// 是否显示
        /// </summary>
        public string sIsShow { get; set; }
        /// <summary>
        /// 位置
        /// </summary>
        public string sNPosition { get; set; }
        /// <summary>
        /// 导航类型
        /// </summary>
        public string sNavType { get; set; }
        /// <summary>
        /// 课程编号
        /// </summary>
        public string sCourseID { get; set; }
        /// <summary>
        /// 是否有按钮
        /// </summary>
        public string sHasButton { get; set; }
        /// <summary>
        /// 链接地址
        /// </summary>
        public string sNURL { get; set; }
        /// <summary>
        /// 上级导航编号
        /// </summary>
        public string sPID { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public string iOrder { get; set; }
        /// <summary>
        /// 上级编号
        /// </summary>
        public string sParentID { get; set; }
        /// <summary>
        /// 打开方式
        /// </summary>
        public string sNTarget { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sNInfo { get; set; }
        /// <summary>
        /// 删除标记
        /// </summary>
        public string sIsDel { get; set; }

        public TB_ExtJPCourseNavigation() { }
    }
}
