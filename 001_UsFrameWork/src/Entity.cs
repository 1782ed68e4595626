namespace Us.FrameWork
{
    /// <summary>
    /// 基类对象
    /// </summary>
    internal class Entity
    {
    }
}
