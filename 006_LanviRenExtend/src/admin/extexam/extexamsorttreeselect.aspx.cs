/*
 * Builds a selectable exam sort tree that writes its choice back into the parent window. Every
 * request first turns off browser caching. On the first load, GetMenu builds the tree from sID and
 * iTypeID and sets SelectHTML to a script line that finds the target form in the parent document.
 * It then attaches the client handler to the submit button.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extexam;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extexam
{
    public class extexamsorttreeselect : BasePageV5
    {
        public string TreeHTML = "";
        public string SelectHTML = "";
        public string Para = "";
        public string sTitle = "";
        private TB_ExtExamSortService bll = new TB_ExtExamSortService();
        private TB_ExtExamSort modelProperty = new TB_ExtExamSort();
        protected Literal litScript;
        protected HtmlForm Form1;
        protected Button btnSubmit;

        protected void Page_Load(Object sender, System.EventArgs e)
        {
            //防止返回原始页面
            Response.Buffer = true;
            // An expiry one second in the past, together with a zero Expires value and the
            // no-cache headers, makes the browser ask for a fresh copy each time.
            Response.ExpiresAbsolute = System.DateTime.Now.AddSeconds(-1);
            Response.Expires = 0;
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "No-Cache");
            if (Page.IsPostBack == false)
            {
                GetMenu();
            }
        }
        protected void GetMenu()
        {
            // A missing sID defaults to "0", which selects Form1 below.
            string sID = Request.Params["sID"] ?? "0";
            Para = sID;
            string iTypeID = Request.Params["iTypeID"] ?? "";
            TreeHTML = bll.GetTreeSelect(sID, iTypeID);

            // Any sID other than "0" or "1" leaves SelectHTML empty.
            switch (Para)//ID为Form1是返回iID,为Form2时返回sName
            {
                case "0":
                    SelectHTML = "var item=parent.window.document.getElementById('Form1');";
                    break;
                case "1":
                    SelectHTML = "var item=parent.window.document.getElementById('Form2');";
                    break;
            }
            btnSubmit.Attributes.Add("onclick", "fun1();");
        }
    }

}
