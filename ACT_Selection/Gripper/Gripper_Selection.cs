/*
 * A partial WPF UserControl class that turns the gripper operating conditions typed by the user
 * into charts and result messages. CreateGraph parses the condition text boxes, marks any field
 * that will not parse in red, and clears the shared draw and condition flags. It then has one
 * CalcChart compute the speed and position curves and the grip-distance and press-force charts,
 * which are rendered off-screen into bitmap fields. CreateComment builds the message text from the
 * result grid rows and from those same flags. Nothing in this part sets the flags back to true.
 * The event handlers check fields when they lose focus, fill in conveyance-factor presets, open
 * the cable selection dialogs, colour result cells and open a separate chart window.
 */
using ACT_Selection.Slider;
using ActLibrary;
using ActLibrary.DetailSelection;
using ACT_Selection.Properties;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlot.Wpf;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Timer = System.Timers.Timer;

namespace ACT_Selection.Gripper;

public partial class Gripper_Selection : UserControl, INotifyPropertyChanged
{
    /// <summary>
    /// Builds all four charts from the current condition inputs. The speed and position charts go
    /// straight into their grids. The grip-distance and press-force charts are drawn into
    /// DrawingVisuals and copied into RtbitmapGripDist and RtbitmapPressForce.
    /// </summary>
    private void CreateGraph()
    {
        // One CalcChart does both the calculation and the chart building. Its ChartPlotView is
        // read right after each Create call, so each grid gets the chart that was just built.
        CalcChart calcChart = new CalcChart();
        // Fixed off-screen layout size. At 96 DPI these become 600×400-pixel bitmaps.
        int dummyWidth = 600;
        int dummyHeight = 400;
        DrawingVisual visual1 = new DrawingVisual();
        DrawingVisual visual2 = new DrawingVisual();

        // When a parse fails, TryParse leaves the value at 0. That 0 still goes into calcArgument
        // below; only the cleared flags stop the charts from being drawn.
        if (!double.TryParse(View_text_GripperCondition_Position.Text, out var position))
        {
            View_text_GripperCondition_Position.Foreground = new SolidColorBrush(Colors.Red);
            condition_flag = false;
            draw_positionchart_flag = false;
            draw_speedchart_flag = false;
        }

        // Velocity, acceleration and deceleration follow the same pattern. Any one of them failing
        // blocks both the speed and the position chart.
        if (!double.TryParse(View_text_GripperCondition_Velocity.Text, out var velocity))
        {
            View_text_GripperCondition_Velocity.Foreground = new SolidColorBrush(Colors.Red);
            condition_flag = false;
            draw_positionchart_flag = false;
            draw_speedchart_flag = false;
        }

        if (!double.TryParse(View_text_GripperConditions_Acc.Text, out var acc))
        {
            View_text_GripperConditions_Acc.Foreground = new SolidColorBrush(Colors.Red);
            condition_flag = false;
            draw_positionchart_flag = false;
            draw_speedchart_flag = false;
        }

        if (!double.TryParse(View_text_GripperConditions_Decc.Text, out var dec))
        {
            View_text_GripperConditions_Decc.Foreground = new SolidColorBrush(Colors.Red);
            condition_flag = false;
            draw_positionchart_flag = false;
            draw_speedchart_flag = false;
        }

        double pressSpeed;
        double pressDistance;
        double pressRate;
        double gripDistH;
        double gripDistL;
        // The five press-related inputs are read only when the operation method text equals
        // resource ACTS_CS_00041. For any other method they are all fixed at zero in the else
        // branch.
        if (View_cmb_GripperCondition_OpeMethod.Text == Properties.Resources.ACTS_CS_00041)
        {
            if (!double.TryParse(View_text_GripperCondition_PressDist.Text, out pressDistance))
            {
                View_text_GripperCondition_PressDist.Foreground = new SolidColorBrush(Colors.Red);
                condition_flag = false;
                draw_positionchart_flag = false;
                draw_speedchart_flag = false;
            }

            if (!double.TryParse(View_text_GripperCondition_PressSpeed.Text, out pressSpeed))
            {
                View_text_GripperCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Red);
                condition_flag = false;
                draw_positionchart_flag = false;
                draw_speedchart_flag = false;
            }

            // A bad press rate blocks the grip-distance and press-force charts and the condition
            // flag. It does not block the speed or position chart.
            if (!double.TryParse(View_text_GripperCondition_PressRate.Text, out pressRate))
            {
                View_text_GripperCondition_PressRate.Foreground = new SolidColorBrush(Colors.Red);
                draw_gripdistchart_flag = false;
                draw_pressforcechart_flag = false;
                condition_flag = false;
            }

            if (!double.TryParse(View_text_GripDistH.Text, out gripDistH))
            {
                View_text_GripDistH.Foreground = new SolidColorBrush(Colors.Red);
                draw_gripdistchart_flag = false;
                // For model "GCKW", an unreadable upper grip distance only hides the grip-distance
                // chart. The press-force chart and condition_flag are left as they were.
                if ((string)View_cmb_GripperCondition_Model.SelectedItem != "GCKW")
                {
                    draw_pressforcechart_flag = false;
                    condition_flag = false;
                }
            }

            if (!double.TryParse(View_text_GripDistL.Text, out gripDistL))
            {
                View_text_GripDistL.Foreground = new SolidColorBrush(Colors.Red);
                draw_gripdistchart_flag = false;
                draw_pressforcechart_flag = false;
                condition_flag = false;
            }
        }
        else
        {
            // Zeros keep the definite-assignment rule satisfied, and the press terms contribute
            // nothing to the calculation.
            pressDistance = 0.0;
            pressSpeed = 0.0;
            pressRate = 0.0;
            gripDistH = 0.0;
            gripDistL = 0.0;
        }

