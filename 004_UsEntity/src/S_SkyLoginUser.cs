/*
 * Describes the identity of the logged-in user and the role codes that classify it.
 */
namespace Us.Entity
{
    /// <summary>
    /// The values are explicit, so reordering members keeps them. No member is zero, so
    /// default(UserType) has no name.
    /// </summary>
    public enum UserType
    {
        Student = 1000,
        Teacher = 1001,
        SysAdmin = 1002,
        StudentReg = 1003,
        SearchZS = 1004,
        FZAdmin=1005,
        StudentAdmin = 1006,
        EducationAdmin = 1007,
        ParentsAdmin=1008,
        OtherAdmin = 9999,
    }

    public struct S_SkyLoginUser
    {
        public string sUserID;
        public string sUserName;
        public string sUserType;
        public string sRoleID;
        public string sSkyCID;
        public string sNumber;
    }
}
