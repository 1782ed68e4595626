/*
 * Fills the public TreeHTML string with the exam sort tree from GetTree(1, "") on the first load,
 * for the page markup to render; postbacks leave it empty.
 */
using System;
using System.Web.UI.HtmlControls;
using Us.BLL.Extend.extexam;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extexam
{
    public class extexamsorttreedata : BasePageV5
    {
        public string TreeHTML="";
        private TB_ExtExamSortService bll = new TB_ExtExamSortService();
        private TB_ExtExamSort modelProperty = new TB_ExtExamSort();
        protected HtmlForm Form1;

        protected void Page_Load(Object sender, System.EventArgs e)
        {
            if (Page.IsPostBack == false)
            {
                GetData();
            }
        }
        protected void GetData()
        {
            // Same arguments as the move page, so both pages show the same tree.
            TreeHTML = bll.GetTree(1, "");
        }
    }

}
