/*
 * Describes one course scheduled for a class in a term. It records the college, major and class
 * the course belongs to, the course's type, hours and credits, switches for editing and checking,
 * an optional date window, the place, room and teacher. All fields are strings; dCreateDate is
 * written as String, which is the same type.
 */
using System;

namespace Us.Entity.wx
{
    public struct S_SkyClassCourse
    {
        /// <summary>
        /// sSkyDepartCourseID is the same key name that the evaluation and results structs use to
        /// point at a course branch.
        /// </summary>
        public string iID;
        //分支编号
        public string sSkyDepartCourseID;
        //学期ID
        public string sSkyTID;
        //学院ID
        public string sSkyDID;
        //专业ID
        public string sSkyPID;
        //班级	
        public string sSkyCID;
        //课程ID
        public string sCourseID;
        //课程名称
        public string sCourseName;
        //课程类型
        public string sCourseType;
        //课程子类型
        public string sCourseSType;
        //课程描述
        public string sCourseInfo;
        //课时
        public string sCourseHours;
        //学分
        public string sCourseCredit;
        //是否允许修改课程表
        public string iIsEdit;
        //班级主任是否允许检查课程表
        public string iIsCheck;
        //是否限制检查日期
        public string iIsLimitDate;
        //起始时间
        public string sStartDate;
        //截止时间
        public string sEndDate;
        //地点编号名称
        public string iAID;
        //教室编号ID
        public string iRoomID;
        //该分支表序号
        public string sSkyDIDUser;
        //指定教师
        public string sUserID;
        //记录假期编号
        public string iFestival;
        public String dCreateDate;
        public string sIP;
        //课程周期安排
        public string sCourseZQ;
        public string sCourseNumber;
    }

}
