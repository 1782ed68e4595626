namespace Us.FrameWork
{
    /// <summary>
    /// 系统模板
    /// </summary>
    public class PageDefault
    {
        /// <summary>
        /// 列表工具栏按钮ID（小写）：添加、编辑、删除、导出
        /// </summary>
        public const string sButtonAdd = "lnkbadd", sButtonEdit = "lnkbedit", sButtonDelete = "lnkbdelete", sButtonExcel = "lnkbexcel";

        /// <summary>
        /// This type only holds settings; every field is null until set, and empty strings are not
        /// treated differently.
        /// </summary>
        string _sTName;
        string _sTInfo;
        string _sAddUrl;
        string _sEditUrl;
        string _sSQL;
        string _sExcelTitle;
        string _sExcelValue;
        string _sSize;

        /// <summary>
        /// 模板标识
        /// </summary>
        public string sTName
        {
            get { return _sTName; }
            set { _sTName = value; }
        }

        /// <summary>
        /// 模板配置
        /// </summary>
        public string sTInfo
        {
            get { return _sTInfo; }
            set { _sTInfo = value; }
        }

        /// <summary>
        /// 增加子页面地址
        /// </summary>
        public string sAddUrl
        {
            get { return _sAddUrl; }
            set { _sAddUrl = value; }
        }

        /// <summary>
        /// 修改子页面地址
        /// </summary>
        public string sEditUrl
        {
            get { return _sEditUrl; }
            set { _sEditUrl = value; }
        }

        /// <summary>
        /// SQL语句
        /// </summary>
        public string sSQL
        {
            get { return _sSQL; }
            set { _sSQL = value; }
        }

        /// <summary>
        /// Excel 标题
        /// </summary>
        public string sExcelTitle
        {
            get { return _sExcelTitle; }
            set { _sExcelTitle = value; }
        }

        /// <summary>
        /// Excel 字段
        /// </summary>
        public string sExcelValue
        {
            get { return _sExcelValue; }
            set { _sExcelValue = value; }
        }

        /// <summary>
        /// 表格字段标题自动大小
        /// </summary>
        public string sSize
        {
            // The size setting is held as text, not as a number, so any parsing is left to the
            // code that reads it.
            get { return _sSize; }
            set { _sSize = value; }
        }

        /// <summary>
        /// The names and words below start with fixed defaults (not null), since pages use them as
        /// keys and message text without setting them.
        /// </summary>
        string _s_iID = "iID";
        string _sSTSQLKey = "sSQL";
        string _sSSoureSysID = "sSysID";
        string _sLookAName = "look";
        string _sOptAdd = "添加";
        string _sOptModify = "修改";
        string _sOptSucceed = "成功！";
        string _sOptFailed = "失败！";
        string _sTDay;

        /// <summary>
        /// 记录ID的 ViewState 键
        /// </summary>
        public string s_iID
        {
            get { return _s_iID; }
            set { _s_iID = value; }
        }

        /// <summary>
        /// 列表SQL的 ViewState 键（导出使用）
        /// </summary>
        public string sSTSQLKey
        {
            get { return _sSTSQLKey; }
            set { _sSTSQLKey = value; }
        }

        /// <summary>
        /// 来源系统ID的参数名
        /// </summary>
        public string sSSoureSysID
        {
            get { return _sSSoureSysID; }
            set { _sSSoureSysID = value; }
        }

        /// <summary>
        /// 查看（只读）命令名，小写
        /// </summary>
        public string sLookAName
        {
            get { return _sLookAName; }
            set { _sLookAName = value; }
        }

        /// <summary>
        /// 操作文字：添加
        /// </summary>
        public string sOptAdd
        {
            get { return _sOptAdd; }
            set { _sOptAdd = value; }
        }

        /// <summary>
        /// 操作文字：修改
        /// </summary>
        public string sOptModify
        {
            get { return _sOptModify; }
            set { _sOptModify = value; }
        }

        /// <summary>
        /// 操作文字：成功
        /// </summary>
        public string sOptSucceed
        {
            get { return _sOptSucceed; }
            set { _sOptSucceed = value; }
        }

        /// <summary>
        /// 操作文字：失败
        /// </summary>
        public string sOptFailed
        {
            get { return _sOptFailed; }
            set { _sOptFailed = value; }
        }

        /// <summary>
        /// 当天日期（yyyy-MM-dd），未设置时为今天
        /// </summary>
        public string sTDay
        {
            get { return _sTDay ?? System.DateTime.Now.ToString("yyyy-MM-dd"); }
            set { _sTDay = value; }
        }
    }
}
