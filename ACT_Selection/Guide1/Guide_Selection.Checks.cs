/*
 * Turns the guide-unit selection controls into a dotted path prefix for a CSV file, and runs the
 * guide checks whose results fill the result grid. CreateCsvPathGuide joins posture, control type,
 * model, size, motor set, lead, stroke bucket and option into one string that ends in a period.
 * CheckItems reads the numeric inputs and loads per-model moment limits from a CSV named after the
 * model. It packs everything into one CheckConditionArgumentValue and passes it to a single
 * CheckCondition for each check, copying spec, set and judgement strings into fixed rows of
 * dataGrid_Result_Guide and colouring the matching input boxes. The purpose radio buttons decide
 * which checks run; rows that don't apply get "-", and for a stopper an impact-chart thumbnail is
 * rendered into RtbitmapImpact.
 */
using ActLibrary;
using ActLibrary.DetailSelection;
using Common;
using OxyPlot.Wpf;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using static Common.Posture;

namespace ACT_Selection.Guide1
{
    public partial class Guide_Selection : UserControl
    {
        //CsvFileのパスを生成して返す
        //flagは垂直側：１，水平側：０
        private string CreateCsvPathGuide(int flag)
        {
            // Each segment below is appended with its own trailing period. Example: flag 0,
            // ceiling posture, control text C, model M, size 32, motor set GL, lead 6, stroke 100
            // in the size-dependent group, non-default option gives
            // "ActLibrary.Horizontal.C.M._32.GL._06._100.P4.".
            string strcsvPath = "ActLibrary.";

            //垂直：水平判別
            ePosture tmpPosture;
            // flag 1 forces the vertical segment whatever posture is selected; only flag 0
            // consults the posture combo.
            if (flag == 1)
            {
                strcsvPath += "Vertical.";
            }
            else
            {
                // The cast relies on the posture combo's item order matching the ePosture member
                // order. A posture value outside the three cases below appends no orientation
                // segment at all.
                tmpPosture = (ePosture)View_cmb_GuideConditions_Posture.SelectedIndex;
                switch (tmpPosture)
                {
                    case ePosture.ceiling:
                        strcsvPath += "Horizontal.";
                        break;
                    case ePosture.vertical:
                        strcsvPath += "Vertical.";
                        break;
                    case ePosture.shelf_or_wall:
                        strcsvPath += "Horizontal.";
                        break;
                }
            }

            //制御タイプ判別
            strcsvPath = strcsvPath + View_cmb_GuideConditions_Ctrl.Text + ".";

            //型式判別
            if ((string)View_cmb_GuideCondition_Model.SelectedItem == "LRXG-STG")
            {
                // The hyphenated model name is written with an underscore in the path; every other
                // model is appended as its text stands.
                strcsvPath += "LRXG_STG.";
            }
            else
            {
                // SelectedItem is cast to string, so the combo's items must be strings (or null)
                // or this cast throws.
                strcsvPath = strcsvPath + (string)View_cmb_GuideCondition_Model.SelectedItem + ".";
            }

            //サイズ
            strcsvPath = strcsvPath + "_" + View_cmb_GuideCondition_Size.Text + ".";

            //モータセット判別
            Common.eMotSet tmpMotSet = (Common.eMotSet)View_cmb_GuideCondition_MotSet.SelectedIndex;
            // As with posture, the combo index is cast straight to the enum, so item order must
            // follow eMotSet.
            switch (tmpMotSet)
            {
                case Common.eMotSet.GE:
                    strcsvPath += "GE.";
                    break;
                case eMotSet.GL:
                    strcsvPath += "GL.";
                    break;
                // Any other index, including -1 when nothing is selected, falls back to the same
                // segment as GE.
                default:
                    strcsvPath += "GE.";
                    break;
            }

            //リード
            if (View_cmb_GuideConditions_Lead.Text.Length == 1)
            {
                // One-character leads are zero-padded to two digits, so lead "6" becomes "_06."
                // while "10" becomes "_10.".
                strcsvPath = strcsvPath + "_0" + View_cmb_GuideConditions_Lead.Text + ".";
            }
            else
            {
                // Text of two or more characters is used unchanged; empty text also lands here and
                // yields "_.".
                strcsvPath = strcsvPath + "_" + View_cmb_GuideConditions_Lead.Text + ".";
            }

            //ストロークごとの条件
            switch (View_cmb_GuideCondition_Model.Text)
            {
                case "GSTG":
                case "LRXG-STG":
                    // For this model group, strokes 20, 25 and 50 share the _050 file and 75 and
                    // 100 share _100; any other stroke text adds no stroke segment.
                    switch (View_cmb_GuideCondition_Stroke.Text)
                    {
                        case "20":
                        case "25":
                        case "50":
                            strcsvPath += "_050.";
                            break;
                        case "75":
                        case "100":
                            strcsvPath += "_100.";
                            break;
                    }
                    break;
                // This model has a single stroke file, so _050 is appended regardless of the
                // stroke.
                case "GSTS":
                    strcsvPath += "_050.";
                    break;
                // For this model the bucket depends on size as well. Size 20 sends 100–200 to
                // _200, while sizes 32 and 50 keep a separate _100 bucket for stroke 100.
                case "GSTL":
                    switch (View_cmb_GuideCondition_Size.Text)
                    {
                        case "20":
                            switch (View_cmb_GuideCondition_Stroke.Text)
                            {
                                case "50":
                                    strcsvPath += "_050.";
                                    break;
                                case "100":
                                case "150":
                                case "200":
                                    strcsvPath += "_200.";
                                    break;
                            }
                            break;
                        case "32":
                        case "50":
                            switch (View_cmb_GuideCondition_Stroke.Text)
                            {
                                case "50":
                                    strcsvPath += "_050.";
                                    break;
                                case "100":
                                    strcsvPath += "_100.";
                                    break;
                                case "150":
                                case "200":
                                    strcsvPath += "_200.";
                                    break;
                            }
                            break;
                    }
                    break;
            }

            // The option text is compared with resource string ACTS_CS_00015; any other option
            // text, including empty, picks the P4 segment.
            if (View_cmb_GuideConditions_Option.Text == Properties.Resources.ACTS_CS_00015)
            {
                //csvファイル名の作成（標準）
                strcsvPath += "標準_G.";
            }
            else
            {
                //csvファイル名の作成（高剛性）
                strcsvPath += "P4.";
            }

            // The returned string ends in a period and carries no file extension.
            return strcsvPath;
        }


