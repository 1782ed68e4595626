/*
 * Base page holding a PageDefault instance and a script-import string, both set in the
 * constructor.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LanviRen
{
	/// <summary>
	/// BasePageV6 的摘要说明
	/// </summary>
	public class BasePageV6 : Us.FrameWork.WebBasePage
	{
        public Us.FrameWork.PageDefault pDefault;
		/// <summary>
		/// 引入JS文件回写页面片段变量
		/// </summary>
        public string ImportScriptStr;

		#region 非整理代码
        public string UsToolsBadCharSQL(string s)
        {
            return s;
        }
		#endregion

		/// <summary>
        /// 构造函数
        /// </summary>
        public BasePageV6()
		{
            // Created here, so pDefault is non-null from construction on.
            pDefault = new Us.FrameWork.PageDefault();
            // Starts as an empty string, not null.
            ImportScriptStr = String.Empty;
		}
	}
}
