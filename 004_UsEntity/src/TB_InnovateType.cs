namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_InnovateType
    /// </summary>
    public class TB_InnovateType
    {
        /// <summary>
        /// ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 类别ID
        /// </summary>
        public string sITypeID { get; set; }

        /// <summary>
        /// 工作类别名称
        /// </summary>
        public string sITypeName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sITypeInfo { get; set; }

        /// <summary>
        /// 当前分值占总分比率
        /// </summary>
        public string fITypePercent { get; set; }

        /// <summary>
        /// 排列ID
        /// </summary>
        public string iShowID { get; set; }

        /// <summary>
        /// 父类ID
        /// </summary>
        public string sParentID { get; set; }

        /// <summary>
        /// 考核类别状态（打开=1,关闭=0）
        /// </summary>
        public string sITypeState { get; set; }

        /// <summary>
        /// 建立日期
        /// </summary>
        public string dCreateDate { get; set; }

        /// <summary>
        /// 建立者
        /// </summary>
        public string sCreateBy { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        public string dUpdateDate { get; set; }

        /// <summary>
        /// 修改者
        /// </summary>
        public string sUpdateBy { get; set; }

        /// <summary>
        /// 是否删除（1：永久删除，0：暂时删除）
        /// </summary>
        public string sIsDel { get; set; }


    }
}
