using System;

namespace LanviRen.Extend.vip.jwc
{
    /// <summary>
    /// 教务处网站页面基类（与 jwcusercontrol 继承 jpcusercontrol 一样，继承课程网站的 jpcuserpage）
    /// </summary>
    public class jwcuserpage : LanviRen.Extend.vip.jpc.jpcuserpage
    {
    }
}
