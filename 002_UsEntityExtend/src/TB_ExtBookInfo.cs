namespace Us.Entity.Extend
{
    /// <summary>
    /// 图书信息
    /// </summary>
    public class TB_ExtBookInfo
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// ISBN书号
        /// </summary>
        public string sISBN { get; set; }
        /// <summary>
        /// 书名
        /// </summary>
        public string sBName { get; set; }
        /// <summary>
        /// 内容简介
        /// </summary>
        public string sBookInfo { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public string sBookPrice { get; set; }
        /// <summary>
        /// 页数
        /// </summary>
        public string sBookPage { get; set; }
        /// <summary>
        /// 出版日期
        /// </summary>
        public string sPressDate { get; set; }
        /// <summary>
        /// 作者
        /// </summary>
        public string sBookAuthor { get; set; }
        /// <summary>
        /// 出版社
        /// </summary>
        public string sBookPress { get; set; }
        /// <summary>
        /// 副书名
        /// </summary>
        public string sBName2 { get; set; }
        /// <summary>
        /// 类别编号
        /// </summary>
        public string sTypeID { get; set; }
        /// <summary>
        /// 书架编号
        /// </summary>
        public string sSID { get; set; }
        /// <summary>
        /// 存放位置
        /// </summary>
        public string sPlace { get; set; }
        /// <summary>
        /// 书柜
        /// </summary>
        public string sBookCase { get; set; }
        /// <summary>
        /// 已用数量
        /// </summary>
        public string sUsed { get; set; }
        /// <summary>
        /// 未用数量
        /// </summary>
        public string sUnused { get; set; }
        /// <summary>
        /// 图书类别
        /// </summary>
        public string sBookType { get; set; }
        /// <summary>
        /// 书库
        /// </summary>
        public string sBookHouse { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string sBookUnit { get; set; }
        /// <summary>
        /// 适用层次
        /// </summary>
        public string sBookLevel { get; set; }
        /// <summary>
        /// 删除标记
        /// </summary>
        public string sIsDel { get; set; }
        /// <summary>
        /// 版次
        /// </summary>
        public string sPressNumber { get; set; }
        /// <summary>
        /// 装帧
        /// </summary>
        public string sBookPacking { get; set; }
        /// <summary>
        /// 开本
        /// </summary>
        public string sBookFolio { get; set; }
        /// <summary>
        /// 纸张
        /// </summary>
        public string sBookPaper { get; set; }
        /// <summary>
        /// 字数
        /// </summary>
        public string sBookFont { get; set; }
        /// <summary>
        /// 语种
        /// </summary>
        public string sBookLanguage { get; set; }
        /// <summary>
        /// 存放地址
        /// </summary>
        public string sBookAddr { get; set; }

        public TB_ExtBookInfo() { }
    }
}
