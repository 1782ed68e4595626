namespace Us.Entity
{
    /// <summary>
    /// 导入类型
    /// </summary>
    /// 
    public enum ImportEnum
    {
        #region 用户
        /// <summary>
        /// 部门
        /// </summary>
        DepartMent=00,
        /// <summary>
        /// 人员
        /// </summary>
        User=01,

        
        /// <summary>
        /// 评价明细
        /// </summary>
        EvaluationDetail =02,
        #endregion


        /// <summary>
        /// 学校部门评分
        /// </summary>
        DepartMentScore=03,
        /// <summary>
        /// 学校个人评分
        /// </summary>
        UserScore=04,
        /// <summary>
        /// 学校部门评分
        /// </summary>
        DepartMentScoreQS = 05,
        /// <summary>
        /// 学校个人评分
        /// </summary>
        UserScoreQS = 06,


        #region 学校导入
        
        /// <summary>
        /// 课程类型
        /// </summary>
        DefaultCourse=7,
        /// <summary>
        /// 教室类型
        /// </summary>
        Room = 8,
        /// <summary>
        /// 教师
        /// </summary>
        Teacher = 9,
        /// <summary>
        /// 学生
        /// </summary>
        Student = 10,
        /// <summary>
        /// 导入个人电子注册
        /// </summary>
        StudentRegGXTK = 11,
        /// <summary>
        /// ,导入个人升学
        /// </summary>
        StudentGXTK = 12,
        /// <summary>
        /// 字典表
        /// </summary>
        Dictionary = 13,
        #endregion


        /// <summary>
        /// 密码导入
        /// </summary>
        PassWord=14,

        /// <summary>
        /// These two members have no comment; their values of 15 and 16 continue the numbering
        /// after PassWord and must not be reused.
        /// </summary>
        StudentGZGY = 15                 ,
        TeacherJie = 16

    }
}
