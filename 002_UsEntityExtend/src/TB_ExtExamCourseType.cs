namespace Us.Entity.Extend
{
    /// <summary>
    /// 考试课程类别
    /// </summary>
    public class TB_ExtExamCourseType
    {
        /// <summary>
        /// 表信息
        /// </summary>
        public static class TableInfo
        {
            /// <summary>
            /// 课程类别编号的自动编号键
            /// </summary>
            public const string ctt_autoid = "TB_ExtExamCourseType";
        }

        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 课程类别编号
        /// </summary>
        public string sCTID { get; set; }
        /// <summary>
        /// 课程类别名称
        /// </summary>
        public string sCTName { get; set; }
        /// <summary>
        /// 课程类别类型
        /// </summary>
        public string sCTType { get; set; }
        /// <summary>
        /// 课程类别说明
        /// </summary>
        public string sCTInfo { get; set; }
        /// <summary>
        /// 上级分类编号（学员首页按它把课程列在分类下）
        /// </summary>
        public string sCTParentID { get; set; }
        /// <summary>
        /// 显示顺序
        /// </summary>
        public string iShowID { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string sCreator { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        public string sUpDater { get; set; }
        /// <summary>
        /// 信息创建时间
        /// </summary>
        public string dCreateDate { get; set; }
        /// <summary>
        /// 信息修改时间
        /// </summary>
        public string dUpdateDate { get; set; }

        public TB_ExtExamCourseType() { }
    }
}
