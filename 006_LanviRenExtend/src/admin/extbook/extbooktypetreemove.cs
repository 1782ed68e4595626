/*
 * Builds the same category tree HTML as the plain tree page on the first request, using identical
 * service arguments, and does nothing on postbacks.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LanviRen;
using Us.BLL.Extend.extbook;
using Us.FrameWork;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extbook
{
    /// <summary>
    /// 书库类型移动树.
    /// </summary>
    public class extbooktypetreemove : BasePageV5
    {
        /// <summary>
        /// TreeHTML.
        /// </summary>
        public string TreeHTML = "";

        private TB_ExtBookTypeService booktype = new TB_ExtBookTypeService();
        private TB_ExtBookType entinfo = new TB_ExtBookType();

        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// 当 Page Load 执行时发生.
        /// </summary>
        protected void Page_Load(Object sender, EventArgs e)
        {
            // -如果不是发送过来请求:先加载页面，再调用GetData函数-
            if (!Page.IsPostBack)
            {
                // On postback TreeHTML stays empty. GetData fills it from GetBookShelfTree with
                // the arguments 1 and an empty string, just as the plain tree page does.
                GetData();
            }
        }

        /// <summary>
        ///  获取数据.
        /// </summary>
        protected void GetData()
        {
            //从根节点下拉所有子节点信息
            this.TreeHTML = booktype.GetBookShelfTree(1, "");
        }
    }
}
