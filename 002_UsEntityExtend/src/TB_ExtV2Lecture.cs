namespace Us.Entity.Extend
{
	/// <summary>
	/// Lecture record where each coded field is paired with a display field ending in N, such as
	/// sUserID with sUserIDN, filled from joined lookups rather than stored.
	/// </summary>
	public class TB_ExtV2Lecture 
	{
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public string sLecType { get; set; }
        /// <summary>
        /// 日期
        /// </summary>
        public string sLecDate { get; set; }
        /// <summary>
        /// 学年度
        /// </summary>
        public string sSkyDID { get; set; }
        /// <summary>
        /// 学期
        /// </summary>
        public string sSkyCID { get; set; }
        /// <summary>
        /// 讲座时间
        /// </summary>
        public string sSkyTID { get; set; }
        /// <summary>
        /// 讲座名称
        /// 原专题活动名称
        /// </summary>
        public string sLecName { get; set; }
        /// <summary>
        /// 课程
        /// 原专业名称
        /// </summary>
        public string sSkyDepartCourseID { get; set; }
        /// <summary>
        /// 开课教师
        /// 原姓名
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>
        /// 节次一
        /// </summary>
        public string sLecJie { get; set; }
        /// <summary>
        /// 节次二
        /// </summary>
        public string iLecCount { get; set; }
        /// <summary>
        /// 备注信息
        /// </summary>
        public string sLecInfo { get; set; }
        /// <summary>
        /// 科目名称
        /// </summary>
        public string sSkyDepartCourseIDN { get; set; }
        /// <summary>
        /// 用户名称
        /// </summary>
        public string sUserIDN { get; set; }
        /// <summary>
        /// 节次名称
        /// </summary>
        public string sLecJieN { get; set; }
        /// <summary>
        /// 日期名称
        /// </summary>
        public string sLecDateN { get; set; }
        /// <summary>
        /// 信息创建时间
        /// </summary>
        public string dCreateDate { get; set; }
        /// <summary>
        /// 信息创建人
        /// </summary>
        public string sCreateBy { get; set; }
        /// <summary>
        /// 信息修改时间
        /// </summary>
        public string dUpdateDate { get; set; }
        /// <summary>
        /// 信息修改人
        /// </summary>
        public string sUpdateBy { get; set; }
        /// <summary>
        /// 删除标记
        /// </summary>
        public string sIsDel { get; set; }
        /// <summary>
        /// Period name and its display text; these sit beside sLecJie and sLecJieN, so both pairs
        /// need the same value when a record is built or copied.
        /// </summary>
        public string sLecJieName { get; set; }
        public string sLecJieNameN { get; set; }

        /// <summary>
        /// Empty constructor kept for mapping code that creates the object first and assigns
        /// properties later.
        /// </summary>
        public TB_ExtV2Lecture() { }
	}
}
