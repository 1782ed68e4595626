/*
 * Looks up a term by the STID request value and redirects to extcalendarview.aspx with that term's
 * iID in the query string. This runs on every request, postback or not, so the page shows nothing
 * of its own.
 */
using System;
using System.Xml.XPath;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace LanviRen.Extend.admin.extcalendar
{
    //行事曆_子功能_營管系統
    public partial class extcalendarterm : BasePageV5
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            GoEdit();
      
        }

        public void GoEdit()
        {
            Us.BLL.ver3.clsV3Basic.SkyTermService SkyTermService_I = new Us.BLL.ver3.clsV3Basic.SkyTermService();
            Us.Entity.SkyTerm SkyTerm_I = new Us.Entity.SkyTerm();
            // A missing STID becomes an empty string, not null, before the lookup.
            string ID = Request.Params["STID"] ?? "";
            SkyTerm_I.sSkyTID = ID;
            SkyTermService_I.GetEntityByEntitySQL(SkyTerm_I);
            string sGo = "extcalendarview.aspx?iID=" + SkyTerm_I.iID;

            Response.Redirect(sGo);
        }
    }
}
