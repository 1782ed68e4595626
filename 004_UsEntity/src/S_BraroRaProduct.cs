using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    /// <summary>
    /// Product row. Prices, grade, type and sort order are strings, and iParentID holds the product
    /// type that S_BraroRaProductSort describes. Parsing "12.50" under a culture with a comma
    /// decimal separator fails or misreads it.
    /// </summary>
    public struct S_BraroRaProduct
    {
        //产品结构体
        public string iID;
        //产品名称
        public string sPName;
        //产品色彩
        public string sPColor;
        //价格
        public string nPPrice;
        public string nPZPrice;
        public string sPNumber;
        //产品简介
        public string sPInfoColor;
        public string sPInfoGrade;
        public string sPInfoSrc;
        public string sPInfoCompany;
        public string sPInfo;
        public string sPIsShow;
        //关键词描述
        public string sPKeywords;
        public string sPDescription;
        //产品链接
        public string sPURL;
        //产品级别
        public string iPGrade;
        //产品类型
        public string iParentID;
        //打开窗口方式
        public string sPTarget;
        //产品图片地址
        public string sPPic;
        //提示
        public string sPToolTip;
        //sort
        public string iShowID;
        public string dCreateDate;
        public string sIP;
        //软件版本
        public string sPVersion;
        //操作系统
        public string sPOS;
        public string sPDatabase;
    }

}
