/*
 * Path shapes from Bezier to vertical strafing; Bezier is the default.
 */
namespace Assets.Scripts.System.Pathing
{
    public enum PathType
    {
        Bezier,
        LinearHorizontal,
        TopLeftToBottomRight,
        Z,
        Static,
        HorizontalTransient,
        VerticalStrafing
    }
}
