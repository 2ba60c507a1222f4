/*
 * Runs the detailed rod actuator check when the select button is pressed, and fills the result
 * tab. The handler resets input colours and result cells. It then reads a payload table and a
 * stroke-speed table whose names CreateCsvPathEBR or CreateCsvPathGSSD2 build from the current
 * selections. Next it checks acceleration and deceleration against the payload table and, only if
 * that passes, computes the speed profile. A local judge flag stops later stages once a step
 * fails, while model_flag, condition_flag and the two draw flags record why and decide which
 * charts get real content. The part numbers are built from the model and controller choice
 * whatever the outcome, and the view then switches to tab index 2.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.Generic;
using ActLibrary;
using ActLibrary.DetailSelection;
using Common;
using OxyPlot;
using System;

namespace ACT_Selection.Rod
{
    /// <summary>
    /// ロッドタイプ選定 画面制御クラス
    /// </summary>
    public partial class Rod_Selection : UserControl
    {
        #region イベント

        /// <summary>
        /// 選定結果表示
        /// 選定ボタン押したときだけ通る
        /// @memo
        /// D.10.1.1 チェック条件
        /// 選定結果の途中までをデータグリッド、線図に表示
        /// →どのステップ終了位置でNGかを確認できるようにする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BottunDetailJudgement_Rod_Click(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            // Both paths are assigned in each branch of the model test below, so they are always
            // set before ReadCsv is called.
            string csv_payload;
            string csv_speed;
            // These locals are filled through TryParse out parameters. A failed parse leaves the
            // value at 0, but every failure also clears judge, so the calculation that would read
            // it does not run.
            double position, velocity, acc, dec, pressVelocity, pressDistance;
            // judge gates each later calculation stage. Once it is false, no further calculation
            // or CheckItems runs, but the grid refresh, chart, comment and part-number sections
            // below still execute.
            bool judge = false;
            // A new CalcChart is made on each click. It holds the results of both calculations and
            // builds both chart views.
            var calcChart = new CalcChart();

            ///テキストボックス色初期化
            this.TextColorInit();

            //初期化
            this.model_flag = true;
            // condition_flag is lowered whenever an input value fails to parse. This is separate
            // from model_flag, which is lowered only when a table is missing or empty.
            this.condition_flag = true;
            this.draw_payloadchart_flag = true;
            // The draw flags start true and are only ever lowered below. Each one decides whether
            // its chart gets real content or a blank plot.
            this.draw_speedloadchart_flag = true;

            // Resets the spec, set and judgement columns of every result row to "-". Rows that a
            // failing run never reaches then show "-" instead of values from the previous click.
            for (int i = 0; i < dataGrid_Result_Rod.Count; i++)
            {
                dataGrid_Result_Rod[i].ResultColumn1 = "-";
                dataGrid_Result_Rod[i].ResultColumn2 = "-";
                dataGrid_Result_Rod[i].ResultColumn3 = "-";
            }

            // Null checks cover the case where no table has been read yet. Both fields are
            // replaced by the ReadCsv results just below anyway.
            if (this.payloaddata != null)
            {
                this.payloaddata.Clear();
            }
            if (this.speeddata != null)
            {
                this.speeddata.Clear();
            }

            ///ReadCSVで読み込むファイルパス
            if (View_cmb_RodCondition_Model.Text == "EBR")
            {
                // EBR builds its table names through CreateCsvPathEBR. Flag 0 gives the payload
                // table and 1 the stroke-speed table.
                csv_payload = CreateCsvPathEBR(0);
                csv_speed = CreateCsvPathEBR(1);
            }
            else
            {
                // Every model other than EBR goes through the GSSD2 naming, including values that
                // the part-number section later shows as "-".
                csv_payload = CreateCsvPathGSSD2(0);
                csv_speed = CreateCsvPathGSSD2(1);
            }

            ///ペイロード線図用ファイルパス設定
            this.payloaddata = ActLibrary.CsvReaderBasic.ReadCsv(csv_payload) ?? new List<List<string>>();

            ///容量線図用ファイルパス設定
            this.speeddata = ActLibrary.CsvReaderBasic.ReadCsv(csv_speed) ?? new List<List<string>>();

            #region 選定チェック・線図表示

            /// !! ペイロード線図,容量線図のどちらかが空ならば線図は表示しない !!
            if (this.payloaddata.Count != 0 && this.speeddata.Count != 0)
            {
                judge = true;
            }
            else
            {
                // Both tables must have rows. A null ReadCsv result becomes an empty list, so a
                // missing table and an empty one both skip every calculation and blank both
                // charts.
                judge = false;
                this.model_flag = false;

                this.draw_payloadchart_flag = false;
                this.draw_speedloadchart_flag = false;
            }

            ///判定条件、線図選定①
            if (judge == true)
            {
                // Stage one needs only acceleration and deceleration. A bad value in either blanks
                // both charts, because the payload check cannot run without them.
                if (double.TryParse(View_text_RodConditions_Acc.Text, out acc) == false)
                {
                    judge = false;
                    this.condition_flag = false;

                    this.draw_payloadchart_flag = false;
                    this.draw_speedloadchart_flag = false;
                }
                if (double.TryParse(View_text_RodConditions_Decc.Text, out dec) == false)
                {
                    judge = false;
                    this.condition_flag = false;

                    this.draw_payloadchart_flag = false;
                    this.draw_speedloadchart_flag = false;
                }

                if(judge == true)
                {
                    // The payload calculation receives the table rows and the two rates only.
                    // Position, speed and press values are not passed at this stage.
                    var calc = new CalcChartArgumentValue
                    {
                        Payloaddata = this.payloaddata,
                        Acc = acc,
                        Dec = dec,
                    };
                    // The boolean result becomes judge, so a failed payload check also skips stage
                    // two and CheckItems.
                    judge = calcChart.CalcPayloadChart(calc);

                    // Row 5 of the result grid receives the Acc results and row 6 the Dec results,
                    // each as spec value, set value and judgement text, in columns 1 to 3.
                    dataGrid_Result_Rod[5].ResultColumn1 = calcChart.CheckResultAccSpec;
                    dataGrid_Result_Rod[5].ResultColumn2 = calcChart.CheckResultAccSet;
                    dataGrid_Result_Rod[5].ResultColumn3 = calcChart.CheckResultAccJudge;

                    dataGrid_Result_Rod[6].ResultColumn1 = calcChart.CheckResultDecSpec;
                    dataGrid_Result_Rod[6].ResultColumn2 = calcChart.CheckResultDecSet;
                    dataGrid_Result_Rod[6].ResultColumn3 = calcChart.CheckResultDecJudge;

                    // The judgement text is compared with the ACTS_CS_00062 resource string. Any
                    // other text turns the input red and blanks both charts, whatever boolean
                    // CalcPayloadChart returned.
                    if (calcChart.CheckResultAccJudge == Properties.Resources.ACTS_CS_00062)
                    {
                        View_text_RodConditions_Acc.Foreground 
                            = new SolidColorBrush(Colors.Black);
                    }
                    else
                    {
                        View_text_RodConditions_Acc.Foreground
                            = new SolidColorBrush(Colors.Red);

                        this.draw_payloadchart_flag = false;
                        this.draw_speedloadchart_flag = false;
                    }
                    if (calcChart.CheckResultDecJudge == Properties.Resources.ACTS_CS_00062)
                    {
                        View_text_RodConditions_Decc.Foreground
                            = new SolidColorBrush(Colors.Black);
                    }
                    else
                    {
                        View_text_RodConditions_Decc.Foreground 
                            = new SolidColorBrush(Colors.Red);

                        this.draw_payloadchart_flag = false;
                        this.draw_speedloadchart_flag = false;
                    }
                }
            }

            ///判定条件、線図選定②
            if (judge == true)
            {
                ///座標値
                if (double.TryParse(View_text_RodCondition_Position.Text, out position) == false)
                {
                    // Stage two parses again with red highlighting. A failure here lowers only
                    // draw_speedloadchart_flag. The payload chart depends only on acceleration and
                    // deceleration, which stage one already accepted, so it can still be drawn.
                    View_text_RodCondition_Position.Foreground
                        = new SolidColorBrush(Colors.Red);
                    judge = false;
                    this.condition_flag = false;

                    this.draw_speedloadchart_flag = false;
                }
                ///速度
                if (double.TryParse(View_text_RodCondition_Velocity.Text, out velocity) == false)
                {
                    View_text_RodCondition_Velocity.Foreground
                        = new SolidColorBrush(Colors.Red);
                    judge = false;
                    this.condition_flag = false;

                    this.draw_speedloadchart_flag = false;
                }
                ///加速度
                if (double.TryParse(View_text_RodConditions_Acc.Text, out acc) == false)
                {
                    View_text_RodConditions_Acc.Foreground 
                        = new SolidColorBrush(Colors.Red);
                    judge = false;
                    this.condition_flag = false;

                    this.draw_speedloadchart_flag = false;
                }
                ///減速度
                if (double.TryParse(View_text_RodConditions_Decc.Text, out dec) == false)
                {
                    View_text_RodConditions_Decc.Foreground 
                        = new SolidColorBrush(Colors.Red);
                    judge = false;
                    this.condition_flag = false;

                    this.draw_speedloadchart_flag = false;
                }

                // Press distance and press speed are read only when the operation method text
                // equals the ACTS_CS_00041 resource. For any other method both are set to 0, so
                // the speed calculation always gets defined values.
                if(View_cmb_RodCondition_OpeMethod.Text == Properties.Resources.ACTS_CS_00041)
                {
                    /// 押付距離
                    if (double.TryParse(View_text_RodCondition_PressDist.Text, 
                                        out pressDistance) == false)
                    {
                        View_text_RodCondition_PressDist.Foreground = new SolidColorBrush(Colors.Red);
                        judge = false;
                        this.condition_flag = false;

                        this.draw_speedloadchart_flag = false;
                    }
                    /// 押付速度
                    if (double.TryParse(View_text_RodCondition_PressSpeed.Text,
                                        out pressVelocity) == false)
                    {
                        View_text_RodCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Red);
                        judge = false;
                        this.condition_flag = false;

                        this.draw_speedloadchart_flag = false;
                    }
                }
                else
                {
                    pressDistance = 0;
                    pressVelocity = 0;
                }

                if(judge == true)
                {
                    // The speed calculation gets the operation method, target position, speed,
                    // both rates and the press values, but not the table rows that stage one used.
                    var calc = new CalcChartArgumentValue
                    {
                        MoveMethod = View_cmb_RodCondition_OpeMethod.Text,
                        Position = position,
                        Velocity = velocity,
                        Acc = acc,
                        Dec = dec,
                        PressVelocity = pressVelocity,
                        PressDistance = pressDistance,
                    };
                    // The return value is ignored, so judge stays true after this call.
                    calcChart.CalcSpeedChart(calc);

                    // The chart arrays and the lifetime are copied into fields. The chart section
                    // below draws from these fields, and this handler updates them only here.
                    this.x_speed = calcChart.x_speed;
                    this.y_payload = calcChart.y_payload;
                    this.x_time = calcChart.x_time;
                    this.y_speed = calcChart.y_speed;
                    this.calcChartLifetime = calcChart.CalcChartLifeTime;
                }
            }

            #endregion

            //-------------------
            // 選定チェック
            //-------------------
            if (judge == true)
            {
                ///ペイロード線図・容量線図でのチェックを行う
                judge = this.CheckItems();
            }

            #region すべてのデータグリッドの表示更新

            // ドロップダウンリストの表示を更新（カスタム列用。）
            View_dgrd_result_Rod.Items.Refresh();

            #endregion

            #region 線図表示

            ///容量線図
            GridSpeedChart.Children.Clear();
            // The speed chart is drawn unless a table was missing, any input failed to parse, or
            // an acceleration or deceleration judgement was not the ACTS_CS_00062 text.
            if (draw_speedloadchart_flag)
            {
                calcChart.CreateSpeedChart(this.x_time, this.y_speed);
                GridSpeedChart.Children.Add(calcChart.ChartPlotView);
                ///最終時刻を取り出す
                var calc_time = this.x_time[this.x_time.Count - 1].ToString("F2");
                // The label shows the ACTS_CS_00052 resource and the last x_time entry with two
                // decimals. For example, 1.23456 becomes "1.23[s]".
                this.Text_PosiTime_Rod.Text = $"{Properties.Resources.ACTS_CS_00052} = {calc_time}[s]";
            }
            ///線図に線を表示しない場合
            else if (draw_speedloadchart_flag == false)
            {
                //線図を表示しない場合は仮の線図を表示させる
                OxyPlot.Wpf.PlotView plotView = new OxyPlot.Wpf.PlotView();
                this.GridSpeedChart.Children.Add(plotView);
            }
            // InvalidatePlot(true) makes OxyPlot refresh the model together with its data. The
            // null check covers runs in which no chart model was built.
            if (calcChart.ChartPlotModel != null)
            {
                calcChart.ChartPlotModel.InvalidatePlot(true);
            }


            ///可搬質量線図
            GridPayloadChart.Children.Clear();
            // The payload chart is blanked only when a table was missing, a stage-one rate failed
            // to parse, or an acceleration or deceleration judgement was not the ACTS_CS_00062
            // text.
            if (draw_payloadchart_flag)
            {
                // PayloadSet and the raw velocity text are passed as they stand, so the velocity
                // reaches the chart as typed, not as the parsed number.
                calcChart.CreatePayloadChart(this.x_speed,this.y_payload, this.PayloadSet, View_text_RodCondition_Velocity.Text);
                // Each grid reads ChartPlotView right after its own Create call. The two
                // build-and-add pairs must therefore stay in this order.
                GridPayloadChart.Children.Add(calcChart.ChartPlotView);
            }
            ///線図に線を表示しない場合
            else if (draw_payloadchart_flag == false)
            {
                //線図を表示しない場合は仮の線図を表示させる
                OxyPlot.Wpf.PlotView plotView = new OxyPlot.Wpf.PlotView();
                this.GridPayloadChart.Children.Add(plotView);
            }
            if (calcChart.ChartPlotModel != null)
            {
                calcChart.ChartPlotModel.InvalidatePlot(true);
            }

            #endregion

            #region コメント表示

            // コメント表示
            CreateComment();

            #endregion

            #region 選定品番

            ///選定品番表示場所
            this.Text_SelectActModel_Rod.Text = string.Empty;
            // These result fields are cleared before the branches because not every branch sets
            // them. For example, GSSD2 with FENLATIA sets no accessory, and only FENLATIA branches
            // set the second controller line.
            this.Text_SelectCtrlModel_1_Rod.Text = string.Empty;
            this.Text_SelectCtrlModel_2_Rod.Text = string.Empty;

            this.Text_SelectAccessoryModel1_Rod.Text = string.Empty;
            this.Text_SelectAccessoryModel2_Rod.Text = string.Empty;
            this.Text_AccessoryName1.Text = string.Empty;
            this.Text_AccessoryName2.Text = string.Empty;
            ///選定成功
            if (View_cmb_RodCondition_Model.Text == "EBR")
            {
                // The controller text picks the combination data behind every part number:
                // subWinCombDataEBR_ECMGA for FENLATIA and subWinCombDataEBR_ECGA for ECG. The
                // FENLATIA build passes an empty string where ECG passes Fitting.
                if (View_cmb_RodConditions_Ctrl.Text == "FENLATIA")
                {
                    // アクチュエータ
                    this.Text_SelectActModel_Rod.Text = CreateFullModelEBR(View_cmb_RodCondition_Model.Text,
                                                                           View_cmb_RodCondition_Size.Text,
                                                                           subWinCombDataEBR_ECMGA.MotSet,
                                                                           subWinCombDataEBR_ECMGA.Flange,
                                                                           View_cmb_RodConditions_Lead.Text,
                                                                           View_text_RodCondition_Stroke.Text,
                                                                           subWinCombDataEBR_ECMGA.Brake,
                                                                           subWinCombDataEBR_ECMGA.Encoder,
                                                                           subWinCombDataEBR_ECMGA.Cable,
                                                                           string.Empty,
                                                                           View_cmb_RodConditions_Option.Text);
                    // A Slider_Selection instance supplies the cable and controller model
                    // builders. They take the model name as a string, here "EBR".
                    ACT_Selection.Slider.Slider_Selection slider_Selection 
                        = new ACT_Selection.Slider.Slider_Selection();
                    this.Text_SelectMotCableModel_Rod.Text
                        = slider_Selection.CreateModelMotCable("EBR",
                                                               subWinCombDataEBR_ECMGA.Cable,
                                                               View_cmb_RodConditions_Option.Text);
                    this.Text_SelectEncCableModel_Rod.Text
                        = slider_Selection.CreateModelEncCable("EBR",
                                                               subWinCombDataEBR_ECMGA.Cable,
                                                               View_cmb_RodConditions_Option.Text);

                    // オプション
                    this.Text_SelectAccessoryModel1_Rod.Text
                        = CreateModelFlange(subWinCombDataEBR_ECMGA.Flange,
                                                    View_cmb_RodCondition_Size.Text);

                    // コントローラー本体
                    this.Text_SelectCtrlModel_1_Rod.Text
                        = slider_Selection.CreateModelFENLATIA_CModel(subWinCombDataEBR_ECMGA.EndUnit,
                                                                  subWinCombDataEBR_ECMGA.If,
                                                                  subWinCombDataEBR_ECMGA.CclkConnector);
                    // The second controller line combines the fixed "A" with the axis count from
                    // the combination data.
                    this.Text_SelectCtrlModel_2_Rod.Text
                        = slider_Selection.CreateModelFENLATIA_DModel("A",
                                                                  subWinCombDataEBR_ECMGA.AxisNum);
                    // ○オプション名表示
                    this.Text_AccessoryName1.Text = Properties.Resources.ACTS_CS_00122;
                }
                else if (View_cmb_RodConditions_Ctrl.Text == "ECG")
                {
                    // アクチュエータ
                    this.Text_SelectActModel_Rod.Text = CreateFullModelEBR(View_cmb_RodCondition_Model.Text,
                                                                           View_cmb_RodCondition_Size.Text,
                                                                           subWinCombDataEBR_ECGA.MotSet,
                                                                           subWinCombDataEBR_ECGA.Flange,
                                                                           View_cmb_RodConditions_Lead.Text,
                                                                           View_text_RodCondition_Stroke.Text,
                                                                           subWinCombDataEBR_ECGA.Brake,
                                                                           subWinCombDataEBR_ECGA.Encoder,
                                                                           subWinCombDataEBR_ECGA.Cable,
                                                                           subWinCombDataEBR_ECGA.Fitting,
                                                                           View_cmb_RodConditions_Option.Text);
                    ACT_Selection.Slider.Slider_Selection slider_Selection
                        = new ACT_Selection.Slider.Slider_Selection();
                    this.Text_SelectMotCableModel_Rod.Text
                        = slider_Selection.CreateModelMotCable("EBR",
                                                               subWinCombDataEBR_ECGA.Cable,
                                                               View_cmb_RodConditions_Option.Text);
                    this.Text_SelectEncCableModel_Rod.Text
                        = slider_Selection.CreateModelEncCable("EBR",
                                                               subWinCombDataEBR_ECGA.Cable,
                                                               View_cmb_RodConditions_Option.Text);

                    // オプション（IOケーブル・フランジ）
                    this.Text_SelectAccessoryModel1_Rod.Text
                        = slider_Selection.CreateModelIoCable(subWinCombDataEBR_ECGA.IoCable);
                    // Here slot 1 holds the IO cable and slot 2 the flange, while FENLATIA puts
                    // the flange in slot 1. The name resources follow the same slots,
                    // ACTS_CS_00122 beside the flange and ACTS_CS_00123 beside the IO cable.
                    this.Text_SelectAccessoryModel2_Rod.Text
                        = CreateModelFlange(subWinCombDataEBR_ECGA.Flange, View_cmb_RodCondition_Size.Text);

                    // コントローラー本体
                    this.Text_SelectCtrlModel_1_Rod.Text
                        = slider_Selection.CreateModelECG("A",
                                                          subWinCombDataEBR_ECGA.If,
                                                          subWinCombDataEBR_ECGA.Dinrail,
                                                          subWinCombDataEBR_ECGA.Cable);
                    // ○オプション名表示
                    this.Text_AccessoryName1.Text = Properties.Resources.ACTS_CS_00123;
                    this.Text_AccessoryName2.Text = Properties.Resources.ACTS_CS_00122;
                }
                else
                {
                    // With an unknown controller, the actuator, first controller and both cables
                    // show "-". Accessories and the second controller keep the empty text set
                    // above.
                    this.Text_SelectActModel_Rod.Text = "-";
                    this.Text_SelectCtrlModel_1_Rod.Text = "-";
                    this.Text_SelectMotCableModel_Rod.Text = "-";
                    this.Text_SelectEncCableModel_Rod.Text = "-";
                }
            }
            else if (View_cmb_RodCondition_Model.Text == "GSSD2")
            {
                // GSSD2 passes its flange and accessory choices into CreateFullModelGSSD2 rather
                // than onto separate accessory lines. The FENLATIA branch therefore sets no
                // accessory text or name.
                if (View_cmb_RodConditions_Ctrl.Text == "FENLATIA")
                {
                    // アクチュエータ
                    this.Text_SelectActModel_Rod.Text = CreateFullModelGSSD2(View_cmb_RodCondition_Size.Text,
                                                                             View_cmb_RodConditions_Lead.Text,
                                                                             View_text_RodCondition_Stroke.Text,
                                                                             subWinCombDataGSSD2_ECMGA.Brake,
                                                                             subWinCombDataGSSD2_ECMGA.Encoder,
                                                                             subWinCombDataGSSD2_ECMGA.Cable,
                                                                             subWinCombDataGSSD2_ECMGA.Option,
                                                                             subWinCombDataGSSD2_ECMGA.Flange,
                                                                             subWinCombDataGSSD2_ECMGA.Accessory);
                    ACT_Selection.Slider.Slider_Selection slider_Selection
                        = new ACT_Selection.Slider.Slider_Selection();
                    this.Text_SelectMotCableModel_Rod.Text
                        = slider_Selection.CreateModelMotCable("GSSD2",
                                                               subWinCombDataGSSD2_ECMGA.Cable,
                                                               View_cmb_RodConditions_Option.Text);
                    this.Text_SelectEncCableModel_Rod.Text
                        = slider_Selection.CreateModelEncCable("GSSD2",
                                                               subWinCombDataGSSD2_ECMGA.Cable,
                                                               View_cmb_RodConditions_Option.Text);

                    // コントローラー本体
                    this.Text_SelectCtrlModel_1_Rod.Text
                        = slider_Selection.CreateModelFENLATIA_CModel(subWinCombDataGSSD2_ECMGA.EndUnit,
                                                                  subWinCombDataGSSD2_ECMGA.If,
                                                                  subWinCombDataGSSD2_ECMGA.CclkConnector);
                    this.Text_SelectCtrlModel_2_Rod.Text
                        = slider_Selection.CreateModelFENLATIA_DModel("A",
                                                                  subWinCombDataGSSD2_ECMGA.AxisNum);
                }
                else if (View_cmb_RodConditions_Ctrl.Text == "ECG")
                {
                    // アクチュエータ
                    this.Text_SelectActModel_Rod.Text = CreateFullModelGSSD2(View_cmb_RodCondition_Size.Text,
                                                                             View_cmb_RodConditions_Lead.Text,
                                                                             View_text_RodCondition_Stroke.Text,
                                                                             subWinCombDataGSSD2_ECGA.Brake,
                                                                             subWinCombDataGSSD2_ECGA.Encoder,
                                                                             subWinCombDataGSSD2_ECGA.Cable,
                                                                             subWinCombDataGSSD2_ECGA.Option,
                                                                             subWinCombDataGSSD2_ECGA.Flange,
                                                                             subWinCombDataGSSD2_ECGA.Accessory);
                    ACT_Selection.Slider.Slider_Selection slider_Selection
                        = new ACT_Selection.Slider.Slider_Selection();
                    this.Text_SelectMotCableModel_Rod.Text
                        = slider_Selection.CreateModelMotCable("GSSD2",
                                                               subWinCombDataGSSD2_ECGA.Cable,
                                                               View_cmb_RodConditions_Option.Text);
                    this.Text_SelectEncCableModel_Rod.Text
                        = slider_Selection.CreateModelEncCable("GSSD2",
                                                               subWinCombDataGSSD2_ECGA.Cable,
                                                               View_cmb_RodConditions_Option.Text);
                    // オプション（IOケーブル）
                    this.Text_SelectAccessoryModel1_Rod.Text
                        = slider_Selection.CreateModelIoCable(subWinCombDataGSSD2_ECGA.IOCable);

                    // コントローラー本体
                    this.Text_SelectCtrlModel_1_Rod.Text
                        = slider_Selection.CreateModelECG("A",
                                                          subWinCombDataGSSD2_ECGA.If,
                                                          subWinCombDataGSSD2_ECGA.Dinrail,
                                                          subWinCombDataGSSD2_ECGA.Cable);
                    // ○オプション名表示
                    this.Text_AccessoryName1.Text = Properties.Resources.ACTS_CS_00123;
                }
                else
                {
                    this.Text_SelectActModel_Rod.Text = "-";
                    this.Text_SelectCtrlModel_1_Rod.Text = "-";
                    this.Text_SelectMotCableModel_Rod.Text = "-";
                    this.Text_SelectEncCableModel_Rod.Text = "-";
                }
            }
            else
            {
                // Any model other than EBR or GSSD2 ends here with "-", even though its tables
                // were looked up earlier with the GSSD2 naming.
                this.Text_SelectActModel_Rod.Text = "-";
                this.Text_SelectCtrlModel_1_Rod.Text = "-";
                this.Text_SelectMotCableModel_Rod.Text = "-";
                this.Text_SelectEncCableModel_Rod.Text = "-";
            }

            #endregion

            // 結果タブへ進む
            this.SelectionState_TabControl.SelectedIndex = 2;
        }
        #endregion

        #region メソッド

        #region テキストボックス色初期化
        /// <summary>
        /// Sets every input box this handler may turn red, plus the press rate box and the
        /// payload-condition grid cells, back to black before a new check.
        /// </summary>
        private void TextColorInit()
        {
            ///基本条件
            View_text_RodCondition_Velocity.Foreground = new SolidColorBrush(Colors.Black);

            ///AS/DC条件
            View_text_RodConditions_Acc.Foreground = new SolidColorBrush(Colors.Black);
            View_text_RodConditions_Decc.Foreground = new SolidColorBrush(Colors.Black);

            ///モード別設定
            View_text_RodCondition_Position.Foreground = new SolidColorBrush(Colors.Black);
            View_text_RodCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Black);
            View_text_RodCondition_PressDist.Foreground = new SolidColorBrush(Colors.Black);
            View_text_RodCondition_PressRate.Foreground = new SolidColorBrush(Colors.Black);

            // Columns 2 to 6 and rows 0 to 3 are visited. The grid must hold at least seven
            // columns and four items, or the indexers throw.
            for (int i = 2; i <= 6; i++)
            {
                for (int j = 0; j <= 3; j++)
                {
                    // GetCellContent returns null for a row without a generated container. The
                    // content can be a TextBlock when displayed or a TextBox while editing, hence
                    // the two type tests that each tolerate null.
                    var Cell = this.View_dgrd_Condition_Payload.Columns[i].GetCellContent(
                                this.View_dgrd_Condition_Payload.Items[j]
                               );
                    var TextBlock = Cell as TextBlock;
                    if (TextBlock != null)
                    {
                        TextBlock.Foreground = new SolidColorBrush(Colors.Black);
                    }

                    var TextBox = Cell as TextBox;
                    if (TextBox != null)
                    {
                        TextBox.Foreground = new SolidColorBrush(Colors.Black);
                    }
                }
            }

        }
        #endregion

        #region ペイロード線図・容量線図に使われるファイルを読み込みパス作る
        /// <summary>
        /// Builds the table name from the screen selections. A flag of 0 gives the payload table,
        /// and any other value gives the stroke-speed table. For example, Horizontal, FENLATIA, size
        /// 20, STD, lead 6 and STD option give
        /// "ActLibrary.Horizontal.FENLATIA.EBR._20.GE._06.標準_G.PayloadTable.csv".
        /// </summary>
        private string CreateCsvPathEBR(int flag)
        {
            // The segments are joined with dots, and the result is passed unchanged to
            // CsvReaderBasic.ReadCsv by the click handler.
            string csv_path = "ActLibrary.";
            switch ((Posture.ePosture)View_cmb_RodConditions_Posture.SelectedIndex)
            {
                // Horizontal and wall mount share the Horizontal tables. Only vertical uses the
                // Vertical tables.
                case Posture.ePosture.Horizontal:
                case Posture.ePosture.WallMounted:
                    csv_path += "Horizontal.";
                    break;
                case Posture.ePosture.Vertical:
                    csv_path += "Vertical.";
                    break;
                // An unknown posture index adds no posture segment at all, unlike the GSSD2
                // builder, which falls back to Horizontal.
                default:
                    break;
            }

            ///選択したコントローラの条件
            csv_path += View_cmb_RodConditions_Ctrl.Text + ".";

            ///選択形式の条件
            csv_path += View_cmb_RodCondition_Model.Text + ".";

            ///サイズの条件
            csv_path += "_" + View_cmb_RodCondition_Size.Text + ".";

            ///モータセットの条件
            switch ((eMotSet)View_cmb_RodCondition_MotSet.SelectedIndex)
            {
                // Only the Inverse motor setting gives GL. STD and any unknown index give GE.
                case eMotSet.STD:
                    csv_path += "GE.";
                    break;
                case eMotSet.Inverse:
                    csv_path += "GL.";
                    break;
                default:
                    csv_path += "GE.";
                    break;
            }

            ///リードの条件
            switch (View_cmb_RodConditions_Lead.Text)
            {
                // Single-digit leads get a leading zero, so lead "5" gives "_05.". The listed
                // two-digit leads get only the underscore, so "12" gives "_12.".
                case "6":
                case "2":
                case "5":
                    csv_path += "_0" + View_cmb_RodConditions_Lead.Text + ".";
                    break;
                case "12":
                case "10":
                case "20":
                    csv_path += "_" + View_cmb_RodConditions_Lead.Text + ".";
                    break;
                // Any other lead text is appended with no underscore, so "8" gives "8.". This does
                // not follow the pattern of the listed leads.
                default:
                    csv_path += View_cmb_RodConditions_Lead.Text + ".";
                    break;
            }

            ///ロッドオプションの条件
            switch ((eOptionRod)View_cmb_RodConditions_Option.SelectedIndex)
            {
                // The SC option maps to "C_P4_FP1". STD and any unknown index use "標準_G".
                case eOptionRod.STD:
                    csv_path += "標準" + "_G" + ".";
                    break;
                case eOptionRod.SC:
                    csv_path += "C_P4_FP1" + ".";
                    break;
                default:
                    csv_path += "標準" + "_G" + ".";
                    break;
            }

            ///ペイロードを読み込み
            if (flag == 0)
            {
                csv_path += "PayloadTable.csv";
            }
            ///容量線図用のCSV
            else
            {
                csv_path += "Stroke_Speed.csv";
            }

            return csv_path;
        }

        /// <summary>
        /// Follows the same scheme as CreateCsvPathEBR, with flag 0 for the payload table and any
        /// other value for the stroke-speed table. The motor segment is fixed at GE, and a stroke
        /// segment follows the lead. For example, Vertical, ECG, GSSD2, size "25", lead "9", stroke
        /// "75" and flag 1 give "ActLibrary.Vertical.ECG.GSSD2._25.GE._09._100.Stroke_Speed.csv".
        /// </summary>
        private string CreateCsvPathGSSD2(int flag)
        {
            string csv_path = "ActLibrary.";
            switch ((Posture.ePosture)View_cmb_RodConditions_Posture.SelectedIndex)
            {
                case Posture.ePosture.Horizontal:
                case Posture.ePosture.WallMounted:
                    csv_path += "Horizontal.";
                    break;
                case Posture.ePosture.Vertical:
                    csv_path += "Vertical.";
                    break;
                // An unknown posture index falls back to the Horizontal tables.
                default:
                    csv_path += "Horizontal.";
                    break;
            }

            ///選択したコントローラの条件
            csv_path += View_cmb_RodConditions_Ctrl.Text + ".";

            ///選択形式の条件
            csv_path += View_cmb_RodCondition_Model.Text + ".";

            ///サイズの条件
            csv_path += "_" + View_cmb_RodCondition_Size.Text + ".";

            ///モータセットの条件（結線記号で指定する。標準結線固定のためGE固定とする）
            csv_path += "GE" + ".";

            ///リードの条件
            switch (View_cmb_RodConditions_Lead.Text)
            {
                case "6":
                case "9":
                    csv_path += "_0" + View_cmb_RodConditions_Lead.Text + ".";
                    break;
                // Lead 12 and the default case produce the same text, an underscore before the
                // lead. Only 6 and 9 get the extra zero.
                case "12":
                    csv_path += "_" + View_cmb_RodConditions_Lead.Text + ".";
                    break;
                default:
                    csv_path += "_" + View_cmb_RodConditions_Lead.Text + ".";
                    break;
            }

            //-------------------
            // ストロークによるオプションの条件付け
            //-------------------
            switch (View_text_RodCondition_Stroke.Text)
            {
                // Strokes choose one of two table groups by exact text match. 20, 25 and 50 use
                // _050, while 75 and 100 use _100. Any other text, such as "60" or "75.0", falls
                // back to _050.
                case "20":
                case "25":
                case "50":
                    csv_path += "_050" + ".";
                    break;

                case "75":
                case "100":
                    csv_path += "_100" + ".";
                    break;

                default:
                    csv_path += "_050" + ".";
                    break;
            }

            ///ペイロードを読み込み
            if (flag == 0)
            {
                csv_path += "PayloadTable.csv";
            }
            ///容量線図用のCSV
            else
            {
                csv_path += "Stroke_Speed.csv";
            }

            return csv_path;
        }
        #endregion

        #endregion

    }
}
