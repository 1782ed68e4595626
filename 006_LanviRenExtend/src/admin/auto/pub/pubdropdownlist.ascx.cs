/*
 * A labelled drop-down filter. Its SQL fragment comes from a format string stored in the label's
 * CssClass, filled with the selected value after its quotes are escaped. SetCondition(AutoPara)
 * sets the label text and the format. It fills the options either from a table (note
 * "selectchild") or from the sTNCode list, applies the default, and disables the list on
 * "viewonly". Changing the selection raises the shared event.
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
    public class pubdropdownlist : clsauto
    {
        protected Literal LitForName;
        protected Label LabName;
        protected DropDownList drpName;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                 
                // Only on the first request, a script is emitted that focuses the element whose id
                // is the fixed prefix plus drpName.ClientID.
                LitForName.Text = "<script language=\"javascript\">document.getElementById(\"autothemeone_TitleForContent_"
                    + drpName.ClientID.ToString() + "\").focus()</script>";
                
                
               


            }


        }

        public override string getSQLConditionStr()
        {
            string v = drpName.SelectedItem.Value.Trim().Replace("'", "''");
            string sql = "";

            // CssClass holds a format with {0}. For example, " and a.X = '{0}'" with the value "5"
            // gives " and a.X = '5'"; an empty format or an empty value gives "".
            string w = LabName.CssClass.ToString();
            if (w != ""&&v!="") sql = string.Format(w, v);
           
          

            return sql;
        }

        public override void SetCondition(string Para)
        {
         
        }
        public override void SetCondition(AutoPara Para)
        {
            if (Para.sTNTile != null)
            {
                LabName.Text = Para.sTNTile;
                
            }
            if (Para.CssClass != null)
            {
                LabName.CssClass = Para.CssClass;
            }
            if (Para.sTNNote != null) {
                if (Para.sTNNote.ToLower() == "viewonly") { drpName.Enabled = false; }
                if (Para.sTNNote.ToLower() == "selectchild")
                {
                    // The code is used as a table source here and then cleared, so the
                    // SetDrpValues step below is skipped.
                    SetDrpValuesTable(drpName, Para.sTNCode);
                    Para.sTNCode = "";
                     
                }
                
            }
            if (!string.IsNullOrEmpty(Para.sTNCode))
            {
                SetDrpValues(drpName, Para.sTNCode);
               

            }

            
            if (Para.sTNDefault != null)
            {
                 
                // The default is applied last, after the options exist, so it can select one of
                // them.
                LcToolsDrpSetDefaultValue(drpName, Para.sTNDefault);
                

            }
        }

        protected void drpName_SelectedIndexChanged(object sender, EventArgs e)
        {
            LiEventHandlerShow(LIConst.PubEventHandlerShow);

        }
    }
}
