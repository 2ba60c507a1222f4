namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// Choices of the Guide FENLATIA-A model window (the "ECMGA" objects belong to FENLATIA).
    /// Every value is a combo text such as "3m(S03)"; "" means not chosen yet.
    /// </summary>
    public class SubWinCombDataGuide_ECMGA
    {
        public string MotSet { get; set; } = "";
        public string Brake { get; set; } = "";
        public string Encoder { get; set; } = "";
        public string Cable { get; set; } = "";
        public string Option { get; set; } = "";
        public string EndUnit { get; set; } = "";
        public string If { get; set; } = "";
        public string CclkConnector { get; set; } = "";
        public string AxisNum { get; set; } = "";

        public void clear()
        {
            MotSet = Brake = Encoder = Cable = Option = EndUnit = If = CclkConnector = AxisNum = "";
        }
    }

    /// <summary>Cable part numbers of the Guide FENLATIA-A model window.</summary>
    public class SubWinAttachDataGuide_ECMGA
    {
        public string MotCableModel { get; set; } = "";
        public string EncCableModel { get; set; } = "";

        public void clear()
        {
            MotCableModel = EncCableModel = "";
        }
    }

    /// <summary>Values the Guide screen passes to the FENLATIA-A model window.</summary>
    public class SubWinParentDataGuide_ECMGA
    {
        public string Act { get; set; } = "";
        public string MotSet { get; set; } = "";

        public void clear()
        {
            Act = MotSet = "";
        }
    }

    /// <summary>Choices of the Guide ECG-A model window.</summary>
    public class SubWinCombDataGuide_ECGA
    {
        public string MotSet { get; set; } = "";
        public string Brake { get; set; } = "";
        public string Encoder { get; set; } = "";
        public string Cable { get; set; } = "";
        public string Option { get; set; } = "";
        public string If { get; set; } = "";
        public string Dinrail { get; set; } = "";
        public string IoCable { get; set; } = "";

        public void clear()
        {
            MotSet = Brake = Encoder = Cable = Option = If = Dinrail = IoCable = "";
        }
    }

    /// <summary>Cable part numbers of the Guide ECG-A model window.</summary>
    public class SubWinAttachDataGuide_ECGA
    {
        public string MotCableModel { get; set; } = "";
        public string EncCableModel { get; set; } = "";
        public string IoCableModel { get; set; } = "";

        public void clear()
        {
            MotCableModel = EncCableModel = IoCableModel = "";
        }
    }

    /// <summary>Values the Guide screen passes to the ECG-A model window.</summary>
    public class SubWinParentDataGuide_ECGA
    {
        public string Act { get; set; } = "";
        public string MotSet { get; set; } = "";

        public void clear()
        {
            Act = MotSet = "";
        }
    }

    /// <summary>Choices of the LRXG-STG model window.</summary>
    public class SubWinCombDataLRXGSTG
    {
        public string MotSet { get; set; } = "";
        public string Brake { get; set; } = "";
        public string Encoder { get; set; } = "";
        public string Cable { get; set; } = "";
        public string If { get; set; } = "";

        public void clear()
        {
            MotSet = Brake = Encoder = Cable = If = "";
        }
    }

    /// <summary>Cable part numbers of the LRXG-STG model window.</summary>
    public class SubWinAttachDataLRXGSTG
    {
        public string PowerCableModel { get; set; } = "";
        public string IoCableModel { get; set; } = "";

        public void clear()
        {
            PowerCableModel = IoCableModel = "";
        }
    }

    /// <summary>Values the Guide screen passes to the LRXG-STG model window.</summary>
    public class SubWinParentDataLRXGSTG
    {
        public string MotSet { get; set; } = "";

        public void clear()
        {
            MotSet = "";
        }
    }
}
