namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_SysConfig
    /// </summary>
    public class TB_SysConfig
    {
        /// <summary>
        /// ID（数据0）
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 系统名称
        /// </summary>
        public string sSoftName { get; set; }

        /// <summary>
        /// 系统公司名称
        /// </summary>
        public string sSoftCompanyName { get; set; }

        /// <summary>
        /// 系统版权
        /// </summary>
        public string sSoftCopyRight { get; set; }

        /// <summary>
        /// 系统URL
        /// </summary>
        public string sSoftWebURL { get; set; }

        /// <summary>
        /// 系统logo
        /// </summary>
        public string sSoftLogoURL { get; set; }

        /// <summary>
        /// 系统方案（0.扩大生产|1.提高质量|2.提高效益）
        /// </summary>
        public string iSoftPageSize { get; set; }

        /// <summary>
        /// 模块：开启|关闭
        /// </summary>
        public string iSoftModifyDate { get; set; }

        /// <summary>
        /// 创新状态：开启|关闭
        /// </summary>
        public string sSoftState { get; set; }

        /// <summary>
        /// 评估状态：开启|关闭
        /// </summary>
        public string sSPJState { get; set; }

        /// <summary>
        /// 工资状态：开启|关闭
        /// </summary>
        public string sSoftPackState { get; set; }

        /// <summary>
        /// 用户分级张开：开启|关闭
        /// </summary>
        public string sSoftUserState { get; set; }

        /// <summary>
        /// 全局变量（如：部门总经理）
        /// </summary>
        public string sSoftCxcjOther { get; set; }

        /// <summary>
        /// 全局变量（如：部门总经理）
        /// </summary>
        public string sSoftSafeLT { get; set; }

        /// <summary>
        /// 系统信息公示开启|关闭
        /// </summary>
        public string sSoftSafeET { get; set; }

        /// <summary>
        /// 系统其他
        /// </summary>
        public string sSoftSafeAT { get; set; }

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
