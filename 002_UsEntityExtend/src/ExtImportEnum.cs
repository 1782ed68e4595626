namespace Us.Entity.Extend
{
    /// <summary>
    /// 扩展模块导入类型
    /// </summary>
    public enum ExtImportEnum
    {
        /// <summary>
        /// 考试科目
        /// </summary>
        考试科目 = 0,
        /// <summary>
        /// 导入教学体系
        /// </summary>
        导入教学体系 = 1,
        /// <summary>
        /// 学生信息导入
        /// </summary>
        学生信息导入 = 2,
        /// <summary>
        /// 学生就业方向
        /// </summary>
        学生就业方向 = 3,
        /// <summary>
        /// 教学计划导入
        /// </summary>
        教学计划导入 = 4,
        /// <summary>
        /// 图书信息导入
        /// </summary>
        图书信息导入 = 5,
        /// <summary>
        /// 数据同步（考试费用）
        /// </summary>
        考试费用 = 6,
        /// <summary>
        /// 导入校历
        /// </summary>
        导入校历 = 7
    }
}
