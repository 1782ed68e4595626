/*
 * Holds query parameters as plain string properties with no validation or defaults, so each field
 * stays null until a caller sets it.
 */
namespace Us.Entity
{
    /// <summary>
    /// 查询参数
    /// </summary>
    public class AnalysisPara
    {
        public string key { get; set; }
        public string type { get; set; }
        public string date { get; set; }
        public string userid { get; set; }
        public string dateid { get; set; }
        public string sdate { get; set; }
        public string edate { get; set; }
        public string evalname { get; set; }
        public string postid { get; set; }
    }
}
