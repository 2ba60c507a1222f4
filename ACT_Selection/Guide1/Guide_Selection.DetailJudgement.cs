/*
 * Runs the detail-judgement steps of the guide selection screen, which moves between pages 0 to 3
 * of SelectionState_TabControl. The first detail button loads explanation images from ActLibrary's
 * embedded resources and switches the inputs between a stopper set and a load/moment set,
 * depending on rbGuidePurposeStopper. The second detail button reads the model's CSV tables,
 * checks acceleration and deceleration against them through CalcChart, computes the speed profile,
 * and draws the speed chart and either the payload or the thrust chart. Four shared flags
 * (model_flag, condition_flag and the two draw flags) are set true at the start of each run and
 * cleared by any stage that fails, while a local flag stops the later stages. The back buttons
 * only change the page, except the first one, which also clears the stored sub-window data and the
 * comments.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ActLibrary;
using System.Net.Mail;
using System.Media;
using ActLibrary.DetailSelection;
using ACT_Selection.Properties;

namespace ACT_Selection.Guide1
{
    /// <summary>
    /// Guide_Selection.xaml の相互作用ロジック
    /// </summary>
    public partial class Guide_Selection : UserControl
    {
        /// <summary>
        /// Sets every input text box that the detail judgement can mark red back to black.
        /// BottunDetailSelect2_Click calls it first, so a field only shows red when the current run
        /// rejected it.
        /// </summary>
        private void TextColorInit()
        {
            View_text_GuideCondition_Position.Foreground = new SolidColorBrush(Colors.Black);
            View_text_GuideCondition_Velocity.Foreground = new SolidColorBrush(Colors.Black);
            View_text_GuideConditions_Acc.Foreground = new SolidColorBrush(Colors.Black);
            View_text_GuideConditions_Decc.Foreground = new SolidColorBrush(Colors.Black);
            View_text_GuideCondition_PressDist.Foreground = new SolidColorBrush(Colors.Black);
            View_text_GuideCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Black);
            View_text_GuideCondition_PressRate.Foreground = new SolidColorBrush(Colors.Black);
            View_text_GuideCondition_PressForce.Foreground = new SolidColorBrush(Colors.Black);
            View_text_LateralLoad.Foreground = new SolidColorBrush(Colors.Black);
            View_text_Mass2.Foreground = new SolidColorBrush(Colors.Black);
            View_text_Distance2.Foreground = new SolidColorBrush(Colors.Black);
            View_text_Mass3.Foreground = new SolidColorBrush(Colors.Black);
            View_text_Distance3.Foreground = new SolidColorBrush(Colors.Black);
            View_text_Mass4.Foreground = new SolidColorBrush(Colors.Black);
            View_text_Distance4.Foreground = new SolidColorBrush(Colors.Black);
            View_text_Mass5.Foreground = new SolidColorBrush(Colors.Black);
            View_text_Velocity5.Foreground = new SolidColorBrush(Colors.Black);
            View_text_FrictionCoefficient1.Foreground = new SolidColorBrush(Colors.Black);
            View_text_FrictionCoefficient2.Foreground = new SolidColorBrush(Colors.Black);
            View_text_Mass6.Foreground = new SolidColorBrush(Colors.Black);
            View_text_NumberOfWork.Foreground = new SolidColorBrush(Colors.Black);
        }

        /// <summary>
        /// Enabling sets six model-condition combo boxes, but disabling covers nine. Bearing,
        /// MotSet and Option are turned off here and are never turned back on by this method, so
        /// they stay disabled until other code enables them.
        /// </summary>
        private void EnableModelCondition(bool enable)
        {
            if (enable)
            {
                View_cmb_GuideCondition_Model.IsEnabled = true;
                View_cmb_GuideCondition_Size.IsEnabled = true;
                View_cmb_GuideConditions_Lead.IsEnabled = true;
                View_cmb_GuideCondition_Stroke.IsEnabled = true;
                View_cmb_GuideConditions_Posture.IsEnabled = true;
                View_cmb_GuideConditions_Ctrl.IsEnabled = true;
            }
            else
            {
                View_cmb_GuideCondition_Model.IsEnabled = false;
                View_cmb_GuideCondition_Bearing.IsEnabled = false;
                View_cmb_GuideCondition_Size.IsEnabled = false;
                View_cmb_GuideCondition_MotSet.IsEnabled = false;
                View_cmb_GuideConditions_Lead.IsEnabled = false;
                View_cmb_GuideCondition_Stroke.IsEnabled = false;
                View_cmb_GuideConditions_Option.IsEnabled = false;
                View_cmb_GuideConditions_Posture.IsEnabled = false;
                View_cmb_GuideConditions_Ctrl.IsEnabled = false;
            }
        }

        /// <summary>
        /// Clears the combination, attachment and parent data held for each of the three series
        /// (ECMGA, ECGA and LRXGSTG), empties both comment blocks, and returns to page 0. A later
        /// selection therefore starts with no data left over from this one.
        /// </summary>
        private void BottunTempSelectBack_Click(object sender, RoutedEventArgs e)
        {
            subWinCombDataGuide_ECMGA.clear();
            subWinAttachDataGuide_ECMGA.clear();
            subWinParentDataGuide_ECMGA.clear();

            subWinCombDataGuide_ECGA.clear();
            subWinAttachDataGuide_ECGA.clear();
            subWinParentDataGuide_ECGA.clear();

            subWinCombDataLRXGSTG.clear();
            subWinAttachDataLRXGSTG.clear();
            subWinParentDataLRXGSTG.clear();

            TextBlock_result_Comment_Guide.Text = string.Empty;
            TextBlock_Condition_Comment.Text = string.Empty;

            // Page 0 is the first page of the tab control. Going back this far resets the
            // selection, unlike the detail back button, which only changes the page.
            SelectionState_TabControl.SelectedIndex = 0;
        }

        /// <summary>
        /// Prepares the detail-input page. It loads six diagrams from the assembly that defines
        /// Calculation. It then enables either the impact/thrust groups or the lateral-load and
        /// moment groups, depending on the chosen purpose. Fields in the inactive set are grayed
        /// and emptied so that stale values cannot feed the judgement. Finally it shows page 2.
        /// </summary>
        private void BottunDetailSelect1_Click(object sender, RoutedEventArgs e)
        {
            string resourceName = "ActLibrary.images.Lateral_Load.png";
            // GetManifestResourceStream returns null when no resource has that name. In that case
            // the image control keeps whatever Source it already had and no exception is thrown.
            using (var stream = typeof(Calculation).Assembly.GetManifestResourceStream(resourceName))
            {
                if (stream != null)
                {
                    var image = new BitmapImage();
                    image.BeginInit();
                    image.StreamSource = stream;
                    // OnLoad makes the bitmap read the whole stream during EndInit. Without it,
                    // the image would try to read the stream after the using block has disposed
                    // it.
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.EndInit();
                    this.LateralLoadImage.Source = image;
                }
            }

            // Each of the next diagrams repeats the same load pattern, changing only the resource
            // name and the target image control.
            resourceName = "ActLibrary.images.Bending_Moment_MP.png";
            using (var stream = typeof(Calculation).Assembly.GetManifestResourceStream(resourceName))
            {
                if (stream != null)
                {
                    var image = new BitmapImage();
                    image.BeginInit();
                    image.StreamSource = stream;
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.EndInit();
                    this.MPImage.Source = image;
                }
            }

            resourceName = "ActLibrary.images.Lateral_Bending_Moment_MR.png";
            using (var stream = typeof(Calculation).Assembly.GetManifestResourceStream(resourceName))
            {
                if (stream != null)
                {
                    var image = new BitmapImage();
                    image.BeginInit();
                    image.StreamSource = stream;
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.EndInit();
                    this.MRImage.Source = image;
                }
            }

            resourceName = "ActLibrary.images.Torsional_Moment_MY.png";
            using (var stream = typeof(Calculation).Assembly.GetManifestResourceStream(resourceName))
            {
                if (stream != null)
                {
                    var image = new BitmapImage();
                    image.BeginInit();
                    image.StreamSource = stream;
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.EndInit();
                    this.MYImage.Source = image;
                }
            }

            resourceName = "ActLibrary.images.As_a_stopper1.png";
            using (var stream = typeof(Calculation).Assembly.GetManifestResourceStream(resourceName))
            {
                if (stream != null)
                {
                    var image = new BitmapImage();
                    image.BeginInit();
                    image.StreamSource = stream;
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.EndInit();
                    this.ImpactImage.Source = image;
                }
            }

            resourceName = "ActLibrary.images.As_a_stopper_thrust.png";
            using (var stream = typeof(Calculation).Assembly.GetManifestResourceStream(resourceName))
            {
                if (stream != null)
                {
                    var image = new BitmapImage();
                    image.BeginInit();
                    image.StreamSource = stream;
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.EndInit();
                    this.ThrustForceImage.Source = image;
                }
            }

            // IsChecked is a nullable bool, so the comparison with true treats both null and false
            // as the non-stopper purpose.
            if (rbGuidePurposeStopper.IsChecked == true)
            {
                // In stopper mode only the impact and thrust groups take input. Disabling the
                // group boxes stops entry into the lateral-load and moment fields, which are then
                // cleared below.
                LateralLoadGroupbox.IsEnabled = false;
                MPGroupbox.IsEnabled = false;
                MRGroupbox.IsEnabled = false;
                MYGroupbox.IsEnabled = false;
                ImpactGroupbox.IsEnabled = true;
                ThrustGroupbox.IsEnabled = true;

                View_text_LateralLoad.Background = new SolidColorBrush(Colors.LightGray);
                View_text_LateralLoad.Text = string.Empty;
                View_text_Mass2.Background = new SolidColorBrush(Colors.LightGray);
                View_text_Mass2.Text = string.Empty;
                View_text_Distance2.Background = new SolidColorBrush(Colors.LightGray);
                View_text_Distance2.Text = string.Empty;
                View_text_Mass3.Background = new SolidColorBrush(Colors.LightGray);
                View_text_Mass3.Text = string.Empty;
                View_text_Distance3.Background = new SolidColorBrush(Colors.LightGray);
                View_text_Distance3.Text = string.Empty;
                View_text_Mass4.Background = new SolidColorBrush(Colors.LightGray);
                View_text_Mass4.Text = string.Empty;
                View_text_Distance4.Background = new SolidColorBrush(Colors.LightGray);
                View_text_Distance4.Text = string.Empty;

                // The impact and thrust fields are turned white but not cleared, so values entered
                // in an earlier visit remain.
                View_text_Mass5.Background = new SolidColorBrush(Colors.White);
                View_text_Velocity5.Background = new SolidColorBrush(Colors.White);
                View_text_FrictionCoefficient1.Background = new SolidColorBrush(Colors.White);
                View_text_FrictionCoefficient2.Background = new SolidColorBrush(Colors.White);
                View_text_Mass6.Background = new SolidColorBrush(Colors.White);
                View_text_NumberOfWork.Background = new SolidColorBrush(Colors.White);
            }
            else
            {
                LateralLoadGroupbox.IsEnabled = true;
                MPGroupbox.IsEnabled = true;
                MRGroupbox.IsEnabled = true;
                MYGroupbox.IsEnabled = true;
                ImpactGroupbox.IsEnabled = false;
                ThrustGroupbox.IsEnabled = false;

                // When the posture combo box text equals resource string ACTS_CS_00070, the
                // lateral-load field is disabled as well as grayed and cleared. Any other posture
                // re-enables it.
                if (View_cmb_GuideConditions_Posture.Text == Properties.Resources.ACTS_CS_00070)
                {
                    View_text_LateralLoad.Background = new SolidColorBrush(Colors.LightGray);
                    View_text_LateralLoad.IsEnabled = false;
                    View_text_LateralLoad.Text = string.Empty;
                }
                else
                {
                    View_text_LateralLoad.Background = new SolidColorBrush(Colors.White);
                    View_text_LateralLoad.IsEnabled = true;
                }

                View_text_Mass2.Background = new SolidColorBrush(Colors.White);
                View_text_Distance2.Background = new SolidColorBrush(Colors.White);
                View_text_Mass3.Background = new SolidColorBrush(Colors.White);
                View_text_Distance3.Background = new SolidColorBrush(Colors.White);
                View_text_Mass4.Background = new SolidColorBrush(Colors.White);
                View_text_Distance4.Background = new SolidColorBrush(Colors.White);

                // In load/moment mode the six stopper fields are grayed and emptied, which mirrors
                // what the stopper branch does to the load/moment fields.
                View_text_Mass5.Background = new SolidColorBrush(Colors.LightGray);
                View_text_Mass5.Text = string.Empty;
                View_text_Velocity5.Background = new SolidColorBrush(Colors.LightGray);
                View_text_Velocity5.Text = string.Empty;
                View_text_FrictionCoefficient1.Background = new SolidColorBrush(Colors.LightGray);
                View_text_FrictionCoefficient1.Text = string.Empty;
                View_text_FrictionCoefficient2.Background = new SolidColorBrush(Colors.LightGray);
                View_text_FrictionCoefficient2.Text = string.Empty;
                View_text_Mass6.Background = new SolidColorBrush(Colors.LightGray);
                View_text_Mass6.Text = string.Empty;
                View_text_NumberOfWork.Background = new SolidColorBrush(Colors.LightGray);
                View_text_NumberOfWork.Text = string.Empty;
            }

            // Page 2 holds the detail inputs prepared above.
            SelectionState_TabControl.SelectedIndex = 2;
        }

        /// <summary>
        /// Returns to page 1 and keeps all entered values and loaded data.
        /// </summary>
        private void BottunDetailSelect1Back_Click(object sender, RoutedEventArgs e)
        {
            SelectionState_TabControl.SelectedIndex = 1;
        }

        /// <summary>
        /// Runs the full judgement in stages. It loads the CSV tables, checks acceleration and
        /// deceleration, computes the speed profile, runs CheckItems, and then draws the charts and
        /// moves to page 3. The local flag skips a later stage once an earlier one fails. The
        /// shared flags record which part failed, so the charts can still be drawn or replaced by
        /// empty plots as each draw flag allows.
        /// </summary>
        private void BottunDetailSelect2_Click(object sender, RoutedEventArgs e)
        {
            double tempPosition;
            double tempVelocity;
            double tempAcc;
            double tempDec;
            double tempPressDist;
            double tempPressSpeed;
            bool flag = false;

            CalcChart chart = new CalcChart();
            // Every flag starts true and only failures clear it. Because of this, the order of the
            // checks below does not matter for the flags' final values.
            TextColorInit();
            model_flag = true;
            condition_flag = true;
            draw_payloadchart_flag = true;
            draw_speedloadchart_flag = true;

            // Every result row is reset to "-". A stage that is skipped therefore leaves dashes
            // rather than values from an earlier run.
            for (int i = 0; i < dataGrid_Result_Guide.Count; i++)
            {
                dataGrid_Result_Guide[i].ResultColumn1 = "-";
                dataGrid_Result_Guide[i].ResultColumn2 = "-";
                dataGrid_Result_Guide[i].ResultColumn3 = "-";
            }

            if (payloaddata != null)
            {
                payloaddata.Clear();
            }

            if (speeddata != null)
            {
                speeddata.Clear();
            }

            // CreateCsvPathGuide(0) provides the folder for the payload and stroke/speed tables,
            // and CreateCsvPathGuide(1) the folder for a second PayloadTable.csv, which is used as
            // the thrust table.
            string filepath1 = CreateCsvPathGuide(0) + "PayloadTable.csv";
            string filepath2 = CreateCsvPathGuide(0) + "Stroke_Speed.csv";
            string filepath3 = CreateCsvPathGuide(1) + "PayloadTable.csv";

            // A null result from ReadCsv becomes an empty list. The count check below then treats
            // a missing file the same way as an empty one, and the fields are never left null.
            payloaddata = CsvReaderBasic.ReadCsv(filepath1) ?? new List<List<string>>();
            speeddata = CsvReaderBasic.ReadCsv(filepath2) ?? new List<List<string>>();
            thrustdata = CsvReaderBasic.ReadCsv(filepath3) ?? new List<List<string>>();

            if (payloaddata.Count != 0 && speeddata.Count != 0 && thrustdata.Count != 0)
            {
                flag = true;
            }
            else
            {
                // If any of the three tables is empty, the model fails, no chart is drawn, and
                // every later stage is skipped.
                flag = false;
                model_flag = false;
                draw_payloadchart_flag = false;
                draw_speedloadchart_flag = false;
            }

            if (flag)
            {
                // A value that cannot be parsed is marked red and stops the acceleration check.
                // The two draw flags are also cleared, because both charts depend on this value.
                if (!double.TryParse(View_text_GuideConditions_Acc.Text, out tempAcc))
                {
                    View_text_GuideConditions_Acc.Foreground = new SolidColorBrush(Colors.Red);
                    flag = false;
                    condition_flag = false;
                    draw_payloadchart_flag = false;
                    draw_speedloadchart_flag = false;
                }

                if (!double.TryParse(View_text_GuideConditions_Decc.Text, out tempDec))
                {
                    View_text_GuideConditions_Decc.Foreground = new SolidColorBrush(Colors.Red);
                    flag = false;
                    condition_flag = false;
                    draw_payloadchart_flag = false;
                    draw_speedloadchart_flag = false;
                }

                if (flag)
                {
                    // The stopper purpose checks acceleration and deceleration against the thrust
                    // table, and other purposes check them against the payload table. AccMin and
                    // DecMin are fixed at 0.1 in both cases. The results go into result rows 3
                    // (acceleration) and 4 (deceleration) as specification, set value and
                    // judgement.
                    if (rbGuidePurposeStopper.IsChecked == true)
                    {
                        CalcChartArgumentValue argValue = new CalcChartArgumentValue
                        {
                            Payloaddata = thrustdata,
                            Acc = tempAcc,
                            AccMin = 0.1,
                            Dec = tempDec,
                            DecMin = 0.1
                        };

                        // The local flag takes the calculation's return value. A false return
                        // skips the speed-profile stage and CheckItems.
                        flag = chart.CalcThustChart(argValue);
                        dataGrid_Result_Guide[3].ResultColumn1 = chart.CheckResultAccSpec;
                        dataGrid_Result_Guide[3].ResultColumn2 = chart.CheckResultAccSet;
                        dataGrid_Result_Guide[3].ResultColumn3 = chart.CheckResultAccJudge;
                        dataGrid_Result_Guide[4].ResultColumn1 = chart.CheckResultDecSpec;
                        dataGrid_Result_Guide[4].ResultColumn2 = chart.CheckResultDecSet;
                        dataGrid_Result_Guide[4].ResultColumn3 = chart.CheckResultDecJudge;
                    }
                    else
                    {
                        CalcChartArgumentValue argValue = new CalcChartArgumentValue
                        {
                            Payloaddata = payloaddata,
                            Acc = tempAcc,
                            AccMin = 0.1,
                            Dec = tempDec,
                            DecMin = 0.1
                        };

                        flag = chart.CalcPayloadChart(argValue);
                        dataGrid_Result_Guide[3].ResultColumn1 = chart.CheckResultAccSpec;
                        dataGrid_Result_Guide[3].ResultColumn2 = chart.CheckResultAccSet;
                        dataGrid_Result_Guide[3].ResultColumn3 = chart.CheckResultAccJudge;
                        dataGrid_Result_Guide[4].ResultColumn1 = chart.CheckResultDecSpec;
                        dataGrid_Result_Guide[4].ResultColumn2 = chart.CheckResultDecSet;
                        dataGrid_Result_Guide[4].ResultColumn3 = chart.CheckResultDecJudge;
                    }

                    // A judgement equal to resource string ACTS_CS_00062 counts as a pass. Any
                    // other judgement turns the field red and blocks both charts, but it leaves
                    // the local flag and condition_flag unchanged, so the later stages still run.
                    if (chart.CheckResultAccJudge == Properties.Resources.ACTS_CS_00062)
                    {
                        View_text_GuideConditions_Acc.Foreground = new SolidColorBrush(Colors.Black);
                    }
                    else
                    {
                        View_text_GuideConditions_Acc.Foreground = new SolidColorBrush(Colors.Red);
                        draw_payloadchart_flag = false;
                        draw_speedloadchart_flag = false;
                    }

                    if (chart.CheckResultDecJudge == Properties.Resources.ACTS_CS_00062)
                    {
                        View_text_GuideConditions_Decc.Foreground = new SolidColorBrush(Colors.Black);
                    }
                    else
                    {
                        View_text_GuideConditions_Decc.Foreground = new SolidColorBrush(Colors.Red);
                        draw_payloadchart_flag = false;
                        draw_speedloadchart_flag = false;
                    }
                }
            }

            if (flag)
            {
                // Failures in this stage clear only the speed-chart flag. The payload or thrust
                // chart can still be drawn when the earlier stage passed.
                if (!double.TryParse(View_text_GuideCondition_Position.Text, out tempPosition))
                {
                    View_text_GuideCondition_Position.Foreground = new SolidColorBrush(Colors.Red);
                    flag = false;
                    condition_flag = false;
                    draw_speedloadchart_flag = false;
                }

                if (!double.TryParse(View_text_GuideCondition_Velocity.Text, out tempVelocity))
                {
                    View_text_GuideCondition_Velocity.Foreground = new SolidColorBrush(Colors.Red);
                    flag = false;
                    condition_flag = false;
                    draw_speedloadchart_flag = false;
                }

                // Acceleration and deceleration are parsed again here. This also gives tempAcc and
                // tempDec a definite value inside this block, which the compiler requires before
                // they are used in argValue.
                if (!double.TryParse(View_text_GuideConditions_Acc.Text, out tempAcc))
                {
                    View_text_GuideConditions_Acc.Foreground = new SolidColorBrush(Colors.Red);
                    flag = false;
                    condition_flag = false;
                    draw_speedloadchart_flag = false;
                }

                if (!double.TryParse(View_text_GuideConditions_Decc.Text, out tempDec))
                {
                    View_text_GuideConditions_Decc.Foreground = new SolidColorBrush(Colors.Red);
                    flag = false;
                    condition_flag = false;
                    draw_speedloadchart_flag = false;
                }

                // Press distance and press speed are read only when the operation method equals
                // resource string ACTS_CS_00041. Other methods pass zero for both, so the press
                // fields are ignored.
                if (View_cmb_GuideCondition_OpeMethod.Text == Properties.Resources.ACTS_CS_00041)
                {
                    if (!double.TryParse(View_text_GuideCondition_PressDist.Text, out tempPressDist))
                    {
                        View_text_GuideCondition_PressDist.Foreground = new SolidColorBrush(Colors.Red);
                        flag = false;
                        condition_flag = false;
                        draw_speedloadchart_flag = false;
                    }

                    if (!double.TryParse(View_text_GuideCondition_PressSpeed.Text, out tempPressSpeed))
                    {
                        View_text_GuideCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Red);
                        flag = false;
                        condition_flag = false;
                        draw_speedloadchart_flag = false;
                    }
                }
                else
                {
                    tempPressDist = 0;
                    tempPressSpeed = 0;
                }

                // A TryParse that fails leaves its variable at 0, so CalcSpeedChart still runs
                // with zeros for any rejected field. In that case the cleared draw flag keeps the
                // result from being plotted.
                CalcChartArgumentValue argValue = new CalcChartArgumentValue
                {
                    MoveMethod = View_cmb_GuideCondition_OpeMethod.Text,
                    Position = tempPosition,
                    Velocity = tempVelocity,
                    Acc = tempAcc,
                    Dec = tempDec,
                    PressVelocity = tempPressSpeed,
                    PressDistance = tempPressDist
                };

                // The chart's computed series are copied into fields so the drawing code below,
                // and other members of the class, can use them after this local CalcChart goes out
                // of scope.
                chart.CalcSpeedChart(argValue);
                x_speed = chart.x_speed;
                y_payload = chart.y_payload;
                y_thrust = chart.y_thrust;
                x_time = chart.x_time;
                y_speed = chart.y_speed;
                calcChartLifetime = chart.CalcChartLifeTime;
            }

            // CheckItems runs only when every earlier stage passed, because it depends on the
            // series and values gathered above.
            if (flag)
            {
                CheckItems();
            }

            // The result rows are plain property changes, so the grid is refreshed explicitly to
            // show the new values.
            View_dgrd_result_Guide.Items.Refresh();

            // The chart grid is cleared first. Either the drawn chart or an empty PlotView takes
            // its place, so only one plot is ever shown.
            GridSpeedChart.Children.Clear();
            if (draw_speedloadchart_flag)
            {
                chart.CreateSpeedChart(x_time, y_speed);
                GridSpeedChart.Children.Add(chart.ChartPlotView);

                string tempvalue;
                // The positioning time is the last time point of the profile, which assumes x_time
                // is not empty whenever the speed chart is drawn. For example, a last value of
                // 1.234 is shown as "1.23[s]" because of the F2 format.
                double tmp = x_time[x_time.Count - 1];
                tempvalue = tmp.ToString("F2");
                Text_PosiTime_Guide.Text = Properties.Resources.ACTS_CS_00052 + " = " + tempvalue + "[s]";
            }
            else
            {
                OxyPlot.Wpf.PlotView chartPlotView = new OxyPlot.Wpf.PlotView();
                GridSpeedChart.Children.Add(chartPlotView);
            }

            // InvalidatePlot(true) makes OxyPlot update its data and redraw the model just built.
            // It is skipped when no chart was created.
            if (chart.ChartPlotModel != null)
            {
                chart.ChartPlotModel.InvalidatePlot(true);
            }

            // The group box header uses resource ACTS_CS_00163 for the stopper purpose and
            // ACTS_CS_00164 otherwise, matching the chart drawn below.
            if (rbGuidePurposeStopper.IsChecked == true)
            {
                PayloadGroupBox.Header = Properties.Resources.ACTS_CS_00163;
            }
            else
            {
                PayloadGroupBox.Header = Properties.Resources.ACTS_CS_00164;
            }

            GridPayloadChart.Children.Clear();
            if (draw_payloadchart_flag)
            {
                if (rbGuidePurposeStopper.IsChecked == true)
                {
                    if (!double.TryParse(View_text_Mass5.Text, out double mass5))
                    {
                        mass5 = 0;
                    }

                    // The thrust limit line comes from result row 11, column 2. If that cell is
                    // not numeric, for example the "-" left by the reset above, the thrust value
                    // falls back to 0.
                    if (!double.TryParse(dataGrid_Result_Guide[11].ResultColumn2, out double thrust))
                    {
                        thrust = 0;
                    }

                    chart.CreateThrustChart(x_speed, y_thrust, thrust, View_text_GuideCondition_Velocity.Text);
                    GridPayloadChart.Children.Add(chart.ChartPlotView);
                }
                else
                {
                    // The payload chart is drawn from the speed/payload series with PayloadSet.
                    // The entered velocity is passed as text, unparsed.
                    chart.CreatePayloadChart(x_speed, y_payload, PayloadSet, View_text_GuideCondition_Velocity.Text);
                    GridPayloadChart.Children.Add(chart.ChartPlotView);
                }
            }
            else
            {
                OxyPlot.Wpf.PlotView chartPlotView = new OxyPlot.Wpf.PlotView();
                GridPayloadChart.Children.Add(chartPlotView);
            }

            if (chart.ChartPlotModel != null)
            {
                chart.ChartPlotModel.InvalidatePlot(true);
            }

            // The comment is built after the charts and results are in place, and the model and
            // attachment texts are cleared before CreateGiudeFullModel fills them again for this
            // run.
            CreateComment();

            Text_SelectActModel_Guide.Text = string.Empty;
            Text_SelectCtrlModel_1_Guide.Text = string.Empty;
            Text_SelectCtrlModel_2_Guide.Text = string.Empty;
            Text_AttachmentName1_Guide.Text = string.Empty;
            Text_AttachmentName2_Guide.Text = string.Empty;
            Text_AttachmentModel1_Guide.Text = string.Empty;
            Text_AttachmentModel2_Guide.Text = string.Empty;

            CreateGiudeFullModel();

            // The other-chart button is available only for the stopper purpose.
            if (rbGuidePurposeStopper.IsChecked == true)
            {
                ShowOtherChart_Guide.IsEnabled = true;
            }
            else
            {
                ShowOtherChart_Guide.IsEnabled = false;
            }

            // Page 3 shows the results, whatever the judgement outcome.
            SelectionState_TabControl.SelectedIndex = 3;
            return;
        }
    }
}
