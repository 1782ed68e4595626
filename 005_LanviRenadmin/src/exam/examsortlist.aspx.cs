/*
 * Builds a jQuery script for exam sorts, binding a click handler per sort row that shows elements
 * classed with the selected option's value, hides their siblings and reveals the level title.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Us.BLL;


namespace LanviRen.admin.exam
{
    public class examsortlist : System.Web.UI.Page
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                DataSet ds = BLLStatus.GetExamSortById(100);
                form1.InnerHtml = RepeatHtml(ds.Tables[0]);
            }
        }
        string RepeatHtml(DataTable dt)
        {
            string html = "<script type='text/javascript' src='/js/jquery-1.6.2.js'></script>\n<script type='text/javascript'>\n$(function () {";
            StringBuilder strb = new StringBuilder(html);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Runs only for the first row, so the default #sort1 view is emitted once, and
                // only when the table has rows.
                if (i == 0)
                {
                    strb.Append("$('#sort1').show(); $('#sort1').siblings().hide();");
                }
                // Ids are lowercased, and the trailing newline puts each handler on its own script
                // line.
                strb.Append("$('#" + dt.Rows[i]["SortId"].ToString().ToLower() + "').click(function(){ var sort = $(this).find('option:selected').val(); $('.'+sort).show();  $('.' + sort).siblings().hide(); $('#leveltitle').show(); }); \n");
            }
            strb.Append("});</script>");
            return strb.ToString();
        }
    }
}
