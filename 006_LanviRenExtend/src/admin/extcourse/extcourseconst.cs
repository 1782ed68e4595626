// 课程页面共用的键与分隔符。
// ViewState 中列表 SQL 的键用 "strCurrViewName"，BasePageV5 的 Excel 导出从这个键取 SQL。

namespace LanviRen.Extend.admin.extcourse
{
    /// <summary>
    /// ViewState 键与结果文字
    /// </summary>
    public static class Keys
    {
        public const string SQL = "strCurrViewName";
        public const string SUCCESS = "成功";
        public const string FAIL = "失败";
    }

    /// <summary>
    /// 列表文字的分隔符（半角、全角逗号）
    /// </summary>
    public static class skyu
    {
        public const string scode = ",，";
    }
}
