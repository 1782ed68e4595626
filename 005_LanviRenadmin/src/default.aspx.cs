using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Us.FrameWork;
using Us.Entity;
using Us.BLL.basic;

namespace LanviRen.admin
{
public class _default : Us.FrameWork.UserBasePage
{
	public string sCopyRight = "";
	public string sLoginID = "";

	protected System.Web.UI.WebControls.Literal LabScript;
	protected System.Web.UI.HtmlControls.HtmlForm login;

    protected override void OnPreInit(EventArgs e)
    {
        // Set before `base.OnPreInit` runs, so the flag is already false when the base handler
        // executes.
        isCheckCookiesGoURL = false;
        base.OnPreInit(e);
    }

	protected void Page_Load(object sender, System.EventArgs e)
	{
		if ( Page.IsPostBack == false )
		{
		}
		else
		{
			// 登录：按用户编号读取 TB_UserInfo，密码比对 MD5 后写入登录 Cookies
			TB_UserInfo user = new TB_UserInfoService().GetEntityByEntityChina(new TB_UserInfo { sUserID = Request.Form["sLoginID"] });
			// The null check means a user record with no stored password can never log in,
			// whatever is typed.
			if (user.sUserPwd != null && user.sUserPwd == UsBasePage.MD5Encrypt2013(Request.Form["sUserPwd"], ""))
			{
				UsWriteLoginCookies(new TB_LoginUserInfo { iID = user.iID, sUserID = user.sUserID, sUserName = user.sUserName, sRoleID = user.sRoleID, sDeptID = user.sDeptID, sPostID = user.sPostID, sLoginID = user.sLoginID, sPUserDepartmentID = user.sPUserDepartmentID });
				// `Response.Redirect(url)` ends the response, so on success the error alert below
				// is never reached.
				Response.Redirect("uscenter.aspx");
			}
			LabScript.Text = "<script>alert('用户名或密码错误！');</script>";
		}
		sCopyRight = AppConfig.sSoftCopyRight;

        // `LoginUserInfo` comes from the base page and is null when no login cookie is present,
        // leaving `sLoginID` empty.
        if (LoginUserInfo != null)
        {
            sLoginID = LoginUserInfo.sLoginID;
        }
	}

}
}
