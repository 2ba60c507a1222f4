namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// Choices of the FLSH/GCKW FENLATIA-B model windows (combo texts, "" when nothing is chosen).
    /// </summary>
    public class SubWinCombDataGripper_ECMGB
    {
        public string Cover { get; set; } = "";
        public string Finger { get; set; } = "";
        public string CableOut { get; set; } = "";
        public string Cable { get; set; } = "";
        public string ProtectStruct { get; set; } = "";
        public string EndUnit { get; set; } = "";
        public string If { get; set; } = "";
        public string CclkConnector { get; set; } = "";
        public string AxisNum { get; set; } = "";
        public string ConnecterOut { get; set; } = "";

        public void clear()
        {
            Cover = Finger = CableOut = Cable = ProtectStruct = EndUnit = If = CclkConnector = AxisNum = ConnecterOut = "";
        }
    }

    /// <summary>
    /// Relay cable model code of the FLSH/GCKW FENLATIA-B model windows.
    /// </summary>
    public class SubWinAttachDataGripper_ECMGB
    {
        public string CableModel { get; set; } = "";

        public void clear()
        {
            CableModel = "";
        }
    }

    /// <summary>
    /// Values of the Gripper screen passed to the FLSH/GCKW FENLATIA-B model windows.
    /// </summary>
    public class SubWinParentDataGripper_ECMGB
    {
        public double StrokeOneSide { get; set; } = 0.0;
        public string Size { get; set; } = "";

        public void clear()
        {
            StrokeOneSide = 0.0;
            Size = "";
        }
    }

    /// <summary>
    /// Choices of the FLSH/GCKW ECG-B model windows (combo texts, "" when nothing is chosen).
    /// </summary>
    public class SubWinCombDataGripper_ECGB
    {
        public string Cover { get; set; } = "";
        public string Finger { get; set; } = "";
        public string CableOut { get; set; } = "";
        public string Cable { get; set; } = "";
        public string ProtectStruct { get; set; } = "";
        public string If { get; set; } = "";
        public string Dinrail { get; set; } = "";
        public string IoCable { get; set; } = "";
        public string ConnecterOut { get; set; } = "";

        public void clear()
        {
            Cover = Finger = CableOut = Cable = ProtectStruct = If = Dinrail = IoCable = ConnecterOut = "";
        }
    }

    /// <summary>
    /// Relay and I/O cable model codes of the FLSH/GCKW ECG-B model windows.
    /// </summary>
    public class SubWinAttachDataGripper_ECGB
    {
        public string CableModel { get; set; } = "";
        public string IoCableModel { get; set; } = "";

        public void clear()
        {
            CableModel = IoCableModel = "";
        }
    }

    /// <summary>
    /// Values of the Gripper screen passed to the FLSH/GCKW ECG-B model windows.
    /// </summary>
    public class SubWinParentDataGripper_ECGB
    {
        public double StrokeOneSide { get; set; } = 0.0;
        public string Size { get; set; } = "";

        public void clear()
        {
            StrokeOneSide = 0.0;
            Size = "";
        }
    }
}
