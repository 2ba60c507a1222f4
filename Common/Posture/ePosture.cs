/*
 * Declares three postures; every alias equals a primary member, so comparisons treat them alike.
 */
namespace Posture
{
    public enum ePosture
    {
        Horizontal,
        WallMounted,
        Vertical,
        eHorizontal = Horizontal, eWall = WallMounted, eVertical = Vertical,
        Horizontally = Horizontal, Wallmounted = WallMounted, Vertically = Vertical,
    }
}
