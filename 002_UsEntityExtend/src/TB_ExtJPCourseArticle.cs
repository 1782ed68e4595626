namespace Us.Entity.Extend
{
    /// <summary>
    /// 精品课程文章
    /// </summary>
    public class TB_ExtJPCourseArticle
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 文章编号
        /// </summary>
        public string sAID { get; set; }
        /// <summary>
        /// 文章标题
        /// </summary>
        public string sAName { get; set; }
        /// <summary>
        /// 是否显示
        /// </summary>
        public string sIsShow { get; set; }
        /// <summary>
        /// 导航编号
        /// </summary>
        public string sNID { get; set; }
        /// <summary>
        /// 课程编号
        /// </summary>
        public string sCourseID { get; set; }
        /// <summary>
        /// 浏览次数
        /// </summary>
        public string iAFlux { get; set; }
        /// <summary>
        /// 企业网址
        /// </summary>
        public string sCURL { get; set; }
        /// <summary>
        /// 文章图片
        /// </summary>
        public string sAImages { get; set; }
        /// <summary>
        /// 信息修改人
        /// </summary>
        public string sUpdateBy { get; set; }

        public TB_ExtJPCourseArticle() { }
    }
}
