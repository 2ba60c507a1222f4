/*
 * Builds a condition-report PDF for the gripper selection screen and opens a product web page for
 * the selected series. The PDF handler reads the result grid, the condition text boxes and the
 * option data for the chosen series and controller. It packs them into one PdfData object and
 * hands it to CreatePdf.CreatePdfStart. CheckText fills blank inputs with a placeholder, so the
 * report gets "0" for empty numbers and "-" for empty settings. The web page handler picks an
 * address from the configured language and the series text, then opens it through the shell.
 */
using ActLibrary;
using ActLibrary.DetailSelection;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Legends;
using OxyPlot.Series;
using OxyPlot.Wpf;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace ACT_Selection.Gripper
{
    /// <summary>
    /// Gripper_Selection.xaml の相互作用ロジック
    /// </summary>
    public partial class Gripper_Selection : UserControl, INotifyPropertyChanged
    {
        // 条件確認ウィンドウのPDF作製
        private void CreatePdf_Click(object sender, RoutedEventArgs e)
        {
            #region 検証結果の文言
            // The three lists are filled in the same loop, so index j in judge, spec and set
            // always refers to the same result row, and all three have as many entries as the
            // grid. A missing cell becomes "-", so each row prints with no gaps.
            List<string> judge = new();
            List<string> spec = new();
            List<string> set = new();
            for (int j = 0; j < dataGrid_Result_Gripper.Count; j++)
            {
                spec.Add((dataGrid_Result_Gripper[j].ResultColumn1) ?? "-");
                set.Add((dataGrid_Result_Gripper[j].ResultColumn2) ?? "-");
                judge.Add((dataGrid_Result_Gripper[j].ResultColumn3) ?? "-");
            }
            #endregion

            // Empty numeric inputs are replaced with "0". An unfilled field therefore prints as a
            // zero value instead of a blank cell.
            string griplimth = CheckText(View_text_GripDistH.Text, "0");             //グリップ穴間距離 上限
            string griplimth_l = CheckText(View_text_GripDistL.Text, "0");         //グリップ穴間距離 下限

            string presssortmax = CheckText(View_text_GripperCondition_PressRate.Text, "0");           //押付け速度の上限値
            string pressforce = CheckText(View_text_GripperCondition_PressForce.Text, "0");                 //押付け力

            string fingermass = CheckText(View_text_FingerMass.Text, "0");            //フィンガー質量
            string actuatormass = CheckText(View_text_ActMass.Text, "0");              //アクチュエータ質量
            string fingerquantity = CheckText(View_text_NumOfFinger.Text, "0");         //フィンガー数量

            //要求グリップ力
            string weightoftheobject = CheckText(View_text_WorkWeight.Text, "0");              //ワーク重量
            string coefficient = CheckText(View_text_ConveyFactor.Text, "0");                  //搬送係数
            string lateralforce = CheckText(View_text_VerticalLoad.Text, "0");                 //横荷重
            string mpw1 = CheckText(View_text_MPW1.Text, "0");                                 //モーメント荷重（Pitching）W1
            string mpdist = CheckText(View_text_MPDist.Text, "0");                             //モーメント荷重（Pitching）Dist
            string mrw2 = CheckText(View_text_MRW2.Text, "0");                                 //モーメント荷重（Rolling）W2
            string mrdist = CheckText(View_text_MRDist.Text, "0");                             //モーメント荷重（Rolling）Dist
            string myw3 = CheckText(View_text_MYW3.Text, "0");                                 //モーメント荷重（Yawing）W3
            string mydist = CheckText(View_text_MYDist.Text, "0");                             //モーメント荷重（Yawing）Dist

            #region コンディションウィンドウの設定条件
            // Each setting starts as "-" and is overwritten only for the series and controller
            // pairs handled below. A field that does not apply to a series keeps the dash. For
            // example, the second series never sets cover or finger, and the first never sets
            // connectorOut.
            string cover = "-";                      //ゴムカバー
            string finger = "-";                      //先端指
            string cableOut = "-";                      //電源配線取り出し
            string protectStructure = "-";                      //保護構造
            string cable = "-";                      //積層ゴム
            string connectorOut = "-";                      //コネクタ取り出し
            // The encoder text is always taken from the same resource string, whatever series or
            // controller is selected.
            string encoder = Properties.Resources.ACTS_CS_00007;//エンコーダ
            string ctrlModel1 = "-";                      //外部配線
            string ctrlModel2 = "-";                      //外部I/O配線

            // A series outside the two cases, or a controller outside the inner cases, leaves
            // every setting at its dash default. The report is still produced in that case.
            switch (View_cmb_GripperCondition_Model.SelectedItem)
            {
                case "FLSH":
                    switch (View_cmb_GripperConditions_Ctrl.SelectedItem)
                    {
                        // With FENLATIA, both controller model fields are filled, so the second
                        // external I/O line is printed.
                        case "FENLATIA":
                            cover = CheckText(subWinCombDataFLSH_ECMGB.Cover, "-");
                            finger = CheckText(subWinCombDataFLSH_ECMGB.Finger, "-");
                            cableOut = CheckText(subWinCombDataFLSH_ECMGB.CableOut, "-");
                            protectStructure = CheckText(subWinCombDataFLSH_ECMGB.ProtectStruct, "-");
                            cable = CheckText(subWinCombDataFLSH_ECMGB.Cable, "-");
                            ctrlModel1 = CheckText(Text_SelectCtrlModel_1.Text, "-");
                            ctrlModel2 = CheckText(Text_SelectCtrlModel_2.Text, "-");
                            break;
                        case "ECG":
                            cover = CheckText(subWinCombDataFLSH_ECGB.Cover, "-");
                            finger = CheckText(subWinCombDataFLSH_ECGB.Finger, "-");
                            cableOut = CheckText(subWinCombDataFLSH_ECGB.CableOut, "-");
                            protectStructure = CheckText(subWinCombDataFLSH_ECGB.ProtectStruct, "-");
                            cable = CheckText(subWinCombDataFLSH_ECGB.Cable, "-");
                            ctrlModel1 = CheckText(Text_SelectCtrlModel_1.Text, "-");
                            // This controller has no second model field, so the dash is set
                            // explicitly for this branch.
                            ctrlModel2 = "-";
                            break;
                    }
                    break;
                case "GCKW":
                    switch (View_cmb_GripperConditions_Ctrl.SelectedItem)
                    {
                        case "FENLATIA":
                            // This series reports a connector outlet and a cable but not cover,
                            // finger, cable outlet or protection structure.
                            connectorOut = CheckText(subWinCombDataGCKW_ECMGB.ConnecterOut, "-");
                            cable = CheckText(subWinCombDataGCKW_ECMGB.Cable, "-");
                            ctrlModel1 = CheckText(Text_SelectCtrlModel_1.Text, "-");
                            ctrlModel2 = CheckText(Text_SelectCtrlModel_2.Text, "-");
                            break;
                        case "ECG":
                            connectorOut = CheckText(subWinCombDataGCKW_ECGB.ConnecterOut, "-");
                            cable = CheckText(subWinCombDataGCKW_ECGB.Cable, "-");
                            ctrlModel1 = CheckText(Text_SelectCtrlModel_1.Text, "-");
                            ctrlModel2 = "-";
                            break;
                    }
                    break;
            }
            #endregion
            #region オプションウィンドウの設定条件
            // The report shows the total stroke, which is twice the one-side value; a one-side
            // stroke of 5 prints as 10.
            double stroke = StrokeOneSide * 2;       //ストローク
            #endregion

            #region 条件確認ウィンドウ
            string lang = "ja";
            // Japanese is the fallback when no environment or configuration is available.
            // Otherwise the configured language string is passed to the PDF as is.
            if (env is not null && env.Config is not null) lang = env.Config.Language;
            CreatePdf pdf = new();

            // Some fields, such as PressForceSet, Acc, Dec and the combo box texts, are passed raw
            // without CheckText. If they are empty they reach the PDF as empty strings, not "0" or
            // "-". MoveChart and the two bitmaps pass the current chart and image objects held by
            // the control.
            PdfData pdfData = new()
            {
                ActType = Properties.Resources.ACTS_CS_00338,
                ActSeries = View_cmb_GripperCondition_Model.Text,
                ActSize = View_cmb_GripperCondition_Size.Text,
                Lead = View_cmb_GripperConditions_Lead.Text,
                Stroke = stroke.ToString(),
                PressForceSet = View_text_GripperCondition_PressForce.Text,
                Encoder = encoder,
                Cable = cable,
                Posture = View_cmb_GripperConditions_Posture.Text,
                ActModel = Text_SelectActModel.Text,
                CtrlModel1 = ctrlModel1,
                CtrlModel2 = ctrlModel2,
                Acc = View_text_GripperConditions_Acc.Text,
                Dec = View_text_GripperConditions_Decc.Text,
                OpeMethod = View_cmb_GripperCondition_OpeMethod.Text,
                Judge = judge,
                Spec = spec,
                Set = set,
                MoveChart = calcChartLifetime,
                RubCover = cover,
                Finger = finger,
                CableOut = cableOut,
                ProtectStructure = protectStructure,
                GripDist_H = griplimth,
                GripDist_L = griplimth_l,
                FingerMass = fingermass,
                ActMass = actuatormass,
                NumOfFinger = fingerquantity,
                WorkMass = weightoftheobject,
                ConvFactor = coefficient,
                VerticalLoad = lateralforce,
                MPW1 = mpw1,
                MPDist = mpdist,
                MRW2 = mrw2,
                MRDist = mrdist,
                MYW3 = myw3,
                MYDist = mydist,
                RtbIGripDist = RtbitmapGripDist,
                RtbPressForce = RtbitmapPressForce,
                Htype = HTypeCheckBox.IsChecked,
                ConnectorOut = connectorOut,
                Language = lang
            };
            // All values are gathered before this call, so the PDF reflects the screen exactly as
            // it was when the button was pressed.
            pdf.CreatePdfStart(pdfData);
            #endregion
        }

        // 引数が空白だったら第二引数の数値を文字列で返却
        private string CheckText(string text, string whenEmpty)
        {
            // Only the exact empty string is replaced. Any other text, including whitespace, is
            // returned unchanged. For example, CheckText("", "0") gives "0" and CheckText("12",
            // "0") gives "12".
            if (text == "")
            {
                return whenEmpty;
            }
            else
            {
                return text;
            }
        }

        // 選択中シリーズの製品ページを表示言語に合わせて開く
        private void Button_WebPage_Click(object sender, RoutedEventArgs e)
        {
            // The language-neutral English listing page is the fallback. It is used when the
            // series text matches none of the cases below.
            string url = "https://www.maker.example/products/en/";
            string model = View_cmb_GripperCondition_Model.Text;
            // Without a configuration the handler returns before opening anything, unlike the PDF
            // handler, which falls back to Japanese.
            if (env?.Config is null) return;

            // Any language other than the two handled explicitly falls through to the English
            // pages through the shared "en"/default label.
            switch (env.Config.Language)
            {
                case "ja":
                    // The PDF switch handles two series, while this one maps three. The third
                    // series therefore gets its own product page even though its PDF settings stay
                    // at the defaults.
                    switch (model)
                    {
                        case "FLSH":
                            url = "https://www.maker.example/products/ja/detail/911/FLSH?t=list&cid=100&sid=0";
                            break;
                        case "FFLD":
                            url = "https://www.maker.example/products/ja/detail/961/FFLD?t=list&cid=100&sid=0";
                            break;
                        case "GCKW":
                            url = "https://www.maker.example/products/ja/detail/1052/GCKW?t=list&cid=100&sid=0";
                            break;
                    }
                    break;
                case "zh-Hans":
                    switch (model)
                    {
                        case "FLSH":
                            url = "https://www.maker.example/products/sc/detail/911/FLSH?t=list&cid=100&sid=0";
                            break;
                        case "FFLD":
                            url = "https://www.maker.example/products/sc/detail/961/FFLD?t=list&cid=100&sid=0";
                            break;
                        case "GCKW":
                            url = "https://www.maker.example/products/sc/detail/1052/GCKW?t=list&cid=100&sid=0";
                            break;
                    }
                    break;
                case "en":
                default:
                    switch (model)
                    {
                        case "FLSH":
                            url = "https://www.maker.example/products/en/detail/911/FLSH?t=list&cid=100&sid=0";
                            break;
                        case "FFLD":
                            url = "https://www.maker.example/products/en/detail/961/FFLD?t=list&cid=100&sid=0";
                            break;
                        case "GCKW":
                            url = "https://www.maker.example/products/en/detail/1052/GCKW?t=list&cid=100&sid=0";
                            break;
                    }
                    break;
            }

            // UseShellExecute must be true so the shell opens the address with the default
            // handler. On .NET Core and later, starting a URL as a file name without it fails.
            Process.Start(new ProcessStartInfo() { FileName = url, UseShellExecute = true });
        }

        /// <summary>
        /// These fields are static, so each holds one value shared by every instance of
        /// Gripper_Selection, not one value per control.
        /// </summary>
        private static string initialTiype = "Gripper";
        /// <summary>
        /// The "pre_" values all start as empty strings. Being static, whatever is stored in them
        /// persists across instances of the control.
        /// </summary>
        private static string pre_motionstroke_textBox = "";   // 運転ストローク　テキストボックス 内部変更用
        private static string pre_tacttime_textBox = "";       // タクトタイム　　テキストボックス 内部変更用
        private static string pre_option_comboBox = "";        // オプション　　　コンボボックス　  内部変更用
        private static string pre_fingers_comboBox = "";       // フィンガー　　　コンボボックス　  内部変更用
        private static string pre_transfactor_comboBox = "";   // 搬送係数　　　  コンボボックス　  内部変更用
        private static string pre_workmass_textBox = "";       // ワーク重量　　　テキストボックス 内部変更用
        private static string pre_grippingforce_textBox = "";  // グリップ力　　　テキストボックス 内部変更用

        /// <summary>
        /// The press distance starts as the text "1", not a number. It is shared by all instances,
        /// like the fields above.
        /// </summary>
        private static string _pressdistance = "1";             // 押付け距離
        /// <summary>
        /// The flag starts as false and, being static, is shared by all instances.
        /// </summary>
        private static bool Flag_textcolor = false;
    }
}
