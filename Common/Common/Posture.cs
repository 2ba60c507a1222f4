namespace Common
{
    /// <summary>
    /// The posture names Guide_Selection uses (with "using static Common.Posture"), in the combo order.
    /// </summary>
    public static class Posture
    {
        public enum ePosture
        {
            ceiling, shelf_or_wall, vertical
        }
    }
}
