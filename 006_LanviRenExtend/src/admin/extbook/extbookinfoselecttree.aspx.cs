/*
 * Builds the book-type tree HTML once, on first load, from GetBookShelfTree(2, "") and keeps it in
 * the public TreeHTML for the page markup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.BLL.Extend.extbook;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extbook
{
    public class extbookinfoselecttree : BasePageV5
    {
        /// <summary>
        /// This stays "" on postbacks, because GetData runs only on first load.
        /// </summary>
        public string TreeHTML = "";         //生成的菜单HTML
        TB_ExtBookTypeService tb_extbook_typeService = new TB_ExtBookTypeService();
        TB_ExtBookType tb_extbook_type = new TB_ExtBookType();

        protected HtmlForm Form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                this.GetData();
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        protected void GetData()
        {
            this.TreeHTML = tb_extbook_typeService.GetBookShelfTree(2, "");
        }
    }
}
