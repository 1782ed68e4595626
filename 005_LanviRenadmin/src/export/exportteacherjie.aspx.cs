/*
 * Lets only users whose role ID is "402" reach this teacher import page, and on first load it
 * attaches a browser confirm prompt to the submit button. On submit, it starts the progress-bar
 * thread and then stores an import request in session, holding the text box value, a sleep time
 * and the teacher import type.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Runtime.CompilerServices;

namespace LanviRen.admin.export
{
    public class exportteacherjie : BasePageV3
    {
        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected TextBox txtSFace;
        protected Button btnSubmit1;

        #region 教师信息导入

        //加载代码
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected void Page_Load(object sender, EventArgs e)
        {
            //只有业务管理员才能操作
            if (LoginUserInfo.sRoleID != "402")
            {
                // This runs on every request, postbacks included, so the role check also comes
                // before the submit handler.
                UsToolMessageEnd("你不具有业务管理员的权限，操作非法！");
            }
            if (!Page.IsPostBack)
            {
                // If the user declines the confirm, the click returns false and the browser sends
                // no postback, so btnSubmit_Click does not run.
                btnSubmit1.Attributes.Add("onclick", "return confirm('确认导入教师角色信息？');");
            }
        }
        //导出模式
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected void radOutput_CheckedChanged(object sender, EventArgs e)
        {

        }
        //导入模式
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected void radInput_CheckedChanged(object sender, EventArgs e)
        {

        }
        //导入数据文件
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();       //启动进度条线程
            ImportTeachers();
        }

        //导入
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void ImportTeachers()
        {
            Us.Entity.ImportClass ic = new Us.Entity.ImportClass();

            ic.iSleepTime = 10;
            ic.iOprType = 0;
            // The text box value is passed on unchanged. An empty value is not rejected here.
            ic.sAdd1 = txtSFace.Text.ToString();

            ic.iImpType = Us.Entity.ImportEnum.TeacherJie;
            // The request is only stored under the session key "ImportClass". Whatever reads that
            // entry carries out the import, which is why no import work happens here.
            Session["ImportClass"] = ic;
        }
        #endregion
    }
}