        //フォームのグリッドに検証結果を渡すため、返す値はなし
        private void CheckItems()
        {
            //　チャートのサムネイル生成におけるダミー
            int dummyWidth = 600;
            // These 600×400 values size the dummy Border, the drawn rectangle and the final
            // bitmap, so all three stay the same size and the chart fills the thumbnail exactly.
            int dummyHeight = 400;

            DrawingVisual drawingVisual;

            //画面からの必要数値取得
            //ストローク
            double stroke, pos, lead, velocity, acc, decc;
            // Each failed parse of a required motion input substitutes a default (stroke 0,
            // position 0, lead 6, velocity 20, acc and decc 0.1) and clears both chart-drawing
            // flags. The checks still run with the defaults.
            if (double.TryParse(View_cmb_GuideCondition_Stroke.Text, out stroke) == false)
            {
                stroke = 0;
                this.draw_payloadchart_flag = false;                    //チャート描画フラグ変更
                this.draw_speedloadchart_flag = false;                  //チャート描画フラグ変更
            }

            //走行位置
            if (double.TryParse(View_text_GuideCondition_Position.Text, out pos) == false)
            {
                pos = 0;
                this.draw_payloadchart_flag = false;
                this.draw_speedloadchart_flag = false;
            }

            //リード
            if (double.TryParse(View_cmb_GuideConditions_Lead.Text, out lead) == false)
            {
                // A default of 6 keeps later calculations working on a lead value instead of
                // failing, but the cleared flags stop the charts from using it.
                lead = 6;
                this.draw_payloadchart_flag = false;
                this.draw_speedloadchart_flag = false;
            }

            //速度
            if (double.TryParse(View_text_GuideCondition_Velocity.Text, out velocity) == false)
            {
                velocity = 20;
                this.draw_payloadchart_flag = false;
                this.draw_speedloadchart_flag = false;
            }

            //加速度
            if (double.TryParse(View_text_GuideConditions_Acc.Text, out acc) == false)
            {
                acc = 0.1;
                this.draw_payloadchart_flag = false;
                this.draw_speedloadchart_flag = false;
            }

            //減速度
            if (double.TryParse(View_text_GuideConditions_Decc.Text, out decc) == false)
            {
                decc = 0.1;
                this.draw_payloadchart_flag = false;
                this.draw_speedloadchart_flag = false;
            }

            //押し当ての設定がONのとき数字確認
            double pressdist, pressspeed;
            // Press distance and speed are only read when the operation method equals resource
            // string ACTS_CS_00041; otherwise both are forced to 0 and the chart flags are left
            // untouched.
            if (View_cmb_GuideCondition_OpeMethod.Text == Properties.Resources.ACTS_CS_00041)
            {
                //押し当て距離
                if (double.TryParse(View_text_GuideCondition_PressDist.Text, out pressdist) == false)
                {
                    pressdist = 0;
                    this.draw_payloadchart_flag = false;
                    this.draw_speedloadchart_flag = false;
                }

                //押し当て速度
                if (double.TryParse(View_text_GuideCondition_PressSpeed.Text, out pressspeed) == false)
                {
                    pressspeed = 0;
                    this.draw_payloadchart_flag = false;
                    this.draw_speedloadchart_flag = false;
                }
            }
            else
            {
                // Zeroing here also satisfies C#'s definite-assignment rule, since both values are
                // later copied into the argument object.
                pressdist = 0;
                pressspeed = 0;
            }



            // 横荷重から全横荷重を求める場合の追加項目
            /* 全横荷重計算に関する画面からの必要数値取得*/
            double totWegt, MaxLateralW, LateralW_L_offset, MP_Max, MY_Max, MR_Max,
                    AbsorbEnergy_Max, AbsorbEnergy, LateralLoad_Max,
                    LateralLoad_Set, Mass2_Set, dist2_Set, Mass3_Set, dist3_Set, Mass4_Set, dist4_Set, Mass5_Set, velo5_Set, Coef1_Set, Coef2_Set, Mass6_Set, Num6_Set;

            //総可搬質量
            if (double.TryParse(View_text_TotalWeight.Text, out totWegt) == false)
            {
                // Unlike the motion inputs, the lateral-load fields fall back to 0 silently and
                // never clear the chart flags.
                totWegt = 0;
            }

            //最大横荷重
            if (double.TryParse(View_text_LateralLoad.Text, out LateralLoad_Set) == false)
            {
                // Every load input from here down to the workpiece count follows the same pattern:
                // unparsable text becomes 0.
                LateralLoad_Set = 0;
            }

            // 各横荷重の設定値
            // 1) 横向き負荷
            if (double.TryParse(View_text_Mass2.Text, out Mass2_Set) == false)
            {
                Mass2_Set = 0;
            }
            if (double.TryParse(View_text_Distance2.Text, out dist2_Set) == false)
            {
                dist2_Set = 0;
            }
            // 2) 上下負荷
            if (double.TryParse(View_text_Mass3.Text, out Mass3_Set) == false)
            {
                Mass3_Set = 0;
            }
            if (double.TryParse(View_text_Distance3.Text, out dist3_Set) == false)
            {
                dist3_Set = 0;
            }
            // 3) 外付け負荷
            if (double.TryParse(View_text_Mass4.Text, out Mass4_Set) == false)
            {
                Mass4_Set = 0;
            }
            if (double.TryParse(View_text_Distance4.Text, out dist4_Set) == false)
            {
                dist4_Set = 0;
            }
            // 4) 追突負荷
            if (double.TryParse(View_text_Mass5.Text, out Mass5_Set) == false)
            {
                Mass5_Set = 0;
            }
            if (double.TryParse(View_text_Velocity5.Text, out velo5_Set) == false)
            {
                velo5_Set = 0;
            }
            // 5) 押し付け負荷
            if (double.TryParse(View_text_FrictionCoefficient1.Text, out Coef1_Set) == false)
            {
                Coef1_Set = 0;
            }
            if (double.TryParse(View_text_FrictionCoefficient2.Text, out Coef2_Set) == false)
            {
                Coef2_Set = 0;
            }
            if (double.TryParse(View_text_Mass6.Text, out Mass6_Set) == false)
            {
                Mass6_Set = 0;
            }
            if (double.TryParse(View_text_NumberOfWork.Text, out Num6_Set) == false)
            {
                Num6_Set = 0;
            }


            // 横荷重計算で使用する計算定数
            string Act, strActMDL;
            int iTemp = 0;
            List<List<String>> list_data = new List<List<String>>();

            //データ読み込み
            if (View_cmb_GuideCondition_Model.Text == "LRXG-STG")
            {
                // The model's hyphen becomes an underscore here too, giving a name of the form
                // ActLibrary.LifeTime.<model>.MomentData.csv.
                strActMDL = "ActLibrary.LifeTime." + View_cmb_GuideCondition_Model.Text.Replace("-", "_") + ".MomentData.csv";
            }
            else
            {
                strActMDL = "ActLibrary.LifeTime." + View_cmb_GuideCondition_Model.Text + ".MomentData.csv";
            }
            // A null result is replaced by an empty list, so the search loop simply does nothing.
            // Indexing the empty list then throws inside the try below, which takes the zero-value
            // fallback.
            list_data = ActLibrary.CsvReaderBasic.ReadCsv(strActMDL);
            if (list_data == null)
            {
                list_data = new List<List<String>>();
            }

            // 型式から、横向き負荷資料を探す
            Act = View_cmb_GuideCondition_Model.Text + "-";
            // State
            if (this.View_cmb_GuideCondition_Bearing.Text == Properties.Resources.ACTS_CS_00159)
            { Act += "M-"; }
            else
            { Act += "M-"; }
            // Size
            Act += this.View_cmb_GuideCondition_Size.Text + "-";
            // The lookup key has the form "<model>-M-<size>-<stroke>", for example "X-M-32-100",
            // and is matched against the first column of each row.
            Act += View_cmb_GuideCondition_Stroke.Text;

            // データバンクから検索
            for (int i = 0; i < list_data.Count; i++)
            {
                try
                {
                    // The first row whose first column equals the key wins, and the loop stops
                    // there.
                    if (list_data[i][0] == Act)
                    {
                        iTemp = i;
                        break;
                    }
                }
                catch
                {
                    MessageBox.Show(Properties.Resources.ACTS_CS_00165, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }

            // Column layout used below: 1 is maximum lateral load, 2 to 4 are the pitching, yawing
            // and rolling limits, and 7 is the lateral offset.
            try
            {
                // 横向き負荷
                LateralW_L_offset = double.Parse(list_data[iTemp][7]);

                // ピッチング、ヨーイング、ローリングの情報
                MP_Max = double.Parse(list_data[iTemp][2]);
                MY_Max = double.Parse(list_data[iTemp][3]);
                MR_Max = double.Parse(list_data[iTemp][4]);

                // 最大横荷重
                MaxLateralW = double.Parse(list_data[iTemp][1]);
            }
            catch
            {
                // A short row or an unparsable cell anywhere in the five reads resets all five
                // values to 0, not only the failed one.
                MessageBox.Show(Properties.Resources.ACTS_CS_00166, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                MaxLateralW = 0;
                MP_Max = 0;
                MY_Max = 0;
                MR_Max = 0;
                LateralW_L_offset = 0;
            }

            // Impact and lateral constants are fixed per size string: 20 gives 50, 1.35 and 35; 32
            // gives 140.3, 3.84 and 35; 50 gives 419.4, 11.53 and 40.
            switch (View_cmb_GuideCondition_Size.Text)
            {
                case "20":
                    AbsorbEnergy_Max = 50;
                    AbsorbEnergy = 1.35;
                    LateralLoad_Max = 35;
                    break;

                case "32":
                    AbsorbEnergy_Max = 140.3;
                    AbsorbEnergy = 3.84;
                    LateralLoad_Max = 35;
                    break;

                case "50":
                    AbsorbEnergy_Max = 419.4;
                    AbsorbEnergy = 11.53;
                    LateralLoad_Max = 40;
                    break;

                // Any other size, including empty text, uses the size-20 constants.
                default:
                    AbsorbEnergy_Max = 50;
                    AbsorbEnergy = 1.35;
                    LateralLoad_Max = 35;
                    break;
            }
            #region 検討用ボタンクリック時の 各検討クラスの使用

            //検証クラスの宣言と初期化 
            ActLibrary.DetailSelection.CheckCondition check = new ActLibrary.DetailSelection.CheckCondition();

            // One argument object is shared by every check below, so all results are computed from
            // the same snapshot of the inputs taken above.
            ActLibrary.DetailSelection.CheckCondition.CheckConditionArgumentValue checkConditionArgument = new ActLibrary.DetailSelection.CheckCondition.CheckConditionArgumentValue
            {
                // ガイド部用引数
                Act = View_cmb_GuideCondition_Model.Text,
                Size = View_cmb_GuideCondition_Size.Text,
                Stroke = stroke,
                Lead = lead,
                Posture = View_cmb_GuideConditions_Posture.Text,
                MoveMethod = View_cmb_GuideCondition_OpeMethod.Text,
                Position = pos,
                Velocity = velocity,
                Acc = acc,
                Decc = decc,
                PressDistance = pressdist,
                PressSpeed = pressspeed,

                // チャートデータ
                X_speed = x_speed,
                Y_payload = y_payload,
                Y_thrust = y_thrust,
                Speeddata = speeddata,
                Pressdata = pressdata,

                // 横荷重用のパラメータ
                TotalWeightGuide = totWegt,
                LateralW_Max = MaxLateralW,
                LateralW_L_offset = LateralW_L_offset,
                MP_Max = MP_Max,
                MY_Max = MY_Max,
                MR_Max = MR_Max,
                Impact_Max = AbsorbEnergy_Max,
                Impact_E = AbsorbEnergy,
                LateralW_Set = LateralLoad_Set,
                Mass2_Set = Mass2_Set,
                dist2_Set = dist2_Set,
                Mass3_Set = Mass3_Set,
                dist3_Set = dist3_Set,
                Mass4_Set = Mass4_Set,
                dist4_Set = dist4_Set,
                Mass5_Set = Mass5_Set,
                velo5_Set = velo5_Set,
                Coef1_Set = Coef1_Set,
                Coef2_Set = Coef2_Set,
                Mass6_Set = Mass6_Set,
                Num6_Set = Num6_Set
            };

            // 選定検証するにあたり、必要な変数をクラスに宣言を行う

            /// (1)可搬質量の検証を行う。
            //ペイロードは「運搬」選択時のみ計算にするため、条件分岐を行う
            if (rbGuidePurposeStopper.IsChecked == true)
            {
                //明示的に無効化
                dataGrid_Result_Guide[0].ResultColumn1 = "-";
                dataGrid_Result_Guide[0].ResultColumn2 = "-";
                dataGrid_Result_Guide[0].ResultColumn3 = "-";
            }
            else
            {
                // The payload check runs only when the stopper purpose is not selected. Its
                // PayloadSet is also kept on this control for use outside this method.
                check.CheckPayloadGuide(checkConditionArgument);
                //保持しているグリッドデータにセットする
                dataGrid_Result_Guide[0].ResultColumn1 = check.CheckResultPayloadSpec;
                dataGrid_Result_Guide[0].ResultColumn2 = check.CheckResultPayloadSet;
                dataGrid_Result_Guide[0].ResultColumn3 = check.CheckResultPayloadJudge;
                this.PayloadSet = check.PayloadSet;
            }

            /// (2)ペイロードの走行位置を検証する。
            bool isOKGuideDist = check.CheckDistance(checkConditionArgument);
            //保持しているグリッドデータにセットする
            dataGrid_Result_Guide[1].ResultColumn1 = check.CheckResultDistSpec;
            dataGrid_Result_Guide[1].ResultColumn2 = check.CheckResultDistSet;
            dataGrid_Result_Guide[1].ResultColumn3 = check.CheckResultDistJudge;
            // Each grid row has three columns: the spec, the set value and the judgement. Row 1
            // holds the travel-position result.
            if (isOKGuideDist)
            {
                //色を黒に変更
                View_text_GuideCondition_Position.Foreground = new SolidColorBrush(Colors.Black);
                View_text_GuideCondition_PressDist.Foreground = new SolidColorBrush(Colors.Black);
            }
            else
            {
                //色を赤に変更
                if (View_cmb_GuideCondition_OpeMethod.Text == Properties.Resources.ACTS_CS_00040)
                {
                    // When the distance check fails, the press-distance box is also turned red
                    // only if the operation method differs from resource string ACTS_CS_00040. On
                    // success both boxes are reset to black.
                    View_text_GuideCondition_Position.Foreground = new SolidColorBrush(Colors.Red);
                }
                else
                {
                    View_text_GuideCondition_Position.Foreground = new SolidColorBrush(Colors.Red);
                    View_text_GuideCondition_PressDist.Foreground = new SolidColorBrush(Colors.Red);
                }

            }

            /// (3)速度チェック
            bool blSpeed = check.CheckSpeed(checkConditionArgument);
            //保持しているグリッドデータにセットする
            dataGrid_Result_Guide[2].ResultColumn1 = check.CheckResultSpeedSpec;
            dataGrid_Result_Guide[2].ResultColumn2 = check.CheckResultSpeedSet;
            dataGrid_Result_Guide[2].ResultColumn3 = check.CheckResultSpeedJudge;
            // The input box colour follows the boolean returned by the check, so it is reset to
            // black whenever the check passes.
            if (blSpeed)
            {
                //色を黒に変更
                View_text_GuideCondition_Velocity.Foreground = new SolidColorBrush(Colors.Black);

            }
            else
            {
                //色を赤に変更
                View_text_GuideCondition_Velocity.Foreground = new SolidColorBrush(Colors.Red);
            }
            ///(4)押し当て速度チェック
            bool isOKGuidePressSpeed = check.CheckPressSpeed(checkConditionArgument);
            // Press-speed results go to row 5; rows 3 and 4 are not written by this method.
            dataGrid_Result_Guide[5].ResultColumn1 = check.CheckResultPressSpeedSpec;
            dataGrid_Result_Guide[5].ResultColumn2 = check.CheckResultPressSpeedSet;
            dataGrid_Result_Guide[5].ResultColumn3 = check.CheckResultPressSpeedJudge;
            if (isOKGuidePressSpeed)
            {
                //色を黒に変更
                View_text_GuideCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Black);

            }
            else
            {
                //色を赤に変更
                View_text_GuideCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Red);
            }


            ///(5)押し当て力確認
            if (View_cmb_GuideCondition_OpeMethod.Text == Properties.Resources.ACTS_CS_00040)
            {
                //保持しているグリッドデータにセットする
                dataGrid_Result_Guide[6].ResultColumn1 = "-";
                dataGrid_Result_Guide[6].ResultColumn2 = "-";
                dataGrid_Result_Guide[6].ResultColumn3 = "-";
            }
            else
            {
                // When the method is not ACTS_CS_00040, row 6 is left to CheckPressRate; otherwise
                // it is marked "-".
                CheckPressRate();
            }

            /// (6a)横向き負荷
            if (rbGuidePurposeTransport.IsChecked == true)
            {
                // For transport, these two models always get the lateral-load check in row 7.
                // Other models get it only when the posture text differs from resource string
                // ACTS_CS_00070.
                if ((View_cmb_GuideCondition_Model.Text.Equals("GSTS")) || (View_cmb_GuideCondition_Model.Text.Equals("GSTL")))
                {
                    check.CalcGuideLateralLoad(checkConditionArgument);
                    dataGrid_Result_Guide[7].ResultColumn1 = check.CheckResultLateralLoadSpec;
                    dataGrid_Result_Guide[7].ResultColumn2 = check.CheckResultLateralLoadSet;
                    dataGrid_Result_Guide[7].ResultColumn3 = check.CheckResultLateralLoadJudge;
                }
                else
                {
                    // Other models in the excluded posture get "-" in row 7 instead of a
                    // calculated result.
                    if (View_cmb_GuideConditions_Posture.Text != Properties.Resources.ACTS_CS_00070)
                    {
                        check.CalcGuideLateralLoad(checkConditionArgument);
                        dataGrid_Result_Guide[7].ResultColumn1 = check.CheckResultLateralLoadSpec;
                        dataGrid_Result_Guide[7].ResultColumn2 = check.CheckResultLateralLoadSet;
                        dataGrid_Result_Guide[7].ResultColumn3 = check.CheckResultLateralLoadJudge;
                    }
                    else
                    {
                        dataGrid_Result_Guide[7].ResultColumn1 = "-";
                        dataGrid_Result_Guide[7].ResultColumn2 = "-";
                        dataGrid_Result_Guide[7].ResultColumn3 = "-";
                    }

                }
            }
            else
            {
                dataGrid_Result_Guide[7].ResultColumn1 = "-";
                dataGrid_Result_Guide[7].ResultColumn2 = "-";
                dataGrid_Result_Guide[7].ResultColumn3 = "-";
            }

            // Colouring reads the judgement left on the check object, and is compared with
            // resource string ACTS_CS_00063 to choose red.
            if (check.CheckResultLateralLoadJudge == Properties.Resources.ACTS_CS_00063)
            {   //色を赤に変更
                View_text_LateralLoad.Foreground = new SolidColorBrush(Colors.Red);
            }
            else
            {   //色を黒に変更
                View_text_LateralLoad.Foreground = new SolidColorBrush(Colors.Black);
            }
            /// (6b)作業負荷
            /// 1)ピッチング   2)ヨーイング   3)ローリング
            if (rbGuidePurposeTransport.IsChecked == true)
            {
                // The pitching and rolling check fills row 8 and only runs for transport. Its
                // judgement colours the mass and distance boxes of the first two load items
                // together.
                check.CalcGuideMP_MR(checkConditionArgument);
                dataGrid_Result_Guide[8].ResultColumn1 = check.CheckResultMTSpec;
                dataGrid_Result_Guide[8].ResultColumn2 = check.CheckResultMTSet;
                dataGrid_Result_Guide[8].ResultColumn3 = check.CheckResultMTJudge;
            }
            else
            {
                dataGrid_Result_Guide[8].ResultColumn1 = "-";
                dataGrid_Result_Guide[8].ResultColumn2 = "-";
                dataGrid_Result_Guide[8].ResultColumn3 = "-";
            }


            // The judgement is read from the check object whether or not CalcGuideMP_MR ran in
            // this call.
            if (check.CheckResultMTJudge == Properties.Resources.ACTS_CS_00063)
            {   //色を赤に変更
                View_text_Mass2.Foreground = new SolidColorBrush(Colors.Red);
                View_text_Distance2.Foreground = new SolidColorBrush(Colors.Red);
                View_text_Mass3.Foreground = new SolidColorBrush(Colors.Red);
                View_text_Distance3.Foreground = new SolidColorBrush(Colors.Red);
            }
            else
            {   // 色を黒に変更
                View_text_Mass2.Foreground = new SolidColorBrush(Colors.Black);
                View_text_Distance2.Foreground = new SolidColorBrush(Colors.Black);
                View_text_Mass3.Foreground = new SolidColorBrush(Colors.Black);
                View_text_Distance3.Foreground = new SolidColorBrush(Colors.Black);
            }

            /// (7)作業負荷　外付け負荷
            if (rbGuidePurposeTransport.IsChecked == true)
            {
                // The yawing check fills row 9 for transport and drives the colour of the third
                // load item's mass and distance boxes.
                check.CalcGuideMY(checkConditionArgument);
                dataGrid_Result_Guide[9].ResultColumn1 = check.CheckResultMYSpec;
                dataGrid_Result_Guide[9].ResultColumn2 = check.CheckResultMYSet;
                dataGrid_Result_Guide[9].ResultColumn3 = check.CheckResultMYJudge;
            }
            else
            {
                dataGrid_Result_Guide[9].ResultColumn1 = "-";
                dataGrid_Result_Guide[9].ResultColumn2 = "-";
                dataGrid_Result_Guide[9].ResultColumn3 = "-";
            }

            if (check.CheckResultMYJudge == Properties.Resources.ACTS_CS_00063)
            {   //色を赤に変更
                View_text_Mass4.Foreground = new SolidColorBrush(Colors.Red);
                View_text_Distance4.Foreground = new SolidColorBrush(Colors.Red);
            }
            else
            {   //色を黒に変更
                View_text_Mass4.Foreground = new SolidColorBrush(Colors.Black);
                View_text_Distance4.Foreground = new SolidColorBrush(Colors.Black);
            }

            /// (8)衝撃比の検証、吸収エネルギー計算
            if (rbGuidePurposeStopper.IsChecked == true)
            {
                // The impact check fills row 10 and runs only for the stopper purpose, using the
                // per-size constants and the collision mass and velocity.
                check.CalcGuideImpact(checkConditionArgument);
                dataGrid_Result_Guide[10].ResultColumn1 = check.CheckResultImpactSpec;
                dataGrid_Result_Guide[10].ResultColumn2 = check.CheckResultImpactSet;
                dataGrid_Result_Guide[10].ResultColumn3 = check.CheckResultImpactJudge;

            }
            else
            {
                dataGrid_Result_Guide[10].ResultColumn1 = "-";
                dataGrid_Result_Guide[10].ResultColumn2 = "-";
                dataGrid_Result_Guide[10].ResultColumn3 = "-";
            }


            if (check.CheckResultImpactJudge == Properties.Resources.ACTS_CS_00063)
            {   //色を赤に変更
                View_text_Mass5.Foreground = new SolidColorBrush(Colors.Red);
                View_text_Velocity5.Foreground = new SolidColorBrush(Colors.Red);
            }
            else
            {   //色を黒に変更
                View_text_Mass5.Foreground = new SolidColorBrush(Colors.Black);
                View_text_Velocity5.Foreground = new SolidColorBrush(Colors.Black);
            }


            /// (9)推力チェック
            if (rbGuidePurposeStopper.IsChecked == true)
            {
                // The thrust check fills row 11 for stoppers; its judgement colours both friction
                // coefficients, the mass and the workpiece count.
                check.CalcGuideThrust(checkConditionArgument);
                dataGrid_Result_Guide[11].ResultColumn1 = check.CheckResultThrustSpec;
                dataGrid_Result_Guide[11].ResultColumn2 = check.CheckResultThrustSet;
                dataGrid_Result_Guide[11].ResultColumn3 = check.CheckResultThrustJudge;
            }
            else
            {
                dataGrid_Result_Guide[11].ResultColumn1 = "-";
                dataGrid_Result_Guide[11].ResultColumn2 = "-";
                dataGrid_Result_Guide[11].ResultColumn3 = "-";
            }

            if (check.CheckResultThrustJudge == Properties.Resources.ACTS_CS_00063)
            {   //色を赤に変更
                View_text_FrictionCoefficient1.Foreground = new SolidColorBrush(Colors.Red);
                View_text_FrictionCoefficient2.Foreground = new SolidColorBrush(Colors.Red);
                View_text_Mass6.Foreground = new SolidColorBrush(Colors.Red);
                View_text_NumberOfWork.Foreground = new SolidColorBrush(Colors.Red);
            }
            else
            {   //色を黒に変更
                View_text_FrictionCoefficient1.Foreground = new SolidColorBrush(Colors.Black);
                View_text_FrictionCoefficient2.Foreground = new SolidColorBrush(Colors.Black);
                View_text_Mass6.Foreground = new SolidColorBrush(Colors.Black);
                View_text_NumberOfWork.Foreground = new SolidColorBrush(Colors.Black);
            }
            // The check object can only clear the control's chart flags, never set them, so a flag
            // cleared by a failed parse above stays cleared.
            if (!check.DrawPayloadChartFlag)
            {
                this.draw_payloadchart_flag = false;
            }
            if (!check.DrawSpeedChartFlag)
            {
                this.draw_speedloadchart_flag = false;
            }
            #endregion

            // ストッパー: 衝撃比チャートのサムネイルを作成する
            RtbitmapImpact = new RenderTargetBitmap(1, 1, 96, 96, PixelFormats.Pbgra32);
            // RtbitmapImpact is reset to a 1×1 bitmap on every call, so for the transport purpose
            // it holds that placeholder instead of a stale chart.
            if (rbGuidePurposeStopper.IsChecked == true)
            {
                /// (1)衝撃比
                //チャート描画
                //まずは数値計算
                CalcChart calc = new CalcChart();
                // The chart data are computed from the same per-size constants and collision
                // inputs the impact check used, so the thumbnail matches row 10.
                calc.CaliculateChartGuideImpact(AbsorbEnergy_Max, AbsorbEnergy, velo5_Set, Mass5_Set, LateralLoad_Max);

                //チャート描画
                OxyPlot.Wpf.PlotView plotView = calc.CreateChartGuideImpact(calc.x_impact_speed, calc.y_impactmass, velo5_Set, Mass5_Set);

                //サムネイル保存のためには、ダミーオブジェクトを経由しないとダメらしい（使い終わったら捨てますので…）
                Border border = new Border() { Width = dummyWidth, Height = dummyHeight };
                // BitmapCache is set on the Border that hosts the plot before it is sized and
                // drawn through the VisualBrush.
                border.Child = plotView;
                border.CacheMode = new BitmapCache();
                // Measure and Arrange at the thumbnail size give the PlotView a real layout size,
                // so it has something to draw when the VisualBrush paints it.
                border.Measure(new Size(dummyWidth, dummyHeight));
                border.Arrange(new Rect(new Point(), new Size(dummyWidth, dummyHeight)));

                //実体を作ります
                drawingVisual = new DrawingVisual();

                // The Border is painted through a VisualBrush onto a rectangle of the same size,
                // so the DrawingVisual holds the whole chart at 600×400.
                using (DrawingContext context = drawingVisual.RenderOpen())
                {
                    //データを埋め込んでいきます
                    VisualBrush visualBrush = new VisualBrush(border);
                    context.DrawRectangle(visualBrush, null, new System.Windows.Rect(new System.Windows.Point(), new System.Windows.Size(dummyWidth, dummyHeight)));
                }

                // The Border is not in the visual tree, so it is measured and arranged above before
                // RenderTargetBitmap captures it.
                base.Dispatcher.Invoke(
                    System.Windows.Threading.DispatcherPriority.Render,
                    () =>
                    {
                        //描画情報からビットマップ情報に変換する
                        RenderTargetBitmap rtb = new RenderTargetBitmap(dummyWidth, dummyHeight, 96, 96, PixelFormats.Pbgra32);
                        // Dispatcher.Invoke is synchronous, so RtbitmapImpact already holds the
                        // rendered 96-DPI image when CheckItems returns.
                        rtb.Render(drawingVisual);

                        //描画したBitmap（衝撃比サムネイル画像）を保持しておく
                        RtbitmapImpact = rtb;
                    });

            }

        }
    }
}
