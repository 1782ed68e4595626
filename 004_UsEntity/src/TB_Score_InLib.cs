namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_Score_InLib
    /// </summary>
    public class TB_Score_InLib
    {
        /// <summary>
        /// 标识ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 库存状态
        /// </summary>
        public string sLType { get; set; }

        /// <summary>
        /// 数据日期
        /// </summary>
        public string sDateID { get; set; }

        /// <summary>
        /// 知识库标题
        /// </summary>
        public string sLTitle { get; set; }

        /// <summary>
        /// 指标值
        /// </summary>
        public string sLNumber { get; set; }

        /// <summary>
        /// 指标评分
        /// </summary>
        public string sLRation { get; set; }

        /// <summary>
        /// 指标汉字描述
        /// </summary>
        public string sLChina { get; set; }

        /// <summary>
        /// 知识库内容
        /// </summary>
        public string sLInfo { get; set; }

        /// <summary>
        /// 备用标识字段
        /// </summary>
        public string sLBak { get; set; }

        /// <summary>
        /// 备用内容字段
        /// </summary>
        public string sLData { get; set; }

        /// <summary>
        /// 是否同步（默认0，1是）
        /// </summary>
        public string sLSync { get; set; }

        /// <summary>
        /// 库存类型(知识库|方案库)
        /// </summary>
        public string sLCType { get; set; }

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
