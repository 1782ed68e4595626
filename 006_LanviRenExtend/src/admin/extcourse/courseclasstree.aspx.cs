/*
 * Builds a course tree for the page. On the first request, GetData asks GetTreeSkyClass for the
 * tree HTML, keeps it in TreeHTML, and lets the service replace sOneURL.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extcourse;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extcourse
{
    /// <summary>
    /// 数据操作:学年学期课程列表
    /// </summary>
    public partial class courseclasstree : BasePageV5
    {
		#region 变量定义和属性
        TB_ExtCoursePlanService coursePlanService = new TB_ExtCoursePlanService();
        TB_ExtCoursePlan coursePlan = new TB_ExtCoursePlan();
        public string TreeHTML = "";
        public string sOneURL = "skycourse_default_list.aspx";
        #endregion
        #region 页面加载
        /// <summary>
        /// 页面加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
           
            if (!Page.IsPostBack)
            {
                
                GetData();
            }

        }
        #endregion

        #region 自定义函数
        //获取数据
        protected void GetData()
        {
            // sOneURL is passed by ref, so the service may overwrite the default; an empty result
            // restores skycourse_default_list.aspx.
            TreeHTML = coursePlanService.GetTreeSkyClass(ref sOneURL);
            //第一条的URL
            if (string.IsNullOrEmpty(sOneURL))
            {
                sOneURL = "skycourse_default_list.aspx";
            }
 
        }
        #endregion
    }
}
