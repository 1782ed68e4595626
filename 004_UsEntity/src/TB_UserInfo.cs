namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_UserInfo
    /// </summary>
    public class TB_UserInfo
    {
        /// <summary>
        /// 系统主键ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }

        /// <summary>
        /// 登录ID
        /// </summary>
        public string sLoginID { get; set; }

        /// <summary>
        /// 用户姓名
        /// </summary>
        public string sUserName { get; set; }

        /// <summary>
        /// 用户密码
        /// </summary>
        public string sUserPwd { get; set; }

        /// <summary>
        /// 角色编号
        /// </summary>
        public string sRoleID { get; set; }

        /// <summary>
        /// 用户电子邮箱
        /// </summary>
        public string sUserEmail { get; set; }

        /// <summary>
        /// 用户联系电话
        /// </summary>
        public string sUserTel { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string sUserState { get; set; }

        /// <summary>
        /// 详细信息
        /// </summary>
        public string sUserInfo { get; set; }

        /// <summary>
        /// 部门编号
        /// </summary>
        public string sDeptID { get; set; }

        /// <summary>
        /// 职务名称（岗位ID）
        /// </summary>
        public string sPostID { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public string sUserSex { get; set; }

        /// <summary>
        /// 用户照片
        /// </summary>
        public string sUserPic { get; set; }

        /// <summary>
        /// 用户联系地址
        /// </summary>
        public string sUserAddr { get; set; }

        /// <summary>
        /// 上级部门
        /// </summary>
        public string sPUserDepartment { get; set; }

        /// <summary>
        /// 上级部门ID
        /// </summary>
        public string sPUserDepartmentID { get; set; }

        /// <summary>
        /// 月薪(元)
        /// </summary>
        public string sUSalary { get; set; }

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
        /// 置锁日期
        /// </summary>
        public string sUserLockDate { get; set; }

        /// <summary>
        /// 上级名称
        /// </summary>
        public string sPUserName { get; set; }

        /// <summary>
        /// 上级ID
        /// </summary>
        public string sPUserID { get; set; }

        /// <summary>
        /// 用户组别（选择上级）
        /// </summary>
        public string sUserGroup { get; set; }


    }
}
