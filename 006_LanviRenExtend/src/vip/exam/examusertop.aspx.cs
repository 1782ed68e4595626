/*
 * Produces the same sHtml fragment as the main top control: a named welcome and logout link for a
 * cookie with a user ID, or a dropdown of three login links otherwise.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LanviRen.Extend.vip.exam
{
    public partial class examusertop : examusercontrol
    {

        public string sHtml = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            thisToLoad();
        }
        /// <summary>
        /// 加载
        /// </summary>
        private void thisToLoad()
        {
            // The check goes through the loginUserInfo getter, which reloads the cookie and
            // session values first.
            if (!string.IsNullOrEmpty(this.loginUserInfo.sUserID))
            {
                sHtml = "<span class='top_right_color'><a href='#' target='_blank'>{username}</a></span>欢迎您!&nbsp;&nbsp;&nbsp;&nbsp;<span class='top_right_common'><a href='/admin/default.aspx?type=exit&amp;url={url}'>退出</a></span>";
                // The name is HTML-encoded before insertion; the logout link's return target is
                // fixed to the exam index page.
                sHtml = sHtml.Replace("{username}", HttpUtility.HtmlEncode(this.loginUserInfo.sUserName)).Replace("{url}", "/vip/exam/index.aspx");
            }
            else
            {
                sHtml = "<div class='sx_grw' style=''><a href='#'>更多<span class='fa'></span></a><ul class='sx_submenu' style='display: none;'>";
                sHtml += " <li class='sx_first'><a href='/admin/default.aspx?UserType=PUser&amp;backurl={url}' target='_blank'>我的普通话系统</a></li>"
                    + "  <li><a href='/admin/default.aspx?UserType=Teacher&amp;backurl={url}' target='_blank'>教师中心</a></li>"
                    + "    <li><a href='/admin/default.aspx?UserType=Student&amp;backurl={url}' target='_blank'>学生中心</a></li> </ul>  </div>";
                // String.Replace substitutes all occurrences, filling the return address in all
                // three menu links at once.
                sHtml = sHtml.Replace("{url}", getURL());
            }
        }
    }
}
