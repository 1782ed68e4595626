/*
 * Builds the course tree for the logged-in user and a chosen course type on the first request and
 * stores the markup in TreeHTML.
 */
namespace LanviRen.Extend.admin.extjpcourse
{
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// 课程树（树形管理）
    /// </summary>
    public class extjpcoursetree : BasePageV5
    {
        public string TreeHTML = "";
        private Us.BLL.Extend.extjpcourse.TB_ExtJPCourseService bllTB_ExtJPCourse = new Us.BLL.Extend.extjpcourse.TB_ExtJPCourseService();
        private Us.Entity.Extend.TB_ExtJPCourse model = new Us.Entity.Extend.TB_ExtJPCourse();
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.Page.IsPostBack)
            {
                this.GetData();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void GetData()
        {
            // CourseType defaults to 0, but Convert.ToInt32 throws a FormatException for
            // non-numeric text such as abc.
            string str = base.Request.Params["CourseType"] ?? "0";
            this.TreeHTML = this.bllTB_ExtJPCourse.GetCourseTree(base.LoginUserInfo, Convert.ToInt32(str));
            // A result that starts with [#Use#] is treated as a redirect target instead of tree
            // markup, and the whole string becomes the URL.
            if (this.TreeHTML.StartsWith("[#Use#]", StringComparison.Ordinal))
            {
                base.Response.Redirect(this.TreeHTML);
            }
        }
    }
}
