using System;

namespace Us.FrameWork.Async
{
    /// <summary>
    /// OnSystem事件的定义
    /// </summary>
    public delegate void OnSystemEventHandler(object sender, UsSystemEventArgs e);
    /// <summary>
    /// OnEnd事件的定义
    /// </summary>
    public delegate void UsEndEventHandler(IAsyncResult ar, UsAsyncObject obj);
    /// <summary>
    /// 开始执行的事件定义
    /// </summary>
    public delegate object UsDelegateMethod(UsAsyncObject obj);
}
