/*
 * Builds the exam category navigation for the exam home page as an HTML string. On first load
 * UsLoadDefault reads every course type and the list of categories. For each category it collects
 * the course types whose 编码父 equals that category's 编码. Each child becomes a link to
 * exampapersortlist.aspx, and each category's block is appended to the public sHTML field.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extexam;
using System.Data;

namespace LanviRen.Extend.vip.exam
{
    public partial class index : BasePageV5
    {
        Us.BLL.Extend.extexam.TB_ExtExamCourseTypeService bllExamCourseType = new Us.BLL.Extend.extexam.TB_ExtExamCourseTypeService();
        Us.Entity.Extend.TB_ExtExamCourseType model = new Us.Entity.Extend.TB_ExtExamCourseType();

        public string sHTML = "";

        protected override void OnPreInit(EventArgs e)
        {
            this.isCheckCookiesGoURL = false;
            base.OnPreInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // This is cleared on every request, postbacks included, before the first-load check.
            this.pDefault.sTInfo = "";
            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                this.UsLoadDefault();
            }
        }

        protected void UsLoadDefault()
        {
            DataTable dtAll = bllExamCourseType.GetList();
            DataTable dtClass = bllExamCourseType.GetCTTypeList();
            // This local hides the field of the same name, and only this.sHTML builds up the
            // output.
            string sHTML = "";
            string sTemp1 = @"<div class='content_nav'>
                    <div class='class_title1'><h2>{0}</h2></div>
                    <div class='content_nav_list'>
                        <ul id='dd' class='content_nav_ul'>
                            {1}
                        </ul>
                    </div>
                </div>";
            string sLi = "<li><a href='exampapersortlist.aspx?QID={0}'>{1}</a></li>";
            string sItem = "";
            string m_iRecore = "";
            string sID = "";
            string sName = "";
            for (int i = 0; i < dtClass.Rows.Count; i++)
            {
                DataRow row = dtClass.Rows[i];
                sID = row["编码"].ToString();
                sName = row["名称"].ToString();
                // Children are matched by string equality on the parent code, so a category with
                // no children still renders its heading with an empty list.
                DataRow[] view = dtAll.Select("编码父='" + sID + "'");
                m_iRecore = "";
                for (int j = 0; j < view.Length; j++)
                {
                    DataRow rowTemp = view[j];
                    // QID carries the child's code with &ctName= and its name appended; for
                    // example, code 12 and name X give exampapersortlist.aspx?QID=12&ctName=X.
                    sItem = string.Format(sLi, rowTemp["编码"].ToString() + "&ctName=" + rowTemp["名称"].ToString(), rowTemp["名称"].ToString(), rowTemp["名称"].ToString());
                    m_iRecore += sItem;
                }
                sHTML = string.Format(sTemp1, sName, m_iRecore);
                this.sHTML += sHTML;
            }
        }
    }
}
