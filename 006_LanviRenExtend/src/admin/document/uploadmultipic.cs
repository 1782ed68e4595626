/*
 * Copies the logged-in user's ID into the public sUserID field, and stores that ID and the role ID
 * in session under "usid" and "usridrs", on every load including postbacks.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace LanviRen.Extend.admin.document
{
	public class uploadmultipic : BasePageV3
	{
		#region "## 字段声明 ##"
		public string sUserID = "";

        #endregion

		/// <summary>
		/// 当 Page Load 执行时发生.
		/// </summary>
		protected void Page_Load(Object sender, EventArgs e)
		{
            sUserID = LoginUserInfo.sUserID;
            Session["usid"] = sUserID;
            Session["usridrs"] = LoginUserInfo.sRoleID;
		}
	}
}
