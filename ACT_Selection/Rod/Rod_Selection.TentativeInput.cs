/*
 * Builds a per-row detail button for a result grid. When that button is clicked, it copies the
 * clicked row's values and several main-screen inputs into a set of condition controls, then
 * switches SelectionState_TabControl to its second tab. The click path first blanks the condition
 * controls and payload columns 2 to 6, then rebuilds the size, lead and mounting lists from the
 * row's Columns0 type, so those lists follow the last clicked row. The stroke, motion stroke and
 * tact time boxes each pair a GotFocus handler, which stores the current text in a pre_ field,
 * with a LostFocus handler. LostFocus validates the edit, puts the stored text back on bad input,
 * and marks a changed value red when Flag_textcolor is set.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Common;
using ACT_Selection.Rod; 
using System.Windows.Data;


namespace ACT_Selection.Rod
{
    /// <summary>
    /// Rod_Selection.xaml の相互作用ロジック
    /// </summary>
    public partial class Rod_Selection : UserControl
    {
        /// <summary>
        /// ボタンセルテンプレートを作成
        /// </summary>
        /// <returns></returns>
        private DataTemplate CreateButtonCellTemplate()
        {
            // The template's visual tree is a single Button factory, so the grid creates a fresh
            // button for each row. Each button inherits that row item as its DataContext, which
            // DynamicDetailButton_Click reads back.
            var template = new DataTemplate();

            var buttonFactory = new FrameworkElementFactory(typeof(Button));

            // A Binding with a Source and no path yields the source object itself, so every button
            // shows the same resource text rather than a value from its row.
            buttonFactory.SetBinding(Button.ContentProperty, new Binding { Source = Properties.Resources.ACTS_CS_00061 });
            // An empty Binding binds to the DataContext as a whole, so the command parameter is
            // the row item itself.
            buttonFactory.SetBinding(Button.CommandParameterProperty, new Binding());
            buttonFactory.SetValue(FrameworkElement.MarginProperty, new Thickness(1));
            buttonFactory.SetValue(FrameworkElement.HeightProperty, 30.0);
            buttonFactory.SetValue(FrameworkElement.MinWidthProperty, 85.0);
            buttonFactory.SetValue(Button.BorderBrushProperty, new SolidColorBrush(Colors.Black));
            buttonFactory.SetValue(Button.ForegroundProperty, new SolidColorBrush(Colors.White));

            buttonFactory.SetValue(Button.FontSizeProperty, 13.0);

            // The default black background is given as a style setter instead of a local SetValue.
            // In WPF a local value outranks style triggers, so a local background would stop the
            // two DataTriggers below from ever changing the colour.
            var style = new Style(typeof(Button));
            style.Setters.Add(new Setter(Button.BackgroundProperty, Brushes.Black));

            // Each trigger compares the row's Columns8 value with a resource string and, on
            // equality, swaps the background for the fixed colour set below; when neither matches,
            // the black default stays.
            var triggers1 = new DataTrigger
            {
                Binding = new Binding("Columns8"),
                Value = Properties.Resources.ACTS_CS_00062
            };
            // ConvertFromString returns object, so the parsed hex ARGB colour must be cast to
            // SolidColorBrush before it can serve as a setter value.
            triggers1.Setters.Add(new Setter(Button.BackgroundProperty, (SolidColorBrush)new BrushConverter().ConvertFromString("#FF009B64")));

            style.Triggers.Add(triggers1);

            var triggers2 = new DataTrigger
            {
                Binding = new Binding("Columns8"),
                Value = Properties.Resources.ACTS_CS_00063
            };
            triggers2.Setters.Add(new Setter(Button.BackgroundProperty, (SolidColorBrush)new BrushConverter().ConvertFromString("#FFFF0000")));

            style.Triggers.Add(triggers2);

            // Setting the style through the factory gives every generated button this same Style
            // instance.
            buttonFactory.SetValue(FrameworkElement.StyleProperty, style);

            // The handler is attached on the factory, so each generated button routes its Click to
            // DynamicDetailButton_Click with itself as sender.
            buttonFactory.AddHandler(Button.ClickEvent, new RoutedEventHandler(DynamicDetailButton_Click));

            template.VisualTree = buttonFactory;
            return template;
        }

        /// <summary>
        /// ボタンセルクリック値設定。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DynamicDetailButton_Click(object sender, RoutedEventArgs e)
        {
            // If the sender is not a Button, or its DataContext is not a DataRowView, all form
            // filling is skipped. The colour reset and tab switch at the end still run.
            Button? button = sender as Button;
            if (button != null)
            {
                DataRowView? row = button.DataContext as DataRowView;
                // Once a row is confirmed, every condition control is blanked first. Any field the
                // branches below leave unset, such as a lead that matches no case, therefore ends
                // up empty instead of holding the previous row's value.
                if (row != null)
                {
                    // コンボボックスを未選択状態
                    this.View_cmb_RodCondition_Size.SelectedIndex = -1;
                    this.View_cmb_RodCondition_MotSet.SelectedIndex = -1;
                    this.View_cmb_RodConditions_Lead.SelectedIndex = -1;
                    this.View_text_RodCondition_Stroke.Text = string.Empty;
                    this.View_cmb_RodConditions_Option.SelectedIndex = -1;
                    this.View_cmb_RodConditions_Posture.SelectedIndex = -1;
                    this.View_cmb_RodConditions_Ctrl.SelectedIndex = -1;
                    this.View_cmb_RodCondition_OpeMethod.SelectedIndex = -1;
                    this.View_text_RodCondition_Position.Text = string.Empty;
                    this.View_text_RodCondition_Velocity.Text = string.Empty;
                    this.View_text_RodConditions_Acc.Text = string.Empty;
                    this.View_text_RodConditions_Decc.Text = string.Empty;
                    this.View_text_RodCondition_PressDist.Text = string.Empty;
                    this.View_text_RodCondition_PressSpeed.Text = string.Empty;
                    this.View_text_RodCondition_PressRate.Text = string.Empty;
                    this.View_text_RodCondition_PressForce.Text = string.Empty;
                    // Columns 2 to 6 are nulled on every payload entry, not just the first, so
                    // entries from an earlier selection carry no values; only Column2 of entry 0
                    // is refilled near the end.
                    for (int number = 0; number < this.dataGrid_Payloads_Rod.Count; number++)
                    {
                        this.dataGrid_Payloads_Rod[number].Column2 = null;
                        this.dataGrid_Payloads_Rod[number].Column3 = null;
                        this.dataGrid_Payloads_Rod[number].Column4 = null;
                        this.dataGrid_Payloads_Rod[number].Column5 = null;
                        this.dataGrid_Payloads_Rod[number].Column6 = null;
                    }

                    // 情報表示
                    _type = row["Columns0"].ToString() ?? string.Empty;
                    // Only two type strings are handled. Any other Columns0 value falls to the
                    // empty default, which leaves the model selection unchanged and the other
                    // lists unselected with their old items.
                    switch (_type)
                    {
                        case "EBR":
                            // Model index 0 goes with this type. The size list is rebuilt from
                            // scratch, so entries from the other type never remain.
                            this.View_cmb_RodCondition_Model.SelectedIndex = 0;
                            this.View_cmb_RodCondition_Size.Items.Clear();
                            this.View_cmb_RodCondition_Size.Items.Add("04");
                            this.View_cmb_RodCondition_Size.Items.Add("05");
                            this.View_cmb_RodCondition_Size.Items.Add("08");
                            // A size outside the three listed values still selects index 0.
                            // However, _size keeps the unmatched text, so the lead switch below
                            // takes its default branch.
                            _size = row["Columns1"].ToString() ?? string.Empty;
                            switch (_size)
                            {
                                case "04":
                                    this.View_cmb_RodCondition_Size.SelectedIndex = 0; // 04
                                    break;
                                case "05":
                                    this.View_cmb_RodCondition_Size.SelectedIndex = 1; // 05
                                    break;
                                case "08":
                                    this.View_cmb_RodCondition_Size.SelectedIndex = 2; // 08
                                    break;
                                default:
                                    this.View_cmb_RodCondition_Size.SelectedIndex = 0; // 04
                                    break;
                            }
                            this.View_cmb_RodCondition_MotSet.Items.Clear();
                            this.View_cmb_RodCondition_MotSet.Items.Add(Properties.Resources.ACTS_CS_00000);
                            this.View_cmb_RodCondition_MotSet.Items.Add(Properties.Resources.ACTS_CS_00064);
                            // Columns2 is compared with the same resource strings that were added
                            // as items, so each index lines up with its text; any other value
                            // leaves the selection at -1 from the reset.
                            _direction = row["Columns2"].ToString() ?? string.Empty;
                            if (_direction == Properties.Resources.ACTS_CS_00000)
                            {
                                this.View_cmb_RodCondition_MotSet.SelectedIndex = 0; //上
                            }
                            else if (_direction == Properties.Resources.ACTS_CS_00064)
                            {
                                this.View_cmb_RodCondition_MotSet.SelectedIndex = 1; //差し込み
                            }
                            // Lead codes in Columns3 are two-digit text such as "06", while the
                            // list items have no leading zero, so each case maps the padded code
                            // to an index. For example, size "04" with lead "06" selects index 0,
                            // shown as "6".
                            _lead = row["Columns3"].ToString() ?? string.Empty;
                            switch (_size)
                            {
                                case "04":
                                    this.View_cmb_RodConditions_Lead.Items.Clear();
                                    this.View_cmb_RodConditions_Lead.Items.Add("6");
                                    this.View_cmb_RodConditions_Lead.Items.Add("12");
                                    // A lead with no matching case stays unselected at -1 from the
                                    // reset.
                                    switch (_lead)
                                    {
                                        case "06":
                                            this.View_cmb_RodConditions_Lead.SelectedIndex = 0; // 6
                                            break;
                                        case "12":
                                            this.View_cmb_RodConditions_Lead.SelectedIndex = 1; // 12
                                            break;
                                    }
                                    break;
                                case "05":
                                    this.View_cmb_RodConditions_Lead.Items.Clear();
                                    this.View_cmb_RodConditions_Lead.Items.Add("2");
                                    this.View_cmb_RodConditions_Lead.Items.Add("5");
                                    this.View_cmb_RodConditions_Lead.Items.Add("10");
                                    this.View_cmb_RodConditions_Lead.Items.Add("20");
                                    switch (_lead)
                                    {
                                        case "02":
                                            this.View_cmb_RodConditions_Lead.SelectedIndex = 0; // 2
                                            break;
                                        case "05":
                                            this.View_cmb_RodConditions_Lead.SelectedIndex = 1; // 5
                                            break;
                                        case "10":
                                            this.View_cmb_RodConditions_Lead.SelectedIndex = 2; // 10
                                            break;
                                        case "20":
                                            this.View_cmb_RodConditions_Lead.SelectedIndex = 3; // 20
                                            break;
                                    }    
                                    break;
                                case "08":
                                    this.View_cmb_RodConditions_Lead.Items.Clear();
                                    this.View_cmb_RodConditions_Lead.Items.Add("5");
                                    this.View_cmb_RodConditions_Lead.Items.Add("10");
                                    this.View_cmb_RodConditions_Lead.Items.Add("20");
                                    switch (_lead)
                                    {
                                        case "05":
                                            this.View_cmb_RodConditions_Lead.SelectedIndex = 0; // 5
                                            break;
                                        case "10":
                                            this.View_cmb_RodConditions_Lead.SelectedIndex = 1; // 10
                                            break;
                                        case "20":
                                            this.View_cmb_RodConditions_Lead.SelectedIndex = 2; // 20
                                            break;
                                    }
                                    break;
                                default:
                                    // This branch runs only when the size matched none of the
                                    // listed values. The lead list is not rebuilt here, so index 0
                                    // of whatever items it currently holds is selected.
                                    this.View_cmb_RodConditions_Lead.SelectedIndex = 0;
                                    break;
                            }
                            // Stroke is taken from the main-screen text box, not from the row. The
                            // option index is mirrored directly from OptionSelect, so both option
                            // lists need the same item order.
                            this.View_text_RodCondition_Stroke.Text = this.Rod_Stroke_Text.Text;
                            this.View_cmb_RodConditions_Option.SelectedIndex = this.OptionSelect.SelectedIndex;
                            this.View_cmb_RodConditions_Posture.Items.Clear();
                            this.View_cmb_RodConditions_Posture.Items.Add(Properties.Resources.ACTS_CS_00068);
                            this.View_cmb_RodConditions_Posture.Items.Add(Properties.Resources.ACTS_CS_00069);
                            this.View_cmb_RodConditions_Posture.Items.Add(Properties.Resources.ACTS_CS_00070);
                            // Posture follows the main-screen radio buttons in a fixed order, and
                            // if none is checked the selection stays -1. IsChecked is a nullable
                            // bool, hence the explicit comparison with true.
                            if (this.Rod_RButton_Horizontal.IsChecked == true)
                            {
                                this.View_cmb_RodConditions_Posture.SelectedIndex = 0; // 水平
                            }
                            else if (this.Rod_RButton_Wall.IsChecked == true)
                            {
                                this.View_cmb_RodConditions_Posture.SelectedIndex = 1; //壁掛け
                            }
                            else if (this.Rod_RButton_Vertical.IsChecked == true)
                            {
                                this.View_cmb_RodConditions_Posture.SelectedIndex = 2; //垂直
                            }
                            // コントローラ
                            this.View_cmb_RodConditions_Ctrl.Items.Clear();
                            this.View_cmb_RodConditions_Ctrl.Items.Add("FENLATIA");
                            this.View_cmb_RodConditions_Ctrl.Items.Add("ECG");
                            // The controller uses the same mapping: the first radio button checked
                            // selects index 0, the second selects index 1, and neither leaves it
                            // unselected.
                            if (this.Rod_RButton_FENLATIA.IsChecked == true)
                            {
                                this.View_cmb_RodConditions_Ctrl.SelectedIndex = 0; // FENLATIA
                            }
                            else
                            {
                                if (this.Rod_RButton_ECG.IsChecked == true)
                                {
                                    this.View_cmb_RodConditions_Ctrl.SelectedIndex = 1; // ECG
                                }
                            }
                            break;
                        case "GSSD2":
                            // The second type uses model index 1 and its own size list. As before,
                            // a non-matching size selects index 0 while _size keeps the original
                            // text.
                            this.View_cmb_RodCondition_Model.SelectedIndex = 1;
                            this.View_cmb_RodCondition_Size.Items.Clear();
                            this.View_cmb_RodCondition_Size.Items.Add("20");
                            this.View_cmb_RodCondition_Size.Items.Add("32");
                            this.View_cmb_RodCondition_Size.Items.Add("50");
                            _size = row["Columns1"].ToString() ?? string.Empty;
                            switch (_size)
                            {
                                case "20":
                                    this.View_cmb_RodCondition_Size.SelectedIndex = 0; // 20
                                    break;
                                case "32":
                                    this.View_cmb_RodCondition_Size.SelectedIndex = 1; // 32
                                    break;
                                case "50":
                                    this.View_cmb_RodCondition_Size.SelectedIndex = 2; // 50
                                    break;
                                default:
                                    this.View_cmb_RodCondition_Size.SelectedIndex = 0; // 20
                                    break;
                            }
                            // This type has only one mounting entry, so it is always selected and
                            // Columns2 is not read.
                            this.View_cmb_RodCondition_MotSet.Items.Clear();
                            this.View_cmb_RodCondition_MotSet.Items.Add(Properties.Resources.ACTS_CS_00000);
                            this.View_cmb_RodCondition_MotSet.SelectedIndex = 0; //上
                            _lead = row["Columns3"].ToString() ?? string.Empty;
                            // For this type, size "20" offers leads 6 and 9, while "32" and "50"
                            // share the 6 and 12 list through case fall-through.
                            switch (_size)
                            {
                                case "20":
                                    this.View_cmb_RodConditions_Lead.Items.Clear();
                                    this.View_cmb_RodConditions_Lead.Items.Add("6");
                                    this.View_cmb_RodConditions_Lead.Items.Add("9");
                                    switch (_lead)
                                    {
                                        case "06":
                                            this.View_cmb_RodConditions_Lead.SelectedIndex = 0; // 6
                                            break;
                                        case "09":
                                            this.View_cmb_RodConditions_Lead.SelectedIndex = 1; // 9
                                            break;
                                    }
                                    break;
                                case "32":
                                case "50":
                                    this.View_cmb_RodConditions_Lead.Items.Clear();
                                    this.View_cmb_RodConditions_Lead.Items.Add("6");
                                    this.View_cmb_RodConditions_Lead.Items.Add("12");
                                    switch (_lead)
                                    {
                                        case "06":
                                            this.View_cmb_RodConditions_Lead.SelectedIndex = 0; // 6
                                            break;
                                        case "12":
                                            this.View_cmb_RodConditions_Lead.SelectedIndex = 1; // 12
                                            break;
                                    }
                                    break;
                                default:
                                    this.View_cmb_RodConditions_Lead.SelectedIndex = 0;
                                    break;
                            }
                            this.View_text_RodCondition_Stroke.Text = this.Rod_Stroke_Text.Text;
                            // Option is forced to index 0 for this type instead of mirroring
                            // OptionSelect.
                            this.View_cmb_RodConditions_Option.SelectedIndex = 0;
                            this.View_cmb_RodConditions_Posture.Items.Clear();
                            this.View_cmb_RodConditions_Posture.Items.Add(Properties.Resources.ACTS_CS_00068);
                            this.View_cmb_RodConditions_Posture.Items.Add(Properties.Resources.ACTS_CS_00069);
                            this.View_cmb_RodConditions_Posture.Items.Add(Properties.Resources.ACTS_CS_00070);
                            if (this.Rod_RButton_Horizontal.IsChecked == true)
                            {
                                this.View_cmb_RodConditions_Posture.SelectedIndex = 0; // 水平
                            }
                            else if (this.Rod_RButton_Wall.IsChecked == true)
                            {
                                this.View_cmb_RodConditions_Posture.SelectedIndex = 1; //壁掛け
                            }
                            else if (this.Rod_RButton_Vertical.IsChecked == true)
                            {
                                this.View_cmb_RodConditions_Posture.SelectedIndex = 2; //垂直
                            }
                            // コントローラ
                            this.View_cmb_RodConditions_Ctrl.Items.Clear();
                            this.View_cmb_RodConditions_Ctrl.Items.Add("FENLATIA");
                            this.View_cmb_RodConditions_Ctrl.Items.Add("ECG");
                            if (this.Rod_RButton_FENLATIA.IsChecked == true)
                            {
                                this.View_cmb_RodConditions_Ctrl.SelectedIndex = 0; // FENLATIA
                            }
                            else if (this.Rod_RButton_ECG.IsChecked == true)
                            {
                                this.View_cmb_RodConditions_Ctrl.SelectedIndex = 1; // ECG
                            }
                            break;
                        default:
                            break;
                    }
                    // The operation method list is rebuilt and reset to its first entry on every
                    // handled click, whatever the type.
                    this.View_cmb_RodCondition_OpeMethod.Items.Clear();
                    this.View_cmb_RodCondition_OpeMethod.Items.Add(Properties.Resources.ACTS_CS_00040);
                    this.View_cmb_RodCondition_OpeMethod.Items.Add(Properties.Resources.ACTS_CS_00041);
                    this.View_cmb_RodCondition_OpeMethod.SelectedIndex = 0;
                    // ストローク（位置決め）を取得
                    // ストローク or 動作ストローク 以下に従う
                    if(this.Rod_MotionStroke_CheckBox.IsChecked == false)
                    {
                        // Only an explicit false picks the plain stroke. A checked or
                        // indeterminate (null) check box takes the motion stroke text instead.
                        _positioning = this.Rod_Stroke_Text.Text;    // ストローク
                    }
                    else
                    {
                        _positioning = this.Rod_MotionStroke_Text.Text;    // 動作ストローク
                    }
                    // The text is copied without parsing, so whatever the chosen main-screen box
                    // holds, including an empty string, appears as the position.
                    this.View_text_RodCondition_Position.Text = _positioning;
                    // 速度を取得
                    _speed = row["Columns6"].ToString() ?? string.Empty;
                    // Velocity is taken as raw text from Columns6 with no conversion.
                    this.View_text_RodCondition_Velocity.Text = _speed;

                    // Columns5 supplies one value that fills both acceleration and deceleration.
                    _accdec = row["Columns5"].ToString() ?? string.Empty;
                    this.View_text_RodConditions_Acc.Text = _accdec;
                    this.View_text_RodConditions_Decc.Text = _accdec;
                    // A payload that does not parse as a double becomes 0 instead of stopping the
                    // fill; for example, an empty payload box writes 0.
                    if (!double.TryParse(this.Rod_PayLoad_Text.Text, out _payload))
                    {
                        _payload = 0;
                    }
                    // Only the first payload entry is refilled, so dataGrid_Payloads_Rod needs at
                    // least one entry at this point.
                    this.dataGrid_Payloads_Rod[0].Column2 = _payload;

                    // The guide label depends on the model combo's selected item, not on _type.
                    // For an unhandled type the model selection was not changed, so the earlier
                    // model still decides the label.
                    if((string?)this.View_cmb_RodCondition_Model.SelectedItem == "GSSD2")
                    {
                        // Content is cleared before appending, so after the += it holds exactly
                        // the resource text.
                        this.GuideCheckBox.Content = "";
                        this.GuideCheckBox.Content += Properties.Resources.ACTS_CS_00115;
                    }
                    else
                    {
                        this.GuideCheckBox.Content = "";
                        this.GuideCheckBox.Content += Properties.Resources.ACTS_CS_00116;
                    }

                }
            }

            //初期色セット
            TextColorInit();

            // This runs after TextColorInit on every click, even when no row was read, and always
            // moves the tab control to its second tab (index 1).
            SelectionState_TabControl.SelectedIndex = 1;
        }


        /// <summary>
        /// ストローク手入力時の前回値保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Rod_StrokeTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if((sender is not TextBox textbox))
            {
                return;
            }

            // The snapshot lets LostFocus both restore the text on invalid input and tell whether
            // the value changed.
            pre_stroke_textBox = textbox.Text;
        }

        /// <summary>
        /// ストローク手入力時のデータチェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Rod_StrokeTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if(sender is not TextBox textbox) return;

            string input = textbox.Text;

            // Empty input is rejected first and the snapshot is put back, so the box does not stay
            // blank after focus leaves.
            if(string.IsNullOrEmpty(input))
            {
                textbox.Text = pre_stroke_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00065, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Stroke must parse as an int, so text such as "12.5" is rejected and restored, while
            // zero and negative integers pass this check.
            if (!int.TryParse(input, out int inputValue))
            {
                textbox.Text = pre_stroke_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00066, Properties.Resources.ACTS_CS_00043,MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }


            // Finds the nearest preset within Tolerance: each preset is paired with its absolute
            // distance, those farther than Tolerance are dropped, and the smallest distance wins.
            // OrderBy is stable, so on a tie the preset listed first in _presetValues is used. For
            // instance, with presets 100 and 150 and a tolerance of 5, input 97 is 3 away from 100
            // and snaps to 100.
            var closestMatch = _presetValues
                .Select(presetValue => new
                {
                    Preset = presetValue,
                    Difference = Math.Abs(presetValue - inputValue)
                })
                .Where(match => match.Difference <= Tolerance)
                .OrderBy(match => match.Difference)
                .FirstOrDefault();

            // Nothing is snapped when no preset is within tolerance (null) or the input already
            // equals a preset. The message is formatted with the typed value first and the preset
            // second.
            if (closestMatch != null && inputValue != closestMatch.Preset)
            {
                textbox.Text = closestMatch.Preset.ToString();
                MessageBox.Show(string.Format(Properties.Resources.ACTS_CS_00117, inputValue, closestMatch.Preset), Properties.Resources.ACTS_CS_00118 );
            }

            // The change test compares the text as typed, not the possibly snapped text, so input
            // that snaps back to the previous value still turns red. The comparison is textual, so
            // "100" and "0100" count as different, and red is applied only while Flag_textcolor is
            // set.
            if (input != pre_stroke_textBox && Flag_textcolor)
            {
                textbox.Foreground = Brushes.Red;
            }
        }

        /// <summary>
        /// 動作ストローク手入力時の前回値保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Rod_MotionStrokeTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if((sender is not TextBox textbox))
            {
                return;
            }

            // Snapshots the motion stroke text for the restore and change checks in its LostFocus
            // handler.
            pre_motionstroke_textBox = textbox.Text;
        }

        /// <summary>
        /// 動作ストローク手入力時のデータチェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Rod_MotionStrokeTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if(sender is not TextBox textbox) return;

            string input = textbox.Text;

            // Motion stroke follows the same restore-and-message pattern as stroke, but it parses
            // as a double and has no preset snapping.
            if(string.IsNullOrEmpty(input))
            {
                textbox.Text = pre_motionstroke_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00065, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            if (!double.TryParse(input, out double inputValue))
            {
                textbox.Text = pre_motionstroke_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00066, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // Only an exact zero is rejected and restored; negative values and small fractions
            // such as 0.0001 pass.
            if(inputValue == 0.0)
            {
                textbox.Text = pre_motionstroke_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // As with stroke, the comparison uses the raw text, and red is applied only when
            // Flag_textcolor is set.
            if (input != pre_motionstroke_textBox && Flag_textcolor)
            {
                textbox.Foreground = Brushes.Red;
            }
        }


        /// <summary>
        /// タクトタイム手入力時の前回値保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Rod_TactTimeTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if((sender is not TextBox textbox))
            {
                return;
            }

            // Snapshots the tact time text for the restore and change checks in its LostFocus
            // handler.
            pre_tacttime_textBox = textbox.Text;
        }

        /// <summary>
        /// タクトタイム手入力時のデータチェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Rod_TactTimeTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if(sender is not TextBox textbox) return;

            string input = textbox.Text;

            if (string.IsNullOrEmpty(input))
            {
                textbox.Text = pre_tacttime_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00065, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Tact time accepts any double, so decimal values pass where the stroke box would
            // reject them.
            if (!double.TryParse(input, out double inputValue))
            {
                textbox.Text = pre_tacttime_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00066, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // Exact zero is restored with a warning, while negative values are not rejected here.
            if(inputValue == 0.0)
            {
                textbox.Text = pre_tacttime_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043,MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // A valid value that differs textually from the snapshot is shown in red, but only
            // while Flag_textcolor is set.
            if(input != pre_tacttime_textBox && Flag_textcolor)
            {
                textbox.Foreground = Brushes.Red;
            }
        }

        /// <summary>
        /// 可搬質量取得
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Rod_PayLoadTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if ((sender is not TextBox textbox))
            {
                return;
            }

            // Stores the payload text on focus in pre_payload_textBox, in the same way as the
            // other boxes' pre_ fields.
            pre_payload_textBox = textbox.Text;
        }

    }
}
