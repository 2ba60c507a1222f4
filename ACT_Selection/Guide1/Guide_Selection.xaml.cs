/*
 * Runs the tentative selection screen for a guide actuator. The calculate button checks the inputs
 * in a fixed order, writes them into the static settings of ActLibrary.CalculationForGuide and
 * copies them to summary text fields. It then calls calc and builds one DataTable row from each
 * list in CalcValueForGuide.CalcList. The table's columns are renamed Columns0..Columns9 and shown
 * in ProvisionalSelection_Grid with a coloured button per row. Clicking a button copies that row
 * and the inputs into the condition tab. Checked and selection handlers keep the mounting,
 * controller and option texts in fields that the calculate button reads.
 */
using ACT_Selection.Properties;
using ActLibrary;
using OxyPlot;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using System.Windows.Media.Animation;
using Window = System.Windows.Window;


namespace ACT_Selection.Guide1
{
    /// <summary>
    /// Guide_Selection.xaml の相互作用ロジック
    /// </summary>
    public partial class Guide_Selection : UserControl
    {

        /// <summary>
        /// Each check that fails shows a message box and returns at once. Values already written to
        /// CalculationForGuide before that point stay written, so a failed run can leave the static
        /// settings partly updated. Only a run that passes every check rebuilds the candidate
        /// table.
        /// </summary>
        private void CalcStart_Button_Click(object sender, RoutedEventArgs e)
        {

            Guide_Stroke_Combo.Foreground = new SolidColorBrush(Colors.Black);
            Guide_MotionStroke_Text.Foreground = new SolidColorBrush(Colors.Black);
            Guide_TactTime_Text.Foreground = new SolidColorBrush(Colors.Black);
            Guide_PayLoad_Text.Foreground = new SolidColorBrush(Colors.Black);
            OptionSelect.Foreground = new SolidColorBrush(Colors.Black);
            Guide_WorkWeight_Text.Foreground = new SolidColorBrush(Colors.Black);
            Guide_WorkSpeed_Text.Foreground = new SolidColorBrush(Colors.Black);

            // 取り出し
            if (Guide_RButton_Transport.IsChecked == true)
            {
                // IUse records the purpose: 1 for the transport radio and 2 for the stopper radio.
                // If neither radio is checked, the previous value is kept.
                ActLibrary.CalculationForGuide.IUse = 1;
            }
            // セットフィード
            else if (Guide_RButton_Stopper.IsChecked == true)
            {
                ActLibrary.CalculationForGuide.IUse = 2; // セットフィード
            }

            #region Stroke
            // "使用ストローク"
            var selectedItem = Guide_Stroke_Combo.SelectedItem;

            // "軸中間停止"のチェックボックスが選択されていない時
            if (Guide_MotionStroke_CheckBox.IsChecked == false)
            {

                // プルダウンが選択されている場合
                if (selectedItem != null)
                {

                    // The combo item must parse as a whole number. A text such as "abc" or "12.5"
                    // stops the run with the input-format error.
                    selectedStrokeItem = selectedItem.ToString();
                    if (int.TryParse(selectedStrokeItem, out _))
                    {
                        ActLibrary.CalculationForGuide.StrokeForData = Convert.ToInt16(selectedStrokeItem);
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.ACTS_CS_00045, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                        return; // エラーメッセージを表示して処理を終了
                    }
                }
                else
                {
                    // Without a combo selection the run stops with the missing-input warning.
                    MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return; // エラーメッセージを表示して処理を終了
                }
                // Without the intermediate-stop checkbox, the combo stroke serves as both the data
                // stroke and the motion stroke. For example, the item "300" sets StrokeForData and
                // Stroke to 300, the summary shows "300", and the positioning stroke shows "-".
                ActLibrary.CalculationForGuide.Stroke = Convert.ToInt16(selectedStrokeItem);

                InputStroke_Text.Text = selectedStrokeItem;
                InputPosissioningStroke_Text.Text = "-";
             
            }
            else // "軸中間停止"のチェックボックスが選択されている時
            {

                // 移動ストローク未入力の時
                if (string.IsNullOrWhiteSpace(Guide_MotionStroke_Text.Text))
                {
                    // With the checkbox checked, an empty motion-stroke text stops the run before
                    // the combo is even examined.
                    MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return; // エラーメッセージを表示して処理を終了
                }

                // "使用ストローク"が選択されている場合
                if (selectedItem != null)
                {

                    // StrokeForData still comes from the combo in this branch, under the same
                    // whole-number rule as the unchecked branch.
                    selectedStrokeItem = selectedItem.ToString();
                    if (int.TryParse(selectedStrokeItem, out _))
                    {
                        ActLibrary.CalculationForGuide.StrokeForData = Convert.ToInt16(selectedStrokeItem);
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.ACTS_CS_00045, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                        return; // エラーメッセージを表示して処理を終了
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return; // エラーメッセージを表示して処理を終了
                }


                // The motion stroke is tried as an integer first and then as a double, so "150"
                // and "12.5" are both accepted. Zero is rejected, and so is any value above the
                // combo stroke. With combo "300", "350" fails and "150" passes.
                if (int.TryParse(Guide_MotionStroke_Text.Text, out int intValue))
                {
                    if (intValue == 0)
                    {
                        // ゼロの場合のエラー処理を追加
                        MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                        return; // エラーメッセージを表示して処理を終了
                    }

                    // 入力値が選択された数値より大きい場合のエラー処理を追加
                    else if (intValue > Convert.ToInt16(selectedStrokeItem))
                    {
                        MessageBox.Show(Properties.Resources.ACTS_CS_00046, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                        return; // エラーメッセージを表示して処理を終了
                    }
                }
                else if (double.TryParse(Guide_MotionStroke_Text.Text, out double doubleValue))
                {
                    if (doubleValue == 0.0)
                    {
                        MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    else if (doubleValue > Convert.ToDouble(selectedStrokeItem))
                    {
                        MessageBox.Show(Properties.Resources.ACTS_CS_00046, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                        return; // エラーメッセージを表示して処理を終了
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.ACTS_CS_00045, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                    return; // エラーメッセージを表示して処理を終了
                }

                // Stroke takes the motion stroke while StrokeForData keeps the combo stroke. Combo
                // "300" with motion "150" gives StrokeForData 300 and Stroke 150.0, and the
                // summary shows 300 and 150.
                ActLibrary.CalculationForGuide.Stroke = Convert.ToDouble(Guide_MotionStroke_Text.Text);

                InputStroke_Text.Text = selectedStrokeItem;
                InputPosissioningStroke_Text.Text = Guide_MotionStroke_Text.Text;


            }
            #endregion Stroke end 

            // 生産時間
            if (string.IsNullOrWhiteSpace(Guide_TactTime_Text.Text))
            {
                // The production time must be present, numeric and non-zero. An integer is tried
                // first, and a decimal such as "1.5" falls through to the double branch. There is
                // no upper bound.
                MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning); // メッセージボックスを表示
                return; // エラーメッセージを表示して処理を終了
            }
            else if (int.TryParse(Guide_TactTime_Text.Text, out int timeIntValue))
            {
                if (timeIntValue == 0)
                {
                    // ゼロの場合のエラー処理を追加
                    MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                    return; // エラーメッセージを表示して処理を終了
                }
            }
            else if (double.TryParse(Guide_TactTime_Text.Text, out double timeDoubleValue))
            {
                if (timeDoubleValue == 0.0)
                {
                    // ゼロの場合のエラー処理を追加
                    MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                    return; // エラーメッセージを表示して処理を終了
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00045, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                return; // エラーメッセージを表示して処理を終了
            }
            // The time is stored as a double whichever branch accepted it. The raw text is copied
            // to the summary.
            ActLibrary.CalculationForGuide.Time_Position = Convert.ToDouble(Guide_TactTime_Text.Text);
            InputTime_Text.Text = Guide_TactTime_Text.Text;

            // ペイロード
            if (string.IsNullOrWhiteSpace(Guide_PayLoad_Text.Text))
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning); // メッセージボックスを表示
                return; // エラーメッセージを表示して処理を終了
            }

            // The payload is only checked to be numeric here, and a valid number goes straight on.
            // The value is stored further down, and only for transport.
            if (int.TryParse(Guide_PayLoad_Text.Text, out _) || double.TryParse(Guide_PayLoad_Text.Text, out _))
            {
            }

            else
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00045, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                return; // エラーメッセージを表示して処理を終了
            }

            // 取出軸選定でペイロードを選択している場合
            if (Guide_RButton_Transport.IsChecked == true)
            {
                InputPayLoad_Text.Text = Guide_PayLoad_Text.Text;
                ActLibrary.CalculationForGuide.PayLoad = Convert.ToDouble(Guide_PayLoad_Text.Text);

            }
            // セットフィード
            else if (Guide_RButton_Stopper.IsChecked == true)
            {
                // With the stopper purpose the payload is set to 0, so no payload from an earlier
                // transport run stays in the static setting.
                InputPayLoad_Text.Text = "-";
                ActLibrary.CalculationForGuide.PayLoad = 0;
            }

            // 据付姿勢
            if (Guide_RButton_Horizontal.IsChecked == true)
            {
                // Horizontal and wall mounting both map to IDirection 1, and vertical maps to 2.
                // The posture shown in the summary is the radio text kept by
                // Guide_RButton_Posissionig_Checked.
                ActLibrary.CalculationForGuide.IDirection = 1;
            }
            else if (Guide_RButton_Wall.IsChecked == true)
            {
                ActLibrary.CalculationForGuide.IDirection = 1;
            }
            else if (Guide_RButton_Vertical.IsChecked == true)
            {
                ActLibrary.CalculationForGuide.IDirection = 2;
            }

            InputMountingPosission_Text.Text = selectedText_POSI;

            if (Guide_RButton_FENLATIA.IsChecked == true)
            {
                // The controllers map to IController 1, 2 and 3. As with the posture, the summary
                // shows the text last stored by the controller Checked handler.
                ActLibrary.CalculationForGuide.IController = 1;
            }
            else if (Guide_RButton_ECG.IsChecked == true)
            {
                ActLibrary.CalculationForGuide.IController = 2;
            }
            else if (Guide_RButton_LRX.IsChecked == true)
            {
                ActLibrary.CalculationForGuide.IController = 3;
            }

            InputController_Text.Text = selectedText_CTRL;

            // オプション
            if (OptionSelect.SelectedIndex == 0)
            {
                // Only the first option entry writes IOption (1). Any other entry leaves the
                // earlier value, while the summary text still follows the selection.
                ActLibrary.CalculationForGuide.IOption = 1;
            }

            InputOption_Text.Text = selectedText_OPTION;

            #region Check_CalcInputErrors

            // Work weight and work speed are required and must be numeric for both purposes. Both
            // values are stored in every case. Only the stopper purpose shows them in the summary;
            // transport shows "-".
            if (string.IsNullOrWhiteSpace(Guide_WorkWeight_Text.Text))
            {
                System.Windows.MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            else
            {
                if (int.TryParse(Guide_WorkWeight_Text.Text, out _) || double.TryParse(Guide_WorkWeight_Text.Text, out _))
                {
                    ActLibrary.CalculationForGuide.WorkWeight = Convert.ToDouble(Guide_WorkWeight_Text.Text);

                    // 取出軸選定でした場合
                    if (Guide_RButton_Transport.IsChecked == true)
                    {

                        InputWorkWeight_Text.Text = "-";
                    }
                    // セットフィード
                    else if (Guide_RButton_Stopper.IsChecked == true)
                    {
                        InputWorkWeight_Text.Text = Guide_WorkWeight_Text.Text;
                    }

                }
                else
                {
                    MessageBox.Show(Properties.Resources.ACTS_CS_00045, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                    return; // エラーメッセージを表示して処理を終了
                }
            }


            if (string.IsNullOrWhiteSpace(Guide_WorkSpeed_Text.Text))
            {
                System.Windows.MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            else
            {
                if (int.TryParse(Guide_WorkSpeed_Text.Text, out _) || double.TryParse(Guide_WorkSpeed_Text.Text, out _))
                {
                    // The speed is stored before the purpose is checked, so a transport run also
                    // passes it to the calculation.
                    ActLibrary.CalculationForGuide.WorkSpeed = Convert.ToDouble(Guide_WorkSpeed_Text.Text);

                    // 取出軸選定でした場合
                    if (Guide_RButton_Transport.IsChecked == true)
                    {

                        InputWorkSpeed_Text.Text = "-";
                    }
                    // セットフィード
                    else if (Guide_RButton_Stopper.IsChecked == true)
                    {
                        InputWorkSpeed_Text.Text = Guide_WorkSpeed_Text.Text;
                    }

                }
                else
                {
                    MessageBox.Show(Properties.Resources.ACTS_CS_00045, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                    return; // エラーメッセージを表示して処理を終了
                }
            }


            #endregion // CheckCalcInputErrors End


            #region Set_ProvisionalSelectionDataGrid

            // DataTable オブジェクトを作成し、列ヘッダーを追加
            DataTable dataTable = new DataTable();

            // The button column is created here but is only configured and added after the table
            // is bound.
            DataGridTemplateColumn buttonColumn = new DataGridTemplateColumn();

            ActLibrary.CalculationForGuide.initialize_datatable();

            // 「#」のカラムを検索
            var existingColumn = ProvisionalSelection_Grid.Columns.FirstOrDefault(c => c.Header.ToString() == Properties.Resources.ACTS_CS_00047);
            // The button column from an earlier run is removed so that a new one can be built. Its
            // template's colour triggers depend on the purpose selected when it was created (see
            // CreateButtonCellTemplate).
            if (existingColumn != null)
            {
                // 「#」のボタンカラムを削除
                ProvisionalSelection_Grid.Columns.Remove(existingColumn);
            }


            // calc receives initialTiype, and the static settings are the ones written above. The
            // rows are read from CalcValueForGuide.CalcList afterwards.
            ActLibrary.CalculationForGuide.calc(initialTiype);

            // There are ten display columns, in the order of the values in each result list. After
            // renaming they become Columns0..Columns9, so Columns8 and Columns9 are the last two,
            // which the button colours read.
            dataTable.Columns.Add(Properties.Resources.ACTS_CS_00048);
            dataTable.Columns.Add(Properties.Resources.ACTS_CS_00049);
            dataTable.Columns.Add(Properties.Resources.ACTS_CS_00050);
            dataTable.Columns.Add(Properties.Resources.ACTS_CS_00051 + "[mm]");
            dataTable.Columns.Add(Properties.Resources.ACTS_CS_00052 + "[s]");
            dataTable.Columns.Add(Properties.Resources.ACTS_CS_00053 + "[G]");
            dataTable.Columns.Add(Properties.Resources.ACTS_CS_00031 + "[mm/s]");
            dataTable.Columns.Add(Properties.Resources.ACTS_CS_00028 + "[kg]");
            dataTable.Columns.Add(Properties.Resources.ACTS_CS_00160);
            dataTable.Columns.Add(Properties.Resources.ACTS_CS_00161);


            try
            {
                // Each result list fills a row by position. A list shorter than ten values leaves
                // the remaining cells as DBNull.
                foreach (List<object> item in CalcValueForGuide.CalcList)
                {
                    DataRow newRow = dataTable.NewRow();
                    for (int i = 0; i < item.Count; i++)
                    {
                        // A list with more than ten values makes this index throw
                        // IndexOutOfRangeException. The catch shows the message, the row being
                        // built is dropped, rows already added stay, and later lists are not read.
                        newRow[i] = item[i];

                    }
                    dataTable.Rows.Add(newRow);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00055 + " " + ex.Message, Properties.Resources.ACTS_CS_00056, MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // 行数と列数を取得
            int rowCount = dataTable.Rows.Count;
            int columnCount = dataTable.Columns.Count;

            // データコンテキストにタプルのリストをセット
            ProvisionalSelection_Grid.DataContext = StoreColumnNameToCaption(dataTable);

            // DataGrid の ItemsSource プロパティを設定
            ProvisionalSelection_Grid.ItemsSource = dataTable.DefaultView;

            // "#" が存在するかを確認してから追加する
            bool exists = ProvisionalSelection_Grid.Columns.Any(c => c.Header.ToString() == Properties.Resources.ACTS_CS_00047);
            // The columns were renamed to ColumnsN before ItemsSource was set, so the generated
            // columns bind to those names and each DataRowView exposes Columns0..Columns9. If a
            // "#" column is still present, an information message is shown and the method returns.
            // That return skips the button column, Flag_textcolor and the empty-result message.
            if (exists)
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00057, Properties.Resources.ACTS_CS_00058, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // DataGridにボタン用カラムを追加
            buttonColumn.Header = Properties.Resources.ACTS_CS_00047;
            // The template is built at this moment, so its triggers follow the purpose radio as it
            // is now.
            buttonColumn.CellTemplate = CreateButtonCellTemplate();
            ProvisionalSelection_Grid.Columns.Add(buttonColumn);

            #endregion // 暫定選定リスト(テーブル)の作成End

            // This flag is set once a table with a button column is bound, whether or not the
            // table has rows.
            Flag_textcolor = true;

            // An empty result still leaves an empty table with a button column. The message only
            // informs the user.
            if (ActLibrary.CalcValueForGuide.CalcList.Count == 0)
            {
                System.Windows.MessageBox.Show(Properties.Resources.ACTS_CS_00059);
            }
        }


        /// <summary>
        /// Builds the cell template for the "#" column, which gives one button per row. Each button
        /// has a resource label, a CommandParameter bound to the row, a black default background,
        /// and colour triggers on Columns8 and Columns9. The stopper purpose checks both columns;
        /// transport checks only Columns8. Each button's Click goes to DynamicDetailButton_Click.
        /// </summary>
        private DataTemplate CreateButtonCellTemplate()
        {
            // DataTemplate オブジェクトのインスタンスを作成
            DataTemplate dataTemplate = new DataTemplate();

            // ボタンを生成するための FrameworkElementFactory を作成
            FrameworkElementFactory buttonFactory = new FrameworkElementFactory(typeof(Button));
            // Binding to a fixed Source gives every row the same label.
            buttonFactory.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding { Source = Properties.Resources.ACTS_CS_00061 });

            // A Binding with no path binds to the cell's DataContext, which is the row's
            // DataRowView.
            buttonFactory.SetBinding(Button.CommandParameterProperty, new System.Windows.Data.Binding());
            buttonFactory.SetValue(MarginProperty, new Thickness(1));
            buttonFactory.SetValue(HeightProperty, 30.0);
            buttonFactory.SetValue(MinWidthProperty, 85.0);
            buttonFactory.SetValue(BorderBrushProperty, new SolidColorBrush(Colors.Black));
            buttonFactory.SetValue(ForegroundProperty, new SolidColorBrush(Colors.White));
            buttonFactory.SetValue(FontSizeProperty, 13.0);

            // スタイルを作成
            Style style = new Style(typeof(Button));

            // Black applies whenever no trigger matches, for example a cell value equal to neither
            // resource string.
            style.Setters.Add(new Setter(BackgroundProperty, Brushes.Black));

            if (Guide_RButton_Stopper.IsChecked == true)
            {
                SolidColorBrush Greencolor = (SolidColorBrush)new BrushConverter().ConvertFromString("#FF009B64");
                SolidColorBrush Redcolor = (SolidColorBrush)new BrushConverter().ConvertFromString("#FFFF0000");

                // トリガーを作成
                MultiDataTrigger Col8Col9OtherCondition = new MultiDataTrigger();
                // The button turns green only when Columns8 and Columns9 both equal ACTS_CS_00062.
                Col8Col9OtherCondition.Conditions.Add(new Condition { Binding = new System.Windows.Data.Binding("Columns8"), Value = Properties.Resources.ACTS_CS_00062 });
                Col8Col9OtherCondition.Conditions.Add(new Condition { Binding = new System.Windows.Data.Binding("Columns9"), Value = Properties.Resources.ACTS_CS_00062 });

                Col8Col9OtherCondition.Setters.Add(new Setter(BackgroundProperty, Greencolor));

                style.Triggers.Add(Col8Col9OtherCondition);

                // The button turns red when either column equals ACTS_CS_00063, so one matching
                // column is enough.
                DataTrigger Col8NullCondition = new DataTrigger { Binding = new System.Windows.Data.Binding("Columns8"), Value = Properties.Resources.ACTS_CS_00063 };

                Col8NullCondition.Setters.Add(new Setter(BackgroundProperty, Redcolor));

                style.Triggers.Add(Col8NullCondition);


                DataTrigger Col9NullCondition = new DataTrigger { Binding = new System.Windows.Data.Binding("Columns9"), Value = Properties.Resources.ACTS_CS_00063 };

                Col9NullCondition.Setters.Add(new Setter(BackgroundProperty, Redcolor));

                style.Triggers.Add(Col9NullCondition);

            }
            else
            {
                // For transport only Columns8 is checked: ACTS_CS_00062 gives green, ACTS_CS_00063
                // gives red, and anything else stays black.
                DataTrigger Col8OtherCondition = new DataTrigger { Binding = new System.Windows.Data.Binding("Columns8"), Value = Properties.Resources.ACTS_CS_00062 };

                Col8OtherCondition.Setters.Add(new Setter(BackgroundProperty, (SolidColorBrush)new BrushConverter().ConvertFromString("#FF009B64")));

                style.Triggers.Add(Col8OtherCondition);

                DataTrigger Col8NullCondition = new DataTrigger { Binding = new System.Windows.Data.Binding("Columns8"), Value = Properties.Resources.ACTS_CS_00063 };

                Col8NullCondition.Setters.Add(new Setter(BackgroundProperty, (SolidColorBrush)new BrushConverter().ConvertFromString("#FFFF0000")));

                style.Triggers.Add(Col8NullCondition);

            }

            // ボタンファクトリにスタイルを設定
            buttonFactory.SetValue(StyleProperty, style);
            // AddHandler on the factory attaches the handler to every button the template creates.
            buttonFactory.AddHandler(Button.ClickEvent, new RoutedEventHandler(DynamicDetailButton_Click));
            // DataTemplate の VisualTree にボタンファクトリを設定
            dataTemplate.VisualTree = buttonFactory;

            return dataTemplate;
        }

        /// <summary>
        /// Detail button of a candidate row: clears the condition tab, then fills it from the row
        /// (Columns0 model, Columns1 size, Columns3 lead, Columns5 acceleration, Columns6 speed) and
        /// from the inputs of the tentative tab (the stroke of the run), and moves to tab 1.
        /// </summary>
        private void DynamicDetailButton_Click(object sender, RoutedEventArgs e)
        {
            // If the sender is not a Button, or its DataContext is not a DataRowView, nothing is
            // copied. The colours are still reset and tab 1 is still shown.
            Button button = sender as Button;
            if (button != null)
            {
                DataRowView row = button.DataContext as DataRowView;
                if (row != null)
                {
                    // Everything is cleared first so no value from an earlier candidate survives.
                    View_cmb_GuideCondition_Model.SelectedIndex = -1;
                    View_cmb_GuideCondition_Size.SelectedIndex = -1;
                    View_cmb_GuideConditions_Lead.SelectedIndex = -1;
                    View_cmb_GuideCondition_Stroke.SelectedIndex = -1;
                    View_cmb_GuideConditions_Posture.SelectedIndex = -1;
                    View_cmb_GuideConditions_Ctrl.SelectedIndex = -1;
                    View_text_GuideCondition_Position.Text = string.Empty;
                    View_text_GuideCondition_Velocity.Text = string.Empty;
                    View_text_GuideConditions_Acc.Text = string.Empty;
                    View_text_GuideConditions_Decc.Text = string.Empty;
                    View_text_GuideCondition_PressDist.Text = string.Empty;
                    View_text_GuideCondition_PressSpeed.Text = string.Empty;
                    View_text_GuideCondition_PressRate.Text = string.Empty;
                    View_text_GuideCondition_PressForce.Text = string.Empty;
                    View_text_TotalWeight.Text = string.Empty;
                    View_text_Mass5.Text = string.Empty;
                    View_text_Velocity5.Text = string.Empty;

                    // The model goes first: with no size its handler rebuilds the size list. The
                    // size handler then fills the stroke, lead and controller lists.
                    _type = row["Columns0"].ToString();
                    _size = row["Columns1"].ToString();
                    _lead = row["Columns3"].ToString();
                    View_cmb_GuideCondition_Model.SelectedItem = _type;
                    View_cmb_GuideCondition_Size.SelectedItem = _size;
                    View_cmb_GuideConditions_Lead.SelectedItem = _lead;
                    // The stroke comes from InputStroke_Text, which holds the combo stroke of the
                    // last successful run, not the combo's current selection.
                    View_cmb_GuideCondition_Stroke.SelectedItem = InputStroke_Text.Text;

                    if (Guide_RButton_Horizontal.IsChecked == true)
                    {
                        // The posture index follows the radio order: horizontal 0, wall 1,
                        // vertical 2.
                        View_cmb_GuideConditions_Posture.SelectedIndex = 0;
                    }
                    else if (Guide_RButton_Wall.IsChecked == true)
                    {
                        View_cmb_GuideConditions_Posture.SelectedIndex = 1;
                    }
                    else if (Guide_RButton_Vertical.IsChecked == true)
                    {
                        View_cmb_GuideConditions_Posture.SelectedIndex = 2;
                    }

                    // LRXG-STG has already selected LRX in the size handler.
                    if (Guide_RButton_FENLATIA.IsChecked == true)
                    {
                        View_cmb_GuideConditions_Ctrl.SelectedItem = "FENLATIA";
                    }
                    else if (Guide_RButton_ECG.IsChecked == true)
                    {
                        View_cmb_GuideConditions_Ctrl.SelectedItem = "ECG";
                    }

                    // The operation method is always reset to the first entry.
                    View_cmb_GuideCondition_OpeMethod.SelectedIndex = 0;
                    if (Guide_MotionStroke_CheckBox.IsChecked == true)
                    {
                        // The position reads the motion-stroke text as it is now, while the stroke
                        // above uses the last run's copy. Without the checkbox, the position is
                        // the full stroke.
                        _positioning = Guide_MotionStroke_Text.Text;
                    }
                    else
                    {
                        _positioning = InputStroke_Text.Text;
                    }
                    View_text_GuideCondition_Position.Text = _positioning;
                    _speed = row["Columns6"].ToString();
                    View_text_GuideCondition_Velocity.Text = _speed;
                    // The single acceleration value from Columns5 fills both the acceleration and
                    // the deceleration fields.
                    _accdec = row["Columns5"].ToString();
                    View_text_GuideConditions_Acc.Text = _accdec;
                    View_text_GuideConditions_Decc.Text = _accdec;

                    // The purpose is set before the weights, because stopper use clears the total
                    // weight.
                    if (Guide_RButton_Stopper.IsChecked == true)
                    {
                        rbGuidePurposeStopper.IsChecked = true;
                        // A text that does not parse leaves 0 in the field, so the condition tab
                        // shows "0". A valid text such as "2.5" shows "2.5", formatted in the
                        // current culture.
                        double.TryParse(Guide_WorkWeight_Text.Text, out _workweight);
                        double.TryParse(Guide_WorkSpeed_Text.Text, out _workspeed);
                        View_text_Mass5.Text = _workweight.ToString();
                        View_text_Velocity5.Text = _workspeed.ToString();
                    }
                    else
                    {
                        rbGuidePurposeTransport.IsChecked = true;
                        // As with the stopper values, an unparsable payload is shown as "0".
                        double.TryParse(Guide_PayLoad_Text.Text, out _payload);
                        View_text_TotalWeight.Text = _payload.ToString();
                    }
                }
            }
            // This runs even when no row was copied.
            TextColorInit();
            SelectionState_TabControl.SelectedIndex = 1;
        }

        private void Guide_RButton_Posissionig_Checked(object sender, RoutedEventArgs e)
        {
            if (sender is RadioButton rRb)
            {
                // Keeps the checked radio's text for the posture summary, which is written at the
                // next calculation.
                selectedText_POSI = rRb.Content.ToString();
            }
        }

        private void Guide_RButton_Controller_Checked(object sender, RoutedEventArgs e)
        {
            if (sender is RadioButton rRb)
            {
                // Keeps the checked radio's text for the controller summary, read at the next
                // calculation.
                selectedText_CTRL = rRb.Content.ToString();
            }
        }

        private void OptionSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is ComboBox comboBox && comboBox.SelectedItem != null)
            {
                // A cleared selection (SelectedItem null) keeps the last stored text.
                selectedText_OPTION = comboBox.SelectedItem.ToString();
            }
        }

        private void Guide_MotionStroke_CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // The motion-stroke text and slider can be used only while the checkbox is checked.
            Guide_MotionStroke_Text.IsEnabled = Guide_MotionStroke_CheckBox.IsChecked == true;
            Guide_MotionStroke_Slider.IsEnabled = Guide_MotionStroke_CheckBox.IsChecked == true;
        }

        private void EnableHeaderFromCaption(DataGrid dataGrid)
        {
            // Each call adds another handler to AutoGeneratingColumn. The handler runs once for
            // each generated column.
            dataGrid.AutoGeneratingColumn += (s, e) =>
            {
                if (!(e.Column is DataGridBoundColumn column)) return;
                // Only a DataView source carries the table captions.
                if (!(s is DataGrid grid) || !(grid.ItemsSource is DataView view)) return;

                string propertyName = e.PropertyName;
                // A property that is not found in the table keeps its default header.
                if (!view.Table.Columns.Contains(propertyName)) return;

                string caption = view.Table.Columns[propertyName].Caption ?? string.Empty;
                // A single underscore in a header is an access-key marker, so it is doubled.
                column.Header = caption.Replace("_", "__");
            };
        }

        /// <summary>
        /// Keeps each display name in Caption and renames the columns to Columns0..N, the names
        /// the button triggers and the detail button read.
        /// </summary>
        private DataTable StoreColumnNameToCaption(DataTable dt)
        {
            for (int i = 0; i < dt.Columns.Count; ++i)
            {
                // The caption is copied before the rename so the display text survives. For
                // example, column 3 keeps its "[mm]" name as its caption and becomes "Columns3".
                // The same table instance is changed in place and returned.
                dt.Columns[i].Caption = dt.Columns[i].ColumnName;
                dt.Columns[i].ColumnName = "Columns" + i.ToString();
            }
            return dt;
        }
    }
}
