/*
 * Checks the gripper input fields when the calculation button is clicked, copies the values into
 * static settings on ActLibrary.CalculationForGripper, runs its calc, and shows the rows of
 * CalcValueForGripper.CalcList in ProvisionalSelection_Grid. The rows are shown through a fresh
 * DataTable, with a button column added at the end. CreateButtonCellTemplate builds that column's
 * cells: each button is colored from its row's Columns7 and Columns8 values and sends clicks to
 * DynamicDetailButton_Click. Inputs are checked in a fixed order, and a failed check shows a
 * message and returns, so any settings already assigned before the failure stay on the static
 * class.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Media;

using ActLibrary;
using OxyPlot.Wpf;
using OxyPlot;
using OxyPlot.Axes;
using DataGrid = System.Windows.Controls.DataGrid;
using Clipboard = System.Windows.Clipboard;
using System;
using TextBox = System.Windows.Controls.TextBox;

namespace ACT_Selection.Gripper
{
    public partial class Gripper_Selection : System.Windows.Controls.UserControl, INotifyPropertyChanged
    {
        private void CalcStart_Button_Click(object sender, RoutedEventArgs e)
        {
            // Every run first resets these input controls to black; Flag_textcolor is set true
            // only when a run reaches the end.
            Gripper_MotionStroke_Text.Foreground = new SolidColorBrush(Colors.Black);
            Gripper_TactTime_Text.Foreground = new SolidColorBrush(Colors.Black);
            OptionSelect.Foreground = new SolidColorBrush(Colors.Black);
            Gripper_Fingers.Foreground = new SolidColorBrush(Colors.Black);
            Gripper_Confficient_Combo.Foreground = new SolidColorBrush(Colors.Black);
            Gripper_GrippingForce.Foreground = new SolidColorBrush(Colors.Black);
            Gripper_WorkMass_Text.Foreground = new SolidColorBrush(Colors.Black);

            // These local codes are what gets written to the static settings: the three
            // controllers map to 1, 2 and 3, the option to 1, and the finger choices to 0 and 1.
            int FENLATIA = 1;
            int ECG = 2;
            int FFLD = 3;
            int ROTARY = 1;
            int LEFT = 0;
            int RIGTH = 1;

            // An empty or whitespace-only stroke stops the run with a warning before any setting
            // is written.
            if (string.IsNullOrWhiteSpace(Gripper_MotionStroke_Text.Text))
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            int number;
            double number2;
            // Int parsing is tried first and double second, and zero is rejected by either. For
            // example, "0" fails in the int branch, "0.0" fails in the double branch and "abc"
            // gets the not-a-number error. Only zero is rejected here, so any other parsed value,
            // negatives included, goes on.
            if (int.TryParse(Gripper_MotionStroke_Text.Text, out number))
            {
                if (number == 0)
                {
                    MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
            else if (double.TryParse(Gripper_MotionStroke_Text.Text, out number2))
            {
                if (number2 == 0)
                {
                    MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00045, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // The text has already passed one of the parses above, so this conversion gets a
            // number; the same text is echoed to the summary field.
            ActLibrary.CalculationForGripper.MoveStroke = System.Convert.ToDouble(Gripper_MotionStroke_Text.Text);
            InputPosissioningStroke_Text.Text = Gripper_MotionStroke_Text.Text;

            if (string.IsNullOrWhiteSpace(Gripper_TactTime_Text.Text))
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            double number3;
            // Tact time reuses the stroke rules: it must be non-empty, numeric and not zero.
            if (int.TryParse(Gripper_TactTime_Text.Text, out number))
            {
                if (number == 0)
                {
                    MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
            else if (double.TryParse(Gripper_TactTime_Text.Text, out number3))
            {
                if (number3 == 0)
                {
                    MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00045, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            ActLibrary.CalculationForGripper.Time_Position = System.Convert.ToDouble(Gripper_TactTime_Text.Text);
            InputTime_Text.Text = Gripper_TactTime_Text.Text;

            // If none of the three radio buttons is checked, IController keeps its value from an
            // earlier run, while InputController_Text still shows selectedText_CTRL.
            if (Gripper_RButton_FENLATIA.IsChecked == true)
            {
                ActLibrary.CalculationForGripper.IController = FENLATIA;
            }
            else if (Gripper_RButton_ECG.IsChecked == true)
            {
                ActLibrary.CalculationForGripper.IController = ECG;
            }
            else if (Gripper_RButton_FFLD.IsChecked == true)
            {
                ActLibrary.CalculationForGripper.IController = FFLD;
            }
            InputController_Text.Text = selectedText_CTRL;

            // Only index 0 sets IOption. Other indices leave it unchanged.
            if (OptionSelect.SelectedIndex == 0)
            {
                ActLibrary.CalculationForGripper.IOption = ROTARY;
            }
            InputOption_Text.Text = selectedText_OPTION;

            // A SelectedIndex other than 0 or 1 leaves IFingers at its previous value.
            if (Gripper_Fingers.SelectedIndex == 0)
            {
                ActLibrary.CalculationForGripper.IFingers = LEFT;
            }
            else if (Gripper_Fingers.SelectedIndex == 1)
            {
                ActLibrary.CalculationForGripper.IFingers = RIGTH;
            }
            InputFingers_Text.Text = selectedText_FINGERS;

            // Unlike stroke and tact time, work mass is only checked for being present and
            // numeric, so zero is accepted.
            if (string.IsNullOrWhiteSpace(Gripper_WorkMass_Text.Text))
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (!int.TryParse(Gripper_WorkMass_Text.Text, out number)
                && !double.TryParse(Gripper_WorkMass_Text.Text, out double tmpd))
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00045, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            ActLibrary.CalculationForGripper.IWorkMass = System.Convert.ToDouble(Gripper_WorkMass_Text.Text);
            InputWorkWeight_Text.Text = Gripper_WorkMass_Text.Text;

            // Index 0, 1 and 2 map to factors 5, 10 and 20. Any other index leaves
            // ITransportFactor unchanged, but the summary text is still updated.
            if (Gripper_Confficient_Combo.SelectedIndex == 0)
            {
                ActLibrary.CalculationForGripper.ITransportFactor = 5;
            }
            else if (Gripper_Confficient_Combo.SelectedIndex == 1)
            {
                ActLibrary.CalculationForGripper.ITransportFactor = 10;
            }
            else if (Gripper_Confficient_Combo.SelectedIndex == 2)
            {
                ActLibrary.CalculationForGripper.ITransportFactor = 20;
            }
            InputTransportFactor_Text.Text = selectedText_TRANSFACTOR;

            if (string.IsNullOrWhiteSpace(Gripper_GrippingForce.Text))
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // Gripping force follows the work-mass rules: present and numeric, with zero allowed.
            if (!int.TryParse(Gripper_GrippingForce.Text, out number)
                && !double.TryParse(Gripper_GrippingForce.Text, out double tmp))
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00045, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            ActLibrary.CalculationForGripper.IGrippingForce = System.Convert.ToDouble(Gripper_GrippingForce.Text);
            InputGrippingForce_Text.Text = Gripper_GrippingForce.Text;

            // The result table is built fresh on each click. The template column is created now
            // but only added to the grid after the data is bound.
            DataTable res = new DataTable();
            DataGridTemplateColumn button_template = new DataGridTemplateColumn();

            // The library table is initialized before the stale button column is removed and calc
            // is called.
            CalculationForGripper.initialize_datatable();

            // 列が残っている場合があるので、強制的に削除する。
            var lastin = ProvisionalSelection_Grid.Columns
                .FirstOrDefault(c => c.Header.ToString() == Properties.Resources.ACTS_CS_00047);

            if (lastin != null)
            {
                ProvisionalSelection_Grid.Columns.Remove(lastin);
            }

            // calc fills CalcValueForGripper.CalcList, which the loop below reads.
            ActLibrary.CalculationForGripper.calc(initialTiype);

            // There are nine columns, with units added to the captions. Cells are filled by
            // position, so each CalcList item is expected to hold at most nine values; items with
            // fewer values leave the remaining cells empty.
            res.Columns.Add(Properties.Resources.ACTS_CS_00048);
            res.Columns.Add(Properties.Resources.ACTS_CS_00049);
            res.Columns.Add(Properties.Resources.ACTS_CS_00205 + "[mm]");
            res.Columns.Add(Properties.Resources.ACTS_CS_00052 + "[s]");
            res.Columns.Add(Properties.Resources.ACTS_CS_00053 + "[G]");
            res.Columns.Add(Properties.Resources.ACTS_CS_00031 + "[mm/s]");
            res.Columns.Add(Properties.Resources.ACTS_CS_00206 + "[N]");
            res.Columns.Add(Properties.Resources.ACTS_CS_00160);
            res.Columns.Add(Properties.Resources.ACTS_CS_00207);
            try
            {
                // The catch is outside the loop, so an item with too many values ends the copy at
                // that point. Rows added before it stay, and the grid still shows them after the
                // error message.
                foreach (List<object> calcItem in CalcValueForGripper.CalcList)
                {
                    DataRow row = res.NewRow();
                    for (int j = 0; j < calcItem.Count; j++)
                    {
                        row[j] = calcItem[j];
                    }
                    res.Rows.Add(row);
                }
            }
            catch (IndexOutOfRangeException Ex)
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00055 + " " + Ex.Message, Properties.Resources.ACTS_CS_00056, MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // Rows are read through ItemsSource, and the DataContext gets whatever
            // StoreColumnNameToCaption returns for the same table.
            ProvisionalSelection_Grid.DataContext = StoreColumnNameToCaption(res);
            ProvisionalSelection_Grid.ItemsSource = res.DefaultView;

            // If a column with the button header is still present after binding, an information
            // message is shown and the run returns. In that case no second button column is added,
            // Flag_textcolor is left unchanged and the empty-result check is skipped.
            if (ProvisionalSelection_Grid.Columns.Any(c => c.Header.ToString() == Properties.Resources.ACTS_CS_00047))
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00057, Properties.Resources.ACTS_CS_00058, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            button_template.Header = Properties.Resources.ACTS_CS_00047;
            button_template.CellTemplate = CreateButtonCellTemplate();
            ProvisionalSelection_Grid.Columns.Add(button_template);

            Flag_textcolor = true;

            // An empty result still gets the button column and the flag; the message is shown
            // after both.
            if(ActLibrary.CalcValueForGripper.CalcList.Count == 0)
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00059);

            }

            return;
        }

        /// <summary>
        /// Builds the cell template for the button column. Each cell is a Button labeled with
        /// ACTS_CS_00061, its background is chosen by style triggers on the row's data, and its
        /// clicks go to DynamicDetailButton_Click.
        /// </summary>
        DataTemplate CreateButtonCellTemplate()
        {
            var dataTemplate = new DataTemplate();

            var buttonFactory = new FrameworkElementFactory(typeof(Button));
            buttonFactory.SetBinding(System.Windows.Controls.ContentControl.ContentProperty, new Binding { Source = Properties.Resources.ACTS_CS_00061 });
            // An empty Binding binds to the cell's own DataContext, so the command parameter is
            // the row item itself.
            buttonFactory.SetBinding(System.Windows.Controls.Primitives.ButtonBase.CommandParameterProperty, new Binding());
            buttonFactory.SetValue(Button.MarginProperty, new Thickness(1));
            buttonFactory.SetValue(Button.HeightProperty, 30.0);
            buttonFactory.SetValue(Button.MinWidthProperty, 85.0);

            buttonFactory.SetValue(Button.BorderBrushProperty, new SolidColorBrush(Colors.Black));
            buttonFactory.SetValue(Button.ForegroundProperty, new SolidColorBrush(Colors.White));
            buttonFactory.SetValue(Button.FontSizeProperty, 13.0);

            // Background is set only through this style and never directly on the factory. WPF
            // gives local values priority over style setters and triggers, so a direct Background
            // would hide the colors below.
            var buttonStyle = new Style(typeof(Button));
            buttonStyle.Setters.Add(new Setter(Button.BackgroundProperty, Brushes.Black));

            // These are the brushes for the OK (green) and NG (red) states used by the triggers.
            var okBrush = (SolidColorBrush)new BrushConverter().ConvertFromString("#FF009B64");
            var ngBrush = (SolidColorBrush)new BrushConverter().ConvertFromString("#FFFF0000");

            // Green applies only when both Columns7 and Columns8 equal ACTS_CS_00062. For example,
            // ACTS_CS_00062 with any other value that is not ACTS_CS_00063 keeps the default
            // black.
            var bothOkTrigger = new MultiDataTrigger();
            bothOkTrigger.Conditions.Add(new Condition
            {
                Binding = new Binding("Columns7"),
                Value = Properties.Resources.ACTS_CS_00062
            });
            bothOkTrigger.Conditions.Add(new Condition
            {
                Binding = new Binding("Columns8"),
                Value = Properties.Resources.ACTS_CS_00062

            });
            bothOkTrigger.Setters.Add(new Setter(Button.BackgroundProperty, okBrush));
            buttonStyle.Triggers.Add(bothOkTrigger);

            // Red applies when either column equals ACTS_CS_00063. That value always makes the
            // green condition false, so the two colors never compete.
            var anyNgTrigger7 = new DataTrigger
            {
                Binding = new Binding("Columns7"),
                Value = Properties.Resources.ACTS_CS_00063
            };
            anyNgTrigger7.Setters.Add(new Setter(Button.BackgroundProperty, ngBrush));
            buttonStyle.Triggers.Add(anyNgTrigger7);

            var anyNgTrigger8 = new DataTrigger
            {
                Binding = new Binding("Columns8"),
                Value = Properties.Resources.ACTS_CS_00063
            };
            anyNgTrigger8.Setters.Add(new Setter(Button.BackgroundProperty, ngBrush));
            buttonStyle.Triggers.Add(anyNgTrigger8);

            buttonFactory.SetValue(Button.StyleProperty, buttonStyle);
            // A handler added to the factory is attached to every button created from this
            // template, in every row.
            buttonFactory.AddHandler(Button.ClickEvent, new RoutedEventHandler(DynamicDetailButton_Click));

            dataTemplate.VisualTree = buttonFactory;
            return dataTemplate;
        }

    }
}
