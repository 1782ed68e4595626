/*
 * Gates changes to records by age. Both methods use the inherited UsToolsDateLength to measure the
 * span from a record's creation date to the current time. They then compare that span with the
 * configured AppConfig.iSoftModifyDate limit.
 */
using System;
using Us.FrameWork;

namespace LanviRen
{
	/// <summary>
	/// 系统4.0版本BasePageV5 的摘要说明
	/// </summary>
    public class BasePageV5 : UserBasePage
	{
        /// <summary>
        /// 判断历史数据是否改动过，只判断软件激活日期以前的数据，激活日期之后新建的数据不允许用户做修改。
        /// </summary>
        /// <param name="dCreateDate">创建时间字段的值</param>
        /// <returns>不能修改时返回提示信息，否则返回空字符串</returns>
        public string getDateIsModify(string dCreateDate)
        {
            string message = "";
            // Reaching the limit exactly also blocks the change, because the test is >=.
            // Convert.ToInt32 throws if the configured value is not numeric.
            int iDateLength = UsToolsDateLength(dCreateDate, DateTime.Now.ToString());
            if (iDateLength >= Convert.ToInt32(AppConfig.iSoftModifyDate))
            {
                message = "软件版本过低！";
            }
            return message;
        }

        /// <summary>
        /// 判断历史数据是否可以删除，只判断软件激活日期以前的数据，激活日期之后新建的数据不允许用户做修改。
        /// </summary>
        /// <param name="dCreateDate">创建时间字段的值</param>
        /// <returns>true - 可以改动，false - 不可以改动</returns>
        public bool IsDateIsDelete(string dCreateDate)
        {
            bool is_delete = true;
            // This is the same test as getDateIsModify, so a record that gets a message there
            // returns false here.
            int iDateLength = UsToolsDateLength(dCreateDate, DateTime.Now.ToString());
            if (iDateLength >= Convert.ToInt32(AppConfig.iSoftModifyDate))
            {
                is_delete = false;
            }
            return is_delete;
        }

		/// <summary>
        /// BasePageV5 构造函数
		/// </summary>
		public BasePageV5()
		{
        }
	}
}
