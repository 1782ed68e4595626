using System;
using Us.FrameWork;

namespace Us.BLL.Extend.extpay
{
    /// <summary>
    /// 数据连接与隐藏字符串表（混淆器生成）。
    /// The strings behind the numbers in Str were hidden by an obfuscator and are not decoded here (see README):
    /// reading Str fails with NotSupportedException, so the screens that need them do not work.
    /// </summary>
    internal static class vm
    {
        /// <summary>
        /// 数据连接（每次取一个新的 DbTools）
        /// </summary>
        public static DbTools res
        {
            get { return new DbTools(); }
        }

        /// <summary>
        /// 隐藏字符串表
        /// </summary>
        public static readonly HiddenStrings Str = new HiddenStrings();

        internal sealed class HiddenStrings
        {
            public string this[int id]
            {
                get { throw new NotSupportedException("hidden string " + id + ": not decoded (see README)"); }
            }
        }
    }
}
