namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// Choices of the EBR FENLATIA-A model window (combo texts, "" when nothing is chosen).
    /// </summary>
    public class SubWinCombDataEBR_ECMGA
    {
        public string MotSet { get; set; } = "";
        public string Flange { get; set; } = "";
        public string Brake { get; set; } = "";
        public string Encoder { get; set; } = "";
        public string Cable { get; set; } = "";
        public string EndUnit { get; set; } = "";
        public string If { get; set; } = "";
        public string CclkConnector { get; set; } = "";
        public string AxisNum { get; set; } = "";

        public void clear()
        {
            MotSet = Flange = Brake = Encoder = Cable = EndUnit = If = CclkConnector = AxisNum = "";
        }
    }

    /// <summary>
    /// Cable and flange model codes of the EBR FENLATIA-A model window.
    /// </summary>
    public class SubWinAttachDataEBR_ECMGA
    {
        public string MotCableModel { get; set; } = "";
        public string EncCableModel { get; set; } = "";
        public string FlangeModel { get; set; } = "";

        public void clear()
        {
            MotCableModel = EncCableModel = FlangeModel = "";
        }
    }

    /// <summary>
    /// Values of the Rod screen passed to the EBR FENLATIA-A model window.
    /// </summary>
    public class SubWinParentDataEBR_ECMGA
    {
        public string Stroke { get; set; } = "";
        public string MotSet { get; set; } = "";
        public string Size { get; set; } = "";
        public string Option { get; set; } = "";

        public void clear()
        {
            Stroke = MotSet = Size = Option = "";
        }
    }

    /// <summary>
    /// Choices of the EBR ECG-A model window (combo texts, "" when nothing is chosen).
    /// </summary>
    public class SubWinCombDataEBR_ECGA
    {
        public string MotSet { get; set; } = "";
        public string Flange { get; set; } = "";
        public string Brake { get; set; } = "";
        public string Encoder { get; set; } = "";
        public string Cable { get; set; } = "";
        public string Fitting { get; set; } = "";
        public string Dinrail { get; set; } = "";
        public string IoCable { get; set; } = "";
        public string If { get; set; } = "";

        public void clear()
        {
            MotSet = Flange = Brake = Encoder = Cable = Fitting = Dinrail = IoCable = If = "";
        }
    }

    /// <summary>
    /// Cable and flange model codes of the EBR ECG-A model window.
    /// </summary>
    public class SubWinAttachDataEBR_ECGA
    {
        public string MotCableModel { get; set; } = "";
        public string EncCableModel { get; set; } = "";
        public string FlangeModel { get; set; } = "";
        public string IoCableModel { get; set; } = "";

        public void clear()
        {
            MotCableModel = EncCableModel = FlangeModel = IoCableModel = "";
        }
    }

    /// <summary>
    /// Values of the Rod screen passed to the EBR ECG-A model window.
    /// </summary>
    public class SubWinParentDataEBR_ECGA
    {
        public string Stroke { get; set; } = "";
        public string MotSet { get; set; } = "";
        public string Size { get; set; } = "";
        public string Option { get; set; } = "";

        public void clear()
        {
            Stroke = MotSet = Size = Option = "";
        }
    }

    /// <summary>
    /// Choices of the GSSD2 FENLATIA-A model window (combo texts, "" when nothing is chosen).
    /// </summary>
    public class SubWinCombDataGSSD2_ECMGA
    {
        public string Brake { get; set; } = "";
        public string Encoder { get; set; } = "";
        public string Cable { get; set; } = "";
        public string Option { get; set; } = "";
        public string Flange { get; set; } = "";
        public string Accessory { get; set; } = "";
        public string EndUnit { get; set; } = "";
        public string If { get; set; } = "";
        public string CclkConnector { get; set; } = "";
        public string AxisNum { get; set; } = "";

        public void clear()
        {
            Brake = Encoder = Cable = Option = Flange = Accessory = EndUnit = If = CclkConnector = AxisNum = "";
        }
    }

    /// <summary>
    /// Cable model codes of the GSSD2 FENLATIA-A model window.
    /// </summary>
    public class SubWinAttachDataGSSD2_ECMGA
    {
        public string MotCableModel { get; set; } = "";
        public string EncCableModel { get; set; } = "";

        public void clear()
        {
            MotCableModel = EncCableModel = "";
        }
    }

    /// <summary>
    /// Values of the Rod screen passed to the GSSD2 FENLATIA-A model window (none yet).
    /// </summary>
    public class SubWinParentDataGSSD2_ECMGA
    {
    }

    /// <summary>
    /// Choices of the GSSD2 ECG-A model window (combo texts, "" when nothing is chosen).
    /// </summary>
    public class SubWinCombDataGSSD2_ECGA
    {
        public string Brake { get; set; } = "";
        public string Encoder { get; set; } = "";
        public string Cable { get; set; } = "";
        public string Option { get; set; } = "";
        public string Flange { get; set; } = "";
        public string Accessory { get; set; } = "";
        public string If { get; set; } = "";
        public string Dinrail { get; set; } = "";
        public string IOCable { get; set; } = "";

        public void clear()
        {
            Brake = Encoder = Cable = Option = Flange = Accessory = If = Dinrail = IOCable = "";
        }
    }

    /// <summary>
    /// Cable model codes of the GSSD2 ECG-A model window.
    /// </summary>
    public class SubWinAttachDataGSSD2_ECGA
    {
        public string MotCableModel { get; set; } = "";
        public string EncCableModel { get; set; } = "";
        public string IoCableModel { get; set; } = "";

        public void clear()
        {
            MotCableModel = EncCableModel = IoCableModel = "";
        }
    }

    /// <summary>
    /// Values of the Rod screen passed to the GSSD2 ECG-A model window (none yet).
    /// </summary>
    public class SubWinParentDataGSSD2_ECGA
    {
    }
}
