// 学籍页面用到的角色与页面常量。

namespace LanviRen.Extend.admin.extxjty
{
    /// <summary>
    /// 角色（枚举值即 TB_UserInfo.sRoleID；1 为系统内置的管理员角色）
    /// </summary>
    public enum SkyRole
    {
        /// <summary>
        /// Each value is the role ID as stored, so changing a number changes which users the member
        /// stands for.
        /// </summary>
        学校管理员 = 1,
        系部管理员 = 2,
        教务处班主任 = 3,
        教师 = 4,
    }

    /// <summary>
    /// 学生离校管理页面的标题、编辑页与表名
    /// </summary>
    public static class BaseConstant
    {
        public const string const_TInfo = "学生离校管理";
        public const string const_add_url = "studentgraduationcheck_A.aspx";
        /// <summary>
        /// Table name kept as text; renaming the table means changing it here.
        /// </summary>
        public const string const_TName = "SkyStudentUndergraduate_FZRK";
    }
}
