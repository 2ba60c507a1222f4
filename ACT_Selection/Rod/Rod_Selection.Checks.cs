/*
 * Validates the rod actuator selection conditions and turns the results into UI state. CheckItems
 * parses the condition text boxes and packs them, with the payload grid and the speed and payload
 * series, into one CheckConditionArgumentValue. It runs the CheckCondition checks in a fixed
 * order, writes each spec, set and judge triple into a fixed row of dataGrid_Result_Rod, and
 * colours failing inputs red. It also stores the moment limits in OffsetEBR, OverhungEBR and
 * PayloadSet and renders the moment charts offscreen into RtbitmapOffset and RtbitmapOverhung.
 * CreateComment reads those result rows afterwards to build the NG text, and
 * ShowOtherChart_Rod_Click reuses the stored moment values, so both depend on CheckItems having
 * run first.
 */
using ActLibrary.DetailSelection;
using Common;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using static ACT_Selection.Properties.Resources;
using static ActLibrary.DetailSelection.CheckCondition;
using Color = System.Windows.Media.Color;
using DataGrid = System.Windows.Controls.DataGrid;
using DataGridRow = System.Windows.Controls.DataGridRow;
using Image = System.Windows.Controls.Image;
using Point = System.Windows.Point;
using ScatterPoint = OxyPlot.Series.ScatterPoint;
using SelectionChangedEventArgs = System.Windows.Controls.SelectionChangedEventArgs;
using TabControl = System.Windows.Controls.TabControl;
using TextBox = System.Windows.Controls.TextBox;
using UserControl = System.Windows.Controls.UserControl;
using MessageBox = System.Windows.MessageBox;

