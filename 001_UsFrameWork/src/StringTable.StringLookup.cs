using System;

namespace StringTable
{
    /// <summary>
    /// 隐藏字符串（混淆器生成的字符串表）。
    /// The strings behind these numbers were hidden by an obfuscator and are not decoded here (see README):
    /// every member fails with NotSupportedException, so the screens that need them do not work.
    /// </summary>
    public static class StringLookup
    {
        static string Fail(int id)
        {
            throw new NotSupportedException("hidden string " + id + ": not decoded (see README)");
        }

        public static string Get(int id) { return Fail(id); }

        public static string GetLocal(int id) { return Fail(id); }

        public static string GetString(int id) { return Fail(id); }

        public static string LXDs8KWgdV(int id) { return Fail(id); }
    }
}
