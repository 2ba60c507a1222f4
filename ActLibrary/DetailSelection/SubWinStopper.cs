/*
 * Holds the string bags of the ECGA and ECMGA stopper model windows, and each property starts as
 * "" so it reads as empty rather than null until set. The ECMGA choices drop Dinrail and IoCable
 * and add EndUnit, CclkConnector and AxisNum, and its Attach class has no I/O cable code.
 */
namespace ActLibrary.DetailSelection
{
    // The data the stopper model windows edit in place: the combo texts (Comb), the order codes
    // they build (Attach) and the value they read from the stopper screen (Parent).

    public class SubWinCombDataStopper_ECGA
    {
        public string MotSet { get; set; } = "";
        public string Brake { get; set; } = "";
        public string Encoder { get; set; } = "";
        public string Cable { get; set; } = "";
        public string If { get; set; } = "";
        public string Dinrail { get; set; } = "";
        public string IoCable { get; set; } = "";
    }

    public class SubWinAttachDataStopper_ECGA
    {
        public string MotCableModel { get; set; } = "";
        public string EncCableModel { get; set; } = "";
        public string IoCableModel { get; set; } = "";
    }

    /// <summary>
    /// Unlike the slider parents, a stopper window reads only the motor setting: no stroke, size,
    /// option or actuator.
    /// </summary>
    public class SubWinParentDataStopper_ECGA
    {
        public string MotSet { get; set; } = "";
    }

    public class SubWinCombDataStopper_ECMGA
    {
        public string MotSet { get; set; } = "";
        public string Brake { get; set; } = "";
        public string Encoder { get; set; } = "";
        public string Cable { get; set; } = "";
        public string EndUnit { get; set; } = "";
        public string If { get; set; } = "";
        public string CclkConnector { get; set; } = "";
        public string AxisNum { get; set; } = "";
    }

    public class SubWinAttachDataStopper_ECMGA
    {
        public string MotCableModel { get; set; } = "";
        public string EncCableModel { get; set; } = "";
    }

    public class SubWinParentDataStopper_ECMGA
    {
        public string MotSet { get; set; } = "";
    }
}
