/*
 * Declares a delegate type for event handlers that take one string code and return nothing.
 */
namespace LanviRen.Extend.admin.auto
{
    #region 事件

    public delegate void LiEventHandler(string sCode);

    #endregion
}
