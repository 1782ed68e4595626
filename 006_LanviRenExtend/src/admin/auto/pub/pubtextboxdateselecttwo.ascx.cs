/*
 * A date-range filter with a start box and an end box. The first label's CssClass format gets {0}
 * from the start box and {1} from the end box. Defaults, titles and onclick scripts each arrive as
 * "|"-separated pairs: the first part goes to the start box and the second part, if present, to
 * the end box.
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
    public class pubtextboxdateselecttwo : clsauto
    {
        protected Literal LitForName;
        protected Label LabName;
        protected TextBox txtName;
        protected Literal LitForName1;
        protected Label LabName1;
        protected TextBox txtName1;

        protected void Page_Load(object sender, EventArgs e)
        {
            LitForName.Text = "<script language=\"javascript\">document.getElementById(\"autothemeone_TitleForContent_"
               + txtName.ClientID.ToString() + "\").focus()</script>";

            LitForName1.Text = "<script language=\"javascript\">document.getElementById(\"autothemeone_TitleForContent_"
              + txtName1.ClientID.ToString() + "\").focus()</script>";
        }

        public override string getSQLConditionStr()
        {
            string v = txtName.Text.Trim().Replace("'", "''");
            string v1 = txtName1.Text.Trim().Replace("'", "''");
            string sql = "";

            string w = LabName.CssClass.ToString();
            // When both boxes are empty, no condition is added.
            if (v ==""&&v1=="") return sql;
            
             
            // An empty start or end is replaced by a fixed far-past or far-future bound, so
            // entering only an end date still gives a two-sided range.
            if (v == "") v = "1900-01-01"; 
            if (v1 == "") v1 = "2099-12-12";
                

             
            // An empty format gives "" even when dates were entered.
            if (w != "") sql = string.Format(w, v, v1);
            return sql;
            
        }

        public override void SetCondition(string Para)
        {
            // Only the start box is set from a plain string.
            txtName.Text = Para.Trim();
        }
        public override void SetCondition(AutoPara Para)
        {

            string[] v;

            if (!string.IsNullOrEmpty(Para.sTNDefault))
            {

                string s1 = "";
                string s2 = "";
               
                // A default "a|b" puts getDateString(a) in the start box and getDateString(b) in
                // the end box; a default with no "|" fills only the start box.
                v = Para.sTNDefault.Split("|".ToCharArray());
                 s1 = v[0];


                 if (v.Length>1)
                 {
                     s2 = v[1];
                     txtName1.Text = getDateString(s2);
                 }
                
                txtName.Text = getDateString(s1);
                
            }



            if (!string.IsNullOrEmpty(Para.sTNTile))
            {
                
                string s1 = "";
                string s2 = "";
                
                // Titles split the same way, so a title with no "|" leaves the end label
                // unchanged.
                v = Para.sTNTile.Split("|".ToCharArray());
                s1 = v[0];


                if (v.Length > 1)
                {
                    s2 = v[1];
                    LabName1.Text = s2;
                }

               
                LabName.Text = s1;
                

            }
            if (!string.IsNullOrEmpty(Para.CssClass))
            {
                
                // Only the first label holds the format; LabName1.CssClass is never set.
                LabName.CssClass = Para.CssClass ;
            }
            if (!string.IsNullOrEmpty(Para.sTNCode))
            {
                // The "btnTime" placeholder in the script is replaced by the start box's client id
                // before the script is split on "|".
                Para.sTNCode = Para.sTNCode.Replace("btnTime", txtName.ClientID.ToString()).Replace("btnTime1", txtName1.ClientID.ToString());

               string[] s2 = Para.sTNCode.Split("|".ToCharArray()); 
               txtName.Attributes.Add("onclick", s2[0] );

               // Without a second part, the end box gets no onclick script.
               if (s2.Length>1)
               {
                   
                   txtName1.Attributes.Add("onclick", s2[1]);
               }

                

            }
        }
    }
}
