/*
 * Extends BasePageV5 with two public string fields, preset to "1" and "2", that derived pages
 * inherit.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.BLL.Extend.exttrain;
using Us.Entity;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using LanviRen;

namespace LanviRen.Extend.admin.exttrain
{
	public class BasePageRewardDetail : BasePageV5
	{
		public string BaseRewardType = "1";
		public string BaseRewardType2 = "2";

	}



}
