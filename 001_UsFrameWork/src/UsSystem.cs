using System;

namespace Us.FrameWork
{
    /// <summary>
    /// 隐藏字符串：SkyTxt 以编号取混淆器隐藏的字符串。
    /// Not decoded here (see README): the member fails with NotSupportedException, so the screens that
    /// need these strings do not work.
    /// </summary>
    public class UsSystem
    {
        public static string SkyTxt(int id)
        {
            throw new NotSupportedException("hidden string " + id + ": not decoded (see README)");
        }
    }
}
