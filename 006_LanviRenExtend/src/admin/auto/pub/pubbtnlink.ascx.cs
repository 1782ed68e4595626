/*
 * A link button that raises the shared event using the code stored in its ToolTip, and adds no SQL
 * condition. SetCondition(AutoPara) maps the title to the button text and the code to the ToolTip.
 * A "viewonly" default disables the button, and the note is shown as an HTML snippet.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace LanviRen.Extend.admin.auto.pub
{
    public class pubbtnlink : clsauto
    {
        protected Literal litLiInfo;
        protected LinkButton lnkbButton;

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        protected void lnkbButton_Click(object sender, EventArgs e)
        {

            // The ToolTip carries the sTNCode value set in SetCondition, and it is used here as
            // the event name.
            LiEventHandlerShow(lnkbButton.ToolTip.ToString().Trim());






        }
       

       
        public override string getSQLConditionStr()
        {
           
            return "";

           
        }


        public override void SetCondition(string Para)
        {
           
        }
        public override void SetCondition(AutoPara Para)
        {
            if (!string.IsNullOrEmpty(Para.sTNTile)) { lnkbButton.Text = Para.sTNTile; }
            if (!string.IsNullOrEmpty(Para.sTNCode)) { lnkbButton.ToolTip = Para.sTNCode; }

            if (!string.IsNullOrEmpty(Para.sTNDefault))
            {
                // The comparison ignores case, so "ViewOnly" also disables the button.
                if (Para.sTNDefault.ToLower() == "viewonly") { lnkbButton.Enabled = false; }
            }
            
            
            
            
            if (!string.IsNullOrEmpty(Para.CssClass)) { lnkbButton.Attributes.Add("onclick", Para.CssClass); }
            // The note is added to the markup as given. With no note, the literal is reset to
            // empty.
            if (!string.IsNullOrEmpty(Para.sTNNote)) { litLiInfo.Text =" /><SPAN  style=\"FONT-SIZE: 9pt\"><font color='#00a0e9'>" + Para.sTNNote + "</font></SPAN>"; }
            else { litLiInfo.Text = ""; }

            // Both CssClass and StoredProcedure write the onclick attribute, and StoredProcedure
            // is applied second.
            if (!string.IsNullOrEmpty(Para.StoredProcedure)) { lnkbButton.Attributes.Add("onclick", Para.StoredProcedure); }


        }
    }
}