namespace ACT_Selection.Rod
{
    /// <summary>
    /// Rod_Selection.xaml の相互作用ロジック
    /// </summary>
    public partial class Rod_Selection : UserControl
    {
        // チェック処理
        private bool CheckItems()
        {
            // Starts true, and each failing check sets it to false. Nothing sets it back, so one
            // NG makes CheckItems return false while the later checks still run and fill their
            // rows.
            bool check = true;
            // Reused for each check's return value. By the payload-grid colouring step near the
            // end, it holds the moment outcome, or true when the guide box is checked.
            bool result;

            CalcChart calcChart = new CalcChart();

            // Size in device-independent units of each offscreen chart. The Border, the drawing
            // rectangle and the bitmaps all share it, so the chart fills its bitmap exactly.
            int dummyWidth = 300;
            int dummyHeight = 200;

            // Condition
            double Stroke;
            double Position;
            double Velocity;
            double PressDistance;
            double PressSpeed;

            string Model;

            // An unparseable stroke becomes 0 so the checks can still run, but both chart flags
            // are cleared. This method only ever lowers the two draw flags; it never sets them to
            // true.
            if (!Double.TryParse(View_text_RodCondition_Stroke.Text, out Stroke))
            {
                Stroke = 0;
                draw_payloadchart_flag = false;
                draw_speedloadchart_flag = false;
            }

            if (!Double.TryParse(View_text_RodCondition_Position.Text, out Position))
            {
                Position = 0;
                draw_payloadchart_flag = false;
                draw_speedloadchart_flag = false;
            }

            // Velocity falls back to 2.0 rather than 0, so an empty box still sends 2.0 to
            // CheckSpeed and to the charts.
            if (!Double.TryParse(View_text_RodCondition_Velocity.Text, out Velocity))
            {
                Velocity = 2.0;
                draw_payloadchart_flag = false;
                draw_speedloadchart_flag = false;
            }

            // 前出しメソッド工程のみ設定
            if (View_cmb_RodCondition_OpeMethod.Text == ACTS_CS_00041)
            {
                if (!Double.TryParse(View_text_RodCondition_PressDist.Text, out PressDistance))
                {
                    PressDistance = 0;
                    draw_payloadchart_flag = false;
                    draw_speedloadchart_flag = false;
                }

                if (!Double.TryParse(View_text_RodCondition_PressSpeed.Text, out PressSpeed))
                {
                    PressSpeed = 0;
                    draw_payloadchart_flag = false;
                    draw_speedloadchart_flag = false;
                }
            }
            else
            {
                PressDistance = 0;
                PressSpeed = 0;
            }

            // The model and size combo texts are joined with no separator, e.g. "A" and "10" give
            // "A10". Act and Size are also passed on separately.
            Model = View_cmb_RodCondition_Model.Text + View_cmb_RodCondition_Size.Text;

            CheckCondition checkCondition = new CheckCondition();

            // Built once and handed to every check, so all checks see the same parsed values.
            // ABuff is fixed at 0.0.
            CheckConditionArgumentValue argConditionsValue = new CheckConditionArgumentValue()
            {
                Payloads = dataGrid_Payloads_Rod,
                ABuff = 0.0, //暫定的に引数無しと判断
                CalcChartLifetime = calcChartLifetime,
                Model = Model,
                Act = View_cmb_RodCondition_Model.Text,
                Size = View_cmb_RodCondition_Size.Text,
                Stroke = Stroke,
                Posture = View_cmb_RodConditions_Posture.Text,
                MoveMethod = View_cmb_RodCondition_OpeMethod.Text,
                Position = Position,
                Velocity = Velocity,
                PressDistance = PressDistance,
                PressSpeed = PressSpeed,
                X_speed = x_speed,
                Y_payload = y_payload,
                Speeddata = speeddata,
                Pressdata = pressdata
            };

            // ペイロード
            result = checkCondition.CheckPayload(argConditionsValue);
            // Each check writes spec, set and judge into columns 1 to 3 of its own fixed row: 0
            // payload, 1 moment, 2 stroke, 3 distance, 4 speed, 7 press speed, 8 press rate.
            dataGrid_Result_Rod[0].ResultColumn1 = checkCondition.CheckResultPayloadSpec;
            dataGrid_Result_Rod[0].ResultColumn2 = checkCondition.CheckResultPayloadSet;
            dataGrid_Result_Rod[0].ResultColumn3 = checkCondition.CheckResultPayloadJudge;

            if (result == false)
            {
                check = false;
            }

            //ストローク
            result = checkCondition.CheckStroke(argConditionsValue);
            dataGrid_Result_Rod[2].ResultColumn1 = checkCondition.CheckResultStrokeSpec;
            dataGrid_Result_Rod[2].ResultColumn2 = checkCondition.CheckResultStrokeSet;
            dataGrid_Result_Rod[2].ResultColumn3 = checkCondition.CheckResultStrokeJudge;

            if (result == false)
            {
                check = false;
            }

            //移動距離
            result = checkCondition.CheckDistance(argConditionsValue);
            dataGrid_Result_Rod[3].ResultColumn1 = checkCondition.CheckResultDistSpec;
            dataGrid_Result_Rod[3].ResultColumn2 = checkCondition.CheckResultDistSet;
            dataGrid_Result_Rod[3].ResultColumn3 = checkCondition.CheckResultDistJudge;

            // On pass, both position and press distance go back to black. On fail, position turns
            // red, and press distance also turns red unless the method is ACTS_CS_00040.
            if (result)
            {
                View_text_RodCondition_Position.Foreground = new SolidColorBrush(Colors.Black);
                View_text_RodCondition_PressDist.Foreground = new SolidColorBrush(Colors.Black);
            }
            else
            {
                if (View_cmb_RodCondition_OpeMethod.Text == ACTS_CS_00040)
                {
                    View_text_RodCondition_Position.Foreground = new SolidColorBrush(Colors.Red);
                }
                else
                {
                    View_text_RodCondition_Position.Foreground = new SolidColorBrush(Colors.Red);
                    View_text_RodCondition_PressDist.Foreground = new SolidColorBrush(Colors.Red);
                }
                check = false;
            }
            

            // Speed is checked only when the stroke judgement equals ACTS_CS_00062. Any other
            // stroke judgement leaves row 4 as dashes, leaves the velocity box colour unchanged
            // and clears the speed chart flag.
            if (checkCondition.CheckResultStrokeJudge == ACTS_CS_00062)
            {
                // 速度
                result = checkCondition.CheckSpeed(argConditionsValue);
                dataGrid_Result_Rod[4].ResultColumn1 = checkCondition.CheckResultSpeedSpec;
                dataGrid_Result_Rod[4].ResultColumn2 = checkCondition.CheckResultSpeedSet;
                dataGrid_Result_Rod[4].ResultColumn3 = checkCondition.CheckResultSpeedJudge;

                if (result)
                {
                    View_text_RodCondition_Velocity.Foreground = new SolidColorBrush(Colors.Black);
                }
                else
                {
                    View_text_RodCondition_Velocity.Foreground = new SolidColorBrush(Colors.Red);
                    check = false;
                }
            }
            else
            {
                dataGrid_Result_Rod[4].ResultColumn1 = "-";
                dataGrid_Result_Rod[4].ResultColumn2 = "-";
                dataGrid_Result_Rod[4].ResultColumn3 = "-";
                draw_speedloadchart_flag = false;
            }


            // プッシュスピード
            result = checkCondition.CheckPressSpeed(argConditionsValue);
            dataGrid_Result_Rod[7].ResultColumn1 = checkCondition.CheckResultPressSpeedSpec;
            dataGrid_Result_Rod[7].ResultColumn2 = checkCondition.CheckResultPressSpeedSet;
            dataGrid_Result_Rod[7].ResultColumn3 = checkCondition.CheckResultPressSpeedJudge;
            if (result)
            {
                View_text_RodCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Black);
            }
            else
            {
                View_text_RodCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Red);
                check = false;
            }

