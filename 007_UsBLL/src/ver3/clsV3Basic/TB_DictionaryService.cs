namespace Us.BLL.ver3.clsV3Basic
{
    /// <summary>
    /// 字典服务（同 Us.BLL.basic.TB_DictionaryService）
    /// </summary>
    public class TB_DictionaryService : Us.BLL.basic.TB_DictionaryService
    {
    }
}
