using System;

namespace DIKKIusJ2GMj5xaAIM
{
    /// <summary>
    /// 隐藏字符串（混淆器生成的字符串表）。
    /// The strings behind these numbers were hidden by an obfuscator and are not decoded here (see README):
    /// every member fails with NotSupportedException, so the screens that need them do not work.
    /// </summary>
    internal static class Gs1G7UEQdhBh99SRNl
    {
        public static string IKI8uJ2GM(int id)
        {
            throw new NotSupportedException("hidden string " + id + ": not decoded (see README)");
        }
    }
}
