/*
 * Builds a category tree for picking values by passing the flag and setmethod request parameters
 * to GetBookType, and keeps the raw flag in Para. It also prepares a select-all checkbox snippet
 * and wires the submit button to a client-side check. Every response is marked uncacheable, so
 * each open shows current data.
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
    /// 书库类型树.
    /// </summary>
    public class extbooktypetreeselect : BasePageV5
    {
        /// <summary>
        /// TreeHTML.
        /// </summary>
        public string TreeHTML = "";
        /// <summary>
        /// SelectHTML.
        /// </summary>
        public string SelectHTML = "";
        /// <summary>
        /// Para.
        /// </summary>
        public string Para = "";
        /// <summary>
        /// Web 窗体页标题.
        /// </summary>
        public string sTitle = "";

        #region "## 声明 ##"
        private TB_ExtBookTypeService booktype = new TB_ExtBookTypeService();
        private TB_ExtBookType entinfo = new TB_ExtBookType();

        #region "## Web 窗体设计器生成的代码 ##"
        protected System.Web.UI.WebControls.Literal litScript;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Button btnSubmit;

        #endregion
        #endregion

        /// <summary>
        /// 当 Page Load 执行时发生.
        /// </summary>
        protected void Page_Load(Object sender, EventArgs e)
        {
            //禁止客户端缓存
            Response.Buffer = true;
            Response.ExpiresAbsolute = DateTime.Now.AddSeconds(-1);
            Response.Expires = 0;
            Response.CacheControl = "no-cache";
            Response.AddHeader("pragma", "no-cache");

            // -如果不是发送过来请求:先加载页面，再调用GetMenu函数-

            if (!Page.IsPostBack)
            {
                GetMenu();
            }
        }

        /// <summary>
        ///  获取菜单.
        /// </summary>
        protected void GetMenu()
        {
            //接受参数.
            string sFlag = Request.Params["flag"] ?? "";
            // Para holds the raw flag value unchanged.
            this.Para = sFlag;

            //获取编辑器传过来的值
            string sSetMethod = Request.Params["setmethod"] ?? "";
            //从根节点下拉所有子节点信息
            this.TreeHTML = booktype.GetBookType(sFlag, sSetMethod);
            //选中的值传到指定编辑框或隐藏域.
            btnSubmit.Attributes.Add("onclick", "return UsValue();");
            // The submit button's onclick returns UsValue(), so a false result from that client
            // function cancels the postback. SelectHTML keeps a {0} format slot that nothing here
            // fills.
            SelectHTML = "<span><input type=\"checkbox\" name=\"checkAll\" onclick=\"SelectAll(this);\" />全选 {0}</span>";
        }
    }
}
