/*
 * Eight text placements: the four sides and the four corners.
 */
namespace MonoPoker.Helpers
{
    public enum TextPosition
    {
        Top,
        TopLeft,
        TopRight,
        Bottom,
        BottomLeft,
        BottomRight,
        Right,
        Left
    }
}
