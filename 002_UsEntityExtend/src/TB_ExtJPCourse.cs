namespace Us.Entity.Extend
{
    /// <summary>
    /// 精品课程
    /// </summary>
    public class TB_ExtJPCourse
    {
        /// <summary>
        /// 字段名：课程编号
        /// </summary>
        public const string F_sCourseID = "sCourseID";
        /// <summary>
        /// 字段名：课程级别
        /// </summary>
        public const string F_sCourseLevel = "sCourseLevel";
        /// <summary>
        /// 字段名：课程名称
        /// </summary>
        public const string F_sCourseName = "sCourseName";
        /// <summary>
        /// 字段名：课程类型
        /// </summary>
        public const string F_sCourseType = "sCourseType";
        /// <summary>
        /// 字段名：是否显示
        /// </summary>
        public const string F_sIsShow = "sIsShow";
        /// <summary>
        /// 字段名：所属院系
        /// </summary>
        public const string F_sSkyDID = "sSkyDID";
        /// <summary>
        /// 字段名：所属专业
        /// </summary>
        public const string F_sSkyPID = "sSkyPID";
        /// <summary>
        /// 字段名：用户编号
        /// </summary>
        public const string F_sUserID = "sUserID";

        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 课程编号
        /// </summary>
        public string sCourseID { get; set; }
        /// <summary>
        /// 课程名称
        /// </summary>
        public string sCourseName { get; set; }
        /// <summary>
        /// 所属班级
        /// </summary>
        public string sSkyCID { get; set; }
        /// <summary>
        /// 首页内容
        /// </summary>
        public string sIndex { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>
        /// 课程类型
        /// </summary>
        public string sCourseType { get; set; }
        /// <summary>
        /// 课程简介
        /// </summary>
        public string sCourseIntr { get; set; }
        /// <summary>
        /// 课程主题
        /// </summary>
        public string sCourseTopic { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sRemark { get; set; }
        /// <summary>
        /// 是否显示
        /// </summary>
        public string sIsShow { get; set; }
        /// <summary>
        /// 关键字
        /// </summary>
        public string sKeyWord { get; set; }
        /// <summary>
        /// 发布日期
        /// </summary>
        public string dDate { get; set; }
        /// <summary>
        /// 所属院系
        /// </summary>
        public string sSkyDID { get; set; }
        /// <summary>
        /// 所属专业
        /// </summary>
        public string sSkyPID { get; set; }
        /// <summary>
        /// 数据时间
        /// </summary>
        public string dt { get; set; }
        /// <summary>
        /// 课程级别
        /// </summary>
        public string sCourseLevel { get; set; }
        /// <summary>
        /// 课程导航编号
        /// </summary>
        public string sCourseNavID { get; set; }
        /// <summary>
        /// 课程负责人
        /// </summary>
        public string sCHeader { get; set; }
        /// <summary>排序</summary>
        public string iShowID { get; set; }
        /// <summary>课程简介</summary>
        public string sCourseNote { get; set; }
        /// <summary>负责人院系</summary>
        public string sUSkyDID { get; set; }
        /// <summary>课程Logo</summary>
        public string sCLogo { get; set; }
        /// <summary>页脚</summary>
        public string sCFoot { get; set; }
        /// <summary>技术支持</summary>
        public string sCSupport { get; set; }
        /// <summary>版权</summary>
        public string sCCopyright { get; set; }
        /// <summary>模板</summary>
        public string sCModel { get; set; }
        /// <summary>访问人数</summary>
        public string sCNumber { get; set; }

        public TB_ExtJPCourse() { }
    }
}
