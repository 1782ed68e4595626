/*
 * Two value types with identical fields hold evaluation role rows. Because they are distinct
 * structs, neither converts to the other, and assignment copies every field.
 */
namespace Us.Entity
{
    public struct S_SkyEvaluationRoleNew
    {
        public string iID;	//ID
        public string sRoleID;	//角色ID
        public string sDValue;	//值
        public string sPackID;	//评价层
        public string dCreateDate;	//创建日期
    }
    public struct S_SkyEvaluationRoleNewStudent
    {
        public string iID;
        public string sRoleID;
        public string sDValue;
        public string sPackID;
        public string dCreateDate;
    }
}
