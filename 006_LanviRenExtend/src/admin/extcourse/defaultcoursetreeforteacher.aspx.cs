/*
 * Renders a course tree for choosing textbooks. On first load GetTree passes the sid and isr query
 * values to TB_ExtCoursePlanService, and the page markup reads the resulting HTML from the public
 * fields. Responses are marked as already expired and not cacheable, so each open rebuilds the
 * tree.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Us.Entity.Extend;
using Us.BLL.Extend.extcourse;
using Us.FrameWork;


namespace LanviRen.Extend.admin.extcourse
{
    public class defaultcoursetreeforteacher : BasePageV5
    {


        /// <summary>
        /// Public so the page markup can write them into the output.
        /// </summary>
        public string TreeHTML;
        public string SelectHTML;
        public string Para;
        public string sKeyName;

        protected Literal litScript;
        protected HtmlForm Form1;
        protected Button btnSubmit;

        public defaultcoursetreeforteacher()
        {
            TreeHTML = "";
            SelectHTML = "";
            Para = "1";
            sKeyName = "";
        }

        protected void Page_Load(object sender,EventArgs e)
        {
            Response.Buffer = true;
            Response.ExpiresAbsolute = DateTime.Now.AddSeconds(-1);
            Response.Expires = 0;
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "No-Cache");
            if (!Page.IsPostBack)
            {
                GetTree();
            }
        }
        protected void GetTree()
        {
            string iOpenType = Request.Params["iOpenType"] ?? "1";
            Para = iOpenType;
            // All three open types take the same path. Any other value leaves TreeHTML empty,
            // though Para still records it.
            switch (iOpenType)
            {
                case "1":
                case "3":
                case "2":
                    string sid = Request.Params["sid"] ?? "";
                    // isr defaults to "1". A non-numeric value makes Convert.ToInt32 throw below.
                    string isreload = Request.Params["isr"] ?? "1";
                    if (isreload == "1")
                    {
                        sKeyName = "学年课程编码";
                    }
                    else
                    {
                        sKeyName = "课程编码";
                    }
                    TB_ExtCoursePlanService sr = new TB_ExtCoursePlanService();
                    TreeHTML = sr.GetMenuTreeTBook(Convert.ToInt32(isreload), sid);
                    break;

            }
            // The submit button runs the client-side CheckForm before posting back.
            btnSubmit.Attributes.Add("onclick", "return CheckForm();");
            SelectHTML = "<option value=''>..</option>";
        }
    }
}