            // 押し付け率
            if (View_cmb_RodCondition_OpeMethod.Text == ACTS_CS_00040)
            {
                // 前出しプレスでない場合
                dataGrid_Result_Rod[8].ResultColumn1 = "-";
                dataGrid_Result_Rod[8].ResultColumn2 = "-";
                dataGrid_Result_Rod[8].ResultColumn3 = "-";
            }
            else
            {
                CheckPressRate();
                if (dataGrid_Result_Rod[8].ResultColumn3 == ACTS_CS_00063)
                {
                    check = false;
                }
            }

            // ガイド付合い番の時は許容モーメント/長受けオフセット量の確認なし
            if (GuideCheckBox.IsChecked == false)
            {
                result = checkCondition.CheckMomentEBR(argConditionsValue);
                dataGrid_Result_Rod[1].ResultColumn1 = checkCondition.CheckResultMomentSpec;
                dataGrid_Result_Rod[1].ResultColumn2 = checkCondition.CheckResultMomentSet;
                dataGrid_Result_Rod[1].ResultColumn3 = checkCondition.CheckResultMomentJudge;
                OffsetEBR = checkCondition.OffsetEBR;
                OverhungEBR = checkCondition.OverhungEBR;
                PayloadSet = checkCondition.PayloadSet;
            }
            else
            {
                result = true;
                dataGrid_Result_Rod[1].ResultColumn1 = "-";
                dataGrid_Result_Rod[1].ResultColumn2 = "-";
                dataGrid_Result_Rod[1].ResultColumn3 = "-";
                OffsetEBR = 0;
                OverhungEBR = 0;
                PayloadSet = checkCondition.PayloadSet;
            }
            // 許容モーメント描画
            RtbitmapOffset = new(1, 1, 96, 96, PixelFormats.Pbgra32);
            RtbitmapOverhung = new(1, 1, 96, 96, PixelFormats.Pbgra32);
            if (GuideCheckBox.IsChecked == false)
            {
                // Vertical posture (ACTS_CS_00070) draws only the X offset chart. Any other
                // posture draws both the X offset chart and the Z overhung chart.
                if (View_cmb_RodConditions_Posture.Text == ACTS_CS_00070)
                {
                    calcChart.CalcChartEBRMomentVertical(argConditionsValue);
                    var plot = calcChart.CrateChartEBRMoment(calcChart.x_offset, calcChart.y_payload_offset, OffsetEBR, PayloadSet, ACTS_CS_00112 + "(X)");
                    var border = new Border() { Width = dummyWidth, Height = dummyHeight };
                    border.Child = plot;
                    // The DrawingVisual below paints the laid-out Border through a VisualBrush
                    // over the same 300×200 rectangle. This gives RenderTargetBitmap a single
                    // visual to render.
                    border.CacheMode = new BitmapCache();
                    border.Measure(new Size(dummyWidth, dummyHeight));
                    border.Arrange(new Rect(new Point(), new Size(dummyWidth, dummyHeight)));

                    var visual = new DrawingVisual();
                    using (var context = visual.RenderOpen())
                    {
                        var vb = new VisualBrush(border);

                        context.DrawRectangle(vb, null, new Rect(new Point(), new Size(dummyWidth, dummyHeight)));
                    }
                    // Rendering chart offscreen (chart renders onscreen by default only)
                    Dispatcher.Invoke(() =>
                    {
                        // At 96 DPI one device-independent unit equals one pixel, so the bitmap is
                        // exactly 300×200 pixels. The Border is measured and arranged above,
                        // because nothing else lays out an element outside the visual tree.
                        var rtbitmap = new RenderTargetBitmap(dummyWidth, dummyHeight, 96, 96, PixelFormats.Pbgra32);

                        rtbitmap.Render(visual);
                        RtbitmapOffset = rtbitmap;

                    }, System.Windows.Threading.DispatcherPriority.Loaded);
                }
                else
                {
                    // The horizontal calculation also takes OffsetEBR and OverhungEBR. Both charts
                    // then plot the same x_offset and y_payload_offset series, differing only in
                    // the limit value and the axis label.
                    calcChart.CalcChartEBRMomentHorizon(argConditionsValue, OffsetEBR, OverhungEBR);
                    var plot = calcChart.CrateChartEBRMoment(calcChart.x_offset, calcChart.y_payload_offset, OffsetEBR, PayloadSet, ACTS_CS_00112 + "(X)");
                    var border = new Border() { Width = dummyWidth, Height = dummyHeight };
                    border.Child = plot;
                    border.CacheMode = new BitmapCache();
                    border.Measure(new Size(dummyWidth, dummyHeight));
                    border.Arrange(new Rect(new Point(), new Size(dummyWidth, dummyHeight)));

                    var visual = new DrawingVisual();
                    using (var context = visual.RenderOpen())
                    {
                        var vb = new VisualBrush(border);

                        context.DrawRectangle(vb, null, new Rect(new Point(), new Size(dummyWidth, dummyHeight)));
                    }

                    // Same offscreen pattern as the first chart, using the overhung limit and the
                    // "(Z)" label.
                    var plot2 = calcChart.CrateChartEBRMoment(calcChart.x_offset, calcChart.y_payload_offset, OverhungEBR, PayloadSet, ACTS_CS_00113 + "(Z)");
                    var border2 = new Border() { Width = dummyWidth, Height = dummyHeight };
                    border2.Child = plot2;
                    border2.CacheMode = new BitmapCache();
                    border2.Measure(new Size(dummyWidth, dummyHeight));
                    border2.Arrange(new Rect(new Point(), new Size(dummyWidth, dummyHeight)));

                    var visual2 = new DrawingVisual();
                    using (var context = visual2.RenderOpen())
                    {
                        var vb2 = new VisualBrush(border2);

                        context.DrawRectangle(vb2, null, new Rect(new Point(), new Size(dummyWidth, dummyHeight)));
                    }

                    // Rendering chart offscreen (chart renders onscreen by default only)
                    Dispatcher.Invoke(() =>
                    {
                        var rtbitmap = new RenderTargetBitmap(dummyWidth, dummyHeight, 96, 96, PixelFormats.Pbgra32);
                        rtbitmap.Render(visual);
                        RtbitmapOffset = rtbitmap;

                        var rtbitmap2 = new RenderTargetBitmap(dummyWidth, dummyHeight, 96, 96, PixelFormats.Pbgra32);
                        rtbitmap2.Render(visual2);
                        RtbitmapOverhung = rtbitmap2;

                    }, System.Windows.Threading.DispatcherPriority.Loaded);
                }
            }

