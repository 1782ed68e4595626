/*
 * A smaller sibling of SkyWorkSubmit with eight string properties: iWID, sUserID and the shared
 * audit fields. The parameterless constructor leaves them null, the bool one sets empty strings, a
 * local-time dCreateDate and iIsDel "0", and the long one copies its eight arguments in order.
 */
using System;

namespace Us.Entity.wx
{
    /// <summary>
    /// 作业查看表
    /// </summary>
    public class SkyWorkView
    {
        #region Model

        /// <summary>
        /// 构造函数
        /// </summary>
        public SkyWorkView()
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SkyWorkView(bool b)
        {
            this. iID= "";
            this. iWID= "";
            this. sUserID= "";
            // Text in the yyyy-MM-dd HH:mm:ss form sorts correctly as a string, because every part
            // is zero-padded and ordered from year down to second.
            this. dCreateDate= System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            this. sCreateBy= "";
            this. dUpdateDate= "";
            this. sUpdateBy= "";
            this. iIsDel= "0";
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public SkyWorkView(string iID,
        	string iWID,
        	string sUserID,
        	string dCreateDate,
        	string sCreateBy,
        	string dUpdateDate,
        	string sUpdateBy,
        	string iIsDel
        	)
        {
        	// There is no validation: whatever strings are passed, null included, are stored as
        	// they are.
        	this.iID =iID;
        	this.iWID =iWID;
        	this.sUserID =sUserID;
        	this.dCreateDate =dCreateDate;
        	this.sCreateBy =sCreateBy;
        	this.dUpdateDate =dUpdateDate;
        	this.sUpdateBy =sUpdateBy;
        	this.iIsDel =iIsDel;
        }

        public string iID { get; set; }

        public string iWID { get; set; }

        public string sUserID { get; set; }

        public string dCreateDate { get; set; }

        public string sCreateBy { get; set; }

        public string dUpdateDate { get; set; }

        public string sUpdateBy { get; set; }

        public string iIsDel { get; set; }
        #endregion Model

    }
}
