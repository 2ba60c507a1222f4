namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// Choices of the FLCR FENLATIA-B model window (combo texts, "" when nothing is chosen).
    /// </summary>
    public class SubWinCombDataFLCR_ECMGA
    {
        public string Brake { get; set; } = "";
        public string CableOutput { get; set; } = "";
        public string Cable { get; set; } = "";
        public string EndUnit { get; set; } = "";
        public string If { get; set; } = "";
        public string CclkConnector { get; set; } = "";
        public string AxisNum { get; set; } = "";

        public void clear()
        {
            Brake = CableOutput = Cable = EndUnit = If = CclkConnector = AxisNum = "";
        }
    }

    /// <summary>
    /// Cable model code of the FLCR FENLATIA-B model window.
    /// </summary>
    public class SubWinAttachDataFLCR_ECMGA
    {
        public string MECableModel { get; set; } = "";

        public void clear()
        {
            MECableModel = "";
        }
    }

    /// <summary>
    /// Values of the Table screen passed to the FLCR FENLATIA-B model window.
    /// </summary>
    public class SubWinParentDataFLCR_ECMGA
    {
    }

    /// <summary>
    /// Choices of the FLCR ECG-B model window (combo texts, "" when nothing is chosen).
    /// </summary>
    public class SubWinCombDataFLCR_ECGA
    {
        public string Brake { get; set; } = "";
        public string CableOutput { get; set; } = "";
        public string Cable { get; set; } = "";
        public string Fitting { get; set; } = "";
        public string If { get; set; } = "";
        public string Dinrail { get; set; } = "";
        public string IoCable { get; set; } = "";

        public void clear()
        {
            Brake = CableOutput = Cable = Fitting = If = Dinrail = IoCable = "";
        }
    }

    /// <summary>
    /// Cable model codes of the FLCR ECG-B model window.
    /// </summary>
    public class SubWinAttachDataFLCR_ECGA
    {
        public string MECableModel { get; set; } = "";
        public string IoCableModel { get; set; } = "";

        public void clear()
        {
            MECableModel = IoCableModel = "";
        }
    }

    /// <summary>
    /// Option of the Table screen passed to the FLCR ECG-B model window.
    /// </summary>
    public class SubWinParentDataFLCR_ECGA
    {
        public string Option { get; set; } = "";

        public void clear()
        {
            Option = "";
        }
    }
}
