namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// Choices of the FGRC ECG-B model window (combo texts).
    /// </summary>
    public class SubWinCombDataFGRC_ECGB
    {
        public string Cable { get; set; } = "";
        public string If { get; set; } = "";
        public string Dinrail { get; set; } = "";
        public string IoCable { get; set; } = "";
    }

    /// <summary>
    /// Model codes built in the FGRC ECG-B model window.
    /// </summary>
    public class SubWinAttachDataFGRC_ECGB
    {
        public string CableModel { get; set; } = "";
        public string IoCableModel { get; set; } = "";
    }

    /// <summary>
    /// Values the FGRC ECG-B model window receives from the screen (none are read).
    /// </summary>
    public class SubWinParentDataFGRC_ECGB
    {
    }

    /// <summary>
    /// Choices of the FGRC FENLATIA-B model window (combo texts).
    /// </summary>
    public class SubWinCombDataFGRC_ECMGB
    {
        public string Cable { get; set; } = "";
        public string EndUnit { get; set; } = "";
        public string If { get; set; } = "";
        public string CclkConnector { get; set; } = "";
        public string AxisNum { get; set; } = "";
    }

    /// <summary>
    /// Model code built in the FGRC FENLATIA-B model window.
    /// </summary>
    public class SubWinAttachDataFGRC_ECMGB
    {
        public string CableModel { get; set; } = "";
    }

    /// <summary>
    /// Values the FGRC FENLATIA-B model window receives from the screen (none are read).
    /// </summary>
    public class SubWinParentDataFGRC_ECMGB
    {
    }
}
