namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_Department
    /// </summary>
    public class TB_Department
    {
        /// <summary>
        /// 系统主键ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 部门编号
        /// </summary>
        public string sDeptID { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>
        public string sDeptName { get; set; }

        /// <summary>
        /// 父部门ID
        /// </summary>
        public string sParentDeptID { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        public string sDIsPJ { get; set; }

        /// <summary>
        /// 部门负责人姓名
        /// </summary>
        public string sDUser { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string sDTel { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string sDState { get; set; }

        /// <summary>
        /// 部门类别
        /// </summary>
        public string sDeptType { get; set; }

        /// <summary>
        /// 显示序号
        /// </summary>
        public string iShowID { get; set; }

        /// <summary>
        /// 部门照片
        /// </summary>
        public string sUserPic { get; set; }

        /// <summary>
        /// 部门备注
        /// </summary>
        public string sDInfo { get; set; }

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
        /// <summary>
        /// Like every field in this class, sPackID is a string with no default, so it is null until
        /// assigned and callers must handle null. The evaluation value tables carry a property of
        /// the same name, documented there as 包ID. Nothing in this class links them or checks that
        /// the two values agree. Renaming either property would separate them, so rename both or
        /// neither.
        /// </summary>
        public string sPackID { get; set; }

    }
}
