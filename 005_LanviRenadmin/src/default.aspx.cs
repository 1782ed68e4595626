using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Us.FrameWork;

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
        // Turns off the base page's cookie check and redirect so this landing page still renders.
        isCheckCookiesGoURL = false;
        base.OnPreInit(e);
    }

	protected void Page_Load(object sender, System.EventArgs e)
	{
		if ( Page.IsPostBack == false )
		{
		}
		sCopyRight = AppConfig.sSoftCopyRight;

        // With no logged-in user, sLoginID stays empty.
        if (LoginUserInfo != null)
        {
            sLoginID = LoginUserInfo.sLoginID;
        }
	}

}
}
