/*
 * Defines an empty ASP.NET Web Forms page type that other pages can inherit.
 */
namespace Us.FrameWork
{
    using System.Runtime.CompilerServices;
    using System.Web.UI;

    public class BaseClass : Page
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseClass()
        {
        }
    }
}
