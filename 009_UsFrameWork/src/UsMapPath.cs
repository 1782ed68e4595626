using System;
using System.Web;
using System.Runtime.CompilerServices;

namespace Us.FrameWork
{
    /// <summary>
    /// 物理地址计算,处于异步线程/进程生命周期期间，
    /// 当前获取系统物理路径经常因进程异步生命周期丢失从而
    /// 导致MapPath函数产生丢失物理路径的异常，
    /// 本函数配合异步需要使用
    /// </summary>
    public class UsMapPath
    {
        //上下文
        public static HttpContext _UsCurrent;
        [MethodImpl(MethodImplOptions.NoInlining)]

        //获取完整的物理路径
        public static string UsPath(string sPath)
        {
            string base1 = "";
            HttpContext _Context=HttpContext.Current;
            // Inside a request, Server.MapPath resolves the path against the site.
            if (_Context != null) //页面请求程序调用本类
            {
                base1 = _Context.Server.MapPath(sPath);
            }
            else //后台线程程序调用本类
            {
                // Outside a request, only "~/" is removed and slashes are kept. With root
                // "C:\site\", "~/img/a.gif" gives "C:\site\img/a.gif".
                base1 = System.Web.HttpRuntime.AppDomainAppPath + sPath.Replace("~/", "");
            }
            return base1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HttpContext UsCurrent()
        {
            HttpContext _HC;
            _HC = HttpContext.Current;
            if (_HC != null) //页面请求程序调用本类
            {
                // Caches the latest request context. A request thread gets its own context; other
                // threads get the last one cached, or null if none was ever seen.
                _UsCurrent = _HC;
            }

            return _HC != null ? _HC : _UsCurrent;
        }
    }
}
