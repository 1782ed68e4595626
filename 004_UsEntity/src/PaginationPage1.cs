using System;
using System.Data;

namespace Us.Entity
{
    /// <summary>
    ///分页实体类
    /// </summary>
    [Serializable]
    public class PaginationPage1
    {

        /// <summary>
        /// Defaults to 10 rows per page and a page index starting at 1. iRecordCount and iPageCount
        /// stay 0, and dt stays null, until a query fills them.
        /// </summary>
        public PaginationPage1()
        {
            this.iPageSize = 10;
            this.iPageIndex = 1;
            // Stamped with local time when the object is built; ':' takes the current culture's
            // time separator.
            this.dCreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            this.sKeyID = "ID";
        }

        /// <summary>
        /// 页码
        /// </summary>
        public int iPageIndex { get; set; }
        /// <summary>
        /// 页面大小
        /// </summary>
        public int iPageSize { get; set; }
        /// <summary>
        /// 记录总数
        /// </summary>
        public int iRecordCount { get; set; }
        /// <summary>
        /// 总页码数
        /// </summary>
        public int iPageCount { get; set; }
        /// <summary>
        /// 数据集
        /// </summary>
        public DataTable dt  { get; set; }
       
        /// <summary>
        /// 排序方式
        /// </summary>
        public string sOrder { get; set; }
        /// <summary>
        /// 关键字段
        /// </summary>
        public string sKeyID { get; set; }
        /// <summary>
        /// 计算日期
        /// </summary>
        public string dCreateDate { get; set; }
       /// <summary>
        /// 查询语句
        /// </summary>
       public string sSQL { get; set; }
    }
}
