namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_TopURL
    /// </summary>
    public class TB_TopURL
    {
        /// <summary>
        /// ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 快捷功能名称
        /// </summary>
        public string sTUName { get; set; }

        /// <summary>
        /// 快捷功能缩略图
        /// </summary>
        public string sTUPic { get; set; }

        /// <summary>
        /// 快捷功能链接地址
        /// </summary>
        public string sTUAddr { get; set; }

        /// <summary>
        /// 快捷功能打开类型（本页打开|新页面打开）
        /// </summary>
        public string sTUOType { get; set; }

        /// <summary>
        /// 显示顺序ID
        /// </summary>
        public string iShowID { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sTUInfo { get; set; }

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
