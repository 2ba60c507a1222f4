using System.ComponentModel.Design;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using Act_Lib_Cmn;
namespace ACT_Selection.Slider
{
    /// <summary>
    /// Slider_Selection.xaml の相互作用ロジック
    /// </summary>

    public partial class Slider_Selection : System.Windows.Controls.UserControl
    {
        //タイプ設定時の初期化用(コネクタ別)
        private static string initialTiype = "Slider";
        //属性値上下限抑制用
        private static string pre_stroke_textBox = "";
        /// <summary>
        /// Static, so these values are shared by every Slider_Selection instance rather than kept
        /// per control.
        /// </summary>
        private static string pre_motionstroke_textBox = "";
        private static string pre_tacttime_textBox = "";
        private static string pre_payload_textBox = "";
        private static string pre_option_comboBox = "";

        //チェックの変更判定用（チェックしたかどうか判定用）
        private static bool Flag_textcolor = false;
        /// <summary>
        /// データグリッド「計算結果」にて使う変数
        /// </summary>
        public class DataGrid_Result
        {
            /// <summary>
            /// One row of the result grid; cells are strings, so numbers are formatted before a row
            /// is built.
            /// </summary>
            public string ResultColumn0 { get; set; }
            public string ResultColumn1 { get; set; }
            public string ResultColumn2 { get; set; }
            public string ResultColumn3 { get; set; }

        }
    }

}
