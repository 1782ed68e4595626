/*
 * Holds one signed-in user's row as ten string properties. Each is a plain get/set over a private
 * field with no defaults, checks or conversion, so every value starts as null and is returned
 * exactly as stored.
 */
namespace Us.FrameWork
{
    /// <summary>
    /// 表结构:系统登录
    /// </summary>
    public class TB_LoginUserInfo
    {
        /// <summary>
        /// Typed as string despite its prefix, so numeric ids arrive as text and any arithmetic
        /// needs an explicit parse.
        /// </summary>
        string _iID;
        string _sUserID;
        string _sUserName;
        /// <summary>
        /// Nothing here links the role, department, post and parent department ids to each other.
        /// Keeping them consistent is up to the code that fills the object.
        /// </summary>
        string _sRoleID;
        /// <summary>
        /// Stored and returned unchanged, like every other field. This class does no hashing or
        /// comparison of it.
        /// </summary>
        string _sUserPwd;
        string _sDeptID;
        string _sPostID;
        string _sLoginID;
        string _sUserTel;
        /// <summary>
        /// Kept apart from _sDeptID; the two are independent strings, and nothing here derives one
        /// from the other.
        /// </summary>
        string _sPUserDepartmentID;

        /// <summary>
        /// ID
        /// </summary>
        public string iID
        {
            get { return _iID; }
            set { _iID = value; }
        }

        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID
        {
            get { return _sUserID; }
            set { _sUserID = value; }
        }

        /// <summary>
        /// 姓名
        /// </summary>
        public string sUserName
        {
            get { return _sUserName; }
            set { _sUserName = value; }
        }

        /// <summary>
        /// 角色
        /// </summary>
        public string sRoleID
        {
            get { return _sRoleID; }
            set { _sRoleID = value; }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public string sUserPwd
        {
            get { return _sUserPwd; }
            set { _sUserPwd = value; }
        }

        /// <summary>
        /// 部门
        /// </summary>
        public string sDeptID
        {
            get { return _sDeptID; }
            set { _sDeptID = value; }
        }

        /// <summary>
        /// 职位
        /// </summary>
        public string sPostID
        {
            get { return _sPostID; }
            set { _sPostID = value; }
        }

        /// <summary>
        /// 操作ID
        /// </summary>
        public string sLoginID
        {
            get { return _sLoginID; }
            set { _sLoginID = value; }
        }

        /// <summary>
        /// 电话
        /// </summary>
        public string sUserTel
        {
            get { return _sUserTel; }
            set { _sUserTel = value; }
        }

        /// <summary>
        /// 父部门
        /// </summary>
        public string sPUserDepartmentID
        {
            get { return _sPUserDepartmentID; }
            set { _sPUserDepartmentID = value; }
        }
    }
}
