/*
 * Requests the navigation tree in mode 2 for the course named in the query on the first request
 * and puts the markup in TreeHTML; postbacks leave the field empty.
 */
namespace LanviRen.Extend.admin.extjpcourse
{
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// 计划设置:计划排序（树形管理）
    /// </summary>
    public class extjpcoursenavigationsorttreemove : BasePageV5
    {
        public string TreeHTML = "";
        private Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService bllTB_ExtJPCourseNavigation = new Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService();
        private Us.Entity.Extend.TB_ExtJPCourseNavigation model = new Us.Entity.Extend.TB_ExtJPCourseNavigation();
        public string sPCourseID = "";
        public string sPCourseName = "";
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.Page.IsPostBack)
            {
                // An absent PCourseID or PCourseName is replaced by an empty string, so neither
                // field is ever null.
                this.sPCourseID = base.Request.Params["PCourseID"] ?? "";
                this.sPCourseName = base.Request.Params["PCourseName"] ?? "";
                this.GetData();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void GetData()
        {
            // Mode 2 and an empty second argument, for the course id read in Page_Load; the sort
            // and data pages call GetTree with 3 and 1.
            this.TreeHTML = this.bllTB_ExtJPCourseNavigation.GetTree(2, "", this.sPCourseID);
        }
    }
}