        // pressRate and the grip distances are not part of the calculation argument. They are used
        // only by the grip-distance and press-force chart builders further down.
        CalcChartArgumentValue calcArgument = new CalcChartArgumentValue
        {
            MoveMethod = View_cmb_GripperCondition_OpeMethod.Text,
            Position = position,
            Velocity = velocity,
            Acc = acc,
            Dec = dec,
            PressVelocity = pressSpeed,
            PressDistance = pressDistance
        };
        // Both calculations run even when a flag is false. So x_time, y_speed, x_time_posi, y_posi
        // and calcChartLifetime are overwritten on every call, possibly from zero inputs.
        calcChart.CalcSpeedChart(calcArgument);
        calcChart.CalcPositionChart(calcArgument);
        x_time = calcChart.x_time;
        y_speed = calcChart.y_speed;
        x_time_posi = calcChart.x_time_posi;
        y_posi = calcChart.y_posi;
        calcChartLifetime = calcChart.CalcChartLifeTime;
        // After Clear, the grid always receives exactly one child: either the new chart or an
        // empty PlotView.
        GridSpeedChart.Children.Clear();
        if (draw_speedchart_flag)
        {
            calcChart.CreateSpeedChart(x_time, y_speed);
            GridSpeedChart.Children.Add(calcChart.ChartPlotView);
            // Shows the last time sample, to two decimals, as the total motion time. For example,
            // a last value of 1.236 appears as "1.24[s]". This needs x_time to hold at least one
            // point.
            string text = x_time[x_time.Count - 1].ToString("F2");
            Text_PosiTime.Text = Properties.Resources.ACTS_CS_00052 + " = " + text + "[s]";
        }
        else
        {
            GridSpeedChart.Children.Add(new PlotView());
        }

        GridPositionChart.Children.Clear();
        if (draw_positionchart_flag)
        {
            calcChart.CreatePositionChart(x_time_posi, y_posi);
            GridPositionChart.Children.Add(calcChart.ChartPlotView);
        }
        else
        {
            GridPositionChart.Children.Add(new PlotView());
        }

        // 1×1 placeholders mean both bitmap fields always hold a bitmap after this call, even when
        // their chart is not drawn.
        RtbitmapGripDist = new RenderTargetBitmap(1, 1, 96.0, 96.0, PixelFormats.Pbgra32);
        RtbitmapPressForce = new RenderTargetBitmap(1, 1, 96.0, 96.0, PixelFormats.Pbgra32);
        if (draw_gripdistchart_flag)
        {
            // The grip-distance chart uses gripDistdata and the press rate, with the lower and
            // upper grip distances as bounds.
            PlotView child = calcChart.CreateChartGripDist(gripDistdata, pressRate, gripDistL, gripDistH);
            Border border = new Border
            {
                Width = dummyWidth,
                Height = dummyHeight,
                Child = child,
                CacheMode = new BitmapCache()
            };
            border.Measure(new Size(dummyWidth, dummyHeight));
            border.Arrange(new Rect(new Point(), new Size(dummyWidth, dummyHeight)));
            using (DrawingContext drawingContext = visual1.RenderOpen())
            {
                // The VisualBrush paints the laid-out Border into visual1. If this branch is
                // skipped, visual1 stays empty.
                VisualBrush brush = new VisualBrush(border);
                drawingContext.DrawRectangle(brush, null, new Rect(new Point(0.0, 0.0), new Size(dummyWidth, dummyHeight)));
            }
        }

