/*
 * Builds an HTML tree of professionals on first load and exposes it, with a first link, in public
 * fields that the page markup writes out.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Sql;
using System.Data.SqlClient;
using Us.BLL;
using Us.FrameWork;
using Us.BLL.Extend.extcourse;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extcourse
{
	public partial class extcourseplantree : BasePageV5
	{
		public string TreeHTML = "";
		public string sOneURL = "#";
		TB_ExtCoursePlanService bll = new TB_ExtCoursePlanService();
		TB_ExtCoursePlan entity = new TB_ExtCoursePlan();
		protected void Page_Load(object sender, EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				GetData();
			}
		}

		protected void GetData()
		{

			// The service returns the tree and sets sOneURL by ref; a null or empty link falls
			// back to #.
			TreeHTML = bll.GetTreeSkyProfessional(ref sOneURL);
			if (string.IsNullOrEmpty(sOneURL))
			{
				sOneURL = "#";
			}
		}
    }
}
