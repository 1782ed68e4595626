/*
 * Defines module and operation codes, and a log row recording who did what, in which module, and
 * with which SQL text.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    /// <summary>
    /// Codes are explicit and sparse; for example, 3 to 9 are unused. Casting such an int gives an
    /// unnamed value that Enum.IsDefined rejects.
    /// </summary>
    public enum SkyWriteLog_FuncID
    {
        System = 0, 
        StudentCJ=1,
        TeacherPJ=2,
        SkyHouse=10,
        SkyCourseWare = 11,
        SkyWork = 12,
        SkyJob = 13,
        SkyGraduation = 14,
        SkyStudent = 51,
        SkyTeacher = 52,
        SkyCoruse = 53,
        SkyEmail = 54,
        SkySearchZS = 55,
        SkyStudengReg = 56,
        SkyForm=57,
        SkyExamPlay = 58,
        BraroRa = 59,
        SkyBBs = 60
    }
    /// <summary>
    /// Insert is zero, so an unset field of this type reads as Insert.
    /// </summary>
    public enum SkyWriteLog_OprType
    {
        Insert = 0, Update = 1, Delete = 2
    }
    public struct S_SkyOprLog
    {
        public string iID;
        public string sLFID;   //操作模块
        public string sLName;  //操作名称
        public string sLInfo;  //操作描述
        public string sLType;  //操作类型
        public string sLKeyID; //操作关键类
        public string sLSQL;   //操作SQL语句
        public string sUserID; //操作人ID
        public string dCreateDate;
        public string sIP;
        public string sRoleID; //操作人角色
        public string sUserName;//操作人姓名
    }
}
