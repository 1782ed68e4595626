/*
 * Base for user controls, giving each one its own `WebBasePage` helper and a SQL string field.
 */
using System.Web.UI;

namespace LanviRen.admin.work
{
/// <summary>
/// 用户控件基类
/// </summary>
public class UserControlBasePageV5 : System.Web.UI.UserControl
{
    public Us.FrameWork.WebBasePage wPage = new Us.FrameWork.WebBasePage();
    public string sSQL = "";
}
}