            // Recolours columns 2 to 6 of the first four payload rows (20 cells) by the moment
            // result. GetCellContent returns null for a row without a generated container, and
            // such a cell matches neither type and is skipped.
            if (result)
            {
                for (int columnIndex = 2; columnIndex <= 6; columnIndex++)
                {
                    // Items[rowIndex] requires the payload grid to hold at least four items.
                    for (int rowIndex = 0; rowIndex < 4; rowIndex++)
                    {
                        FrameworkElement cell = View_dgrd_Condition_Payload.Columns[columnIndex].GetCellContent(View_dgrd_Condition_Payload.Items[rowIndex]);

                        if (cell is TextBlock)
                        {
                            ((TextBlock)cell).Foreground = new SolidColorBrush(Colors.Black);
                        }
                        else if (cell is TextBox)
                        {
                            ((TextBox)cell).Foreground = new SolidColorBrush(Colors.Black);
                        }
                    }
                }
            }
            else
            {
                for (int columnIndex = 2; columnIndex <= 6; columnIndex++)
                {
                    for (int rowIndex = 0; rowIndex < 4; rowIndex++)
                    {
                        FrameworkElement cell = View_dgrd_Condition_Payload.Columns[columnIndex].GetCellContent(View_dgrd_Condition_Payload.Items[rowIndex]);

                        if (cell is TextBlock)
                        {
                            ((TextBlock)cell).Foreground = new SolidColorBrush(Colors.Red);
                        }
                        else if (cell is TextBox)
                        {
                            ((TextBox)cell).Foreground = new SolidColorBrush(Colors.Red);
                        }
                    }
                }
                check = false;
            }

