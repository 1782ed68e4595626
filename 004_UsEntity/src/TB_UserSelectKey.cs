/*
 * Holds one user's record as six plain string properties, all null until set; sSelectList is a
 * single string, so any list format inside it is left to callers.
 */
namespace Us.Entity
{
    /// <summary>
    /// TB_UserSelectKey的实体类
    /// </summary>
    public class TB_UserSelectKey
    {
        #region Model
        public string sUserID
        {
            set;
            get;
        }
        public string sSelectList
        {
            set;
            get;
        }
        public string sPJDeptID
        {
            set;
            get;
        }
        public string sPJUserID
        {
            set;
            get;
        }
        public string sUserName
        {
            set;
            get;
        }
        public string sPostID
        {
            get;
            set;
        }
        #endregion
    }
}
