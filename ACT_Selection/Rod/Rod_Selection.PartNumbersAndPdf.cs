using ACT_Selection.Properties;
using ACT_Selection.Slider;
using ActLibrary;
using ActLibrary.DetailSelection;
using Common;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ACT_Selection.Rod
{
    /// <summary>
    /// Rod_Selection.xaml の相互作用ロジック
    /// </summary>
    public partial class Rod_Selection : UserControl
    {
        /// <summary>
        /// 詳細形式選定の加圧制御のチェック
        /// </summary>
        private void CheckPressRate()
        {
            // The press rate typed by the user is compared with the min and max limits from the
            // CSV row that matches the model string built below. The outcome goes into result row
            // 8: Column1 holds the allowed range, Column2 the raw text and Column3 the judgement.
            // The force label is set only when the rate is in range.
            float forceppm2 = 0;
            float pressMin = 0;
            float pressMax = 0;

            // If the text does not parse, TryParse leaves pressRate at 0. The check below then
            // treats an empty or non-numeric entry as a rate of 0.
            float.TryParse(View_text_RodCondition_PressRate.Text, out float pressRate); //加圧率 (または -1)

            List<List<string>> pressureData = new List<List<string>>();

            // The resource name is assembled from the model combo text, so each model needs its
            // own embedded "<model>.Pressure.csv" under ActLibrary.Pressure.
            pressureData = CsvReaderBasic.ReadCsv("ActLibrary.Pressure." + View_cmb_RodCondition_Model.Text + ".Pressure.csv");

            string modelName;

            // The key format differs by model: "EBR" uses the motor setting and a fixed lead
            // table, and every other model goes through the GSSD2 builder.
            if (View_cmb_RodCondition_Model.Text == "EBR")
            {
                modelName = CreateModelPressure_EBR();
            }
            else
            {
                modelName = CreateModelPressure_GSSD2();
            }

            // Stays -1 when the CSV is missing or no row's first cell equals modelName. The first
            // matching row wins, so a duplicate key later in the file is ignored.
            int pressureDataIndex = -1; //加圧力データで使用

            if (pressureData != null)
            {
                for (int i = 0; i < pressureData.Count; i++)
                {
                    if (pressureData[i][0] == modelName)
                    {
                        pressureDataIndex = i;

                        break;
                    }
                }
            }
            if (pressureDataIndex != -1)
            {
                // pressdata is rebuilt from scratch. A 0 is placed at index 0 so that pressdata[j]
                // lines up with CSV column j: index 1 is the maximum force, 2 the minimum rate and
                // 3 the maximum rate. The matching row therefore needs at least three integer
                // cells after the name.
                pressdata.Clear();
                pressdata.Add(0);
                for (int j = 1; j < pressureData[pressureDataIndex].Count; j++)
                {
                    pressdata.Add(int.Parse(pressureData[pressureDataIndex][j]));
                }
                // Press_Max is a field and keeps the value from the last successful lookup. When a
                // later lookup fails it is not reset, so the force and the PDF spec still use the
                // old value.
                Press_Max = pressdata[1];
                pressMin = pressdata[2];
                pressMax = pressdata[3];

            }
            else
            {
                // With no CSV or no row for the model, pressMin and pressMax stay 0, so only a
                // rate of exactly 0 passes the check below.
                System.Windows.MessageBox.Show(Properties.Resources.ACTS_CS_00074, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            // The check is inclusive at both ends. Example: for a CSV row "X,500,20,100" the
            // limits are 20..100, so a rate of 20 or 100 passes and 19.5 fails.
            if (pressMin <= pressRate && pressRate <= pressMax)
            {
                // The rate is a percentage of the maximum force. With Press_Max 500 and a rate of
                // 50, the result is 50 * 500 / 100 = 250, shown as "(=250[N])".
                forceppm2 = pressRate * Press_Max / 100;
                View_text_RodCondition_PressForce.Text = "(=" + forceppm2.ToString() + "[N])";
                View_text_RodCondition_PressRate.Foreground = new SolidColorBrush(Colors.Black);

                dataGrid_Result_Rod[8].ResultColumn3 = Properties.Resources.ACTS_CS_00062; //〇
            }
            else
            {
                // A rejected rate turns the input red and clears the force label, so a stale force
                // from an earlier valid rate is not left on screen.
                View_text_RodCondition_PressRate.Foreground = new SolidColorBrush(Colors.Red);

                View_text_RodCondition_PressForce.Text = "";

                dataGrid_Result_Rod[8].ResultColumn3 = Properties.Resources.ACTS_CS_00063; //×
            }
            // The range is shown as whole numbers joined by a full-width tilde, for example
            // "20～100". When the lookup fails it is "0～0".
            dataGrid_Result_Rod[8].ResultColumn1 = Convert.ToInt32(pressMin).ToString() + "～" + Convert.ToInt32(pressMax).ToString();
            dataGrid_Result_Rod[8].ResultColumn2 = View_text_RodCondition_PressRate.Text;
        }

        /// <summary>
        /// EBRのモデルデータ作成
        /// </summary>
        /// <returns></returns>
        private string CreateModelPressure_EBR()
        {
            // Builds the CSV key for "EBR" as model, size, motor-setting code and a two-digit
            // lead. Example: size "04", motor setting GL and lead "12" give "EBR-04GL-12".
            string modelName = View_cmb_RodCondition_Model.Text + "-";

            modelName += View_cmb_RodCondition_Size.Text;

            // The key uses the selected index rather than the displayed text, so the combo's item
            // order must match eMotSet. Any other index falls back to "GE".
            switch ((eMotSet)View_cmb_RodCondition_MotSet.SelectedIndex)
            {
                case eMotSet.GE: modelName += "GE"; break;
                case eMotSet.GL: modelName += "GL"; break;
                default: modelName += "GE"; break;
            }

            modelName += "-";

            // Leads outside this table, including an empty selection, map to "06". The key then
            // matches the 6 mm row instead of failing the lookup.
            switch (View_cmb_RodConditions_Lead.Text)
            {
                case "6": modelName += "06"; break;
                case "12": modelName += "12"; break;
                case "2": modelName += "02"; break;
                case "5": modelName += "05"; break;
                case "10": modelName += "10"; break;
                case "20": modelName += "20"; break;
                default: modelName += "06"; break;
            }

            return modelName;
        }

        /// <summary>
        /// GSSD2のモデルデータ作成
        /// </summary>
        /// <returns></returns>
        private string CreateModelPressure_GSSD2()
        {
            // The GSSD2 key always uses the "GE" motor code. The lead is zero-padded to two
            // digits, so lead "5" gives "GSSD2-<size>GE-05".
            string modelName = View_cmb_RodCondition_Model.Text + "-";

            modelName += View_cmb_RodCondition_Size.Text;
            modelName += "GE-";

            if (View_cmb_RodConditions_Lead.Text.Length == 1)
            {
                modelName = modelName + "0" + View_cmb_RodConditions_Lead.Text;
            }
            else if (View_cmb_RodConditions_Lead.Text.Length == 2)
            {
                modelName += View_cmb_RodConditions_Lead.Text;
            }
            else
            {
                // An empty lead or one of three or more characters puts "*" into the key. Unless
                // the CSV contains such a row, the lookup then fails and the warning is shown.
                modelName += "*";
            }

            return modelName;
        }

        /// <summary>
        /// 価格選定画面に戻る
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BottunRodConditionBack_Click(object sender, RoutedEventArgs e)
        {
            // Moves the selection tab control back to the tab at index 1.
            SelectionState_TabControl.SelectedIndex = 1;
        }

        /// <summary>
        /// ホームページのリリースリストへ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GotoWebPage_Rod_Click(object sender, RoutedEventArgs e)
        {
            // Default target is the English list page. It is used whenever none of the cases below
            // assigns a more specific page.
            string url = "https://www.vendor.example/kiki/en/";
            string model = View_cmb_RodCondition_Model.Text;
            // The value is the selected index of the option combo, cast to eOptionRod. Only
            // StandardType and UVResistantType_P4 pick an "EBR" detail page; any other option
            // keeps the default URL.
            eOptionRod size = (eOptionRod)View_cmb_RodConditions_Option.SelectedIndex;

            // When no environment configuration is loaded, nothing is opened, because the language
            // cannot be determined.
            if (env?.Config == null)
            {
                return;
            }

            // The "ja" and "zh-Hans" codes select the matching localized site. Any other language,
            // including "en", falls into the default branch and uses the English pages.
            switch (env.Config.Language)
            {
                case "ja":
                    if (model == "EBR")
                    {
                        switch (size)
                        {
                            case eOptionRod.StandardType:
                                url = "https://www.vendor.example/kiki/jp/product/detail/915/EBR-M%E3%83%BBEBR-G?t=list&cid=101&sid=0"; //標準タイプ
                                break;
                            case eOptionRod.UVResistantType_P4:
                                url = "https://www.vendor.example/kiki/jp/product/detail/1002/EBR-G-P4?t=list&cid=101&sid=167"; //耐UVタイプ
                                break;
                        }
                    }
                    else if (model == "GSSD2")
                    {
                        url = "https://www.vendor.example/kiki/jp/product/detail/1053/GSSD2?t=list&cid=101&sid=0"; //標準タイプ
                    }
                    break;

                case "zh-Hans":
                    if (model == "EBR")
                    {
                        switch (size)
                        {
                            case eOptionRod.StandardType:
                                url = "https://www.vendor.example/kiki/sc/product/detail/915/EBR-M%E3%83%BBEBR-G?t=list&cid=101&sid=0"; //標準タイプ
                                break;
                            case eOptionRod.UVResistantType_P4:
                                url = "https://www.vendor.example/kiki/sc/product/detail/1002/EBR-G-P4?t=list&cid=101&sid=167"; //耐UVタイプ
                                break;
                        }
                    }
                    else if (model == "GSSD2")
                    {
                        url = "https://www.vendor.example/kiki/sc/product/detail/1053/GSSD2?t=list&cid=101&sid=0"; //標準タイプ
                    }
                    break;

                // Stacking "en" with default makes every unrecognised language code use the
                // English URLs.
                case "en":
                default:
                    if (model == "EBR")
                    {
                        switch (size)
                        {
                            case eOptionRod.StandardType:
                                url = "https://www.vendor.example/kiki/en/product/detail/915/EBR-M%E3%83%BBEBR-G?t=list&cid=101&sid=0"; //標準タイプ
                                break;
                            case eOptionRod.UVResistantType_P4:
                                url = "https://www.vendor.example/kiki/en/product/detail/1002/EBR-G-P4?t=list&cid=101&sid=167"; //耐UVタイプ
                                break;
                        }
                    }
                    else if (model == "GSSD2")
                    {
                        url = "https://www.vendor.example/kiki/en/product/detail/1053/GSSD2?t=list&cid=101&sid=0"; //標準タイプ
                    }
                    break;
            }

            // UseShellExecute is set to true so the URL is handed to the shell and opens in the
            // default browser. On .NET Core and later, Process.Start does not use the shell by
            // default, so a URL would not open without it.
            Process.Start(new ProcessStartInfo
            {
                FileName = url,
                UseShellExecute = true,
            });
        }

        #region 選定価格-----------------------------------------------------------
        /// <summary>
        /// ボタン（型番選定(コントローラ及びケーブル選定)）の押下処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BottunSelectFullModel_Rod_Click(object sender, RoutedEventArgs e)
        {
            #region EBR
            // Opens the model-selection dialog for the chosen model and controller pair. On OK,
            // the dialog's choices are stored back into the matching subWin fields and the part
            // numbers are rebuilt. On Cancel, neither the fields nor the part-number boxes change.
            // An unrecognised model changes nothing at all.
            if (View_cmb_RodCondition_Model.Text == "EBR")
            {
                if (View_cmb_RodConditions_Ctrl.Text == "FENLATIA") //コントローラがECMGの場合
                {
                    // Before the "EBR" dialog opens, its attachment and parent data are refreshed
                    // from the current main-form values, so the dialog sees the current flange,
                    // stroke, motor setting, size and option.
                    subWinAttachDataEBR_ECMGA.FlangeModel = CreateModelFlange(subWinCombDataEBR_ECMGA.Flange, View_cmb_RodCondition_Size.Text);
                    subWinParentDataEBR_ECMGA.Stroke = View_text_RodCondition_Stroke.Text;
                    subWinParentDataEBR_ECMGA.MotSet = View_cmb_RodCondition_MotSet.Text;
                    subWinParentDataEBR_ECMGA.Size = View_cmb_RodCondition_Size.Text;
                    subWinParentDataEBR_ECMGA.Option = View_cmb_RodConditions_Option.Text;

                    // The same comb object that came back from the last accepted dialog is passed
                    // in again, so the dialog can start from the user's previous choices.
                    EBR_FENLATIA_A_ModelWindow selectModel = new EBR_FENLATIA_A_ModelWindow(subWinCombDataEBR_ECMGA, subWinAttachDataEBR_ECMGA, subWinParentDataEBR_ECMGA);
                    selectModel.Owner = Window.GetWindow(this);
                    selectModel.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    // ShowDialog returns a nullable bool, and only an explicit true (OK) is
                    // accepted. Cancel or closing the window returns false.
                    if (selectModel.ShowDialog() == true)
                    {
                        // The dialog's results replace the stored objects. Later calls to this
                        // handler and to CreatePdf_Rod_Click read these fields, not the dialog.
                        subWinCombDataEBR_ECMGA = selectModel.CmbSelectedItems;
                        subWinAttachDataEBR_ECMGA = selectModel.AttachmentModel;

                        //アクチュエータ
                        Text_SelectActModel_Rod.Text = CreateFullModelEBR(
                            View_cmb_RodCondition_Model.Text, View_cmb_RodCondition_Size.Text, subWinCombDataEBR_ECMGA.MotSet,
                            subWinCombDataEBR_ECMGA.Flange, View_cmb_RodConditions_Lead.Text, View_text_RodCondition_Stroke.Text,
                            subWinCombDataEBR_ECMGA.Brake, subWinCombDataEBR_ECMGA.Encoder, subWinCombDataEBR_ECMGA.Cable, "",
                            View_cmb_RodConditions_Option.Text
                            );

                        // A fresh Slider_Selection instance is used here only for its part-number
                        // builders for cables and controllers.
                        Slider_Selection slider = new Slider_Selection();

                        //モータケーブル/エンコーダケーブル
                        Text_SelectMotCableModel_Rod.Text = slider.CreateModelMotCable("EBR", subWinCombDataEBR_ECMGA.Cable, View_cmb_RodConditions_Option.Text);
                        Text_SelectEncCableModel_Rod.Text = slider.CreateModelEncCable("EBR", subWinCombDataEBR_ECMGA.Cable, View_cmb_RodConditions_Option.Text);

                        //品番詳細_アクセサリ-1(フランジ)
                        Text_SelectAccessoryModel1_Rod.Text = CreateModelFlange(subWinCombDataEBR_ECMGA.Flange, View_cmb_RodCondition_Size.Text);

                        //コントローラ-1
                        Text_SelectCtrlModel_1_Rod.Text = slider.CreateModelFENLATIA_CModel(subWinCombDataEBR_ECMGA.EndUnit, subWinCombDataEBR_ECMGA.If, subWinCombDataEBR_ECMGA.CclkConnector);

                        //コントローラ-2
                        Text_SelectCtrlModel_2_Rod.Text = slider.CreateModelFENLATIA_DModel("A", subWinCombDataEBR_ECMGA.AxisNum);
                    }
                }
                else if (View_cmb_RodConditions_Ctrl.Text == "ECG") //コントローラがECGの場合
                {
                    // For the ECG controller, the I/O cable takes accessory slot 1 and the flange
                    // moves to slot 2, unlike the FENLATIA branch where the flange is in slot 1.
                    // The ECG path also passes the Fitting choice into the actuator part number.
                    subWinAttachDataEBR_ECGA.FlangeModel = CreateModelFlange(subWinCombDataEBR_ECGA.Flange, View_cmb_RodCondition_Size.Text);
                    subWinParentDataEBR_ECGA.Stroke = View_text_RodCondition_Stroke.Text;
                    subWinParentDataEBR_ECGA.MotSet = View_cmb_RodCondition_MotSet.Text;
                    subWinParentDataEBR_ECGA.Size = View_cmb_RodCondition_Size.Text;
                    subWinParentDataEBR_ECGA.Option = View_cmb_RodConditions_Option.Text;

                    EBR_ECG_A_ModelWindow selectModel = new EBR_ECG_A_ModelWindow(subWinCombDataEBR_ECGA, subWinAttachDataEBR_ECGA, subWinParentDataEBR_ECGA);
                    selectModel.Owner = Window.GetWindow(this);
                    selectModel.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    if (selectModel.ShowDialog() == true)
                    {
                        subWinCombDataEBR_ECGA = selectModel.CmbSelectedItems;
                        subWinAttachDataEBR_ECGA = selectModel.AttachmentModel;

                        //アクチュエータ
                        Text_SelectActModel_Rod.Text = CreateFullModelEBR(
                            View_cmb_RodCondition_Model.Text, View_cmb_RodCondition_Size.Text, subWinCombDataEBR_ECGA.MotSet,
                            subWinCombDataEBR_ECGA.Flange, View_cmb_RodConditions_Lead.Text, View_text_RodCondition_Stroke.Text,
                            subWinCombDataEBR_ECGA.Brake, subWinCombDataEBR_ECGA.Encoder, subWinCombDataEBR_ECGA.Cable,subWinCombDataEBR_ECGA.Fitting,
                            View_cmb_RodConditions_Option.Text
                            );

                        Slider_Selection slider = new Slider_Selection();

                        //モータケーブル/エンコーダケーブル
                        Text_SelectMotCableModel_Rod.Text = slider.CreateModelMotCable("EBR", subWinCombDataEBR_ECGA.Cable, View_cmb_RodConditions_Option.Text);
                        Text_SelectEncCableModel_Rod.Text = slider.CreateModelEncCable("EBR", subWinCombDataEBR_ECGA.Cable, View_cmb_RodConditions_Option.Text);

                        //品番詳細_アクセサリ-1(I/Oケーブル)
                        Text_SelectAccessoryModel1_Rod.Text = slider.CreateModelIoCable(subWinCombDataEBR_ECGA.IoCable);

                        //品番詳細_アクセサリ-2(フランジ)
                        Text_SelectAccessoryModel2_Rod.Text = CreateModelFlange(subWinCombDataEBR_ECGA.Flange, View_cmb_RodCondition_Size.Text);

                        //コントローラ-1
                        Text_SelectCtrlModel_1_Rod.Text = slider.CreateModelECG("A", subWinCombDataEBR_ECGA.If, subWinCombDataEBR_ECGA.Dinrail, subWinCombDataEBR_ECGA.Cable);
                    }
                }
                else
                {
                    // With an unrecognised controller, only the actuator, first controller and the
                    // two cable boxes are reset to "-". The accessory and second-controller boxes
                    // keep whatever was shown before.
                    Text_SelectActModel_Rod.Text = "-";
                    Text_SelectCtrlModel_1_Rod.Text = "-";
                    Text_SelectMotCableModel_Rod.Text = "-";
                    Text_SelectEncCableModel_Rod.Text = "-";
                }
            }
            #endregion

            #region GSSD2
            else if (View_cmb_RodCondition_Model.Text == "GSSD2")
            {
                if (View_cmb_RodConditions_Ctrl.Text == "FENLATIA") //コントローラがECMGの場合
                {
                    // The GSSD2 dialogs receive the stored attachment and parent data as they are.
                    // Unlike the "EBR" branch, those fields are not refreshed from the main form
                    // first.
                    GSSD2_FENLATIA_A_ModelWindow selectModel = new GSSD2_FENLATIA_A_ModelWindow(subWinCombDataGSSD2_ECMGA, subWinAttachDataGSSD2_ECMGA, subWinParentDataGSSD2_ECMGA);
                    selectModel.Owner = Window.GetWindow(this);
                    selectModel.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    if (selectModel.ShowDialog() == true)
                    {
                        subWinCombDataGSSD2_ECMGA = selectModel.CmbSelectedItems;
                        subWinAttachDataGSSD2_ECMGA = selectModel.AttachmentModel;

                        //アクチュエータ
                        Text_SelectActModel_Rod.Text = CreateFullModelGSSD2(
                            View_cmb_RodCondition_Size.Text, View_cmb_RodConditions_Lead.Text, View_text_RodCondition_Stroke.Text,
                            subWinCombDataGSSD2_ECMGA.Brake, subWinCombDataGSSD2_ECMGA.Encoder, subWinCombDataGSSD2_ECMGA.Cable,
                            subWinCombDataGSSD2_ECMGA.Option, subWinCombDataGSSD2_ECMGA.Flange, subWinCombDataGSSD2_ECMGA.Accessory
                            );

                        Slider_Selection slider = new Slider_Selection();

                        //モータケーブル/エンコーダケーブル
                        Text_SelectMotCableModel_Rod.Text = slider.CreateModelMotCable("GSSD2", subWinCombDataGSSD2_ECMGA.Cable, View_cmb_RodConditions_Option.Text);
                        Text_SelectEncCableModel_Rod.Text = slider.CreateModelEncCable("GSSD2", subWinCombDataGSSD2_ECMGA.Cable, View_cmb_RodConditions_Option.Text);

                        //コントローラ-1
                        Text_SelectCtrlModel_1_Rod.Text = slider.CreateModelFENLATIA_CModel(subWinCombDataGSSD2_ECMGA.EndUnit, subWinCombDataGSSD2_ECMGA.If, subWinCombDataGSSD2_ECMGA.CclkConnector);

                        //コントローラ-2
                        Text_SelectCtrlModel_2_Rod.Text = slider.CreateModelFENLATIA_DModel("A", subWinCombDataGSSD2_ECMGA.AxisNum);
                    }
                }
                else if (View_cmb_RodConditions_Ctrl.Text == "ECG") //コントローラがECGの場合
                {
                    GSSD2_ECG_A_ModelWindow selectModel = new GSSD2_ECG_A_ModelWindow(subWinCombDataGSSD2_ECGA, subWinAttachDataGSSD2_ECGA, subWinParentDataGSSD2_ECGA);
                    selectModel.Owner = Window.GetWindow(this);
                    selectModel.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    if (selectModel.ShowDialog() == true)
                    {
                        subWinCombDataGSSD2_ECGA = selectModel.CmbSelectedItems;
                        subWinAttachDataGSSD2_ECGA = selectModel.AttachmentModel;

                        //アクチュエータ
                        Text_SelectActModel_Rod.Text = CreateFullModelGSSD2(
                            View_cmb_RodCondition_Size.Text, View_cmb_RodConditions_Lead.Text, View_text_RodCondition_Stroke.Text,
                            subWinCombDataGSSD2_ECGA.Brake, subWinCombDataGSSD2_ECGA.Encoder, subWinCombDataGSSD2_ECGA.Cable,
                            subWinCombDataGSSD2_ECGA.Option, subWinCombDataGSSD2_ECGA.Flange, subWinCombDataGSSD2_ECGA.Accessory
                            );

                        Slider_Selection slider = new Slider_Selection();

                        //モータケーブル/エンコーダケーブル
                        Text_SelectMotCableModel_Rod.Text = slider.CreateModelMotCable("GSSD2", subWinCombDataGSSD2_ECGA.Cable, View_cmb_RodConditions_Option.Text);
                        Text_SelectEncCableModel_Rod.Text = slider.CreateModelEncCable("GSSD2", subWinCombDataGSSD2_ECGA.Cable, View_cmb_RodConditions_Option.Text);

                        //品番詳細_アクセサリ-1(I/Oケーブル)
                        Text_SelectAccessoryModel1_Rod.Text = slider.CreateModelIoCable(subWinCombDataGSSD2_ECGA.IOCable);

                        //コントローラ-1
                        Text_SelectCtrlModel_1_Rod.Text = slider.CreateModelECG("A", subWinCombDataGSSD2_ECGA.If, subWinCombDataGSSD2_ECGA.Dinrail, subWinCombDataGSSD2_ECGA.Cable);
                    }
                }
                else
                {
                    // This reset has the same scope as in the "EBR" branch: the accessory and
                    // second-controller boxes are not cleared.
                    Text_SelectActModel_Rod.Text = "-";
                    Text_SelectCtrlModel_1_Rod.Text = "-";
                    Text_SelectMotCableModel_Rod.Text = "-";
                    Text_SelectEncCableModel_Rod.Text = "-";
                }
            }
            #endregion
        }

        /// <summary>
        /// エリア125用（実軸）のフルモデルを作成する(EBR)
        /// </summary>
        /// <param name="series">シリーズ名(act)</param>
        /// <param name="size">シリーズ内呼び名</param>
        /// <param name="motset">モータ/エンコーダのモータ出力部外周</param>
        /// <param name="flange">フランジ</param>
        /// <param name="lead">リード</param>
        /// <param name="stroke">ストローク</param>
        /// <param name="brake">ブレーキ</param>
        /// <param name="encoder">エンコーダ</param>
        /// <param name="cable">エンコーダケーブル</param>
        /// <param name="option">オプション設定(特殊仕様)</param>
        /// <returns></returns>
        private string CreateFullModelEBR(string series, string size, string motset, string flange, string lead, string stroke, string brake, string encoder, string cable, string fitting, string option)
        {
            string modelName;

            //モータ
            if (series != null && series != "")
            {
                // Each missing or too-short segment becomes "*", so the string always keeps its
                // shape and shows which choice is missing. Example: "EBR", "04", motset "..(L)",
                // flange "..(FA)", lead "12", a passing stroke "150", brake "..(N)", encoder
                // "..(A)" and cable "..(030)" give "EBR-04GL-FA-120150NAN-C030".
                modelName = series + "-";
            }
            else
            {
                modelName = "*";
            }

            if (size != null && size != "")
            {
                modelName += size;
            }
            else
            {
                modelName += "*";
            }


            // After the fixed "G", the motor-setting code follows. The slice [^2..^1] takes the
            // second-to-last character, which is the letter inside a trailing "(x)". The Length >
            // 2 check keeps the slice in range.
            modelName += "G";

            if (motset != null && motset != "" && motset.Length > 2)
            {
                modelName += motset[^2..^1];
            }
            else
            {
                modelName += "*";
            }

            modelName += "-";

            // [^3..^1] takes the two characters before the last, which is the code inside a
            // trailing "(xx)".
            if (flange != null && flange != "" && flange.Length > 2)
            {
                modelName += flange[^3..^1];
            }
            else
            {
                modelName += "*";
            }

            modelName += "-";

            // This table also accepts "9", which the pressure-key table does not. Any unlisted
            // lead, including an empty one, still becomes "06".
            switch (lead)
            {
                case "6": modelName += "06"; break;
                case "9": modelName += "09"; break;
                case "12": modelName += "12"; break;
                case "2": modelName += "02"; break;
                case "5": modelName += "05"; break;
                case "10": modelName += "10"; break;
                case "20": modelName += "20"; break;
                default: modelName += "06"; break;
            }

            //ストロークが4桁に満たない場合、0を補充する
            if (dataGrid_Result_Rod[2].ResultColumn3 == Properties.Resources.ACTS_CS_00062) //〇
            {
                // Result row 2's judgement controls the padding. When it holds the pass value, the
                // stroke is zero-padded to four digits ("150" becomes "0150"; a stroke of four or
                // more digits gets no padding). Otherwise a "*" is inserted, but the raw stroke is
                // still appended after it, giving for example "*150".
                for (int i = 4 - stroke.Length; i > 0; i--)
                {
                    modelName += "0";
                }
            }
            else
            {
                modelName += "*";
            }

            modelName += stroke;

            //ブレーキ
            if (brake != null && brake != "" && brake.Length > 2)
            {
                // Brake and encoder each add the single letter from a trailing "(x)". "N-C" always
                // follows, before the cable length.
                modelName += brake[^2..^1];
            }
            else
            {
                modelName += "*";
            }

            //エンコーダ（エリア125条件により選択できない場合は"*"）
            if (encoder != null && encoder != "" && encoder.Length > 2)
            {
                modelName += encoder[^2..^1];
            }
            else
            {
                modelName += "*";
            }

            modelName += "N-C";

            //エンコーダケーブルの長さ
            if (cable != null && cable != "" && cable.Length > 4)
            {
                // Substring(Length - 4, 3) takes the three characters before the last one, so
                // "..(030)" yields "030". A value of four or fewer characters gives "*".
                modelName += cable.Substring(cable.Length - 4, 3);
            }
            else
            {
                modelName += "*";
            }

            // Only the option whose text equals resource ACTS_CS_00016 followed by "(P4)" gets the
            // extra "-<fitting>-P4" tail. For any other option the part number ends at the cable
            // length.
            if (option == Properties.Resources.ACTS_CS_00016 + "(P4)") //耐UVタイプ
            {
                modelName += "-";

                if (fitting != null && fitting != "" && fitting.Length > 2)
                {
                    modelName += fitting[^2..^1];
                }
                else
                {
                    modelName += "*";
                }

                modelName += "-P4";
            }

            return modelName;
        }

        /// <summary>
        /// エリア125用（実軸）のフルモデルを作成する(GSSD2)
        /// </summary>
        /// <param name="lead">リード</param>
        /// <param name="stroke">ストローク</param>
        /// <param name="brake">ブレーキ</param>
        /// <param name="encoder">エンコーダ</param>
        /// <param name="cable">エンコーダケーブル</param>
        /// <param name="option">オプション</param>
        /// <returns></returns>
        private string CreateFullModelGSSD2(string size, string lead, string stroke, string brake, string encoder, string cable, string option, string flange, string accessory)
        {
            // GSSD2 part numbers always use "GE" and, unlike EBR, do not check the stroke
            // judgement. Example: size "20", lead "5", stroke "50", brake "..(N)", encoder
            // "..(A)", cable "..(030)" and the "(N)" option give "GSSD2-20GE-05050NAN-030-N".
            string modelName = "GSSD2-";

            if (size != "")
            {
                modelName += size;
            }
            else
            {
                modelName += "*";
            }

            modelName += "GE-";

            // A one-digit lead gets a leading "0" and a two-digit lead is used as is. Any other
            // length, including empty, becomes "*".
            if (lead.Length == 1)
            {
                modelName = modelName + "0" + lead;
            }
            else if (lead.Length == 2)
            {
                modelName += lead;
            }
            else
            {
                modelName += "*";
            }

            // Only two- or three-digit strokes are accepted: "50" becomes "050" and "300" stays
            // "300". A stroke of one digit or of four or more digits is replaced entirely by "*".
            if (stroke.Length == 2)
            {
                modelName = modelName + "0" + stroke;
            }
            else if (stroke.Length == 3)
            {
                modelName += stroke;
            }
            else
            {
                modelName += "*";
            }

            if (brake != null && brake != "" && brake.Length > 2)
            {
                modelName += brake[^2..^1];
            }
            else
            {
                modelName += "*";
            }

            if (encoder != null && encoder != "" && encoder.Length > 2)
            {
                modelName += encoder[^2..^1];
            }
            else
            {
                modelName += "*";
            }

            // There is no "C" after "N-" here, unlike the EBR format, so the cable length follows
            // the hyphen directly.
            modelName += "N-";

            if (cable != null && cable != "" && cable.Length > 4)
            {
                modelName += cable.Substring(cable.Length - 4, 3);
            }
            else
            {
                modelName += "*";
            }

            // The optional suffixes are appended in a fixed order: "-N", then "-FA", then one
            // accessory code. Each is added only when the stored text equals its resource string
            // plus the parenthesised code.
            if (option != null && option != "" && option == Properties.Resources.ACTS_CS_00106 + "(N)")
            {
                modelName += "-N";
            }

            if (flange != null && flange != "" && flange == Properties.Resources.ACTS_CS_00109 + "(FA)")
            {
                modelName += "-FA";
            }

            // The accessory adds at most one suffix, "-I" or "-Y". Any other non-empty value adds
            // nothing.
            if (accessory != null && accessory != "")
            {
                if (accessory == Properties.Resources.ACTS_CS_00110 + "(I)")
                {
                    modelName += "-I";
                }
                else if (accessory == Properties.Resources.ACTS_CS_00111 + "(Y)")
                {
                    modelName += "-Y";
                }
            }

            return modelName;
        }
        #endregion

        #region 計算書出力
        private void CreatePdf_Rod_Click(object sender, RoutedEventArgs e)
        {
            List<string> judge = new List<string>();
            List<string> spec = new List<string>();
            List<string> set = new List<string>();

            //リード結果、スペック確認結果、計算結果の保存
            for (int i = 0; i < dataGrid_Result_Rod.Count; i++)
            {
                // Each result row adds one entry to each list, so all three lists stay the same
                // length as the grid and share its indexes. A null column becomes "-".
                spec.Add(dataGrid_Result_Rod[i].ResultColumn1 ?? "-");
                set.Add(dataGrid_Result_Rod[i].ResultColumn2 ?? "-");
                judge.Add(dataGrid_Result_Rod[i].ResultColumn3 ?? "-");
            }

            //コントローラのモデルの選定
            string brake; //ブレーキ有無判定
            // These values describe the chosen configuration for the report. They are taken from
            // the stored sub-window data, not from the dialogs, so they reflect the last accepted
            // selection even if the dialog was never opened in this session.
            string encoder; //エンコーダ有無判定
            string cable; //ケーブル有無判定
            string motset; //取付方向
            string ctrlModel1; //コントローラ型番1
            string ctrlModel2; //コントローラ型番2
            string flange;//フランジ情報
            string fitting;
            string gssd2Option;
            string accessory;

            // Any model other than EBR is exported with GSSD2 data, and any controller other than
            // FENLATIA with ECG data.
            if (View_cmb_RodCondition_Model.Text == "EBR")
            {
                if (View_cmb_RodConditions_Ctrl.Text == "FENLATIA")
                {
                    brake = subWinCombDataEBR_ECMGA.Brake;
                    encoder = subWinCombDataEBR_ECMGA.Encoder;
                    cable = subWinCombDataEBR_ECMGA.Cable;
                    motset = subWinCombDataEBR_ECMGA.MotSet;
                    ctrlModel1 = Text_SelectCtrlModel_1_Rod.Text;
                    ctrlModel2 = Text_SelectCtrlModel_2_Rod.Text;
                    flange = subWinCombDataEBR_ECMGA.Flange;
                    fitting = "";
                    gssd2Option = "";
                    accessory = "";
                }
                else
                {
                    brake = subWinCombDataEBR_ECGA.Brake;
                    encoder = subWinCombDataEBR_ECGA.Encoder;
                    cable = subWinCombDataEBR_ECGA.Cable;
                    motset = subWinCombDataEBR_ECGA.MotSet;
                    ctrlModel1 = Text_SelectCtrlModel_1_Rod.Text;
                    // The ECG controller produces a single controller part number, so the second
                    // one is left empty in the report.
                    ctrlModel2 = "";
                    flange = subWinCombDataEBR_ECGA.Flange;
                    fitting = subWinCombDataEBR_ECGA.Fitting;
                    gssd2Option = "";
                    accessory = "";
                }
            }
            else
            {
                if (View_cmb_RodConditions_Ctrl.Text == "FENLATIA")
                {
                    brake = subWinCombDataGSSD2_ECMGA.Brake;
                    encoder = subWinCombDataGSSD2_ECMGA.Encoder;
                    cable = subWinCombDataGSSD2_ECMGA.Cable;
                    // For GSSD2, the mounting value comes from the main motor-setting combo,
                    // because the GSSD2 comb data is not read for it here.
                    motset = View_cmb_RodCondition_MotSet.Text;
                    ctrlModel1 = Text_SelectCtrlModel_1_Rod.Text;
                    ctrlModel2 = Text_SelectCtrlModel_2_Rod.Text;
                    flange = subWinCombDataGSSD2_ECMGA.Flange;
                    fitting = "";
                    gssd2Option = subWinCombDataGSSD2_ECMGA.Option; ;
                    accessory = subWinCombDataGSSD2_ECMGA.Accessory;
                }
                else
                {
                    brake = subWinCombDataGSSD2_ECGA.Brake;
                    encoder = subWinCombDataGSSD2_ECGA.Encoder;
                    cable = subWinCombDataGSSD2_ECGA.Cable;
                    motset = View_cmb_RodCondition_MotSet.Text;
                    ctrlModel1 = Text_SelectCtrlModel_1_Rod.Text;
                    ctrlModel2 = "";
                    flange = subWinCombDataGSSD2_ECGA.Flange;
                    fitting = "";
                    gssd2Option = subWinCombDataGSSD2_ECGA.Option; ;
                    accessory = subWinCombDataGSSD2_ECGA.Accessory;
                }
            }

            //PDF作成
            CreatePdf createPdf = new CreatePdf();
            // PressForceSet is the label text set by CheckPressRate and is empty when the last
            // check failed. PressForceSpec uses Press_Max from the last successful lookup, so
            // calling CreatePdf_Rod_Click before any check reports the field's initial value.
            PdfData pdfData = new PdfData
            {
                ActType = Properties.Resources.ACTS_CS_00121, //エリア125専用_実軸
                ActSeries = View_cmb_RodCondition_Model.Text,
                ActSize = View_cmb_RodCondition_Size.Text,
                Motset = motset,
                Lead = View_cmb_RodConditions_Lead.Text,
                Stroke = View_text_RodCondition_Stroke.Text,
                PressForceSet = View_text_RodCondition_PressForce.Text,   // 設定」加圧力の表示
                PressForceSpec = Press_Max.ToString(),   // スペック欄の加圧力の表示
                Brake = brake,
                Encoder = encoder,
                Cable = cable,
                Option = View_cmb_RodConditions_Option.Text,
                Posture = View_cmb_RodConditions_Posture.Text,
                Flange = flange,
                Fitting = fitting,
                GSSD2Option = gssd2Option,
                Accessory = accessory,
                ActModel = Text_SelectActModel_Rod.Text,
                CtrlModel1 = ctrlModel1,
                CtrlModel2 = ctrlModel2,
                Acc = View_text_RodConditions_Acc.Text,
                Dec = View_text_RodConditions_Decc.Text,
                OpeMethod = View_cmb_RodCondition_OpeMethod.Text,
                DataGridPayloads = dataGrid_Payloads_Rod,
                Judge = judge,
                Spec = spec,
                Set = set,
                MoveChart = calcChartLifetime,
                RtbOffset = RtbitmapOffset,
                RtbOverhung = RtbitmapOverhung,
                EBRGuideCheckbox = GuideCheckBox.IsChecked
            };

            // All report data comes from the PdfData object built above. The Judge, Spec and Set
            // lists line up index-for-index with the result rows.
            createPdf.CreatePdfStart(pdfData);
        }
        #endregion

        #region 選定結果の警告表示
        /// <summary>
        /// 選定結果の警告表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_dgrd_result_Rod_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            DataGridRow dataGridRow = e.Row;
            DataGrid_Result item = (DataGrid_Result)dataGridRow.Item;

            // The colouring is deferred through the dispatcher, so it runs after the current
            // LoadingRow handling has finished. The pattern check skips colouring when column 3
            // has no TextBlock content for this row at that time.
            Dispatcher.InvokeAsync(() => {
                // The colour depends on ResultColumn3: the pass value written by CheckPressRate
                // turns it blue, the fail value turns it red and anything else black.
                if (View_dgrd_result_Rod.Columns[3].GetCellContent(dataGridRow) is TextBlock textBlock)
                {
                    if (item.ResultColumn3 == Properties.Resources.ACTS_CS_00062) //〇
                    {
                        textBlock.Foreground = new SolidColorBrush(Colors.Blue);
                    }
                    else if (item.ResultColumn3 == Properties.Resources.ACTS_CS_00063) //×
                    {
                        textBlock.Foreground = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        // Setting black explicitly, rather than leaving the colour alone, resets a
                        // colour that an earlier item may have left on a reused row container.
                        textBlock.Foreground = new SolidColorBrush(Colors.Black);
                    }
                }
            });
        }
        #endregion
    }
}
