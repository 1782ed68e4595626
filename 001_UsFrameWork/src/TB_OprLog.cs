/*
 * Holds one operation-log row as fourteen string properties. They record what was done (name,
 * type, module, SQL text, summary), who did it and from where (role, user name, IP), and audit
 * fields for creation, update and a delete flag. Each property is a bare get/set over a private
 * field, so all values start as null and nothing is filled in, validated or formatted here. The
 * code that writes the log must set every field it needs.
 */
namespace Us.FrameWork
{
    /// <summary>
    /// 表结构:操作日志
    /// </summary>
    public class TB_OprLog
    {
        /// <summary>
        /// A string even though the prefix suggests a number, so parse it before any numeric use.
        /// </summary>
        string _iID;
        string _sLName;
        /// <summary>
        /// Free text; nothing restricts it to the names or values of the OprType enum.
        /// </summary>
        string _sLType;
        /// <summary>
        /// Also free text; nothing here ties it to FuncID.
        /// </summary>
        string _sLModel;
        string _sIP;
        string _sLSQL;
        string _sLInfo;
        string _sRoleID;
        string _sUserName;
        /// <summary>
        /// Unlike PaginationPage, no timestamp is stamped at construction. It stays null unless
        /// assigned, and its format is whatever the writer chooses.
        /// </summary>
        string _dCreateDate;
        string _sCreateBy;
        string _dUpdateDate;
        string _sUpdateBy;
        /// <summary>
        /// A string flag with no fixed set of values in this class, so readers and writers must
        /// agree on what it holds.
        /// </summary>
        string _sIsDel;

        /// <summary>
        /// 编号
        /// </summary>
        public string iID
        {
            get { return _iID; }
            set { _iID = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string sLName
        {
            get { return _sLName; }
            set { _sLName = value; }
        }

        /// <summary>
        /// 类型
        /// </summary>
        public string sLType
        {
            get { return _sLType; }
            set { _sLType = value; }
        }

        /// <summary>
        /// 模块
        /// </summary>
        public string sLModel
        {
            get { return _sLModel; }
            set { _sLModel = value; }
        }

        /// <summary>
        /// IP地址
        /// </summary>
        public string sIP
        {
            get { return _sIP; }
            set { _sIP = value; }
        }

        /// <summary>
        /// SQL
        /// </summary>
        public string sLSQL
        {
            get { return _sLSQL; }
            set { _sLSQL = value; }
        }

        /// <summary>
        /// 简介
        /// </summary>
        public string sLInfo
        {
            get { return _sLInfo; }
            set { _sLInfo = value; }
        }

        /// <summary>
        /// 角色编号
        /// </summary>
        public string sRoleID
        {
            get { return _sRoleID; }
            set { _sRoleID = value; }
        }

        /// <summary>
        /// 用户姓名
        /// </summary>
        public string sUserName
        {
            get { return _sUserName; }
            set { _sUserName = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string dCreateDate
        {
            get { return _dCreateDate; }
            set { _dCreateDate = value; }
        }
      
        /// <summary>
        /// 创建人
        /// </summary>
        public string sCreateBy
        {
            get { return _sCreateBy; }
            set { _sCreateBy = value; }
        }
       
        /// <summary>
        /// 更新时间
        /// </summary>
        public string dUpdateDate
        {
            get { return _dUpdateDate; }
            set { _dUpdateDate = value; }
        }
        
        /// <summary>
        /// 更新人
        /// </summary>
        public string sUpdateBy
        {
            get { return _sUpdateBy; }
            set { _sUpdateBy = value; }
        }

        /// <summary>
        /// 是否删除
        /// </summary>
        public string sIsDel
        {
            get { return _sIsDel; }
            set { _sIsDel = value; }
        }
    }
}
