/*
 * Checks that the gripper selection screen's inputs are complete, builds the full model code
 * strings for the chosen gripper and its controller and cables, loads the gripping-distance and
 * moment tables for the selected model, and runs the selection checks. The two input checks can
 * only clear model_flag and condition_flag, never set them. GetCsvData fills gripDistdata and
 * momentdata, and CheckItems passes whatever those lists last held to the CheckCondition checker,
 * together with pressdata. Each check writes its spec, set value and verdict into a fixed row of
 * dataGrid_Result_Gripper and colours the matching input fields black or red.
 */
using System.Collections.Generic;
using System.Net.Mail;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using OxyPlot;
using OxyPlot.Series;


namespace ACT_Selection.Gripper
{
    public partial class Gripper_Selection : UserControl, INotifyPropertyChanged
    {
        //各項目入力チェック -----------------------------------------------
        private void CheckModelCondition()
        {
            // Starts true and is cleared by any of the seven combo boxes having no selection. The
            // method only ever sets model_flag to false, so when every box is filled the flag
            // keeps whatever value it already had.
            bool flag_1 = true;

            // 選択必須項目のチェック
            if (View_cmb_GripperCondition_Model.SelectedItem == null) { flag_1 = false; }
            if (View_cmb_GripperCondition_Size.SelectedItem == null) { flag_1 = false; }
            if (View_cmb_GripperCondition_MotSet.SelectedItem == null) { flag_1 = false; }
            if (View_cmb_GripperConditions_Lead.SelectedItem == null) { flag_1 = false; }
            if (View_cmb_GripperCondition_Stroke.SelectedItem == null) { flag_1 = false; }
            if (View_cmb_GripperConditions_Option.SelectedItem == null) { flag_1 = false; }
            if (View_cmb_GripperConditions_Ctrl.SelectedItem == null) { flag_1 = false; }

            // With seven boxes filled and one empty, for example Stroke, model_flag becomes false.
            // With all seven filled, nothing is written.
            if (flag_1 == false)
            {
                model_flag = false;
            }
        }

        /// <summary>
        /// Works the same way as CheckModelCondition, but on condition_flag. It only tests for
        /// empty text, so text that is not a number passes here. CheckItems later gives such text a
        /// default value when parsing fails.
        /// </summary>
        private void CheckMoveCondition()
        {
            bool flag_1 = true;

            // 選択必須項目のチェック
            if (View_cmb_GripperCondition_OpeMethod.SelectedItem == null) { flag_1 = false; }

            // 入力必須項目(PosMove1～3以外)のチェック
            if (View_text_GripperCondition_Position.Text == "") { flag_1 = false; }
            // Text of only spaces is not equal to "" and counts as filled.
            if (View_text_GripperCondition_Velocity.Text == "") { flag_1 = false; }
            if (View_text_GripperConditions_Acc.Text == "") { flag_1 = false; }
            if (View_text_GripperConditions_Decc.Text == "") { flag_1 = false; }

            // 押付データ
            if (View_cmb_GripperCondition_OpeMethod.Text == Properties.Resources.ACTS_CS_00041)//  押付動作
            {
                // Press distance and press speed are required only when the operation method text
                // equals the ACTS_CS_00041 resource string. With any other method, leaving them
                // empty does not clear condition_flag.
                if (View_text_GripperCondition_PressDist.Text == "") { flag_1 = false; }
                if (View_text_GripperCondition_PressSpeed.Text == "") { flag_1 = false; }
            }

            // As in CheckModelCondition, this can clear the flag but never restores it to true.
            if (flag_1 == false)
            {
                condition_flag = false;
            }

        }

