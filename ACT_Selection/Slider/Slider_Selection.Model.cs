using ActLibrary.DetailSelection;

namespace ACT_Selection.Slider
{
    /// <summary>
    /// Part-number builders the model windows and screens call on a new Slider_Selection.
    /// Each takes combo texts of the form "label(CODE)" and puts the CODE behind a fixed prefix;
    /// "-" stands for none, empty or short input.
    /// </summary>
    public partial class Slider_Selection
    {
        /// <summary>Motor cable model; "(N00)" gives "-".</summary>
        public string CreateModelMotCable(string act, string cable, string option)
        {
            string code = CreateModel.CodeOf(cable);
            return code == "" || code == "N00" ? "-" : "EA-CBLM-" + code;
        }

        /// <summary>Encoder cable model; "(N00)" gives "-".</summary>
        public string CreateModelEncCable(string act, string cable, string option)
        {
            string code = CreateModel.CodeOf(cable);
            return code == "" || code == "N00" ? "-" : "EA-CBLE-" + code;
        }

        /// <summary>I/O cable model; "(00)" gives "-".</summary>
        public string CreateModelIoCable(string ioCable)
        {
            string code = CreateModel.CodeOf(ioCable);
            return code == "" || code == "00" ? "-" : "EA-CBLIO-" + code;
        }

        /// <summary>FENLATIA communication unit: end unit, interface and CC-Link connector codes.</summary>
        public string CreateModelFENLATIA_CModel(string endUnit, string iface, string cclk)
        {
            string end = CreateModel.CodeOf(endUnit), ifc = CreateModel.CodeOf(iface), con = CreateModel.CodeOf(cclk);
            if (end == "" || ifc == "" || con == "")
            {
                return "-";
            }
            return "FENLATIA-C" + end + "-" + ifc + "-" + con;
        }

        /// <summary>FENLATIA driver: series ("A"/"B") and the axis code.</summary>
        public string CreateModelFENLATIA_DModel(string series, string axisNum)
        {
            string axis = CreateModel.CodeOf(axisNum);
            return axis == "" ? "-" : "FENLATIA-D" + series + "-" + axis;
        }

        /// <summary>
        /// ECG controller: series, interface and DIN rail codes. The fourth argument is the I/O
        /// cable at some callers and the motor cable at others; both have their own model, so it
        /// is not part of this code.
        /// </summary>
        public string CreateModelECG(string series, string iface, string dinrail, string ioCable)
        {
            string ifc = CreateModel.CodeOf(iface), din = CreateModel.CodeOf(dinrail);
            if (ifc == "" || din == "")
            {
                return "-";
            }
            return "ECG-" + series + ifc + "-" + din;
        }

        /// <summary>LRX power cable model; "(00)" gives "-".</summary>
        public string CreateModelPowerCable_LRX(string cable)
        {
            string code = CreateModel.CodeOf(cable);
            return code == "" || code == "00" ? "-" : "LRX-CBLP-" + code;
        }

        /// <summary>LRX I/O cable model; "(00)" gives "-".</summary>
        public string CreateModelIoCable_LRX(string cable)
        {
            string code = CreateModel.CodeOf(cable);
            return code == "" || code == "00" ? "-" : "LRX-CBLIO-" + code;
        }
    }
}
