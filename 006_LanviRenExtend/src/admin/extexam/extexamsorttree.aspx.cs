/*
 * Builds the exam category tree as an HTML string on first load by calling the service's GetTree
 * with 3 and an empty string, and stores the result in the public TreeHTML field.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.Entity.Extend;
using Us.BLL.Extend.extexam;

namespace LanviRen.Extend.admin.extexam
{
    /// <summary>
    /// extexamsorttree 的摘要说明。
    /// </summary>
    public class extexamsorttree : BasePageV5
    {
        /// <summary>
        /// Stays empty on postbacks, because GetData runs only when IsPostBack is false.
        /// </summary>
        public string TreeHTML = "";
        private TB_ExtExamSortService m_Service = new TB_ExtExamSortService();//类服务
        private TB_ExtExamSort m_Entity = new TB_ExtExamSort();//实体名
        protected HtmlForm Form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //加载数据
                this.GetData();
            }
        }  

        protected void GetData()
        {
            TreeHTML = m_Service.GetTree(3, "");
        }
    }
}
