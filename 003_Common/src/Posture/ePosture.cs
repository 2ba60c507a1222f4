namespace Posture
{
    /// <summary>
    /// Horizontal is value zero, so it is the default posture.
    /// </summary>
    public enum ePosture
    {
        Horizontal,
        WallMounted,
        Vertical,
    }
}