        if (draw_pressforcechart_flag)
        {
            // The press-force chart uses pressdata plus the slope, intercept and distance length
            // held on checkCondition.
            PlotView child2 = calcChart.CreateChartPressForce(pressdata, checkCondition.Slope_gripper, checkCondition.Intercept_gripper, checkCondition.DistLen_gripper, pressRate);
            Border border = new Border
            {
                Width = dummyWidth,
                Height = dummyHeight,
                Child = child2,
                CacheMode = new BitmapCache()
            };
            border.Measure(new Size(dummyWidth, dummyHeight));
            border.Arrange(new Rect(new Point(), new Size(dummyWidth, dummyHeight)));
            using (DrawingContext drawingContext2 = visual2.RenderOpen())
            {
                VisualBrush brush2 = new VisualBrush(border);
                drawingContext2.DrawRectangle(brush2, null, new Rect(new Point(0.0, 0.0), new Size(dummyWidth, dummyHeight)));
            }

            // Dispatcher.Invoke blocks until the delegate has run at Render priority. As a result,
            // the bitmap fields are already replaced when CreateGraph returns.
            if (draw_gripdistchart_flag && draw_pressforcechart_flag)
            {
                // The off-screen Borders are measured and arranged above, as nothing else lays
                // them out, before each visual is copied into a fixed-size bitmap.
                Dispatcher.Invoke(delegate
                {
                    // A new 600×400 bitmap replaces the 1×1 placeholder. Render copies whatever
                    // was drawn into the visual.
                    RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap(dummyWidth, dummyHeight, 96.0, 96.0, PixelFormats.Pbgra32);
                    renderTargetBitmap.Render(visual1);
                    RtbitmapGripDist = renderTargetBitmap;
                    RenderTargetBitmap renderTargetBitmap2 = new RenderTargetBitmap(dummyWidth, dummyHeight, 96.0, 96.0, PixelFormats.Pbgra32);
                    renderTargetBitmap2.Render(visual2);
                    RtbitmapPressForce = renderTargetBitmap2;
                }, DispatcherPriority.Render);
            }
            else if (draw_gripdistchart_flag && !draw_pressforcechart_flag)
            {
                Dispatcher.Invoke(delegate
                {
                    RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap(dummyWidth, dummyHeight, 96.0, 96.0, PixelFormats.Pbgra32);
                    renderTargetBitmap.Render(visual1);
                    RtbitmapGripDist = renderTargetBitmap;
                }, DispatcherPriority.Render);
            }
            else if (!draw_gripdistchart_flag && draw_pressforcechart_flag)
            {
                // Only the press-force bitmap is replaced here. RtbitmapGripDist keeps its 1×1
                // placeholder.
                Dispatcher.Invoke(delegate
                {
                    RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap(dummyWidth, dummyHeight, 96.0, 96.0, PixelFormats.Pbgra32);
                    renderTargetBitmap.Render(visual2);
                    RtbitmapPressForce = renderTargetBitmap;
                }, DispatcherPriority.Render);
            }
        }
    }

    /// <summary>
    /// Rebuilds the message text from scratch. Each of rows 0 to 11 of dataGrid_Result_Gripper
    /// whose ResultColumn3 equals resource ACTS_CS_00063 adds a heading line and a detail line.
    /// Messages for a cleared model_flag or condition_flag follow. The grid must hold at least 12
    /// rows, because each row is read by fixed index.
    /// </summary>
    private void CreateComment()
    {
        // All three blocks are cleared first, so text from an earlier run never carries over when
        // no row matches.
        TextBlock_Condition_Comment.Text = string.Empty;
        TextBlock_result_Comment.Text = string.Empty;
        TextBlock_Condition_Comment2.Text = string.Empty;

        // Row 0's detail line is built from the current StrokeOneSide value.
        if (dataGrid_Result_Gripper[0].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
        {
            TextBlock_Condition_Comment.Text = TextBlock_Condition_Comment.Text + Properties.Resources.ACTS_CS_00079 + "\n" + string.Format(Properties.Resources.ACTS_CS_00080, StrokeOneSide) + "\n";
        }

        if (dataGrid_Result_Gripper[1].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
        {
            // Row 1's detail line shows entries 6 and 7 of pressdata as a range, so pressdata
            // needs at least eight entries.
            double lowerBound = pressdata[6];
            double upperBound = pressdata[7];
            TextBlock_Condition_Comment.Text = TextBlock_Condition_Comment.Text + Properties.Resources.ACTS_CS_00081 + "\n　" + string.Format(Properties.Resources.ACTS_CS_00082, lowerBound.ToString(), upperBound.ToString()) + "\n";
        }

        if (dataGrid_Result_Gripper[2].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
        {
            // A null ResultColumn1 becomes empty. Every occurrence of resource ACTS_CS_00124 is
            // then removed. For example, text "X" followed by that resource string leaves spec as
            // "X", which fills the format placeholder.
            string spec = (dataGrid_Result_Gripper[2].ResultColumn1 ?? "").Replace(Properties.Resources.ACTS_CS_00124, "");
            TextBlock_Condition_Comment.Text = TextBlock_Condition_Comment.Text + Properties.Resources.ACTS_CS_00083 + "\n　" + string.Format(Properties.Resources.ACTS_CS_00084, spec) + "\n";
        }

        if (dataGrid_Result_Gripper[3].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
        {
            string spec = (dataGrid_Result_Gripper[3].ResultColumn1 ?? "").Replace(Properties.Resources.ACTS_CS_00124, "");
            TextBlock_Condition_Comment.Text = TextBlock_Condition_Comment.Text + Properties.Resources.ACTS_CS_00085 + "\n　" + string.Format(Properties.Resources.ACTS_CS_00084, spec) + "\n";
        }

        if (dataGrid_Result_Gripper[4].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
        {
            string spec = (dataGrid_Result_Gripper[4].ResultColumn1 ?? "").Replace(Properties.Resources.ACTS_CS_00124, "");
            TextBlock_Condition_Comment.Text = TextBlock_Condition_Comment.Text + Properties.Resources.ACTS_CS_00087 + "\n　" + string.Format(Properties.Resources.ACTS_CS_00137, spec) + "\n";
        }

        if (dataGrid_Result_Gripper[5].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
        {
            string spec = (dataGrid_Result_Gripper[5].ResultColumn1 ?? "").Replace(Properties.Resources.ACTS_CS_00124, "");
            // Row 5 compares the raw ResultColumn1, not the stripped spec, with ACTS_CS_00359. On
            // a match it shows the fixed text ACTS_CS_00358 instead of a formatted value.
            if (dataGrid_Result_Gripper[5].ResultColumn1 == Properties.Resources.ACTS_CS_00359)
            {
                TextBlock_Condition_Comment.Text = TextBlock_Condition_Comment.Text + Properties.Resources.ACTS_CS_00089 + "\n　" + Properties.Resources.ACTS_CS_00358 + "\n";
            }
            else
            {
                TextBlock_Condition_Comment.Text = TextBlock_Condition_Comment.Text + Properties.Resources.ACTS_CS_00089 + "\n　" + string.Format(Properties.Resources.ACTS_CS_00357, spec) + "\n";
            }
        }

        if (dataGrid_Result_Gripper[6].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
        {
            // Row 6 strips resource ACTS_CS_00321 instead of ACTS_CS_00124 before formatting.
            string spec = (dataGrid_Result_Gripper[6].ResultColumn1 ?? "").Replace(Properties.Resources.ACTS_CS_00321, "");
            TextBlock_Condition_Comment.Text = TextBlock_Condition_Comment.Text + Properties.Resources.ACTS_CS_00322 + "\n　" + string.Format(Properties.Resources.ACTS_CS_00341, spec) + "\n";
        }

        if (dataGrid_Result_Gripper[7].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
        {
            string spec = (dataGrid_Result_Gripper[7].ResultColumn1 ?? "").Replace(Properties.Resources.ACTS_CS_00124, "");
            // Row 7's detail line is the fixed text ACTS_CS_00337, whatever the row holds.
            TextBlock_Condition_Comment.Text = TextBlock_Condition_Comment.Text + Properties.Resources.ACTS_CS_00339 + "\n　" + Properties.Resources.ACTS_CS_00337 + "\n";
        }

        if (dataGrid_Result_Gripper[8].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
        {
            string spec = (dataGrid_Result_Gripper[8].ResultColumn1 ?? "").Replace(Properties.Resources.ACTS_CS_00124, "");
            TextBlock_Condition_Comment.Text = TextBlock_Condition_Comment.Text + Properties.Resources.ACTS_CS_00323 + "\n　" + string.Format(Properties.Resources.ACTS_CS_00168, spec) + "\n";
        }

        if (dataGrid_Result_Gripper[9].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
        {
            string spec = (dataGrid_Result_Gripper[9].ResultColumn1 ?? "").Replace(Properties.Resources.ACTS_CS_00124, "");
            // Rows 9, 10 and 11 share detail format ACTS_CS_00355 and differ only in their heading
            // resource.
            TextBlock_Condition_Comment.Text = TextBlock_Condition_Comment.Text + Properties.Resources.ACTS_CS_00324 + "\n　" + string.Format(Properties.Resources.ACTS_CS_00355, spec) + "\n";
        }

        if (dataGrid_Result_Gripper[10].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
        {
            string spec = (dataGrid_Result_Gripper[10].ResultColumn1 ?? "").Replace(Properties.Resources.ACTS_CS_00124, "");
            TextBlock_Condition_Comment.Text = TextBlock_Condition_Comment.Text + Properties.Resources.ACTS_CS_00325 + "\n　" + string.Format(Properties.Resources.ACTS_CS_00355, spec) + "\n";
        }

        if (dataGrid_Result_Gripper[11].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
        {
            string spec = (dataGrid_Result_Gripper[11].ResultColumn1 ?? "").Replace(Properties.Resources.ACTS_CS_00124, "");
            TextBlock_Condition_Comment.Text = TextBlock_Condition_Comment.Text + Properties.Resources.ACTS_CS_00326 + "\n　" + string.Format(Properties.Resources.ACTS_CS_00355, spec) + "\n";
        }

        // These two messages depend on flags, not on grid rows. They are appended after all row
        // messages.
        if (!model_flag)
        {
            TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00097 + "\n";
        }

        if (!condition_flag)
        {
            // The last message has no trailing newline, unlike every earlier line.
            TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00098;
        }

        // The same finished text is copied into the two other blocks so that all three show
        // identical messages.
        TextBlock_result_Comment.Text = TextBlock_Condition_Comment.Text;
        TextBlock_Condition_Comment2.Text = TextBlock_Condition_Comment.Text;
    }

    /// <summary>
    /// This and the other LostFocus handlers only recolour the box and may show a warning. They
    /// never change or restore the text the user typed.
    /// </summary>
    private void View_text_WorkWeight_LostFocus(object sender, RoutedEventArgs e)
    {
        JudgePositiveNum(View_text_WorkWeight);
    }

    private void View_text_ConveyFactor_LostFocus(object sender, RoutedEventArgs e)
    {
        JudgePositiveNum(View_text_ConveyFactor);
    }

    /// <summary>
    /// Indexes 0–2 write a fixed factor of 5, 10 or 20 and lock the box. Index 3 unlocks it and
    /// keeps whatever text it already held. Any other index, including -1 for no selection, changes
    /// nothing.
    /// </summary>
    private void View_cmb_ConveyFactor_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        switch (View_cmb_ConveyFactor.SelectedIndex)
        {
            case 0:
                View_text_ConveyFactor.IsEnabled = false;
                View_text_ConveyFactor.Text = "5";
                break;
            case 1:
                View_text_ConveyFactor.IsEnabled = false;
                View_text_ConveyFactor.Text = "10";
                break;
            case 2:
                View_text_ConveyFactor.IsEnabled = false;
                View_text_ConveyFactor.Text = "20";
                break;
            case 3:
                View_text_ConveyFactor.IsEnabled = true;
                break;
        }
    }

    private void View_text_VerticalLoad_LostFocus(object sender, RoutedEventArgs e)
    {
        JudgePositiveNum(View_text_VerticalLoad);
    }

    private void View_text_MPW1_LostFocus(object sender, RoutedEventArgs e)
    {
        JudgePositiveNum(View_text_MPW1);
    }

    private void View_text_MPDist_LostFocus(object sender, RoutedEventArgs e)
    {
        JudgePositiveNum(View_text_MPDist);
    }

    private void View_text_MRW2_LostFocus(object sender, RoutedEventArgs e)
    {
        JudgePositiveNum(View_text_MRW2);
    }

    private void View_text_MRDist_LostFocus(object sender, RoutedEventArgs e)
    {
        JudgePositiveNum(View_text_MRDist);
    }

    private void View_text_MYW3_LostFocus(object sender, RoutedEventArgs e)
    {
        JudgePositiveNum(View_text_MYW3);
    }

    private void View_text_MYDist_LostFocus(object sender, RoutedEventArgs e)
    {
        JudgePositiveNum(View_text_MYDist);
    }


    // Gripperケーブル選定
    private void BottunSelectFullModel_Click(object sender, RoutedEventArgs e)
    {
        // Chooses a cable selection dialog by model ("FLSH" or "GCKW") and controller ("FENLATIA"
        // or "ECG"). Each of the four combinations has its own three subWin fields, so the dialog
        // reopens with that combination's earlier choices. Any other model or controller opens
        // nothing.
        Slider_Selection slider_Selection = new Slider_Selection();
        bool? flag;
        switch ((string)View_cmb_GripperCondition_Model.SelectedItem)
        {
            case "FLSH":
                // ケーブル選定ウインドウ表示（コネクタ型　⇒　ECMG型の場合）
                if ((string)View_cmb_GripperConditions_Ctrl.SelectedItem == "FENLATIA")
                {
                    // 親ウィンドウから選定に必要な情報を渡す
                    subWinParentDataFLSH_ECMGB.StrokeOneSide = StrokeOneSide;
                    // The FLSH branches copy the current stroke and size into the parent data
                    // before opening the dialog. The GCKW branches pass their parent data
                    // unchanged.
                    subWinParentDataFLSH_ECMGB.Size = View_cmb_GripperCondition_Size.Text;

                    // The dialog is owned by this control's window and centred on it. ShowDialog
                    // blocks until it closes.
                    FLSH_FENLATIA_B_ModelWindow fLSH_FENLATIA_B_ModelWindow = new FLSH_FENLATIA_B_ModelWindow(subWinCombDataFLSH_ECMGB, subWinAttachDataFLSH_ECMGB, subWinParentDataFLSH_ECMGB);
                    fLSH_FENLATIA_B_ModelWindow.Owner = Window.GetWindow(this);
                    fLSH_FENLATIA_B_ModelWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    flag = fLSH_FENLATIA_B_ModelWindow.ShowDialog();
                    // Only an explicit true (accept) stores results. A false or null result leaves
                    // the saved selections and the cable text untouched.
                    if (flag == true)
                    {
                        subWinCombDataFLSH_ECMGB = fLSH_FENLATIA_B_ModelWindow.CmbSelectedItems;
                        subWinAttachDataFLSH_ECMGB = fLSH_FENLATIA_B_ModelWindow.AttachmentModel;
                        // The fields are updated before CreateFullModelGripper runs, so the full
                        // model is built from the new selection.
                        CreateFullModelGripper();
                        Text_SelectRelayCableModel.Text = fLSH_FENLATIA_B_ModelWindow.AttachmentModel.CableModel;
                    }
                }
                // ケーブル選定ウインドウ表示（コネクタ型　⇒　ECG型の場合）
                else if ((string)View_cmb_GripperConditions_Ctrl.SelectedItem == "ECG")
                {
                    // 親ウィンドウから選定に必要な情報を渡す
                    subWinParentDataFLSH_ECGB.StrokeOneSide = StrokeOneSide;
                    subWinParentDataFLSH_ECGB.Size = View_cmb_GripperCondition_Size.Text;
                    // ECG dialogs return an I/O cable model as well, which the FENLATIA branches
                    // do not set.
                    FLSH_ECG_B_ModelWindow fLSH_ECG_B_ModelWindow = new FLSH_ECG_B_ModelWindow(subWinCombDataFLSH_ECGB, subWinAttachDataFLSH_ECGB, subWinParentDataFLSH_ECGB);
                    fLSH_ECG_B_ModelWindow.Owner = Window.GetWindow(this);
                    fLSH_ECG_B_ModelWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    flag = fLSH_ECG_B_ModelWindow.ShowDialog();
                    if (flag == true)
                    {
                        subWinCombDataFLSH_ECGB = fLSH_ECG_B_ModelWindow.CmbSelectedItems;
                        subWinAttachDataFLSH_ECGB = fLSH_ECG_B_ModelWindow.AttachmentModel;
                        CreateFullModelGripper();
                        Text_SelectRelayCableModel.Text = fLSH_ECG_B_ModelWindow.AttachmentModel.CableModel;
                        Text_SelectIoCableModel.Text = fLSH_ECG_B_ModelWindow.AttachmentModel.IoCableModel;
                    }
                }
                break;
            case "GCKW":
                // ケーブル選定ウインドウ表示（コネクタ型　⇒　ECMG型の場合）
                if ((string)View_cmb_GripperConditions_Ctrl.SelectedItem == "FENLATIA")
                {
                    // The GCKW dialogs are driven the same way as the FLSH ones, with the
                    // GCKW-specific field set.
                    GCKW_FENLATIA_B_ModelWindow gCKW_FENLATIA_B_ModelWindow = new GCKW_FENLATIA_B_ModelWindow(subWinCombDataGCKW_ECMGB, subWinAttachDataGCKW_ECMGB, subWinParentDataGCKW_ECMGB);
                    gCKW_FENLATIA_B_ModelWindow.Owner = Window.GetWindow(this);
                    gCKW_FENLATIA_B_ModelWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    flag = gCKW_FENLATIA_B_ModelWindow.ShowDialog();
                    if (flag == true)
                    {
                        subWinCombDataGCKW_ECMGB = gCKW_FENLATIA_B_ModelWindow.CmbSelectedItems;
                        subWinAttachDataGCKW_ECMGB = gCKW_FENLATIA_B_ModelWindow.AttachmentModel;
                        CreateFullModelGripper();
                        Text_SelectRelayCableModel.Text = gCKW_FENLATIA_B_ModelWindow.AttachmentModel.CableModel;
                    }
                }
                else if ((string)View_cmb_GripperConditions_Ctrl.SelectedItem == "ECG")// ケーブル選定ウインドウ表示（コネクタ型　⇒　ECG型の場合）
                {
                    GCKW_ECG_B_ModelWindow gCKW_ECG_B_ModelWindow = new GCKW_ECG_B_ModelWindow(subWinCombDataGCKW_ECGB, subWinAttachDataGCKW_ECGB, subWinParentDataGCKW_ECGB);
                    gCKW_ECG_B_ModelWindow.Owner = Window.GetWindow(this);
                    gCKW_ECG_B_ModelWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    flag = gCKW_ECG_B_ModelWindow.ShowDialog();
                    if (flag == true)
                    {
                        subWinCombDataGCKW_ECGB = gCKW_ECG_B_ModelWindow.CmbSelectedItems;
                        subWinAttachDataGCKW_ECGB = gCKW_ECG_B_ModelWindow.AttachmentModel;
                        CreateFullModelGripper();
                        Text_SelectRelayCableModel.Text = gCKW_ECG_B_ModelWindow.AttachmentModel.CableModel;
                        Text_SelectIoCableModel.Text = gCKW_ECG_B_ModelWindow.AttachmentModel.IoCableModel;
                    }
                }
                break;
        }
    }

    private void View_dgrd_result_Gripper_LoadingRow(object sender, DataGridRowEventArgs e)
    {
        // The row and its item are captured now. The cell lookup is deferred with InvokeAsync,
        // because the cell content may not exist yet while the row is loading.
        DataGridRow row = e.Row;
        DataGrid_Result dataGrid_Result = (DataGrid_Result)row.Item;
        Dispatcher.InvokeAsync(delegate
        {
            // Column 3 is coloured blue for ACTS_CS_00062, red for ACTS_CS_00063 and black for
            // "-". Any other value, or content that is not a TextBlock, keeps its current colour.
            if (View_dgrd_result_Gripper.Columns[3].GetCellContent(row) is TextBlock textBlock && dataGrid_Result.ResultColumn3 == Properties.Resources.ACTS_CS_00062)
            {
                textBlock.Foreground = new SolidColorBrush(Colors.Blue);
            }
            else if (View_dgrd_result_Gripper.Columns[3].GetCellContent(row) is TextBlock textBlock2 && dataGrid_Result.ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                textBlock2.Foreground = new SolidColorBrush(Colors.Red);
            }
            else if (View_dgrd_result_Gripper.Columns[3].GetCellContent(row) is TextBlock textBlock3 && dataGrid_Result.ResultColumn3 == "-")
            {
                textBlock3.Foreground = new SolidColorBrush(Colors.Black);
            }
        });
    }

    private void BottunConditionBack_Click(object sender, RoutedEventArgs e)
    {
        // Returns to the tab at index 2 of SelectionState_TabControl.
        SelectionState_TabControl.SelectedIndex = 2;
    }

    /// <summary>
    /// Opens a modeless window with the grip-distance and press-force data. Fields that fail to
    /// parse are marked red but still pass 0, and the draw flags are not touched here.
    /// </summary>
    private void ShowOtherChart_Gripper_Click(object sender, RoutedEventArgs e)
    {
        if (!double.TryParse(View_text_GripperCondition_PressRate.Text, out var pressRate))
        {
            View_text_GripperCondition_PressRate.Foreground = new SolidColorBrush(Colors.Red);
        }

        if (!double.TryParse(View_text_GripDistH.Text, out var gripDistH))
        {
            View_text_GripDistH.Foreground = new SolidColorBrush(Colors.Red);
        }

        if (!double.TryParse(View_text_GripDistL.Text, out var gripDistL))
        {
            View_text_GripDistL.Foreground = new SolidColorBrush(Colors.Red);
        }

        OtherChartGripper data = new OtherChartGripper
        {
            Act = View_cmb_GripperCondition_Model.Text,
            GripData = gripDistdata,
            PressRate = pressRate,
            Dist_L = gripDistL,
            Dist_H = gripDistH,
            Slope_Gripper = checkCondition.Slope_gripper,
            Intercept_Gripper = checkCondition.Intercept_gripper,
            DistLen_Gripper = checkCondition.DistLen_gripper,
            PressData = pressdata
        };
        // A new window is created on every click and shown with Show. Earlier windows stay open;
        // subWindowInstance only points at the latest one.
        subWindowInstance = new OtherChartWindowGripper(data);
        subWindowInstance.Owner = Window.GetWindow(this);
        subWindowInstance.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        subWindowInstance.Show();
    }

    /// <summary>
    /// Returns true for empty text or text that parses as a uint. For example, "" and "3" give
    /// true, "3.5" or "-2" show ACTS_CS_00073 and give false, and "abc" shows ACTS_CS_00071 and
    /// gives false.
    /// </summary>
    private bool JudgeInteger(TextBox tb)
    {
        bool result = false;
        // The double check runs first, so text that is not a number at all gets a different
        // message from a number that is not a whole, non-negative value.
        if (!double.TryParse(tb.Text, out var _))
        {
            if (tb.Text != "")
            {
                tb.Foreground = new SolidColorBrush(Colors.Red);
                MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else
            {
                tb.Foreground = new SolidColorBrush(Colors.Black);
                result = true;
            }
        }
        else if (!uint.TryParse(tb.Text, out var _))
        {
            tb.Foreground = new SolidColorBrush(Colors.Red);
            MessageBox.Show(Properties.Resources.ACTS_CS_00073, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }
        else
        {
            tb.Foreground = new SolidColorBrush(Colors.Black);
            result = true;
        }

        return result;
    }

    /// <summary>
    /// Accepts empty text silently and accepts zero. Only text that is not a number (message
    /// ACTS_CS_00071) or a value below 0.0 (message ACTS_CS_00148) is marked red. For example, "-1"
    /// is rejected and "0" passes.
    /// </summary>
    private void JudgePositiveNum(TextBox tb)
    {
        if (!double.TryParse(tb.Text, out var result))
        {
            if (tb.Text != "")
            {
                tb.Foreground = new SolidColorBrush(Colors.Red);
                MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else
            {
                tb.Foreground = new SolidColorBrush(Colors.Black);
            }
        }
        else if (result < 0.0)
        {
            tb.Foreground = new SolidColorBrush(Colors.Red);
            MessageBox.Show(Properties.Resources.ACTS_CS_00148, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }
        else
        {
            tb.Foreground = new SolidColorBrush(Colors.Black);
        }
    }
}
