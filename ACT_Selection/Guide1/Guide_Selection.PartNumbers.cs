/*
 * Builds the result notes and the full product codes shown after a guide selection. CreateComment
 * scans the fixed rows of dataGrid_Result_Guide and, for each row whose third column equals
 * resource ACTS_CS_00063, appends a heading and a detail line to the condition text. It then
 * copies that text to the result comment block. CreateGiudeFullModel reads the model and
 * controller combo boxes to pick one set of combined sub-window data (subWinCombDataGuide_ECMGA,
 * subWinCombDataGuide_ECGA or subWinCombDataLRXGSTG). It passes that data to one of the four
 * CreateFullModel builders for the actuator code and to Slider_Selection methods for the
 * controller and cable codes. The builders also read size, lead and stroke straight from the guide
 * combo boxes, so those must hold the current selection before a code is built.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ACT_Selection.Slider;
using ActLibrary;
using ActLibrary.DetailSelection;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;

namespace ACT_Selection.Guide1
{
    /// <summary>
    /// Guide_Selection.xaml の相互作用ロジック
    /// </summary>
    public partial class Guide_Selection : UserControl
    {
        /// <summary>
        /// コメント作成
        /// </summary>
        private void CreateComment()
        {
            // Both blocks are cleared first because every branch below appends with +=, so a
            // second call would otherwise stack new notes after the old ones.
            TextBlock_Condition_Comment.Text = string.Empty;
            TextBlock_result_Comment_Guide.Text = string.Empty;

            // value is reused by each row check and holds that row's first column with every
            // occurrence of resource ACTS_CS_00124 removed.
            string value;
            string resultcomment;
            double maxspeed;
            double horispeed;

            // The grid is read by fixed indexes 0 to 11, so it must hold at least twelve rows or
            // the indexer throws. Row 0 also needs a first column other than "-", so a dash result
            // adds no note.
            if (dataGrid_Result_Guide[0].ResultColumn3 == Properties.Resources.ACTS_CS_00063 && dataGrid_Result_Guide[0].ResultColumn1 != "-")
            {
                // ?? "" keeps Replace from running on a null cell, so a null first column gives an
                // empty value in the formatted note.
                value = dataGrid_Result_Guide[0].ResultColumn1 ?? "";
                // Example: a cell holding "25" followed by the ACTS_CS_00124 text becomes "25"
                // before it is placed into format ACTS_CS_00077.
                value = value.Replace(Properties.Resources.ACTS_CS_00124, "");
                // Each note is a heading line plus a detail line that begins with a full-width
                // space, the indented layout most rows below share.
                TextBlock_Condition_Comment.Text += $"{Properties.Resources.ACTS_CS_00076}\n　{string.Format(Properties.Resources.ACTS_CS_00077, value)}\n";
            }
            // Row 1 takes its detail from the stroke combo box text, not from the grid cell.
            if (dataGrid_Result_Guide[1].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                TextBlock_Condition_Comment.Text += $"{Properties.Resources.ACTS_CS_00079}\n" +
                            $"{string.Format(Properties.Resources.ACTS_CS_00080, View_cmb_GuideCondition_Stroke.Text)}\n";
            }
            // Row 2 needs x_speed to hold at least two values, because Max throws on an empty
            // sequence and index 1 throws on a one-element collection.
            if (dataGrid_Result_Guide[2].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                maxspeed = x_speed.Max();
                // The note shows the second entry and the largest entry. For example, x_speed {0,
                // 300, 500} gives 300 and 500.
                horispeed = x_speed[1];
                // ToString() formats with the current culture, so the decimal separator in this
                // note follows the user's locale.
                TextBlock_Condition_Comment.Text += $"{Properties.Resources.ACTS_CS_00081}\n　{string.Format(Properties.Resources.ACTS_CS_00082, horispeed.ToString(), maxspeed.ToString())}\n";
            }
            // Rows 3 and 4 use the same format resource ACTS_CS_00084 and differ only in their
            // heading resource.
            if (dataGrid_Result_Guide[3].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                value = dataGrid_Result_Guide[3].ResultColumn1 ?? "";
                value = value.Replace(Properties.Resources.ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += $"{Properties.Resources.ACTS_CS_00083}\n　{string.Format(Properties.Resources.ACTS_CS_00084, value)}\n";
            }
            if (dataGrid_Result_Guide[4].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                value = dataGrid_Result_Guide[4].ResultColumn1 ?? "";
                value = value.Replace(Properties.Resources.ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += $"{Properties.Resources.ACTS_CS_00085}\n　{string.Format(Properties.Resources.ACTS_CS_00084, value)}\n";
            }
            // Rows 5 and 6 follow the same pattern with their own heading and format resources,
            // ACTS_CS_00137 and ACTS_CS_00139.
            if (dataGrid_Result_Guide[5].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                value = dataGrid_Result_Guide[5].ResultColumn1 ?? "";
                value = value.Replace(Properties.Resources.ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += $"{Properties.Resources.ACTS_CS_00087}\n" + $"　{string.Format(Properties.Resources.ACTS_CS_00137, value)}\n";
            }
            if (dataGrid_Result_Guide[6].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                value = dataGrid_Result_Guide[6].ResultColumn1 ?? "";
                value = value.Replace(Properties.Resources.ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += $"{Properties.Resources.ACTS_CS_00089}\n" + $"　{string.Format(Properties.Resources.ACTS_CS_00139, value)}\n";
            }
            if (dataGrid_Result_Guide[7].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                value = dataGrid_Result_Guide[7].ResultColumn1 ?? "";
                value = value.Replace(Properties.Resources.ACTS_CS_00124, "");
                // All three paths write the same two lines for row 7. The extra line ACTS_CS_00169
                // is added only when the model is GSTS or GSTL and the posture combo text equals
                // ACTS_CS_00070.
                if (View_cmb_GuideCondition_Model.Text == "GSTS" || View_cmb_GuideCondition_Model.Text == "GSTL")
                {
                    if (View_cmb_GuideConditions_Posture.Text == Properties.Resources.ACTS_CS_00070)
                    {
                        TextBlock_Condition_Comment.Text += $"{Properties.Resources.ACTS_CS_00167}\n　{string.Format(Properties.Resources.ACTS_CS_00168, value)}\n{Properties.Resources.ACTS_CS_00169}\n";
                    }
                    else
                    {
                        TextBlock_Condition_Comment.Text += $"{Properties.Resources.ACTS_CS_00167}\n　{string.Format(Properties.Resources.ACTS_CS_00168, value)}\n";
                    }
                }
                else
                {
                    TextBlock_Condition_Comment.Text += $"{Properties.Resources.ACTS_CS_00167}\n　{string.Format(Properties.Resources.ACTS_CS_00168, value)}\n";
                }
            }
            // Rows 8 to 11 append a heading and a fixed detail resource, and their text carries no
            // value taken from the grid.
            if (dataGrid_Result_Guide[8].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                value = dataGrid_Result_Guide[8].ResultColumn1 ?? "";
                value = value.Replace(Properties.Resources.ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += $"{Properties.Resources.ACTS_CS_00170}\n　{Properties.Resources.ACTS_CS_00171}\n";
            }
            if (dataGrid_Result_Guide[9].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                value = dataGrid_Result_Guide[9].ResultColumn1 ?? "";
                value = value.Replace(Properties.Resources.ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += $"{Properties.Resources.ACTS_CS_00172}\n　{Properties.Resources.ACTS_CS_00173}\n";
            }
            if (dataGrid_Result_Guide[10].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                value = dataGrid_Result_Guide[10].ResultColumn1 ?? "";
                value = value.Replace(Properties.Resources.ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += $"{Properties.Resources.ACTS_CS_00174}\n　{Properties.Resources.ACTS_CS_00175}\n";
            }
            if (dataGrid_Result_Guide[11].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                value = dataGrid_Result_Guide[11].ResultColumn1 ?? "";
                value = value.Replace(Properties.Resources.ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += $"{Properties.Resources.ACTS_CS_00176}\n　{Properties.Resources.ACTS_CS_00177}\n";
            }

            // The flag notes are appended after all row notes with no newline added here. Any line
            // break before or after them has to come from the resource strings themselves.
            if (model_flag == false)
            {
                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00097;
            }
            if (condition_flag == false)
            {
                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00098;
            }

            // The result block gets a copy of the finished condition text, so this assignment must
            // stay after every append above or the copy would be incomplete.
            TextBlock_result_Comment_Guide.Text = TextBlock_Condition_Comment.Text;
        }

        /// <summary>
        /// 各選択状態から、GUIDEのModelを作成する
        /// </summary>
        private void CreateGiudeFullModel()
        {
            //スライダーModelset表示
            Slider_Selection slider = new Slider_Selection();

            //GSTGタブの場合
            switch (View_cmb_GuideCondition_Model.Text)
            {
                // For the three GST models, the controller combo text decides which combined data
                // object feeds every builder call in the branch: FENLATIA reads
                // subWinCombDataGuide_ECMGA and ECG reads subWinCombDataGuide_ECGA.
                case "GSTG":
                    // An FENLATIA controller is written as two codes, C and D, and needs no I/O cable.
                    // An ECG controller is a single code and adds an I/O cable as the third
                    // attachment.
                    if (View_cmb_GuideConditions_Ctrl.Text == "FENLATIA")
                    {
                        // The GSTG actuator builder takes no option argument, so its code never
                        // ends in -F, unlike GSTS and GSTL.
                        Text_SelectActModel_Guide.Text = CreateFullModelGSTG(subWinCombDataGuide_ECMGA.MotSet, subWinCombDataGuide_ECMGA.Brake, subWinCombDataGuide_ECMGA.Encoder, subWinCombDataGuide_ECMGA.Cable);
                        Text_SelectCtrlModel_1_Guide.Text = slider.CreateModelFENLATIA_CModel(subWinCombDataGuide_ECMGA.EndUnit, subWinCombDataGuide_ECMGA.If, subWinCombDataGuide_ECMGA.CclkConnector);
                        // The literal "A" is passed both to the FENLATIA D model builder and to
                        // the ECG builder in every GST branch.
                        Text_SelectCtrlModel_2_Guide.Text = slider.CreateModelFENLATIA_DModel("A", subWinCombDataGuide_ECMGA.AxisNum);
                        Text_AttachmentName1_Guide.Text = Properties.Resources.ACTS_CS_00150;
                        // The encoder and motor cable codes are both derived from the same Cable
                        // value, with the series passed as a literal and the option taken from the
                        // option combo box.
                        Text_AttachmentModel1_Guide.Text = slider.CreateModelEncCable("GSTG", subWinCombDataGuide_ECMGA.Cable, View_cmb_GuideConditions_Option.Text);
                        Text_AttachmentName2_Guide.Text = Properties.Resources.ACTS_CS_00151;
                        Text_AttachmentModel2_Guide.Text = slider.CreateModelMotCable("GSTG", subWinCombDataGuide_ECMGA.Cable, View_cmb_GuideConditions_Option.Text);
                        // Attachment slot 3 is blanked explicitly so that an I/O cable code
                        // written by an earlier ECG build does not stay on screen.
                        Text_AttachmentName3_Guide.Text = "";
                        Text_AttachmentModel3_Guide.Text = "";
                    }
                    else if (View_cmb_GuideConditions_Ctrl.Text == "ECG")
                    {
                        Text_SelectActModel_Guide.Text = CreateFullModelGSTG(subWinCombDataGuide_ECGA.MotSet, subWinCombDataGuide_ECGA.Brake, subWinCombDataGuide_ECGA.Encoder, subWinCombDataGuide_ECGA.Cable);
                        Text_SelectCtrlModel_1_Guide.Text = slider.CreateModelECG("A", subWinCombDataGuide_ECGA.If, subWinCombDataGuide_ECGA.Dinrail, subWinCombDataGuide_ECGA.IoCable);
                        // Clearing controller field 2 removes a D model left over from a previous
                        // FENLATIA build.
                        Text_SelectCtrlModel_2_Guide.Text = "";
                        Text_AttachmentName1_Guide.Text = Properties.Resources.ACTS_CS_00150;
                        Text_AttachmentModel1_Guide.Text = slider.CreateModelEncCable("GSTG", subWinCombDataGuide_ECGA.Cable, View_cmb_GuideConditions_Option.Text);
                        Text_AttachmentName2_Guide.Text = Properties.Resources.ACTS_CS_00151;
                        Text_AttachmentModel2_Guide.Text = slider.CreateModelMotCable("GSTG", subWinCombDataGuide_ECGA.Cable, View_cmb_GuideConditions_Option.Text);
                        Text_AttachmentName3_Guide.Text = Properties.Resources.ACTS_CS_00123;
                        // The I/O cable code is built from IoCable, the same value also passed
                        // into the ECG controller code above.
                        Text_AttachmentModel3_Guide.Text = slider.CreateModelIoCable(subWinCombDataGuide_ECGA.IoCable);
                    }
                    else
                    {
                        // With any other controller text, only the actuator field is cleared. The
                        // controller and attachment fields keep whatever the last build wrote.
                        Text_SelectActModel_Guide.Text = "";
                    }
                    break;
                // GSTS and GSTL repeat the GSTG branch line for line. They differ only in the
                // series literal and in the extra Option argument passed to their actuator
                // builders.
                case "GSTS":
                    if (View_cmb_GuideConditions_Ctrl.Text == "FENLATIA")
                    {
                        // The actuator builder's option comes from the combined data's Option,
                        // while the cable builders read View_cmb_GuideConditions_Option.Text, so
                        // the two parts of the result draw the option from different sources.
                        Text_SelectActModel_Guide.Text = CreateFullModelGSTS(subWinCombDataGuide_ECMGA.MotSet, subWinCombDataGuide_ECMGA.Brake, subWinCombDataGuide_ECMGA.Encoder, subWinCombDataGuide_ECMGA.Cable, subWinCombDataGuide_ECMGA.Option);
                        Text_SelectCtrlModel_1_Guide.Text = slider.CreateModelFENLATIA_CModel(subWinCombDataGuide_ECMGA.EndUnit, subWinCombDataGuide_ECMGA.If, subWinCombDataGuide_ECMGA.CclkConnector);
                        Text_SelectCtrlModel_2_Guide.Text = slider.CreateModelFENLATIA_DModel("A", subWinCombDataGuide_ECMGA.AxisNum);
                        Text_AttachmentName1_Guide.Text = Properties.Resources.ACTS_CS_00150;
                        Text_AttachmentModel1_Guide.Text = slider.CreateModelEncCable("GSTS", subWinCombDataGuide_ECMGA.Cable, View_cmb_GuideConditions_Option.Text);
                        Text_AttachmentName2_Guide.Text = Properties.Resources.ACTS_CS_00151;
                        Text_AttachmentModel2_Guide.Text = slider.CreateModelMotCable("GSTS", subWinCombDataGuide_ECMGA.Cable, View_cmb_GuideConditions_Option.Text);
                        Text_AttachmentName3_Guide.Text = "";
                        Text_AttachmentModel3_Guide.Text = "";
                    }
                    else if (View_cmb_GuideConditions_Ctrl.Text == "ECG")
                    {
                        Text_SelectActModel_Guide.Text = CreateFullModelGSTS(subWinCombDataGuide_ECGA.MotSet, subWinCombDataGuide_ECGA.Brake, subWinCombDataGuide_ECGA.Encoder, subWinCombDataGuide_ECGA.Cable, subWinCombDataGuide_ECGA.Option);
                        Text_SelectCtrlModel_1_Guide.Text = slider.CreateModelECG("A", subWinCombDataGuide_ECGA.If, subWinCombDataGuide_ECGA.Dinrail, subWinCombDataGuide_ECGA.IoCable);
                        Text_SelectCtrlModel_2_Guide.Text = "";
                        Text_AttachmentName1_Guide.Text = Properties.Resources.ACTS_CS_00150;
                        Text_AttachmentModel1_Guide.Text = slider.CreateModelEncCable("GSTS", subWinCombDataGuide_ECGA.Cable, View_cmb_GuideConditions_Option.Text);
                        Text_AttachmentName2_Guide.Text = Properties.Resources.ACTS_CS_00151;
                        Text_AttachmentModel2_Guide.Text = slider.CreateModelMotCable("GSTS", subWinCombDataGuide_ECGA.Cable, View_cmb_GuideConditions_Option.Text);
                        Text_AttachmentName3_Guide.Text = Properties.Resources.ACTS_CS_00123;
                        Text_AttachmentModel3_Guide.Text = slider.CreateModelIoCable(subWinCombDataGuide_ECGA.IoCable);
                    }
                    else
                    {
                        Text_SelectActModel_Guide.Text = "";
                    }
                    break;
                // Same structure as GSTS, with CreateFullModelGSTL and the "GSTL" literal for the
                // cable builders.
                case "GSTL":
                    if (View_cmb_GuideConditions_Ctrl.Text == "FENLATIA")
                    {
                        Text_SelectActModel_Guide.Text = CreateFullModelGSTL(subWinCombDataGuide_ECMGA.MotSet, subWinCombDataGuide_ECMGA.Brake, subWinCombDataGuide_ECMGA.Encoder, subWinCombDataGuide_ECMGA.Cable, subWinCombDataGuide_ECMGA.Option);
                        Text_SelectCtrlModel_1_Guide.Text = slider.CreateModelFENLATIA_CModel(subWinCombDataGuide_ECMGA.EndUnit, subWinCombDataGuide_ECMGA.If, subWinCombDataGuide_ECMGA.CclkConnector);
                        Text_SelectCtrlModel_2_Guide.Text = slider.CreateModelFENLATIA_DModel("A", subWinCombDataGuide_ECMGA.AxisNum);
                        Text_AttachmentName1_Guide.Text = Properties.Resources.ACTS_CS_00150;
                        Text_AttachmentModel1_Guide.Text = slider.CreateModelEncCable("GSTL", subWinCombDataGuide_ECMGA.Cable, View_cmb_GuideConditions_Option.Text);
                        Text_AttachmentName2_Guide.Text = Properties.Resources.ACTS_CS_00151;
                        Text_AttachmentModel2_Guide.Text = slider.CreateModelMotCable("GSTL", subWinCombDataGuide_ECMGA.Cable, View_cmb_GuideConditions_Option.Text);
                        Text_AttachmentName3_Guide.Text = "";
                        Text_AttachmentModel3_Guide.Text = "";
                    }
                    else if (View_cmb_GuideConditions_Ctrl.Text == "ECG")
                    {
                        Text_SelectActModel_Guide.Text = CreateFullModelGSTL(subWinCombDataGuide_ECGA.MotSet, subWinCombDataGuide_ECGA.Brake, subWinCombDataGuide_ECGA.Encoder, subWinCombDataGuide_ECGA.Cable, subWinCombDataGuide_ECGA.Option);
                        Text_SelectCtrlModel_1_Guide.Text = slider.CreateModelECG("A", subWinCombDataGuide_ECGA.If, subWinCombDataGuide_ECGA.Dinrail, subWinCombDataGuide_ECGA.IoCable);
                        Text_SelectCtrlModel_2_Guide.Text = "";
                        Text_AttachmentName1_Guide.Text = Properties.Resources.ACTS_CS_00150;
                        Text_AttachmentModel1_Guide.Text = slider.CreateModelEncCable("GSTL", subWinCombDataGuide_ECGA.Cable, View_cmb_GuideConditions_Option.Text);
                        Text_AttachmentName2_Guide.Text = Properties.Resources.ACTS_CS_00151;
                        Text_AttachmentModel2_Guide.Text = slider.CreateModelMotCable("GSTL", subWinCombDataGuide_ECGA.Cable, View_cmb_GuideConditions_Option.Text);
                        Text_AttachmentName3_Guide.Text = Properties.Resources.ACTS_CS_00123;
                        Text_AttachmentModel3_Guide.Text = slider.CreateModelIoCable(subWinCombDataGuide_ECGA.IoCable);
                    }
                    else
                    {
                        Text_SelectActModel_Guide.Text = "";
                    }
                    break;
                // LRXG-STG ignores the controller combo and reads only subWinCombDataLRXGSTG. Its
                // controller field shows "-", and its two attachments, a power cable and an I/O
                // cable, are both built from the same Cable value.
                case "LRXG-STG":
                    Text_SelectActModel_Guide.Text = CreateFullModelLRXGSTG(subWinCombDataLRXGSTG.MotSet, subWinCombDataLRXGSTG.Brake, subWinCombDataLRXGSTG.Encoder, subWinCombDataLRXGSTG.If, subWinCombDataLRXGSTG.Cable);
                    Text_SelectCtrlModel_1_Guide.Text = "-";
                    // Controller field 2 and attachment slot 3 are blanked so that codes from an
                    // earlier GST build do not remain visible.
                    Text_SelectCtrlModel_2_Guide.Text = "";
                    Text_AttachmentName1_Guide.Text = Properties.Resources.ACTS_CS_00178;
                    Text_AttachmentModel1_Guide.Text = slider.CreateModelPowerCable_LRX(subWinCombDataLRXGSTG.Cable);
                    Text_AttachmentName2_Guide.Text = Properties.Resources.ACTS_CS_00123;
                    Text_AttachmentModel2_Guide.Text = slider.CreateModelIoCable_LRX(subWinCombDataLRXGSTG.Cable);
                    Text_AttachmentName3_Guide.Text = "";
                    Text_AttachmentModel3_Guide.Text = "";
                    break;
                // An unrecognised model text changes no field, leaving the previous result on
                // screen.
                default:
                    break;
            }
        }

        /// <summary>
        /// Modelを作成(StandardCGStroke)
        /// </summary>
        /// <param name="motset"></param>
        /// <param name="brake"></param>
        /// <param name="encoder"></param>
        /// <param name="cable"></param>
        /// <returns></returns>
        private string CreateFullModelGSTS(string motset, string brake, string encoder, string cable, string option)
        {
            // The code is built by appending fixed pieces in order. Example inputs: size "16",
            // motset "AB3X", lead "9", stroke "50", brake "XY1Z", encoder "E5Q", cable "KL030Z",
            // and an option equal to ACTS_CS_00153. These give "GSTS-M-16G3-0905015N-030-F".
            string model;

            //Modelにタイプを入力
            model = "GSTS" + "-";

            //詳細NOを入力
            model = model + "M" + "-";

            //サイズを入力
            model = model + this.View_cmb_GuideCondition_Size.Text;                                                                      //Size変更で、Motflangeが変更される可能性があるので、位置注意

            //モータフランジ記入
            model = model + "G";
            // motset, brake and encoder each contribute their second-to-last character, and only
            // when longer than two characters, so "AB3X" gives "3". Null, empty, one- or
            // two-character values write "*" instead.
            if (motset != null && motset != "" && motset.Length > 2)
            {
                model = model + motset.Substring(motset.Length - 2, 1);
            }
            else
            {
                model = model + "*";
            }

            //リードを入力
            model = model + "-";
            // SelectedItem is cast directly to string, so the lead combo items must be strings. A
            // null selection or any lead other than 6, 9 or 12 falls to the default and writes
            // "06".
            string lead = (string)View_cmb_GuideConditions_Lead.SelectedItem;
            switch (lead)
            {
                case "6":
                    model = model + "06";
                    break;
                case "9":
                    model = model + "09";
                    break;
                case "12":
                    model = model + "12";
                    break;
                default:
                    model = model + "06";
                    break;
            }

            //ストロークを入力
            for (int i = 3 - View_cmb_GuideCondition_Stroke.Text.Length; i > 0; i--)            //ストロークを3桁数に合わせる。
            {
                // Leading zeros pad the stroke to three digits: "50" gets one zero and becomes
                // "050", and "5" becomes "005". A stroke of three or more characters starts the
                // counter at zero or below and is written unpadded, so "1000" stays four digits.
                model = model + "0";
            }
            model = model + View_cmb_GuideCondition_Stroke.Text;

            //ブレーキ付を入力
            if (brake != null && brake != "" && brake.Length > 2)
            {
                // Same rule as the motor flange: "XY1Z" gives "1", and anything of two characters
                // or fewer writes "*".
                model = model + brake.Substring(brake.Length - 2, 1);
            }
            else
            {
                model = model + "*";
            }

            //エンコーダー番号を入力
            if (encoder != null && encoder != "" && encoder.Length > 2)
            {
                model = model + encoder.Substring(encoder.Length - 2, 1);
            }
            else
            {
                model = model + "*";
            }

            //(固定)N-
            model = model + "N" + "-";

            //ケーブルを入力
            if (cable != null && cable != "" && cable.Length > 4)
            {
                // cable must exceed four characters, and the three characters before its last one
                // are copied, so "KL030Z" gives "030". Anything shorter, including exactly four
                // characters, writes a single "*", which makes the whole code two characters
                // shorter.
                model = model + cable.Substring(cable.Length - 4, 3);
            }
            else
            {
                model = model + "*";
            }

            //コネクタタイプ-Fを入力
            if (option == Properties.Resources.ACTS_CS_00153)
            {
                // The -F suffix is added only when option equals resource ACTS_CS_00153 exactly.
                // Any other value, null included, ends the code at the cable part.
                model = model + "-F";
            }

            return model;
        }


        /// <summary>
        /// Modelを作成(High speed CGStroke)
        /// </summary>
        /// <param name="motset"></param>
        /// <param name="brake"></param>
        /// <param name="encoder"></param>
        /// <param name="cable"></param>
        /// <returns></returns>
        private string CreateFullModelGSTL(string motset, string brake, string encoder, string cable, string option)
        {
            // Produces exactly the layout of CreateFullModelGSTS with GSTL as the leading series,
            // so a layout change made in one builder has to be repeated here to keep the two
            // aligned.
            string model;

            //Modelにタイプを入力
            model = "GSTL" + "-";

            //詳細NOを入力
            model = model + "M" + "-";

            //サイズを入力
            model = model + this.View_cmb_GuideCondition_Size.Text;                                                                      //Size変更で、Motflangeが変更される可能性があるので、位置注意

            //モータフランジ記入
            model = model + "G";
            // Second-to-last character of motset, or "*" when it is null, empty or no longer than
            // two characters.
            if (motset != null && motset != "" && motset.Length > 2)
            {
                model = model + motset.Substring(motset.Length - 2, 1);
            }
            else
            {
                model = model + "*";
            }

            //リードを入力
            model = model + "-";
            // Only leads 6, 9 and 12 map to their own two digits. Everything else, null included,
            // becomes "06".
            string lead = (string)View_cmb_GuideConditions_Lead.SelectedItem;
            switch (lead)
            {
                case "6":
                    model = model + "06";
                    break;
                case "9":
                    model = model + "09";
                    break;
                case "12":
                    model = model + "12";
                    break;
                default:
                    model = model + "06";
                    break;
            }

            //ストロークを入力
            for (int i = 3 - View_cmb_GuideCondition_Stroke.Text.Length; i > 0; i--)            //ストロークを3桁数に合わせる。
            {
                // Stroke "120" needs no padding, while "8" becomes "008".
                model = model + "0";
            }
            model = model + View_cmb_GuideCondition_Stroke.Text;

            //ブレーキ付を入力
            if (brake != null && brake != "" && brake.Length > 2)
            {
                model = model + brake.Substring(brake.Length - 2, 1);
            }
            else
            {
                model = model + "*";
            }

            //エンコーダー番号を入力
            if (encoder != null && encoder != "" && encoder.Length > 2)
            {
                model = model + encoder.Substring(encoder.Length - 2, 1);
            }
            else
            {
                model = model + "*";
            }

            //(固定)N-
            model = model + "N" + "-";

            //ケーブルを入力
            if (cable != null && cable != "" && cable.Length > 4)
            {
                // Three characters before the last one, for example "KL030Z" gives "030". Values
                // of four characters or fewer give "*".
                model = model + cable.Substring(cable.Length - 4, 3);
            }
            else
            {
                model = model + "*";
            }

            //コネクタタイプ-Fを入力
            if (option == Properties.Resources.ACTS_CS_00153)
            {
                // As in the GSTS builder, -F is appended only for an exact match with
                // ACTS_CS_00153.
                model = model + "-F";
            }

            return model;
        }

        /// <summary>
        ///  Modelを作成(CGStroke)
        /// </summary>
        /// <param name="motset"></param>
        /// <param name="brake"></param>
        /// <param name="encoder"></param>
        /// <param name="cable"></param>
        /// <returns></returns>
        private string CreateFullModelGSTG(string motset, string brake, string encoder, string cable)
        {
            // Same layout as the GSTS builder, but with no option parameter, so the code always
            // ends at the cable part. The earlier example inputs give "GSTG-M-16G3-0905015N-030".
            string model;

            //Modelにタイプを入力
            model = "GSTG" + "-";

            //詳細NOを入力
            model = model + "M" + "-";

            //サイズを入力
            model = model + this.View_cmb_GuideCondition_Size.Text;                                                                      //Size変更で、Motflangeが変更される可能性があるので、位置注意

            //モータフランジ記入
            model = model + "G";
            if (motset != null && motset != "" && motset.Length > 2)
            {
                model = model + motset.Substring(motset.Length - 2, 1);
            }
            else
            {
                model = model + "*";
            }

            //リードを入力
            model = model + "-";
            // Same lead mapping as the other builders, with "06" for any unlisted or missing
            // selection.
            string lead = (string)View_cmb_GuideConditions_Lead.SelectedItem;
            switch (lead)
            {
                case "6":
                    model = model + "06";
                    break;
                case "9":
                    model = model + "09";
                    break;
                case "12":
                    model = model + "12";
                    break;
                default:
                    model = model + "06";
                    break;
            }

            //ストロークを入力
            for (int i = 3 - View_cmb_GuideCondition_Stroke.Text.Length; i > 0; i--)            //ストロークを3桁数に合わせる。
            {
                model = model + "0";
            }
            model = model + View_cmb_GuideCondition_Stroke.Text;

            //ブレーキ付を入力
            if (brake != null && brake != "" && brake.Length > 2)
            {
                model = model + brake.Substring(brake.Length - 2, 1);
            }
            else
            {
                model = model + "*";
            }

            //エンコーダー番号を入力
            if (encoder != null && encoder != "" && encoder.Length > 2)
            {
                model = model + encoder.Substring(encoder.Length - 2, 1);
            }
            else
            {
                model = model + "*";
            }

            //(固定)N-
            model = model + "N" + "-";

            //ケーブルを入力
            if (cable != null && cable != "" && cable.Length > 4)
            {
                // Same cable rule as the GST builders above: length over four, three characters
                // taken before the last one.
                model = model + cable.Substring(cable.Length - 4, 3);
            }
            else
            {
                model = model + "*";
            }

            return model;
        }

        /// <summary>
        /// Modelを作成(LRX CGStroke)
        /// </summary>
        /// <param name="motset"></param>
        /// <param name="brake"></param>
        /// <param name="encoder"></param>
        /// <param name="cable"></param>
        /// <returns></returns>
        private string CreateFullModelLRXGSTG(string motset, string brake, string encoder, string If, string cable)
        {
            // Unlike the GST builders, no "G" is written between size and motor flange, and an If
            // character plus a fixed "NC" come after "N-". Example inputs: size "16", motset
            // "AB3X", lead "12", stroke "200", brake "XY1Z", encoder "E5Q", If "P7QR", cable
            // "C05X". These give "LRXG-STG-M-163-1220015N-7NC05".
            string model;

            //Modelにタイプを入力
            model = "LRXG-STG" + "-";

            //詳細NOを入力
            model = model + "M" + "-";

            //サイズを入力
            model = model + this.View_cmb_GuideCondition_Size.Text;

            //モータフランジ記入
            if (motset != null && motset != "" && motset.Length > 2)
            {
                // The motor flange character follows the size directly, so "16" and "3" become
                // "163".
                model = model + motset.Substring(motset.Length - 2, 1);
            }
            else
            {
                model = model + "*";
            }

            //リードを入力
            model = model + "-";
            string lead = (string)View_cmb_GuideConditions_Lead.SelectedItem;
            switch (lead)
            {
                case "6":
                    model = model + "06";
                    break;
                case "9":
                    model = model + "09";
                    break;
                case "12":
                    model = model + "12";
                    break;
                default:
                    model = model + "06";
                    break;
            }

            //ストロークを入力
            for (int i = 3 - View_cmb_GuideCondition_Stroke.Text.Length; i > 0; i--)            //ストロークを3桁数に合わせる。
            {
                model = model + "0";
            }
            model = model + View_cmb_GuideCondition_Stroke.Text;

            //ブレーキ付を入力
            if (brake != null && brake != "" && brake.Length > 2)
            {
                model = model + brake.Substring(brake.Length - 2, 1);
            }
            else
            {
                model = model + "*";
            }

            //エンコーダー番号を入力
            if (encoder != null && encoder != "" && encoder.Length > 2)
            {
                model = model + encoder.Substring(encoder.Length - 2, 1);
            }
            else
            {
                model = model + "*";
            }

            //(固定)N-
            model = model + "N" + "-";

            //電源ケーブルを入力
            if (If != null && If != "" && If.Length > 3)
            {
                // If must exceed three characters, and its third-from-last character is used, so
                // "P7QR" gives "7". Shorter or missing values write "*".
                model = model + If.Substring(If.Length - 3, 1);
            }
            else
            {
                model = model + "*";
            }

            //(固定)NC
            model = model + "NC";

            //ケーブルを入力
            if (cable != null && cable != "" && cable.Length > 3)
            {
                // Here cable must exceed three characters and contributes the two characters
                // before its last one, so "C05X" gives "05". This rule differs from the GST
                // builders' three-character cable part.
                model = model + cable.Substring(cable.Length - 3, 2);
            }
            else
            {
                model = model + "*";
            }

            return model;
        }

        #region イベント
        /// <summary>
        /// 戻るボタンを押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BottunDetailSelect2Back_Click(object sender, RoutedEventArgs e)
        {
            //ガイドタブが選択されているままなので、タブ番号を指定して戻す
            SelectionState_TabControl.SelectedIndex = 2;
        }
        #endregion
    }
}
