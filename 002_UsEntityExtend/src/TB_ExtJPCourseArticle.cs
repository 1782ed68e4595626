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
        /// <summary>标题颜色</summary>
        public string sAColor { get; set; }
        /// <summary>关键字</summary>
        public string sCKeywords { get; set; }
        /// <summary>描述</summary>
        public string sCDescription { get; set; }
        /// <summary>作者</summary>
        public string sAAuthor { get; set; }
        /// <summary>来源</summary>
        public string sASrc { get; set; }
        /// <summary>打开方式</summary>
        public string sNTarget { get; set; }
        /// <summary>置顶</summary>
        public string sATop { get; set; }
        /// <summary>排序</summary>
        public string iShowID { get; set; }
        /// <summary>提示</summary>
        public string sCToolTip { get; set; }
        /// <summary>内容</summary>
        public string sAInfo { get; set; }

        public TB_ExtJPCourseArticle() { }
    }
}
