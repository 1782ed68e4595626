namespace Us.FrameWork
{
    /// <summary>
    /// 系统模板
    /// </summary>
    public class PageDefault
    {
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
    }
}