            // checkCondition can also veto either chart. These flags are only lowered here, never
            // raised.
            if (!checkCondition.DrawPayloadChartFlag)
            {
                draw_payloadchart_flag = false;
            }

            if (!checkCondition.DrawSpeedChartFlag)
            {
                draw_speedloadchart_flag = false;
            }

            return check;

        }

        /// <summary>
        /// Returns "EBR-" + size + "-FA" only when the flange text equals ACTS_CS_00104 + "(FA)"
        /// and size is not null, e.g. size "32" gives "EBR-32-FA". Any other flange, or a null
        /// size, gives "-".
        /// </summary>
        public string CreateModelFlange(string flange, string size)
        {
            if (flange == ACTS_CS_00104 + "(FA)")
            {
                if(size != null)
                {
                    return "EBR-" + size + "-FA";
                }
                return "-";
            }
            return "-";
        }

        // タブ切り替え判定
        private void SelectionState_TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returning to the first tab discards the data gathered for changing the mating part,
            // for both the EBR and GSSD2 variants. It also empties both comment blocks so old
            // results are not shown.
            if (SelectionState_TabControl.SelectedIndex == 0)
            {
                // 合い番変更に関するデータ初期化
                subWinCombDataEBR_ECMGA.clear();
                subWinAttachDataEBR_ECMGA.clear();
                subWinParentDataEBR_ECMGA.clear();
                subWinCombDataEBR_ECGA.clear();
                subWinAttachDataEBR_ECGA.clear();
                subWinParentDataEBR_ECGA.clear();

                // 合い番変更に関するデータ初期化（GSSD2用本面のみ対応）
                subWinCombDataGSSD2_ECMGA.clear();
                subWinAttachDataGSSD2_ECMGA.clear();
                subWinCombDataGSSD2_ECGA.clear();
                subWinAttachDataGSSD2_ECGA.clear();

                // チェック結果のコメントを削除
                TextBlock_result_Comment_Rod.Text = string.Empty;
                TextBlock_Condition_Comment.Text = string.Empty;
            }
            else if (SelectionState_TabControl.SelectedIndex == 1)
            {
                // Condition タブが選択されたときの処理
                GuideCheckBox.Checked += GuideCheckBox_Checked;
                GuideCheckBox.Unchecked += GuideCheckBox_Unchecked;

                // ガイド付：編集不可、ガイド無：編集可
                if (GuideCheckBox.IsChecked == true)
                {
                    SetDataGridEditability(false);
                }
                else
                {
                    SetDataGridEditability(true);
                }

                // ペイロード表のソート防止（1行目のオフセット量を変更した際に発生）
                TabControl tabControl = e.OriginalSource as TabControl;
                if (tabControl != null && tabControl == SelectionState_TabControl)
                {
                    View_dgrd_Condition_Payload.ItemsSource = null;
                    View_dgrd_Condition_Payload.ItemsSource = dataGrid_Payloads_Rod;
                }
            }
            else if (SelectionState_TabControl.SelectedIndex == 2)
            {
                // The other-chart button is disabled when the guide is checked, which matches
                // CheckItems drawing no moment charts in that case.
                if (GuideCheckBox.IsChecked == true)
                {
                    ShowOtherChart_Rod.IsEnabled = false;
                }
                else
                {
                    ShowOtherChart_Rod.IsEnabled = true;
                }
            }
        }

        #region Click Event

        // 判定結果のコメント作成
        private void CreateComment()
        {
            // Both comment blocks are rebuilt from scratch from the judge columns of
            // dataGrid_Result_Rod, where ACTS_CS_00063 marks NG. The result tab finally receives a
            // copy of the condition text.
            TextBlock_Condition_Comment.Text = string.Empty;
            TextBlock_result_Comment_Rod.Text = string.Empty;
            if (dataGrid_Result_Rod[2].ResultColumn3 == ACTS_CS_00063)
            {
                TextBlock_Condition_Comment.Text += ACTS_CS_00078 + "\n"; //ストローク外
            }
            
            // The payload message is skipped when the spec column shows "-", even if the judgement
            // is NG.
            if (dataGrid_Result_Rod[0].ResultColumn3 == ACTS_CS_00063 && dataGrid_Result_Rod[0].ResultColumn1 != "-")
            {
                // The ?? guards a null spec, and any ACTS_CS_00124 text is stripped before the
                // value is formatted into the message.
                string ngValue = dataGrid_Result_Rod[0].ResultColumn1 ?? "";
                ngValue = ngValue.Replace(ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += ACTS_CS_00076 + "\n　" + string.Format(ACTS_CS_00077, ngValue) + "\n"; //ペイロードNG
            }

            if (dataGrid_Result_Rod[1].ResultColumn3 == ACTS_CS_00063 && dataGrid_Result_Rod[1].ResultColumn1 != "-")
            {
                string ngValue = dataGrid_Result_Rod[1].ResultColumn1 ?? "";
                ngValue = ngValue.Replace(ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += ACTS_CS_00125 + "\n" + ACTS_CS_00126 + "\n"; //モーメント計算NG
            }

            if (dataGrid_Result_Rod[3].ResultColumn3 == ACTS_CS_00063)
            {
                // The distance message is added only when the stroke text parses as an integer of
                // 50 or more. "60" adds it, while "30", "abc" (parsed as 0) and "50.5" (integer
                // parse fails, so 0) do not.
                int Stroke;
                if (!Int32.TryParse(View_text_RodCondition_Stroke.Text, out Stroke)){
                    Stroke = 0;
                }

                if(Stroke >= 50)
                {
                    TextBlock_Condition_Comment.Text += ACTS_CS_00079 + "\n" + System.String.Format(ACTS_CS_00080, View_text_RodCondition_Stroke.Text) + "\n"; //移動距離NG
                }
            }

            if (dataGrid_Result_Rod[4].ResultColumn3 == ACTS_CS_00063)
            {
                // Reports x_speed[1] as the checked speed and the largest x_speed value as the
                // limit, so x_speed needs at least two elements. For {0, 150, 300} the message
                // shows 150 and 300.
                double maxVel = x_speed.Max();
                double chkVel = x_speed[1];
                TextBlock_Condition_Comment.Text += ACTS_CS_00081 + "\n　" + System.String.Format(ACTS_CS_00082, chkVel.ToString(), maxVel.ToString()) + "\n";  //速度 速度指定値
            }

            // Rows 5 and 6 are not written by CheckItems. Both their messages use the same format
            // ACTS_CS_00084.
            if (dataGrid_Result_Rod[5].ResultColumn3 == ACTS_CS_00063)
            {
                string ngValue = dataGrid_Result_Rod[5].ResultColumn1 ?? "";
                ngValue = ngValue.Replace(ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += ACTS_CS_00083 + "\n　" + System.String.Format(ACTS_CS_00084, ngValue) + "\n";  // サイクルタイム  サイクルタイムNG
            }

            if (dataGrid_Result_Rod[6].ResultColumn3 == ACTS_CS_00063)
            {
                string ngValue = dataGrid_Result_Rod[6].ResultColumn1 ?? "";
                ngValue = ngValue.Replace(ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += ACTS_CS_00085 + "\n　" + System.String.Format(ACTS_CS_00084, ngValue) + "\n";  // 停止時間　停止時間NG
            }

            if (dataGrid_Result_Rod[7].ResultColumn3 == ACTS_CS_00063)
            {
                string ngValue = dataGrid_Result_Rod[7].ResultColumn1 ?? "";
                ngValue = ngValue.Replace(ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += ACTS_CS_00087 + "\n　"  + System.String.Format(ACTS_CS_00137, ngValue) + "\n";  //プレススピード
            }

            if (dataGrid_Result_Rod[8].ResultColumn3 == ACTS_CS_00063)
            {
                string ngValue = dataGrid_Result_Rod[8].ResultColumn1 ?? "";
                ngValue = ngValue.Replace(ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += ACTS_CS_00089 + "\n　" + System.String.Format(ACTS_CS_00139, ngValue) + "\n";  // 押し付け率
            }

            // These fixed texts are appended with no trailing newline, after all row-based
            // messages.
            if (model_flag == false)
            {
                TextBlock_Condition_Comment.Text += ACTS_CS_00097;
            }
            if (condition_flag == false)
            {
                TextBlock_Condition_Comment.Text += ACTS_CS_00098;
            }

            TextBlock_result_Comment_Rod.Text = TextBlock_Condition_Comment.Text;
        }

        /// <summary>
        /// Re-parses stroke and velocity with the same fallbacks as CheckItems (0 and 2.0), but
        /// fills only part of the argument object. The moment values passed on are those stored by
        /// the last CheckItems run.
        /// </summary>
        private void ShowOtherChart_Rod_Click(object sender, RoutedEventArgs e)
        {
            double Stroke;
            double Velocity;

            if (!Double.TryParse(View_text_RodCondition_Stroke.Text, out Stroke))
            {
                Stroke = 0;
            }
            if (!Double.TryParse(View_text_RodCondition_Velocity.Text, out Velocity))
            {
                Velocity = 2.0;
            }

            string Model;

            Model = View_cmb_RodCondition_Model.Text + View_cmb_RodCondition_Size.Text;

            CheckConditionArgumentValue argConditionsValue = new CheckConditionArgumentValue()
            {
                Payloads = dataGrid_Payloads_Rod,
                Model = Model,
                Act = View_cmb_RodCondition_Model.Text,
                Stroke = Stroke,
                Posture = View_cmb_RodConditions_Posture.Text,
                Velocity = Velocity,
                X_speed = x_speed,
                Y_payload = y_payload
            };

            // A new window is created on every click and replaces the previous reference. Owner
            // ties it to the hosting window, and Show opens it modelessly so the main UI stays
            // usable.
            subWindowInstance = new OtherChartWindow(argConditionsValue, OffsetEBR, OverhungEBR, PayloadSet);
            subWindowInstance.Owner = Window.GetWindow(this);
            subWindowInstance.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            subWindowInstance.Show();
        }
        #endregion

        private void GuideCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // ガイド付の場合
            SetDataGridEditability(false);
        }

        private void GuideCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // ガイド無の場合
            SetDataGridEditability(true);
        }

        /// <summary>
        /// Walks every item but changes only rows 1 to 3, leaving row 0 editable.
        /// ContainerFromIndex returns null for rows not yet generated, and those rows are left as
        /// they are.
        /// </summary>
        private void SetDataGridEditability(bool allowEdit)
        {
            for (int i = 0; i < View_dgrd_Condition_Payload.Items.Count; i++)
            {
                DataGridRow row = (DataGridRow)View_dgrd_Condition_Payload.ItemContainerGenerator.ContainerFromIndex(i);
                if(row != null)
                {
                    if (i >= 1 && i <= 3)
                    {
                        row.IsEnabled = allowEdit; //各オフセット量の行もガイド付きの場合は編集不可に
                    }
                }
            }
        }

        /// <summary>
        /// Validates committed text edits. Row 0 must be a number ≥ 0 or empty, and rows 1 to 3
        /// must be any number or empty: "-5" is rejected in row 0 but accepted in row 1, and "abc"
        /// is rejected in both. A rejection shows a warning and cancels the cell edit. Rows after 3
        /// are not checked.
        /// </summary>
        private void View_dgrd_Condition_Payload_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            if (e.EditAction == DataGridEditAction.Commit)
            {
                // Only TextBox editors are validated; any other editing element is committed
                // unchecked.
                TextBox editedTextBox = e.EditingElement as TextBox;
                if (editedTextBox != null)
                {
                    string editedValue = editedTextBox.Text;
                    int rowIndex = e.Row.GetIndex();

                    // 行インデックス0の場合はXzデータのチェック
                    if (rowIndex == 0)
                    {
                        if ((!double.TryParse(editedValue, out double TryCheckXz) || TryCheckXz < 0) && editedValue != "")
                        {
                            MessageBox.Show(ACTS_CS_00101, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                            var dataGrid = sender as DataGrid;
                            dataGrid?.CancelEdit(DataGridEditingUnit.Cell);
                        }
                    }
                    // 行インデックス1、2、3の場合はXoffset、Yoffset、Zoffsetのデータのチェック
                    else if (rowIndex >= 1 && rowIndex <= 3)
                    {
                        if (!double.TryParse(editedValue, out double TryCheckOffset) && editedValue != "")
                        {
                            MessageBox.Show(ACTS_CS_00102, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                            var dataGrid = sender as DataGrid;
                            dataGrid?.CancelEdit(DataGridEditingUnit.Cell);
                        }
                    }
                }
            }
        }
    }
}
