/*
 * Sets up the slider screen's size, motor-setting, actuator and option lists, and opens three
 * model-selection dialogs. The option list is rebuilt whenever the actuator type changes. Each
 * button copies the current screen choices into its parent-data object, then opens a modal window
 * with that object plus its comb and attach objects. If the dialog returns true, the cable models
 * from the attach object are shown in a text box. The nine data objects are created once per
 * control and passed again on every click.
 */
using System.ComponentModel.Design;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using ActLibrary.DetailSelection;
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
        private static string pre_motionstroke_textBox = "";
        private static string pre_tacttime_textBox = "";
        private static string pre_payload_textBox = "";
        private static string pre_option_comboBox = "";

        //チェックの変更判定用（チェックしたかどうか判定用）
        private static bool Flag_textcolor = false;

        // 子画面(品番選定)とやり取りするデータ
        private readonly SubWinCombDataSlider_ECGA subWinCombDataSlider_ECGA = new SubWinCombDataSlider_ECGA();
        private readonly SubWinAttachDataSlider_ECGA subWinAttachDataSlider_ECGA = new SubWinAttachDataSlider_ECGA();
        private readonly SubWinParentDataSlider_ECGA subWinParentDataSlider_ECGA = new SubWinParentDataSlider_ECGA();
        private readonly SubWinCombDataSlider_ECMGA subWinCombDataSlider_ECMGA = new SubWinCombDataSlider_ECMGA();
        private readonly SubWinAttachDataSlider_ECMGA subWinAttachDataSlider_ECMGA = new SubWinAttachDataSlider_ECMGA();
        private readonly SubWinParentDataSlider_ECMGA subWinParentDataSlider_ECMGA = new SubWinParentDataSlider_ECMGA();
        private readonly SubWinCombDataSlider_LRXEBS subWinCombDataSlider_LRXEBS = new SubWinCombDataSlider_LRXEBS();
        private readonly SubWinAttachDataSlider_LRXEBS subWinAttachDataSlider_LRXEBS = new SubWinAttachDataSlider_LRXEBS();
        private readonly SubWinParentDataSlider_LRXEBS subWinParentDataSlider_LRXEBS = new SubWinParentDataSlider_LRXEBS();

        public Slider_Selection()
        {
            InitializeComponent();

            // SelectedIndex 0 picks the first entry of each new list, so the screen starts at size
            // "04", the first motor-setting text and actuator "EBS".
            Slider_Size_Combo.ItemsSource = new[] { "04", "05", "06", "08" };
            Slider_Size_Combo.SelectedIndex = 0;
            Slider_MotSet_Combo.ItemsSource = new[] { Properties.Resources.ACTS_CS_00000, Properties.Resources.ACTS_CS_00064 };
            Slider_MotSet_Combo.SelectedIndex = 0;
            Slider_Act_Combo.ItemsSource = new[] { "EBS", "EJSG" };
            Slider_Act_Combo.SelectedIndex = 0;
        }

        /// <summary>
        /// The options the model windows test: EBS has standard and P4, EJSG also FP1, G and C.
        /// </summary>
        private void Slider_Act_Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Rebuilds the option list on each actuator change: "EJSG" gives five entries and any
            // other value gives two. Some resource texts get a suffix in parentheses, such as
            // "(P4)". Resetting SelectedIndex to 0 keeps an entry selected, because the old index
            // may not exist in the new list.
            if ((string)Slider_Act_Combo.SelectedItem == "EJSG")
            {
                Slider_Option_Combo.ItemsSource = new[] { Properties.Resources.ACTS_CS_00015, Properties.Resources.ACTS_CS_00017 + "(FP1)",
                    Properties.Resources.ACTS_CS_00018 + "(G)", Properties.Resources.ACTS_CS_00019 + "(C)", Properties.Resources.ACTS_CS_00016 + "(P4)" };
            }
            else
            {
                Slider_Option_Combo.ItemsSource = new[] { Properties.Resources.ACTS_CS_00015, Properties.Resources.ACTS_CS_00016 + "(P4)" };
            }
            Slider_Option_Combo.SelectedIndex = 0;
        }

        private void SelectFullModel_ECG_Click(object sender, RoutedEventArgs e)
        {
            // The screen values are read when the button is clicked, so the dialog sees the
            // current choices. Stroke is passed as the raw text-box string with no check here.
            subWinParentDataSlider_ECGA.Act = Slider_Act_Combo.Text;
            subWinParentDataSlider_ECGA.Size = Slider_Size_Combo.Text;
            subWinParentDataSlider_ECGA.Stroke = Slider_Stroke_Text.Text;
            subWinParentDataSlider_ECGA.MotSet = Slider_MotSet_Combo.Text;
            subWinParentDataSlider_ECGA.Option = Slider_Option_Combo.Text;

            // The same three readonly objects go to every opening of this window, so the dialog
            // and this control share them rather than receiving fresh copies.
            Slider_ECG_A_ModelWindow selectModel = new Slider_ECG_A_ModelWindow(subWinCombDataSlider_ECGA, subWinAttachDataSlider_ECGA, subWinParentDataSlider_ECGA);
            // Setting Owner ties the modal dialog to the window that hosts this user control.
            selectModel.Owner = Window.GetWindow(this);
            // ShowDialog blocks until the dialog closes. Only a true result updates the text;
            // false or null leaves the earlier text in place.
            if (selectModel.ShowDialog() == true)
            {
                // The three cable models are joined with two spaces, for example "A", "B", "C"
                // gives "A  B  C". A null element becomes an empty string.
                Text_SelectModel_ECG.Text = string.Join("  ", subWinAttachDataSlider_ECGA.MotCableModel, subWinAttachDataSlider_ECGA.EncCableModel, subWinAttachDataSlider_ECGA.IoCableModel);
            }
        }

        private void SelectFullModel_FENLATIA_Click(object sender, RoutedEventArgs e)
        {
            // Follows the ECG button's steps with the ECMGA objects, but shows only the motor and
            // encoder cable models.
            subWinParentDataSlider_ECMGA.Act = Slider_Act_Combo.Text;
            subWinParentDataSlider_ECMGA.Size = Slider_Size_Combo.Text;
            subWinParentDataSlider_ECMGA.Stroke = Slider_Stroke_Text.Text;
            subWinParentDataSlider_ECMGA.MotSet = Slider_MotSet_Combo.Text;
            subWinParentDataSlider_ECMGA.Option = Slider_Option_Combo.Text;

            Slider_FENLATIA_A_ModelWindow selectModel = new Slider_FENLATIA_A_ModelWindow(subWinCombDataSlider_ECMGA, subWinAttachDataSlider_ECMGA, subWinParentDataSlider_ECMGA);
            selectModel.Owner = Window.GetWindow(this);
            if (selectModel.ShowDialog() == true)
            {
                Text_SelectModel_FENLATIA.Text = string.Join("  ", subWinAttachDataSlider_ECMGA.MotCableModel, subWinAttachDataSlider_ECMGA.EncCableModel);
            }
        }

        private void SelectFullModel_LRXEBS_Click(object sender, RoutedEventArgs e)
        {
            // This window receives only Size and MotSet. Act, Stroke and Option are never assigned
            // on this parent object here.
            subWinParentDataSlider_LRXEBS.Size = Slider_Size_Combo.Text;
            subWinParentDataSlider_LRXEBS.MotSet = Slider_MotSet_Combo.Text;

            Slider_LRXE_BS_ModelWindow selectModel = new Slider_LRXE_BS_ModelWindow(subWinCombDataSlider_LRXEBS, subWinAttachDataSlider_LRXEBS, subWinParentDataSlider_LRXEBS);
            selectModel.Owner = Window.GetWindow(this);
            if (selectModel.ShowDialog() == true)
            {
                // The power and IO cable models are shown joined by two spaces.
                Text_SelectModel_LRXEBS.Text = string.Join("  ", subWinAttachDataSlider_LRXEBS.PowerCableModel, subWinAttachDataSlider_LRXEBS.IoCableModel);
            }
        }
        /// <summary>
        /// データグリッド「計算結果」にて使う変数
        /// </summary>
        public class DataGrid_Result
        {
            /// <summary>
            /// Each property holds one cell of a row in the result grid, as a display string.
            /// </summary>
            public string ResultColumn0 { get; set; }
            public string ResultColumn1 { get; set; }
            public string ResultColumn2 { get; set; }
            public string ResultColumn3 { get; set; }

        }
    }

}
