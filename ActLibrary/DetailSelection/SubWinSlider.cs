/*
 * Holds, for the ECGA, ECMGA and LRXEBS slider windows, plain bags of strings with no logic of
 * their own. Every property starts as "", so anything reading it gets empty text rather than null
 * until a value is assigned.
 */
namespace ActLibrary.DetailSelection
{
    // The data the slider model windows edit in place: the combo texts (Comb), the order codes
    // they build (Attach) and the values they read from the slider screen (Parent).

    public class SubWinCombDataSlider_ECGA
    {
        public string MotSet { get; set; } = "";
        public string Brake { get; set; } = "";
        public string Encoder { get; set; } = "";
        public string Cable { get; set; } = "";
        public string If { get; set; } = "";
        public string Dinrail { get; set; } = "";
        public string IoCable { get; set; } = "";
        public string Rust { get; set; } = "";
        public string Fitting { get; set; } = "";
    }

    public class SubWinAttachDataSlider_ECGA
    {
        public string MotCableModel { get; set; } = "";
        public string EncCableModel { get; set; } = "";
        public string IoCableModel { get; set; } = "";
    }

    public class SubWinParentDataSlider_ECGA
    {
        public string MotSet { get; set; } = "";
        public string Stroke { get; set; } = "";
        public string Size { get; set; } = "";
        public string Option { get; set; } = "";
        public string Act { get; set; } = "";
    }

    /// <summary>
    /// The ECMGA choices drop the Dinrail, IoCable and Rust of the ECGA set and add EndUnit,
    /// CclkConnector and AxisNum; its Attach class has no I/O cable code.
    /// </summary>
    public class SubWinCombDataSlider_ECMGA
    {
        public string MotSet { get; set; } = "";
        public string Brake { get; set; } = "";
        public string Encoder { get; set; } = "";
        public string Cable { get; set; } = "";
        public string EndUnit { get; set; } = "";
        public string If { get; set; } = "";
        public string CclkConnector { get; set; } = "";
        public string AxisNum { get; set; } = "";
        public string Fitting { get; set; } = "";
    }

    public class SubWinAttachDataSlider_ECMGA
    {
        public string MotCableModel { get; set; } = "";
        public string EncCableModel { get; set; } = "";
    }

    public class SubWinParentDataSlider_ECMGA
    {
        public string MotSet { get; set; } = "";
        public string Stroke { get; set; } = "";
        public string Size { get; set; } = "";
        public string Option { get; set; } = "";
        public string Act { get; set; } = "";
    }

    /// <summary>
    /// The LRXEBS choices add MotArrange and have no Fitting, Rust, Dinrail or IoCable.
    /// </summary>
    public class SubWinCombDataSlider_LRXEBS
    {
        public string MotSet { get; set; } = "";
        public string Brake { get; set; } = "";
        public string Encoder { get; set; } = "";
        public string Cable { get; set; } = "";
        public string If { get; set; } = "";
        public string MotArrange { get; set; } = "";
    }

    public class SubWinAttachDataSlider_LRXEBS
    {
        /// <summary>
        /// LRXEBS builds a power cable code where the other two windows build separate motor and
        /// encoder cable codes.
        /// </summary>
        public string PowerCableModel { get; set; } = "";
        public string IoCableModel { get; set; } = "";
    }

    /// <summary>
    /// The LRXEBS window reads two screen values, against five for ECGA and ECMGA.
    /// </summary>
    public class SubWinParentDataSlider_LRXEBS
    {
        public string MotSet { get; set; } = "";
        public string Size { get; set; } = "";
    }
}
