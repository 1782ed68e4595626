namespace Us.Entity
{
    /// <summary>
    /// Static fields here are mutable and shared across every request in the application, so any
    /// change affects all pages at once.
    /// </summary>
    public class entity
    {
        /// <summary>
        /// 依实际情况变更此处的定义 20130212 Id修改为sortKeyID
        /// </summary>
        public static string sortKeyID = "sortKeyID";
        public static string sortOrder = "sortOrder";
        public static string JSVersion = "20170929";
        public static string CssVersion = "20170929";
    }
}
