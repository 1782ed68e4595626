using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    /// <summary>
    /// Every field is a string, including sort order, tuition and length of study. Sorting iShowID
    /// as text puts "10" before "2".
    /// </summary>
    public struct S_SkyProfessional
    {
        public string iID;
        public string sSkyPID;//专业编号
        public string sSkyPName;//专业名称
        public string sSkyDID; //所属学院

        public string sPLeader; //专业负责人
        public string sPInfo; //专业简介
        public string sMCode; //分支代号
        public string iShowID;//sort
        public string dCreateDate;
        public string sIP;
        public string sSECode;//代码
        public string sSEntryWay;//入学方式
        public string sSJType;//学校类型
        public string sSForms; //学习形式
        public string sSSystem;//学制

        public string sSTuition;//学费
        public string sSEntryProject;//入学项目
        public string sSMSchool;//主办学校
        public string sSDegreeSchool;//授学位学校
        public string sSLearning;

        public string sSOpenCourse;//开设课程
        public string sSEmployment;//就业方向
        public string sSImages;//环境设施
        public string sSLevel;//学习层次
    }

}
