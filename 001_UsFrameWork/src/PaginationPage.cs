/*
 * Carries one paged query between the code that asks for a page and the code that fills it. The
 * caller sets the page index, size, ordering and filter text, and the filler writes back the
 * record count, page count and result table. The constructor supplies defaults so a new instance
 * can be used as is. Every property is a plain get/set pair with no checks and no derived values.
 */
using System;

namespace Us.FrameWork
{
    /// <summary>
    /// 分页对象
    /// </summary>
    public class PaginationPage
    {
        /// <summary>
        /// Page numbering is one-based, since the constructor starts it at 1 rather than 0.
        /// </summary>
        int _iPageIndex;
        int _iPageSize;
        int _iRecordCount;
        /// <summary>
        /// Nothing in this class computes this from _iRecordCount and _iPageSize. It stays 0 until
        /// something assigns it, so whoever fills the object must keep all three consistent.
        /// </summary>
        int _iPageCount;
        /// <summary>
        /// Null until a result table is assigned, so readers should expect null before the query
        /// has run.
        /// </summary>
        System.Data.DataTable _dt;
        string _sOrder;
        string _sKeyID;
        /// <summary>
        /// Held as text, not a DateTime, so any comparison or parsing is left to whoever uses the
        /// value.
        /// </summary>
        string _dCreateDate;
        string _sSQL;
        string _sSearch;
        string _sOther;
        string _sMVCUserID;
        string _sMVCOID;
        string _sMVCOther;

        /// <summary>
        /// 构造函数，默认显示行数 10，默认第几页 1页
        /// </summary>
        public PaginationPage()
        {
            iPageSize = 10;
            iPageIndex = 1;
            // Captured once, in local time, when the object is built. Later reads return this same
            // text and are not refreshed.
            dCreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Default name of the unique key column. Overwrite it when the table's unique column
            // has another name.
            sKeyID = "ID";
        }

        /// <summary>
        /// 页码 现在第几页
        /// </summary>
        public int iPageIndex
        {
            get { return _iPageIndex; }
            set { _iPageIndex = value; }
        }

        /// <summary>
        /// 大小 每一页多少行
        /// </summary>
        public int iPageSize
        {
            get { return _iPageSize; }
            // Accepts any int, including 0 or negatives. Nothing here guards the value before it
            // is used for paging.
            set { _iPageSize = value; }
        }

        /// <summary>
        /// 总记录数
        /// </summary>
        public int iRecordCount
        {
            get { return _iRecordCount; }
            set { _iRecordCount = value; }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        public int iPageCount
        {
            get { return _iPageCount; }
            set { _iPageCount = value; }
        }

        /// <summary>
        /// 结果
        /// </summary>
        public System.Data.DataTable dt
        {
            get { return _dt; }
            set { _dt = value; }
        }

        /// <summary>
        /// 排序字段
        /// </summary>
        public string sOrder
        {
            get { return _sOrder; }
            set { _sOrder = value; }
        }

        /// <summary>
        /// 唯一ID
        /// </summary>
        public string sKeyID
        {
            get { return _sKeyID; }
            set { _sKeyID = value; }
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
        /// SQL语句
        /// </summary>
        public string sSQL
        {
            get { return _sSQL; }
            set { _sSQL = value; }
        }

        /// <summary>
        /// 搜索条件
        /// </summary>
        public string sSearch
        {
            get { return _sSearch; }
            set { _sSearch = value; }
        }

        /// <summary>
        /// 其他条件
        /// </summary>
        public string sOther
        {
            get { return _sOther; }
            set { _sOther = value; }
        }

        /// <summary>
        /// MVC附加:当前用户ID
        /// </summary>
        public string sMVCUserID
        {
            get { return _sMVCUserID; }
            set { _sMVCUserID = value; }
        }

        /// <summary>
        /// MVC附加:OID
        /// </summary>
        public string sMVCOID
        {
            get { return _sMVCOID; }
            set { _sMVCOID = value; }
        }

        /// <summary>
        /// MVC附加:其他条件
        /// </summary>
        public string sMVCOther
        {
            get { return _sMVCOther; }
            set { _sMVCOther = value; }
        }
    }
}