        //フルモデル作成 ----------------------------------------------------
        private void CreateFullModelGripper()
        {
            // This Slider_Selection instance is used here only for its controller, I/O cable and
            // model code builders. No slider state is read from it.
            Slider.Slider_Selection slider = new Slider.Slider_Selection();
            //フル:
            ActLibrary.DetailSelection.CreateModel overEvent = new ActLibrary.DetailSelection.CreateModel();

            // 結果リスト初期化:
            Text_SelectActModel.Text = string.Empty;

            // Every result box is cleared before the switch, so a model or controller branch that
            // does not assign a box shows it empty rather than keeping the previous selection's
            // code.
            Text_SelectCtrlModel_1.Text = string.Empty;
            Text_SelectCtrlModel_2.Text = string.Empty;
            Text_Attachment1.Text = string.Empty;
            Text_Attachment2.Text = string.Empty;
            Text_SelectRelayCableModel.Text = string.Empty;
            Text_SelectIoCableModel.Text = string.Empty;
            // フルモデル作成:
            switch ((string)View_cmb_GripperCondition_Model.SelectedItem)
            {
                // For FLSH the controller combo decides which sub-window data set supplies the
                // option values. A controller other than FENLATIA or ECG matches neither branch,
                // and all result boxes stay empty.
                case "FLSH":
                    //アクチュエータ
                    if ((string)View_cmb_GripperConditions_Ctrl.SelectedItem == "FENLATIA")
                    {
                        // For FENLATIA the actuator options come from subWinCombDataFLSH_ECMGB.
                        // The same object's EndUnit, If, CclkConnector and AxisNum feed the two
                        // controller codes.
                        Text_SelectActModel.Text = CreateFullmodelFLSH(subWinCombDataFLSH_ECMGB.Cover, subWinCombDataFLSH_ECMGB.Finger, subWinCombDataFLSH_ECMGB.CableOut, subWinCombDataFLSH_ECMGB.Cable);
                        Text_SelectCtrlModel_1.Text = slider.CreateModelFENLATIA_CModel(subWinCombDataFLSH_ECMGB.EndUnit, subWinCombDataFLSH_ECMGB.If, subWinCombDataFLSH_ECMGB.CclkConnector);
                        Text_SelectCtrlModel_2.Text = slider.CreateModelFENLATIA_DModel("B", subWinCombDataFLSH_ECMGB.AxisNum);
                        // The relay cable code is built from the same Cable value whose last
                        // characters also end the actuator code.
                        Text_SelectRelayCableModel.Text = overEvent.CreateFullmodelRelayCable(subWinCombDataFLSH_ECMGB.Cable);
                    }
                    else if ((string)View_cmb_GripperConditions_Ctrl.SelectedItem == "ECG")
                    {
                        Text_SelectActModel.Text = CreateFullmodelFLSH(subWinCombDataFLSH_ECGB.Cover, subWinCombDataFLSH_ECGB.Finger, subWinCombDataFLSH_ECGB.CableOut, subWinCombDataFLSH_ECGB.Cable);
                        Text_SelectCtrlModel_1.Text = slider.CreateModelECG("B", subWinCombDataFLSH_ECGB.If, subWinCombDataFLSH_ECGB.Dinrail, subWinCombDataFLSH_ECGB.IoCable);
                        // ECG has a single controller code. It also adds the adjustment jig and
                        // mounting notes and an I/O cable code, which FENLATIA does not.
                        Text_SelectCtrlModel_2.Text = "";

                        // As on the FENLATIA path, the relay cable follows the actuator's cable
                        // selection, here taken from subWinCombDataFLSH_ECGB.
                        Text_SelectRelayCableModel.Text = overEvent.CreateFullmodelRelayCable(subWinCombDataFLSH_ECGB.Cable);
                        Text_Attachment1.Text = Properties.Resources.ACTS_XAML_00331;//「調整用治具:144531」
                        Text_Attachment2.Text = Properties.Resources.ACTS_CS_00123;//ECG側面および底面
                        Text_SelectIoCableModel.Text = slider.CreateModelIoCable(subWinCombDataFLSH_ECGB.IoCable);
                    }
                    break;
                // FFLD has no controller branch. Only the actuator code is set, built from
                // main-screen controls alone, so the relay, I/O cable and attachment boxes stay
                // cleared.
                case "FFLD":
                    //アクチュエータ
                    Text_SelectActModel.Text = CreateFullmodelFFLD();
                    Text_SelectCtrlModel_1.Text = "";
                    Text_SelectCtrlModel_2.Text = "";
                    break;
                // GCKW follows the same FENLATIA/ECG split as FLSH. Its actuator code takes only
                // the connector outlet and cable values, with no cover or finger.
                case "GCKW":
                    //アクチュエータ
                    if ((string)View_cmb_GripperConditions_Ctrl.SelectedItem == "FENLATIA")
                    {
                        Text_SelectActModel.Text = CreateFullmodelGCKW(subWinCombDataGCKW_ECMGB.ConnecterOut, subWinCombDataGCKW_ECMGB.Cable);
                        Text_SelectCtrlModel_1.Text = slider.CreateModelFENLATIA_CModel(subWinCombDataGCKW_ECMGB.EndUnit, subWinCombDataGCKW_ECMGB.If, subWinCombDataGCKW_ECMGB.CclkConnector);
                        Text_SelectCtrlModel_2.Text = slider.CreateModelFENLATIA_DModel("B", subWinCombDataGCKW_ECMGB.AxisNum);
                        Text_SelectRelayCableModel.Text = overEvent.CreateFullmodelRelayCable(subWinCombDataGCKW_ECMGB.Cable);
                    }
                    else if ((string)View_cmb_GripperConditions_Ctrl.SelectedItem == "ECG")
                    {
                        Text_SelectActModel.Text = CreateFullmodelGCKW(subWinCombDataGCKW_ECGB.ConnecterOut, subWinCombDataGCKW_ECGB.Cable);
                        Text_SelectCtrlModel_1.Text = slider.CreateModelECG("B", subWinCombDataGCKW_ECGB.If, subWinCombDataGCKW_ECGB.Dinrail, subWinCombDataGCKW_ECGB.IoCable);
                        Text_SelectCtrlModel_2.Text = "";
                        Text_SelectRelayCableModel.Text = overEvent.CreateFullmodelRelayCable(subWinCombDataGCKW_ECGB.Cable);
                        Text_Attachment1.Text = Properties.Resources.ACTS_XAML_00331;//「調整用治具:144531」
                        Text_Attachment2.Text = Properties.Resources.ACTS_CS_00123;//ECG側面および底面
                        Text_SelectIoCableModel.Text = slider.CreateModelIoCable(subWinCombDataGCKW_ECGB.IoCable);
                    }
                    break;
            }
        }

