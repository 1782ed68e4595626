namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_Menu
    /// </summary>
    public class TB_Menu
    {
        /// <summary>
        /// 系统主键ID
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 菜单编号
        /// </summary>
        public string sMenuID { get; set; }
        /// <summary>
        /// 父菜单编号
        /// </summary>
        public string sParentID { get; set; }
        /// <summary>
        /// 菜单名称
        /// </summary>
        public string sMName { get; set; }
        /// <summary>
        /// 菜单说明
        /// </summary>
        public string sMToolTip { get; set; }
        /// <summary>
        /// 菜单URL
        /// </summary>
        public string sMURL { get; set; }
        /// <summary>
        /// 打开方式
        /// </summary>
        public string sMTarget { get; set; }
        /// <summary>
        /// 菜单href
        /// </summary>
        public string sMIsOpen { get; set; }
        /// <summary>
        /// ShowID
        /// </summary>
        public string iShowID { get; set; }
        /// <summary>
        /// 菜单图片展开
        /// </summary>
        public string sMOImages { get; set; }
        /// <summary>
        /// 菜单图片默认
        /// </summary>
        public string sMCImages { get; set; }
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
        public string iIsDel { get; set; }


    }
}
