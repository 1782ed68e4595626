/*
 * Left navigation control for the jwc section. On the first load it reads a node ID and a parent
 * value from the request, empty when absent. UsGetArticleList then returns the menu markup into
 * sNavList and fills sNavName through its ref parameter.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.Entity.Extend;

namespace LanviRen.Extend.vip.jwc
{
    /// <summary>
    /// 教务处 - 左侧导航菜单
    /// </summary>
    public class jwcuserleft : jwcusercontrol
    {
        public string sNavName;
        public string sNavList;   

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                string sNID = Request.Params[StringTable.StringLookup.Get(29410)] ?? "";
                string sAParent = Request.Params[StringTable.StringLookup.Get(35256)] ?? "";
                sNavList = UsGetArticleList(sNID,sAParent, ref sNavName);
            }
        }

        /// <summary>
        /// Both fields start empty, so on postbacks, when Page_Load skips the lookup, the markup
        /// renders blank values.
        /// </summary>
        public jwcuserleft()
        {
            sNavName = "";
            sNavList = "";

        }
        }
    }
