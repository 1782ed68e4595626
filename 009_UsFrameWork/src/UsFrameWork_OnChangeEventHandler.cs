namespace Us.FrameWork
{
    /// <summary>
    /// OnChange事件的定义
    /// </summary>
    public delegate void OnChangeEventHandler(object sender, OnChangeEventArgs e);
}
