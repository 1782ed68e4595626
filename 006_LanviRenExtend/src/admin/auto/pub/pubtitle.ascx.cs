/*
 * A title text box. Its condition is a format string filled with the quote-escaped text. The
 * built-in format is a ChannelID subquery that matches dcfc_channels titles with LIKE.
 * _ConditionPara.CssClass replaces it when set. Unlike the other filters, this one formats even
 * when the text is empty.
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
    public class pubtitle : clsauto 
    {
        protected Literal litName;
        protected TextBox txtName;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public override string getSQLConditionStr()
        {
            string v = txtName.Text.Trim().Replace("'", "''");
             

            string sql = "  table1.ChannelID in ( select ChannelID from dcfc_channels where Title like '%{0}%')";
            string l = "";

            

            
            // _ConditionPara comes from the base class; when it or its CssClass is null, the
            // built-in subquery is kept.
            if (_ConditionPara != null)
            {
                if (_ConditionPara.CssClass != null)
                {
                    sql = _ConditionPara.CssClass;
                }
            }

            // Text "news" gives "... where Title like '%news%')". Empty text gives '%%'.
            l = string.Format(sql, v);

            return l;
        }

        public override void SetCondition(string Para)
        {
            txtName.Text= Para.Trim();
        }
        /// <summary>
        /// Only the text and the caption are set here; the format override is read later from
        /// _ConditionPara.
        /// </summary>
        public override void SetCondition(AutoPara Para)
        {
            if (Para.sTNDefault != null)
            {
                txtName.Text = Para.sTNDefault;
            }
            if (Para.sTNTile != null)
            {
                litName.Text = Para.sTNTile;
            }
        }
    }
}
