namespace Us.Entity.Extend
{
    /// <summary>
    /// 精品课程课件
    /// </summary>
    public class TB_ExtJPCourseWare
    {
        /// <summary>
        /// 字段名：课程编号
        /// </summary>
        public const string F_sCourseID = "sCourseID";
        /// <summary>
        /// 字段名：课件编号
        /// </summary>
        public const string F_sEECID = "sEECID";
        /// <summary>
        /// 字段名：课件名称
        /// </summary>
        public const string F_sEECName = "sEECName";
        /// <summary>
        /// 字段名：是否启用
        /// </summary>
        public const string F_sEECState = "sEECState";
        /// <summary>
        /// 字段名：收藏类型
        /// </summary>
        public const string F_sEECType = "sEECType";
        /// <summary>
        /// 字段名：所属院系
        /// </summary>
        public const string F_sSkyDID = "sSkyDID";
        /// <summary>
        /// 字段名：所属专业
        /// </summary>
        public const string F_sSkyPID = "sSkyPID";
        /// <summary>
        /// 字段名：课件类别
        /// </summary>
        public const string F_sWareType = "sWareType";

        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 课程编号
        /// </summary>
        public string sCourseID { get; set; }
        /// <summary>
        /// 所属班级
        /// </summary>
        public string sSkyCID { get; set; }
        /// <summary>
        /// 课件编号
        /// </summary>
        public string sEECID { get; set; }
        /// <summary>
        /// 课件名称
        /// </summary>
        public string sEECName { get; set; }
        /// <summary>
        /// 收藏类型
        /// </summary>
        public string sEECType { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>
        public string sEECState { get; set; }
        /// <summary>
        /// 课件类别
        /// </summary>
        public string sWareType { get; set; }
        /// <summary>
        /// 课件文件
        /// </summary>
        public string sWareFile { get; set; }
        /// <summary>
        /// 课件地址
        /// </summary>
        public string sEECAddr { get; set; }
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
        /// 点击次数
        /// </summary>
        public string sEECHit { get; set; }
        /// <summary>排序</summary>
        public string iShowID { get; set; }
        /// <summary>存放位置</summary>
        public string sEECISLocal { get; set; }
        /// <summary>大小</summary>
        public string sWareSize { get; set; }
        /// <summary>级别</summary>
        public string sEECGrade { get; set; }
        /// <summary>来源</summary>
        public string sEECSource { get; set; }
        /// <summary>说明</summary>
        public string sEECInfo { get; set; }

        public TB_ExtJPCourseWare() { }
    }
}
