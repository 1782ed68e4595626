namespace Us.Entity.Extend
{
    /// <summary>
    /// 招聘职位
    /// </summary>
    public class TB_ExtJobOffers
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 企业编号
        /// </summary>
        public string iCID { get; set; }
        /// <summary>
        /// 职位名称
        /// </summary>
        public string sOName { get; set; }
        /// <summary>
        /// 工作性质
        /// </summary>
        public string sWNature { get; set; }
        /// <summary>
        /// 薪资待遇
        /// </summary>
        public string sWSalary { get; set; }
        /// <summary>
        /// 福利待遇
        /// </summary>
        public string sIWelfare { get; set; }
        /// <summary>
        /// 工作地点
        /// </summary>
        public string sWPlace { get; set; }
        /// <summary>
        /// 职位状态
        /// </summary>
        public string sWState { get; set; }
        /// <summary>
        /// 有效标记
        /// </summary>
        public string sValidFlag { get; set; }
        /// <summary>
        /// 发布日期
        /// </summary>
        public string sReleaseDate { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public string sEndDate { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string sCName { get; set; }
        /// <summary>
        /// 招聘职位
        /// </summary>
        public string sIOName { get; set; }
        /// <summary>
        /// 导入文件路径
        /// </summary>
        public string sFilePath { get; set; }
        /// <summary>
        /// 职位说明
        /// </summary>
        public string sUInfo { get; set; }
        /// <summary>
        /// 信息创建人
        /// </summary>
        public string sCreateBy { get; set; }
        /// <summary>
        /// 职位类别
        /// </summary>
        public string sWSort { get; set; }
        /// <summary>
        /// 招聘人数
        /// </summary>
        public string sRNumber { get; set; }
        /// <summary>
        /// 工作经验
        /// </summary>
        public string sWExperience { get; set; }
        /// <summary>
        /// 最低学历
        /// </summary>
        public string sMinQualifications { get; set; }

        public TB_ExtJobOffers() { }
    }
}
