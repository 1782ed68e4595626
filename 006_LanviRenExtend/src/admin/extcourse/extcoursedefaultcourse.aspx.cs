/*
 * Course picker with search filters. On first load GetTree copies the sid query value into the
 * selection box and runs the same search as the Search button. btnSearch_Click builds TreeHTML
 * from the selected IDs plus the name, type and subtype filters, and the page markup reads it
 * through the public fields. Responses are marked not cacheable.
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
    public class extcoursedefaultcourse :BasePageV5
    {
        public string TreeHTML;
        public string SelectHTML;
        public string Para;

        protected Literal litScript;
        protected HtmlForm Form1;
        protected TextBox txtSelectList;
        protected TextBox txtCourseName;
        protected DropDownList drpCourseType;
        protected DropDownList drpCourseSType;
        protected Button btnSearch;
        protected Button btnSubmit;

        public extcoursedefaultcourse()
        {
            TreeHTML = "";
            SelectHTML = "";
            Para = "1";
        }

        protected void Page_Load(object sender, EventArgs e)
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
            // Reset on every request, including postbacks. TreeHTML changes only when GetTree or a
            // search rebuilds it.
            SelectHTML = "<option value=''>..</option>";
        }
        protected void GetTree()
        {
            string iOpenType = Request.Params["iOpenType"] ?? "1";
            Para = iOpenType;
            switch (iOpenType)
            {
                case "1":
                case "3":
                case "2":
                    string sid = Request.Params["sid"] ?? "";
                    txtSelectList.Text = sid;
                    // Called directly with null arguments, which btnSearch_Click never reads.
                    btnSearch_Click(null, null);
                    break;
            }
            btnSubmit.Attributes.Add("onclick", "return CheckForm();");
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {

            Us.Entity.Extend.SkyDefaultCourse oSkyDefaultCourse = new SkyDefaultCourse();
            // The selection box holds the IDs chosen so far and is passed to the service with the
            // filters.
            string Ids = txtSelectList.Text.Trim();
            oSkyDefaultCourse.sCourseName = txtCourseName.Text.Trim();
            // An empty dropdown would make SelectedItem null, and this line would then throw.
            oSkyDefaultCourse.sCourseSType = drpCourseSType.SelectedItem.Value;
            oSkyDefaultCourse.sCourseType = drpCourseType.SelectedItem.Value;
            TB_ExtCoursePlanService test = new TB_ExtCoursePlanService();
            // The first argument is fixed at 1 for every search.
            TreeHTML = test.GetMenuTree2016(1, Ids, oSkyDefaultCourse);
        }
    }
}
