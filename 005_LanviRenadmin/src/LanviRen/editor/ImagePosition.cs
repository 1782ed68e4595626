/*
 * Defines an enum of seven named image positions.
 */
namespace LanviRen.editor
{
    /// <summary>
    /// Underlying values run from 0 to 6 in declared order, so LeftTop is 0 and Center is 6.
    /// </summary>
    public enum ImagePosition { LeftTop, LeftBottom, RightTop, RigthBottom, TopMiddle, BottomMiddle, Center }

}
