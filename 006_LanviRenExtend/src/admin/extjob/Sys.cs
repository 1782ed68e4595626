using System;

namespace LanviRen.Extend.admin.extjob
{
    /// <summary>
    /// 学生去向页面用到的常量：ViewState 键与角色编号。
    /// The role numbers are the ones the sibling pages compare with: "613" is the teacher role
    /// (extjobofferslist, extjoboffersmanager), "SBJ1" the student who fills in his own internship
    /// record (extstudentdirectionsxmanaer).
    /// </summary>
    public static class Sys
    {
        /// <summary>
        /// ViewState 键：当前记录主键
        /// </summary>
        public const string cKeyForID = "sKeyForID";
        /// <summary>
        /// ViewState 键：列表SQL（导出 Excel 读取的键之一）
        /// </summary>
        public const string cKeyForSQL = "sSQL";
        /// <summary>
        /// 教师角色编号
        /// </summary>
        public const string cRole_Teacher = "613";
        /// <summary>
        /// 学生角色编号
        /// </summary>
        public const string cRole_Student = "SBJ1";
    }
}
