/*
 * A labelled date text box that builds its condition the same way the plain text box does: the
 * label's CssClass format is filled with the quote-escaped text. In SetCondition(AutoPara), empty
 * values are skipped. The default passes through getDateString, and sTNCode becomes the box's
 * onclick script.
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
    public class pubtextboxdateselect : clsauto
    {
        protected Literal LitForName;
        protected Label LabName;
        protected TextBox txtName;

        protected void Page_Load(object sender, EventArgs e)
        {
            LitForName.Text = "<script language=\"javascript\">document.getElementById(\"autothemeone_TitleForContent_"
               + txtName.ClientID.ToString() + "\").focus()</script>";
        }

        public override string getSQLConditionStr()
        {
            string v = txtName.Text.Trim().Replace("'", "''");
            string sql = "";

            string w = LabName.CssClass.ToString();
            // Nothing is returned unless both the format and the entered text are non-empty.
            if (w != "" && v != "") sql = string.Format(w, v);

            return sql;


        }

        public override void SetCondition(string Para)
        {
            // Only the text is set, after trimming; the label and the format keep their current
            // values.
            txtName.Text = Para.Trim();
        }
        public override void SetCondition(AutoPara Para)
        {
            if (!string.IsNullOrEmpty(Para.sTNDefault))
            {
                // The default is not copied as it is; getDateString turns it into the text shown.
                txtName.Text = getDateString(Para.sTNDefault);

            }
            if (!string.IsNullOrEmpty(Para.sTNTile))
            {
                LabName.Text = Para.sTNTile;

            }
            if (!string.IsNullOrEmpty(Para.CssClass))
            {
                LabName.CssClass = Para.CssClass;
            }
            if (!string.IsNullOrEmpty(Para.sTNCode))
            {
                // sTNCode is taken as client script for the box's onclick attribute.
                txtName.Attributes.Add("onclick", Para.sTNCode);

            }
        }
    }
}
