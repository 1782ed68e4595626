/*
 * Builds a jQuery script that binds a click handler for each exam level row, so choosing an option
 * shows the elements classed with that option's value and hides their siblings.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL;
using System.Data;

namespace LanviRen.admin.exam
{
    public class exampointlist : System.Web.UI.Page
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                DataSet ds = BLLStatus.GetExamLevelById(100);
                // Only the first table is read, and its generated script replaces the form's whole
                // content.
                form1.InnerHtml = RepeatHtml(ds.Tables[0]);
            }
         
        }
        string RepeatHtml(DataTable dt)
        {
            string html = "<script type='text/javascript' src='/js/jquery-1.6.2.js'></script>\n<script type='text/javascript'>\n$(function () {";
            StringBuilder strb = new StringBuilder(html);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Ids are lowercased, so a LevelId of "L1" binds "#l1"; with no rows the ready
                // function stays empty.
                strb.Append("$('#" + dt.Rows[i]["LevelId"].ToString().ToLower() + "').click(function(){ var sort = $(this).find('option:selected').val(); $('.'+sort).show();  $('.'+sort).siblings().hide(); 	}); ");
            }
            strb.Append("});</script>");
            return strb.ToString();
        }
    }
}
