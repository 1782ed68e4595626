using System.Web;

namespace Us.Entity
{
    /// <summary>
    /// Codes for a record operation; the stored numbers 0 to 3 must stay fixed once saved.
    /// </summary>
    public enum OprType1
    {
        /// <summary>
        /// 添加
        /// </summary>
        Insert=0,
        /// <summary>
        /// 修改
        /// </summary>
        Update=1,
        /// <summary>
        /// 删除
        /// </summary>
        Delete=2,
        /// <summary>
        /// 查看
        /// </summary>
        Select=3
    }
    /// <summary>
    /// Each row holds one counter: the current value and the step are text, so the next ID has to
    /// be parsed and computed by the caller.
    /// </summary>
    public struct S_SkyAutoID
    {
        public string iID;	//ID
        public string sAutoID;	//自增ID
        public string sAutoAdd;	//自增添加
        public string iAutoValue;	//自增值
        public string sAutoInfo;	//自增值
        public string dCreateDate;	//修改日期
        public string sIP;	//操作IP
    }
}
