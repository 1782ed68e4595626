using System.Web;

namespace Us.Entity
{
    /// <summary>
    /// 模块ID:
    /// Sky  : 学校日志表
    /// System : 系统管理
    /// </summary>
    public enum FuncID1
    {
        #region 被更新过的
        /// <summary>
        /// 系统
        /// </summary>
        System=00,
        /// <summary>
        /// 学生自动评价
        /// </summary>
        StudentCJ = 1,
        /// <summary>
        /// 教师评价
        /// </summary>
        TeacherPJ =2,
        #endregion

        #region 学校
        /// <summary>
        /// FTP空间
        /// </summary>
        SkyHouse = 10,
        /// <summary>
        /// 课件管理
        /// </summary>
        SkyCourseWare = 11,
        /// <summary>
        /// 日常作业管理
        /// </summary>
        SkyWork = 12,
        /// <summary>
        /// 课件作业卷管理
        /// </summary>
        SkyJob = 13,
        /// <summary>
        /// 教学管理 - 毕业考试
        /// </summary>
        SkyGraduation = 14,
        
        /// <summary>
        /// 最新通知
        /// </summary>
        SkyNNews = 5,
        #endregion


        #region 学校 注册
        
        /// <summary>
        /// 注册学生
        /// </summary>
        SkyStudent = 51,
        /// <summary>
        /// 注册教师
        /// </summary>
        SkyTeacher = 52,
        /// <summary>
        /// 注册课程安排
        /// </summary>
        SkyCoruse = 53,
        /// <summary>
        /// 通知留言
        /// </summary>
        SkyEmail = 54,
        /// <summary>
        /// 招生查询
        /// </summary>
        SkySearchZS = 55,
        /// <summary>
        /// 学生注册结果
        /// </summary>
        SkyStudengReg = 56,
        /// <summary>
        /// 表单
        /// </summary>
        SkyForm = 57,
        /// <summary>
        /// 考试系统
        /// </summary>
        SkyExamPlay = 58,
        /// <summary>
        /// 网页
        /// </summary>
        BraroRa = 59,
        /// <summary>
        /// 留言板
        /// </summary>
        SkyBBs = 60,
        /// <summary>
        /// 自动创建班级
        /// </summary>
        SkyAutoCourse = 62,
        /// <summary>
        /// 班级备份管理
        /// </summary>
        SkyBJOther = 63,
        /// <summary>
        /// 工资表管理
        /// </summary>
        SkySalaryFiled = 64,
        /// <summary>
        /// 学生走班
        /// </summary>
        SkyElective=65,
        #endregion
    }
}