        /// <summary>
        /// フルモードルの文字列を作成します
        /// </summary>
        /// <param name="cover">
        /// カバー 
        /// </param>
        /// <param name="finger">
        /// フィンガー 
        /// </param>
        /// <param name="cable_out">
        /// ケーブル取出方向 
        /// </param>
        /// <param name="cable">
        /// ケーブル 
        /// </param>
        public string CreateFullmodelFLSH(string cover, string finger, string cable_out, string cable)
        {
            // The code is built as "FLSH-", the size text, "GH1", a two-digit stroke, the cover
            // character, "C", the finger character, "-", the cable-out character and three cable
            // characters.
            string fullModel = "FLSH-";
            // 色々付ける:
            fullModel += View_cmb_GripperCondition_Size.Text;
            fullModel += "GH1";
            // A StrokeOneSide of zero puts a single "*" in place of the stroke digits.
            if (StrokeOneSide != 0)
            {
                // The total stroke is twice the one-side stroke. For example, StrokeOneSide 3
                // gives 6, and 5 gives 10.
                double st = StrokeOneSide * 2;
                string st_str = st.ToString();
                // The padding count is 2 minus the text length. "6" gets one leading "0" to become
                // "06", and "10" gets none. Longer text, such as "2.5" from a one-side stroke of
                // 1.25, gives a negative count, so no zeros are added and the text is appended as
                // it is.
                int length = 2 - st_str.Length;// ストロークの有効長は２柵
                for (int i = length; i > 0; i--)
                {
                    fullModel += "0";
                }
                fullModel += st_str;
            }
            else
            {
                fullModel += "*";
            }
            // The value needs at least three characters. The character second from the end is
            // taken, so "abcde" gives "d". A null, empty, one-character or two-character value
            // gives "*".
            if (cover is not null && cover != "" && cover.Length > 2)
            {
                fullModel += cover.Substring((cover.Length - 2), 1);
            }
            else
            {
                fullModel += "*";
            }

            // A fixed "C" always separates the cover character from the finger character.
            fullModel += "C";
            // Same rule as the cover: the second-to-last character of a value with at least three
            // characters, otherwise "*".
            if (finger is not null && finger != "" && finger.Length > 2)
            {
                fullModel += finger.Substring((finger.Length - 2), 1);
            }
            else
            {
                fullModel += "*";
            }
            fullModel += "-";

            // Same second-to-last-character rule, applied to the cable outlet value.
            if (cable_out is not null && cable_out != "" && cable_out.Length > 2)
            {
                fullModel += cable_out.Substring((cable_out.Length - 2), 1);
            }
            else
            {
                fullModel += "*";
            }
            // The cable value needs at least five characters. Three characters are taken starting
            // four from the end, which drops only the last character, so "abcdef" gives "cde".
            // Anything shorter gives "*".
            if (cable is not null && cable != "" && cable.Length > 4)
            {
                fullModel += cable.Substring((cable.Length - 4), 3);
            }
            else
            {
                fullModel += "*";
            }
            // Example: size text 16, StrokeOneSide 3 and all four option values null give
            // "FLSH-16GH106*C*-**". With StrokeOneSide 0 the result is "FLSH-16GH1**C*-**".
            return fullModel;
        }
        /// <summary>
        /// Builds the whole code from the size combo, the H-type check box and StrokeOneSide, with
        /// no option parameters.
        /// </summary>
        public string CreateFullmodelFFLD()
        {
            string fullModel = "FFLD-";
            // 色々付ける:
            fullModel += View_cmb_GripperCondition_Size.Text;
            // "H" is added only when the check box is explicitly checked. Unchecked or
            // indeterminate adds nothing.
            if (HTypeCheckBox.IsChecked == true) { fullModel += "H"; }
            // Unlike FLSH and GCKW, the one-side stroke is appended as it is: not doubled, not
            // padded, and a zero is written as "0" rather than "*". For example, size 16, H
            // checked and StrokeOneSide 3 give "FFLD-16H3NCN30-LKSR00".
            fullModel += StrokeOneSide.ToString();
            fullModel += "NCN30-LKSR00";

            return fullModel;
        }
        /// <summary>
        /// Uses the same size, "GH1" and stroke steps as CreateFullmodelFLSH, followed by a fixed
        /// "NCN-", one connector character and three cable characters.
        /// </summary>
        public string CreateFullmodelGCKW(string connecter_out, string cable)
        {
            string fullModel = "GCKW-";
            // 色々付ける:
            fullModel += View_cmb_GripperCondition_Size.Text;
            fullModel += "GH1";
            // The stroke is doubled and zero-padded to two characters exactly as in
            // CreateFullmodelFLSH, and a zero stroke becomes "*".
            if (StrokeOneSide != 0)
            {
                double st = StrokeOneSide * 2;
                string st_str = st.ToString();
                int length = 2 - st_str.Length;// ストロークの有効長は２柵
                for (int i = length; i > 0; i--)
                {
                    fullModel += "0";
                }
                fullModel += st_str;
            }
            else
            {
                fullModel += "*";
            }

            fullModel += "NCN-";
            // Takes the second-to-last character of a connector value with at least three
            // characters, otherwise "*".
            if (connecter_out is not null && connecter_out != "" && connecter_out.Length > 2)
            {
                fullModel += connecter_out.Substring((connecter_out.Length - 2), 1);
            }
            else
            {
                fullModel += "*";
            }

            // Takes three characters ending just before the last one, for a value with at least
            // five characters, otherwise "*".
            if (cable is not null && cable != "" && cable.Length > 4)
            {
                fullModel += cable.Substring((cable.Length - 4), 3);
            }
            else
            {
                fullModel += "*";
            }
            // Example: size 16, StrokeOneSide 5, connector value "abc" and a null cable give
            // "GCKW-16GH110NCN-b*".
            return fullModel;
        }
        /// <summary>
        /// Loads two tables for non-GCKW models: gripping-distance rows into gripDistdata and one
        /// moment row into momentdata. For GCKW both lists are cleared and left empty.
        /// </summary>
        private void GetCsvData()
        {
            // The list is cleared before reading, so a failed read or a GCKW selection leaves it
            // empty instead of holding the previous model's data.
            gripDistdata.Clear();
            if ((string)View_cmb_GripperCondition_Model.SelectedItem != "GCKW")
            {
                //CSVの絶対パス
                string filepath_damper = "ActLibrary.Pressure.";
                // The table name is put together from the model and size selections. For example,
                // model FLSH, size 16 and H unchecked give
                // "ActLibrary.Pressure.FLSH._16.Gripping_Distance.csv". This uses SelectedItem for
                // the size, while the model code builders use the combo's Text.
                filepath_damper += (string)View_cmb_GripperCondition_Model.SelectedItem + ".";
                filepath_damper += "_" + (string)View_cmb_GripperCondition_Size.SelectedItem;
                if (HTypeCheckBox.IsChecked == true) { filepath_damper += "H"; }
                filepath_damper += ".Gripping_Distance.csv";
                // ReadCsv returns rows of string cells, or null, which is handled below as a
                // missing table.
                List<List<string>> damper_data = ActLibrary.CsvReaderBasic.ReadCsv(filepath_damper);

                // A missing table clears model_flag. That also stops the moment table from being
                // read below.
                if (damper_data is not null)//データが取れたら
                {
                    //最初は項目なので飛ばす。
                    for (int i = 1; i < damper_data.Count; i++)
                    {
                        // Each row after the header becomes one list of doubles, cell for cell.
                        // double.Parse uses the current culture and throws FormatException on a
                        // cell that is not a number, so the table must be numeric except for row
                        // 0.
                        List<double> data_1 = new List<double>();
                        for (int j = 0; j < damper_data[i].Count; j++)
                        {
                            data_1.Add(double.Parse(damper_data[i][j]));
                        }
                        gripDistdata.Add(data_1);
                    }
                }
                else
                {
                    //無いときの処理:
                    model_flag = false;
                }
            }


            // The moment list is also cleared first, so it is empty for GCKW or whenever
            // model_flag is already false.
            momentdata.Clear();
            // This runs only while model_flag is still true. A failed gripping-distance read, or
            // an earlier model_flag of false, skips the moment table.
            if ((string)View_cmb_GripperCondition_Model.SelectedItem != "GCKW" && model_flag == true)
            {
                //CSVの絶対パス
                string filepath_moment = "ActLibrary.LifeTime." + (string)View_cmb_GripperCondition_Model.SelectedItem + ".MomentData.csv";
                List<List<string>> moment_data = ActLibrary.CsvReaderBasic.ReadCsv(filepath_moment);
                // The string returned by CreateModelPressure is matched against the first column
                // of the moment table to pick the row.
                string momentLeadSel = CreateModelPressure();
                int cnt = 0;
                if (moment_data is not null)//データが取れたら
                {
                    // The first row whose first cell equals the key wins. If no row matches, cnt
                    // stays 0 and the first row is used.
                    for (int i = 0; i < moment_data.Count; i++)
                    {
                        if (moment_data[i][0] == momentLeadSel)
                        {
                            cnt = i;break;
                        }
                    }

                    // A leading 0 is stored before the row's values so that index i of momentdata
                    // holds column i of the row, with column 0 being the key. For example, row
                    // "X,1.5,2.0" gives [0, 1.5, 2.0].
                    momentdata.Add(0);
                    for (int i = 1; i < moment_data[cnt].Count; i++)
                    {
                        momentdata.Add(double.Parse(moment_data[cnt][i]));
                    }
                }
                else
                {
                    // A missing moment table clears model_flag, just as a missing
                    // gripping-distance table does.
                    model_flag = false;
                }
            }
        }
        private void CheckItems()
        {
            ActLibrary.DetailSelection.CalcChart calcChart = new ActLibrary.DetailSelection.CalcChart();

            List<List<string>> list = new List<List<string>>();

            //CheckCondition判定用構文:
            ActLibrary.DetailSelection.CheckCondition check = new ActLibrary.DetailSelection.CheckCondition();
            ActLibrary.DetailSelection.CheckCondition.CheckConditionArgumentValue checkArgumentValue;
            ActLibrary.DetailSelection.CheckCondition.CheckConditionArgumentValueGripper checkArgumentValueGripper;

            #region 判定用数値作成

            //位置決め点数の作成
            double position;
            // An unparsable position becomes 0 and clears both chart flags. The same pattern
            // applies to speed, acceleration, deceleration and the two press values.
            if (!double.TryParse(View_text_GripperCondition_Position.Text, out position))
            {
                position = 0;
                draw_positionchart_flag = false;
                draw_speedchart_flag = false;
            }

            // 速度作成:
            double speed;
            if (!double.TryParse(View_text_GripperCondition_Velocity.Text, out speed))
            {
                speed = 0;
                draw_positionchart_flag = false;
                draw_speedchart_flag = false;
            }

            // 加速度作成:
            double acc;
            // Acceleration and deceleration that fail to parse default to 0.1, unlike the other
            // inputs, which default to 0.
            if (!double.TryParse(View_text_GripperConditions_Acc.Text, out acc))
            {
                acc = 0.1;
                draw_positionchart_flag = false;
                draw_speedchart_flag = false;
            }

            // 減速度作成:
            double dec;
            if (!double.TryParse(View_text_GripperConditions_Decc.Text, out dec))
            {
                dec = 0.1;
                draw_positionchart_flag = false;
                draw_speedchart_flag = false;
            }

            double press_distance;
            double press_speed;

            // Press distance and press speed are parsed only for the push operation, matched by
            // the same resource string as CheckMoveCondition. Any other method sets both to 0.
            if (View_cmb_GripperCondition_OpeMethod.Text == Properties.Resources.ACTS_CS_00041)//  押付動作
            {
                // 押付き作成:
                if (!double.TryParse(View_text_GripperCondition_PressDist.Text, out press_distance))
                {
                    press_distance = 0;
                    draw_positionchart_flag = false;
                    draw_speedchart_flag = false;
                }

                // 押付速度作成:
                if (!double.TryParse(View_text_GripperCondition_PressSpeed.Text, out press_speed))
                {
                    press_speed = 0;
                    draw_positionchart_flag = false;
                    draw_speedchart_flag = false;
                }
            }
            else
            {
                // Both are set to 0 here because the variables are passed to the checker on every
                // path.
                press_distance = 0;
                press_speed = 0;
            }

            double pressRate;
            // This and the gripper values below fall back to 0 silently when parsing fails. They
            // do not touch the chart flags.
            if (!double.TryParse(View_text_GripperCondition_PressRate.Text, out pressRate))
            {
                pressRate = 0;
            }
            double GripDistH;
            if (!double.TryParse(View_text_GripDistH.Text, out GripDistH))
            {
                GripDistH = 0;
            }
            double GripDistL;
            if (!double.TryParse(View_text_GripDistL.Text, out GripDistL))
            {
                GripDistL = 0;
            }
            double FingerMass;
            if (!double.TryParse(View_text_FingerMass.Text, out FingerMass))
            {
                FingerMass = 0;
            }
            double ActMass;
            if (!double.TryParse(View_text_ActMass.Text, out ActMass))
            {
                ActMass = 0;
            }
            double NumOfFinger;
            if (!double.TryParse(View_text_NumOfFinger.Text, out NumOfFinger))
            {
                NumOfFinger = 0;
            }
            double WorkWeight;
            if (!double.TryParse(View_text_WorkWeight.Text, out WorkWeight))
            {
                WorkWeight = 0;
            }
            double ConveyFactor;
            if (!double.TryParse(View_text_ConveyFactor.Text, out ConveyFactor))
            {
                ConveyFactor = 0;
            }
            double VerticalLoad;
            if (!double.TryParse(View_text_VerticalLoad.Text, out VerticalLoad))
            {
                VerticalLoad = 0;
            }
            double MPW1;
            if (!double.TryParse(View_text_MPW1.Text, out MPW1))
            {
                MPW1 = 0;
            }
            double MPDist;
            if (!double.TryParse(View_text_MPDist.Text, out MPDist))
            {
                MPDist = 0;
            }
            double MRW2;
            if (!double.TryParse(View_text_MRW2.Text, out MRW2))
            {
                MRW2 = 0;
            }
            double MRDist;
            if (!double.TryParse(View_text_MRDist.Text, out MRDist))
            {
                MRDist =0;
            }
            double MYW3;
            if (!double.TryParse(View_text_MYW3.Text, out MYW3))
            {
                MYW3 = 0;
            }
            double MYDist;
            if (!double.TryParse(View_text_MYDist.Text, out MYDist))
            {
                MYDist = 0;
            }


            #endregion

            #region 検定

            // These are the motion values shared by all checks. Stroke is the one-side stroke, not
            // the doubled value used in the model codes.
            checkArgumentValue = new ActLibrary.DetailSelection.CheckCondition.CheckConditionArgumentValue()
            {
                Stroke = StrokeOneSide,
                MoveMethod = View_cmb_GripperCondition_OpeMethod.Text,
                Position = position,
                Velocity = speed,
                Acc = acc,
                Decc = dec,
                PressDistance = press_distance,
                PressSpeed = press_speed,
            };

            // The gripper values, along with the tables from GetCsvData, go to the
            // gripper-specific checks. pressdata must hold at least four entries here: index 2 is
            // passed as PressRateMin and index 3 as PressRateMax.
            checkArgumentValueGripper = new ActLibrary.DetailSelection.CheckCondition.CheckConditionArgumentValueGripper()
            {
                GripDistH=GripDistH,
                GripDistL=GripDistL,
                FingerMass= FingerMass,
                ActMass=ActMass,
                NumOfFinger=NumOfFinger,
                WorkMass= WorkWeight,
                ConverFactor=ConveyFactor,
                VerticalLoad=VerticalLoad,
                MPW1=MPW1,
                MPDist=MPDist,
                MRW2=MRW2,
                MRDist=MRDist,
                MYW3=MYW3,
                MYDist=MYDist,
                Pressdata=pressdata,
                PressRate=pressRate,
                Momentdata=momentdata,
                GripDistdata=gripDistdata,
                MoveMethod= View_cmb_GripperCondition_OpeMethod.Text,
                PressRateMax=pressdata[3],
                PressRateMin=pressdata[2],
            };

            // 位置決め距離のチェック:
            bool checkDistance = check.CheckDistance(checkArgumentValue);
            // Each check reads its results from properties on the same checker object, so they
            // must be copied right after that check runs. Row 0 holds the positioning distance
            // result.
            dataGrid_Result_Gripper[0].ResultColumn1 = check.CheckResultDistSpec;
            dataGrid_Result_Gripper[0].ResultColumn2 = check.CheckResultDistSet;
            dataGrid_Result_Gripper[0].ResultColumn3 = check.CheckResultDistJudge;
            // The distance verdict colours both the position field and the press distance field.
            if (checkDistance == true)
            {
                View_text_GripperCondition_Position.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                View_text_GripperCondition_PressDist.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
            }
            else
            {
                View_text_GripperCondition_Position.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                View_text_GripperCondition_PressDist.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
            }

            // 速度:
            bool checkSpeed = check.CheckSpeedGripper(checkArgumentValue,checkArgumentValueGripper);
            // Row 1 holds the speed result.
            dataGrid_Result_Gripper[1].ResultColumn1 = check.CheckResultSpeedSpec;
            dataGrid_Result_Gripper[1].ResultColumn2 = check.CheckResultSpeedSet;
            dataGrid_Result_Gripper[1].ResultColumn3 = check.CheckResultSpeedJudge;
            if (checkSpeed == true)
            {
                View_text_GripperCondition_Velocity.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
            }
            else
            {
                View_text_GripperCondition_Velocity.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
            }
            // 加速・減速:
            bool checkAcc = check.CheckPressAccDecGripper(checkArgumentValue,checkArgumentValueGripper);
            // A single acceleration/deceleration check fills two rows: row 2 for acceleration and
            // row 3 for deceleration. Its one verdict colours both fields.
            dataGrid_Result_Gripper[2].ResultColumn1 = check.CheckResultAccSpec;
            dataGrid_Result_Gripper[2].ResultColumn2 = check.CheckResultAccSet;
            dataGrid_Result_Gripper[2].ResultColumn3 = check.CheckResultAccJudge;
            dataGrid_Result_Gripper[3].ResultColumn1 = check.CheckResultDecSpec;
            dataGrid_Result_Gripper[3].ResultColumn2 = check.CheckResultDecSet;
            dataGrid_Result_Gripper[3].ResultColumn3 = check.CheckResultDecJudge;
            if (checkAcc == true)
            {
                View_text_GripperConditions_Acc.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                View_text_GripperConditions_Decc.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
            }
            else
            {
                View_text_GripperConditions_Acc.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                View_text_GripperConditions_Decc.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
            }

            // 押付速度
            bool checkPressSpeed = check.CheckPressSpeedGripper(checkArgumentValue,checkArgumentValueGripper);
            // Row 4 holds the press speed result. This check runs for every operation method, with
            // press_speed set to 0 when the method is not push.
            dataGrid_Result_Gripper[4].ResultColumn1 = check.CheckResultPressSpeedSpec;
            dataGrid_Result_Gripper[4].ResultColumn2 = check.CheckResultPressSpeedSet;
            dataGrid_Result_Gripper[4].ResultColumn3 = check.CheckResultPressSpeedJudge;
            if (checkPressSpeed == true)
            {
                View_text_GripperCondition_PressSpeed.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
            }
            else
            {
                View_text_GripperCondition_PressSpeed.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
            }

            // 押付率
            if ((string)View_cmb_GripperCondition_Model.SelectedItem != "GCKW")
            {
                // For models other than GCKW, the press rate is checked against the
                // gripping-distance table and written to row 5. GCKW uses CheckPressRate instead.
                bool checkPressRate = check.CheckPressRateGrippingDist(checkArgumentValueGripper);
                dataGrid_Result_Gripper[5].ResultColumn1 = check.CheckResultPressRateSpec;
                dataGrid_Result_Gripper[5].ResultColumn2 = check.CheckResultPressRateSet;
                dataGrid_Result_Gripper[5].ResultColumn3 = check.CheckResultPressRateJudge;
                if (checkPressRate == true)
                {
                    View_text_GripperCondition_PressRate.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                }
                else
                {
                    View_text_GripperCondition_PressRate.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                }
            }
            else
            {
                CheckPressRate();
            }

            //指の重量
            bool checkFingerWeight = check.CheckFingerWeight(checkArgumentValueGripper);
            // Row 6 holds the finger weight result.
            dataGrid_Result_Gripper[6].ResultColumn1 = check.CheckResultFingerWeightSpec;
            dataGrid_Result_Gripper[6].ResultColumn2 = check.CheckResultFingerWeightSet;
            dataGrid_Result_Gripper[6].ResultColumn3 = check.CheckResultFingerWeightJudge;
            if (checkFingerWeight == true)
            {
                View_text_FingerMass.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
            }
            else
            {
                View_text_FingerMass.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
            }

            //必要チャック力選定状態
            bool checkReqForce = check.CheckRequreGripForce(checkArgumentValueGripper);
            // Row 7 holds the required gripping force result. Because this runs after the press
            // rate check, the press rate field's final colour follows this verdict, not the press
            // rate check's.
            dataGrid_Result_Gripper[7].ResultColumn1 = check.CheckResultReqForceSpec;
            dataGrid_Result_Gripper[7].ResultColumn2 = check.CheckResultReqForceSet;
            dataGrid_Result_Gripper[7].ResultColumn3 = check.CheckResultReqForceJudge;
            if (checkReqForce == true)
            {
                View_text_GripDistH.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                View_text_GripDistL.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                View_text_GripperCondition_PressRate.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                View_text_WorkWeight.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                View_text_ConveyFactor.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
            }
            else
            {
                View_text_GripDistH.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                View_text_GripDistL.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                View_text_GripperCondition_PressRate.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                View_text_WorkWeight.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                View_text_ConveyFactor.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
            }

            //上下荷重
            if ((string)View_cmb_GripperCondition_Model.SelectedItem != "GCKW")
            {
                // The vertical load and the three moment checks, rows 8 to 11, run only for models
                // other than GCKW, which have the moment and gripping-distance tables.
                bool checkVertical = check.CheckVerticalLoadGripper(checkArgumentValueGripper);
                dataGrid_Result_Gripper[8].ResultColumn1 = check.CheckResultVerticalLoadSpec;
                dataGrid_Result_Gripper[8].ResultColumn2 = check.CheckResultVerticalLoadSet;
                dataGrid_Result_Gripper[8].ResultColumn3 = check.CheckResultVerticalLoadJudge;
                if (checkVertical == true)
                {
                    View_text_VerticalLoad.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                }
                else
                {
                    View_text_VerticalLoad.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                }
            }
            else if ((string)View_cmb_GripperCondition_Model.SelectedItem == "GCKW")
            {
                // For GCKW the row shows "-" in all three columns, and the vertical load field
                // keeps its previous colour.
                dataGrid_Result_Gripper[8].ResultColumn1 ="-";
                dataGrid_Result_Gripper[8].ResultColumn2 ="-";
                dataGrid_Result_Gripper[8].ResultColumn3 ="-";
            }

            //MPW1&Dist
            if ((string)View_cmb_GripperCondition_Model.SelectedItem != "GCKW")
            {
                // Row 9 holds the pitching-load check, which combines the MPW1 weight and the
                // MPDist distance. Its verdict colours both fields.
                bool checkMP = check.CheckMPGripper(checkArgumentValueGripper);
                dataGrid_Result_Gripper[9].ResultColumn1 = check.CheckResultMPSpec;
                dataGrid_Result_Gripper[9].ResultColumn2 = check.CheckResultMPSet;
                dataGrid_Result_Gripper[9].ResultColumn3 = check.CheckResultMPJudge;
                if (checkMP == true)
                {
                    View_text_MPW1.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                    View_text_MPDist.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                }
                else
                {
                    View_text_MPW1.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                    View_text_MPDist.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                }
            }
            else if ((string)View_cmb_GripperCondition_Model.SelectedItem == "GCKW")
            {
                // For GCKW row 9 shows dashes, and the MP fields keep their previous colour.
                dataGrid_Result_Gripper[9].ResultColumn1 ="-";
                dataGrid_Result_Gripper[9].ResultColumn2 ="-";
                dataGrid_Result_Gripper[9].ResultColumn3 ="-";
            }

            //MRW2&Dist
            if ((string)View_cmb_GripperCondition_Model.SelectedItem != "GCKW")
            {
                // Row 10 holds the MRW2/MRDist check, which works the same way as the MP check.
                bool checkMR = check.CheckMRGripper(checkArgumentValueGripper);
                dataGrid_Result_Gripper[10].ResultColumn1 = check.CheckResultMRSpec;
                dataGrid_Result_Gripper[10].ResultColumn2 = check.CheckResultMRSet;
                dataGrid_Result_Gripper[10].ResultColumn3 =check.CheckResultMRJudge;
                if (checkMR == true)
                {
                    View_text_MRW2.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                    View_text_MRDist.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                }
                else
                {
                    View_text_MRW2.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                    View_text_MRDist.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                }
            }
            else if ((string)View_cmb_GripperCondition_Model.SelectedItem == "GCKW")
            {
                // For GCKW row 10 shows dashes.
                dataGrid_Result_Gripper[10].ResultColumn1 = "-";
                dataGrid_Result_Gripper[10].ResultColumn2 = "-";
                dataGrid_Result_Gripper[10].ResultColumn3 = "-";
            }

            //MYW3&Dist
            if ((string)View_cmb_GripperCondition_Model.SelectedItem != "GCKW")
            {
                // Row 11 holds the MYW3/MYDist check, the last row written.
                bool checkMY = check.CheckMYGripper(checkArgumentValueGripper);
                dataGrid_Result_Gripper[11].ResultColumn1 = check.CheckResultMYSpec;
                dataGrid_Result_Gripper[11].ResultColumn2 = check.CheckResultMYSet;
                dataGrid_Result_Gripper[11].ResultColumn3 = check.CheckResultMYJudge;
                if (checkMY == true)
                {
                    View_text_MYW3.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                    View_text_MYDist.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                }
                else
                {
                    View_text_MYW3.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                    View_text_MYDist.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                }
            }
            else if ((string)View_cmb_GripperCondition_Model.SelectedItem == "GCKW")
            {
                // For GCKW row 11 shows dashes.
                dataGrid_Result_Gripper[11].ResultColumn1 = "-";
                dataGrid_Result_Gripper[11].ResultColumn2 = "-";
                dataGrid_Result_Gripper[11].ResultColumn3 = "-";
            }

            // Both chart flags are set from the checker's DrawSpeedChartFlag. This replaces any
            // false values the parse failures above may have set, so both flags end with the
            // checker's value.
            draw_speedchart_flag = check.DrawSpeedChartFlag;
            draw_positionchart_flag = check.DrawSpeedChartFlag;
        }
        #endregion
    }
}
