namespace LanviRen.Extend.admin.auto
{
    /// <summary>
    /// 自动条件控件的常量；
    /// </summary>
    public class LIConst
    {
        /// <summary>
        /// 控件值改变时传给列表页的事件代码（列表页按此重新绑定列表）；
        /// </summary>
        public const string PubEventHandlerShow = "HandlerShow";
    }

    /// <summary>
    /// 下拉框数据来源的常量，格式：模式;字典用途（见 clsauto.SetDrpValues）；
    /// </summary>
    public class StrConstant
    {
        /// <summary>
        /// 是/否 字典；
        /// </summary>
        public const string strYesOrNo = "Dictionary;YesOrNo";
    }
}
