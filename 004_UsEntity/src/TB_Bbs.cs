namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_Bbs
    /// </summary>
    public class TB_Bbs
    {
        /// <summary>
        /// ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }

        /// <summary>
        /// 发贴人
        /// </summary>
        public string sUserName { get; set; }

        /// <summary>
        /// 用户男女
        /// </summary>
        public string sSex { get; set; }

        /// <summary>
        /// 图片路径
        /// </summary>
        public string sUserPic { get; set; }

        /// <summary>
        /// 用户QQ
        /// </summary>
        public string sQQ { get; set; }

        /// <summary>
        /// 个人主页
        /// </summary>
        public string sHomePage { get; set; }

        /// <summary>
        /// 来自地点
        /// </summary>
        public string sUserFrom { get; set; }

        /// <summary>
        /// 来源email地址
        /// </summary>
        public string sUserEmail { get; set; }

        /// <summary>
        /// 贴子的标题
        /// </summary>
        public string sUserTitle { get; set; }

        /// <summary>
        /// 发表信息的内容
        /// </summary>
        public string sUserInfo { get; set; }

        /// <summary>
        /// 回贴数量
        /// </summary>
        public string iUserHF { get; set; }

        /// <summary>
        /// 1.显示  0.不显示
        /// </summary>
        public string iIsShow { get; set; }

        /// <summary>
        /// ParentID
        /// </summary>
        public string iPID { get; set; }

        /// <summary>
        /// 管理员是否已读
        /// </summary>
        public string iIsAdminRead { get; set; }

        /// <summary>
        /// 发布日期
        /// </summary>
        public string dCreateDate { get; set; }

        /// <summary>
        /// IP
        /// </summary>
        public string sIP { get; set; }


    }
}
