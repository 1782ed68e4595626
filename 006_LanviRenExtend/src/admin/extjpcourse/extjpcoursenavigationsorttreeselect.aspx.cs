/*
 * Renders a selectable navigation tree for one course, with caching turned off so each visit gets
 * fresh markup. On the first request the type and curID parameters pick the selection mode and the
 * current node, the service returns the tree into TreeHTML, and the mode decides which document
 * click hook goes into SelectHTML.
 */
namespace LanviRen.Extend.admin.extjpcourse
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Web.UI.WebControls;

    /// <summary>
    /// 计划设置:计划排序（树形管理）
    /// </summary>
    public class extjpcoursenavigationsorttreeselect : BasePageV5
    {
        public string TreeHTML = "";
        public string SelectHTML = "";
        public string Para = "0";
        public string sTitle = "<li idp=\"1\" idc1=\"学习计划\" idc2=\"PlanManage/myResourceV4.jsp\" idc3=\"RowFrame\">";
        private Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService bllTB_ExtJPCourseNavigation = new Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService();
        private Us.Entity.Extend.TB_ExtJPCourseNavigation model = new Us.Entity.Extend.TB_ExtJPCourseNavigation();
        public string sPCourseID = "";
        public string sPCourseName = "";
        protected Literal litScript;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected Button btnSubmit;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included: an absolute expiry one second in the
            // past, a zero Expires value and both no-cache headers stop browsers and proxies from
            // reusing an old tree.
            base.Response.Buffer = true;
            base.Response.ExpiresAbsolute = DateTime.Now.AddSeconds(-1.0);
            base.Response.Expires = 0;
            base.Response.CacheControl = "no-cache";
            base.Response.AddHeader("Pragma", "No-Cache");
            if (!base.Page.IsPostBack)
            {
                this.sPCourseID = base.Request.Params["PCourseID"] ?? "";
                this.sPCourseName = base.Request.Params["PCourseName"] ?? "";
                this.GetMenu();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void GetMenu()
        {
            // A missing type falls back to 0, the same value Para starts with.
            this.Para = base.Request.Params["type"] ?? "0";
            string str = base.Request.Params["curID"] ?? "";
            this.TreeHTML = this.bllTB_ExtJPCourseNavigation.GetTreeSelect(this.Para, str, this.sPCourseID);
            string para = this.Para;
            // Only modes 0 and 3 attach seldiv, on mousedown and on click respectively; any other
            // type leaves SelectHTML empty and installs no handler.
            if (para == "0")
            {
                this.SelectHTML = "<script language=javascript>document.onmousedown = seldiv;</script>";
            }
            else if (para == "3")
            {
                this.SelectHTML = "<script language=javascript>document.onclick = seldiv;</script>";
            }
            // The postback goes ahead only when parent.Main.AddHint() returns true; the button is
            // then disabled against a second click, otherwise it stays enabled and the click is
            // cancelled.
            this.btnSubmit.Attributes.Add("onclick", "if(parent.Main.AddHint()){sle_cln();this.disabled=true;return true;}else{ this.disabled=false;return false;}");
        }
    }
}
