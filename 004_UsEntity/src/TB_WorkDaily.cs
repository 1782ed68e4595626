namespace Us.Entity
{
    /// <summary>
    /// Adds no members; it exists so daily work entries can be typed apart from TB_Work while
    /// sharing all of its fields.
    /// </summary>
    public class TB_WorkDaily : TB_Work
    {
    }
}
