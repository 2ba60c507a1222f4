/*
 * Handles input on the selection window's two tabs. It validates the payload text box, records
 * radio and combo choices into shared fields, and rebuilds the dependent combo-box lists on the
 * condition tab whenever the model changes. The fields pre_payload_textBox and pre_option_comboBox
 * hold earlier values, and when Flag_textcolor is set, a control whose value differs from them
 * turns red. The controller handler refills OptionSelect, and OptionSelect's selection handler can
 * check the ECG radio button in turn. StoreColumnNameToCaption and EnableHeaderFromCaption work as
 * a pair: real column names are parked in captions and later shown as grid headers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ActLibrary;
using ActLibrary.DetailSelection;
using System.Linq;
using System.Data;
using System.Windows.Media;

using Binding = System.Windows.Data.Binding;
using DataGridColumn = System.Windows.Controls.DataGridColumn;

using Common;
using ACT_Selection.Properties;

namespace ACT_Selection.Rod
{
    /// <summary>
    /// Interaction logic for Rod_Selection.xaml
    /// </summary>
    public partial class Rod_Selection
    {
        /// <summary>
        /// Validates the payload text when focus leaves. Empty or non-numeric text is put back to
        /// pre_payload_textBox, an error or warning box is shown, and the method returns before any
        /// colour change.
        /// </summary>
        private void Rod_PayLoadTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;

            if (textBox == null) return;

            string text = textBox.Text;

            // 空文字チェック
            if (string.IsNullOrEmpty(text))
            {
                textBox.Text = pre_payload_textBox; // 元の値に戻すなどの処理を加えることも可能
                System.Windows.MessageBox.Show(ACT_Selection.Properties.Resources.ACTS_CS_00065, ACT_Selection.Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // TryParse uses the current culture, so the accepted decimal separator depends on the
            // user's regional settings.
            double wheel_value;

            // 数値変換チェック
            if (!double.TryParse(text, out wheel_value))
            {
                textBox.Text = pre_payload_textBox; // 元の値に戻すなどの処理を加えることも可能
                System.Windows.MessageBox.Show(ACT_Selection.Properties.Resources.ACTS_CS_00066, ACT_Selection.Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // Compares the raw text, not the parsed number, so "5" and "5.0" count as different.
            // pre_payload_textBox is not updated here, so the red colour stays for as long as the
            // text differs from that stored value.
            if (text != pre_payload_textBox && Flag_textcolor)
            {
                textBox.Foreground = Brushes.Red;
            }
        }


        /// <summary>
        /// Records the checked positioning radio button's label text, which other code reads
        /// through selectedText_POSI.
        /// </summary>
        private void Rod_RButton_Posissionig_Checked(object sender, RoutedEventArgs e)
        {
            if (sender is RadioButton rRb)
            {
                selectedText_POSI = rRb.Content.ToString();
            }
        }

        /// <summary>
        /// Stores the checked controller's label and rebuilds OptionSelect to match it. The label
        /// must equal the resource text plus the literal suffix exactly, or neither branch runs.
        /// </summary>
        private void Rod_RButton_Controller_Checked(object sender, RoutedEventArgs e)
        {
            if (sender is RadioButton rRb)
            {
                selectedText_CTRL = rRb.Content.ToString();
            }

            // If sender is not a RadioButton, selectedText_CTRL keeps its previous value and is
            // still compared here.
            if (selectedText_CTRL == ACT_Selection.Properties.Resources.ACTS_CS_00119 + "(FENLATIA)")
            {
                // Flag decides whether the FENLATIA branch resets the option list. It is set to 1
                // after this check, so the first time this branch runs the list is left alone and
                // every later run resets it.
                if (Flag == 1)
                {
                    OptionSelect.Items.Clear();
                    OptionSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00015);
                    OptionSelect.SelectedIndex = 0;
                }
                Flag = 1;
                return;
            }
            // The ECG branch does not touch Flag, so a first ECG selection followed by FENLATIA
            // still leaves the list unchanged on that first FENLATIA pass.
            if (selectedText_CTRL == ACT_Selection.Properties.Resources.ACTS_CS_00120 + "(ECG)")
            {
                // 一旦クリアして再登録／選択変更したいなら以下を使う
                OptionSelect.Items.Clear();
                // Clearing Items raises SelectionChanged with a null SelectedItem, which
                // OptionSelect_SelectionChanged ignores. Setting SelectedIndex to 0 then raises it
                // again with the first option.
                OptionSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00015);
                OptionSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00016 + "(P4)");
                OptionSelect.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Stores the chosen option text and marks a change in red. For the ECG-built list, index 1
        /// is the "(P4)" option, and choosing it forces the ECG controller radio, because that
        /// option pairs only with ECG (as the condition tab's lists also show).
        /// </summary>
        private void OptionSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is System.Windows.Controls.ComboBox comboBox && comboBox.SelectedItem != null)
            {
                // Content を取得
                if (comboBox.SelectedItem is ComboBoxItem selectedItem)
                {
                    // Items added in code are plain strings, so this ComboBoxItem branch applies
                    // only to items declared as ComboBoxItem.
                    selectedText_OPTION = selectedItem.Content.ToString();
                }
                else
                {
                    // SelectedItem がそのまま文字列である場合に対応
                    selectedText_OPTION = comboBox.SelectedItem.ToString();
                }

                if (selectedText_OPTION != null)
                {
                    if (selectedText_OPTION.ToString() != pre_option_comboBox && Flag_textcolor)
                    {
                        comboBox.Foreground = Brushes.Red;
                    }
                    // Updating the previous value after each selection means red marks a change
                    // from the last selection, not from the initial one. Once set, the red
                    // foreground is not reset here.
                    pre_option_comboBox = selectedText_OPTION;
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }

            // ラジオボタンの設定
            if (OptionSelect.SelectedIndex == 1)
            {
                // Setting IsChecked raises the radio button's Checked event only if it was not
                // already checked.
                Rod_RButton_ECG.IsChecked = true;

            }

        }

        /// <summary>
        /// IsChecked is a nullable bool, so an indeterminate (null) state disables the text box and
        /// slider just like unchecked.
        /// </summary>
        private void Rod_MotionStroke_CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // チェックボックスがチェックされているかどうかで、テキストボックスの有効化状態を変更
            if (Rod_MotionStroke_CheckBox.IsChecked == true)
            {
                Rod_MotionStroke_Text.IsEnabled = true;
                Rod_MotionStroke_Slider.IsEnabled = true;
            }
            else
            {
                Rod_MotionStroke_Text.IsEnabled = false;
                Rod_MotionStroke_Slider.IsEnabled = false;
            }
        }

        private void EnableHeaderFromCaption(DataGrid dataGrid)
        {
            dataGrid.AutoGeneratingColumn += (s, e) =>
            {
                if (!(e.Column is DataGridBoundColumn column)) return;
                // Only DataView sources carry captions. For any other source, the generated header
                // is left as it is.
                if (!(s is DataGrid grid) || !(grid.ItemsSource is DataView view)) return;

                string propertyName = e.PropertyName;
                if (!view.Table.Columns.Contains(propertyName)) return;

                string caption = view.Table.Columns[propertyName].Caption ?? string.Empty;
                // Doubles underscores because the WPF header presenter treats a single underscore
                // as an access-key marker. For example, the caption "Max_Speed" becomes
                // "Max__Speed" and is shown as "Max_Speed".
                column.Header = caption.Replace("_", "__");
            };
        }

        /// <summary>
        /// Changes the table in place and returns it. Each real name moves into Caption and the
        /// column is renamed Columns0, Columns1 and so on. A later column already named like that
        /// would make the rename throw DuplicateNameException.
        /// </summary>
        private DataTable StoreColumnNameToCaption(DataTable dt)
        {
            for (int i = 0; i < dt.Columns.Count; ++i)
            {
                dt.Columns[i].Caption = dt.Columns[i].ColumnName;
                dt.Columns[i].ColumnName = "Columns" + i.ToString();
            }
            return dt;
        }

        /// <summary>
        /// Reverses StoreColumnNameToCaption in place. If that method was never called, Caption
        /// returns the column name by default, so the names stay unchanged.
        /// </summary>
        private DataTable RestoreColumnNameToCaption(DataTable dt)
        {
            for (int i = 0; i < dt.Columns.Count; ++i)
            {
                dt.Columns[i].ColumnName = dt.Columns[i].Caption;
            }
            return dt;
        }

        /// <summary>
        /// Moves to the condition tab and resets every condition field to empty. The payload grid
        /// keeps its rows and clears only Column2 to Column6 of each row.
        /// </summary>
        private void SkipTempSlect_Button_Click(object sender, RoutedEventArgs e)
        {
            //条件一時出力画面スキップ処理開始
            this.SelectionState_TabControl.SelectedIndex = 1;

            //テキストの色初期化
            TextColorInit();

            // Clearing the items also drops the selection, so the model combo starts with no
            // choice among the two models.
            View_cmb_RodCondition_Model.Items.Clear();
            View_cmb_RodCondition_Model.Items.Add("EBR");
            View_cmb_RodCondition_Model.Items.Add("GSSD2");

            View_cmb_RodCondition_Size.SelectedIndex = -1;
            View_cmb_RodCondition_MotSet.SelectedIndex = -1;
            View_cmb_RodConditions_Lead.SelectedIndex = -1;
            View_text_RodCondition_Stroke.Text = string.Empty;
            View_cmb_RodConditions_Option.SelectedIndex = -1;
            View_cmb_RodConditions_Posture.SelectedIndex = -1;
            View_cmb_RodConditions_Ctrl.SelectedIndex = -1;
            View_cmb_RodCondition_OpeMethod.SelectedIndex = -1;
            View_text_RodCondition_Position.Text = string.Empty;
            View_text_RodCondition_Velocity.Text = string.Empty;
            View_text_RodConditions_Acc.Text = string.Empty;
            View_text_RodConditions_Decc.Text = string.Empty;
            View_text_RodCondition_PressDist.Text = string.Empty;
            View_text_RodCondition_PressSpeed.Text = string.Empty;
            View_text_RodCondition_PressRate.Text = string.Empty;
            View_text_RodCondition_PressForce.Text = string.Empty;

            for (int i = 0; i < dataGrid_Payloads_Rod.Count; ++i)
            {
                dataGrid_Payloads_Rod[i].Column2 = null;
                dataGrid_Payloads_Rod[i].Column3 = null;
                dataGrid_Payloads_Rod[i].Column4 = null;
                dataGrid_Payloads_Rod[i].Column5 = null;
                dataGrid_Payloads_Rod[i].Column6 = null;
            }
            // For non-editable combo boxes, the clearing above leaves both texts empty. The else
            // branch then applies: every condition except the model is disabled, and the model
            // combo is re-enabled on its own because EnableModelCondition does not cover it.
            if (View_cmb_RodCondition_Model.Text != "" && View_cmb_RodCondition_Size.Text != "")
            {
                EnableModelCondition(1);
                MoveGroupbox.IsEnabled = true;
                PayloadGroupbox.IsEnabled = true;
            }
            else
            {
                EnableModelCondition(0);
                View_cmb_RodCondition_Model.IsEnabled = true;
                MoveGroupbox.IsEnabled = false;
                PayloadGroupbox.IsEnabled = false;
            }
            // Content is first set to an empty string, so the += that follows concatenates
            // strings, and the label ends up as exactly the resource text. With no model selected
            // here, the non-GSSD2 text is used.
            if ((string)(this.View_cmb_RodCondition_Model.SelectedItem) == "GSSD2")
            {
                GuideCheckBox.Content = "";
                GuideCheckBox.Content += ACT_Selection.Properties.Resources.ACTS_CS_00115;
            }
            else
            {
                GuideCheckBox.Content = "";
                GuideCheckBox.Content += ACT_Selection.Properties.Resources.ACTS_CS_00116;
            }
        }

        private void BottunTempSelectBack_Click(object sender, RoutedEventArgs e)
        {
            //条件出力から条件選択画面へ移動
            this.SelectionState_TabControl.SelectedIndex = 0;
        }

        /// <summary>
        /// A value of 1 enables the seven dependent condition controls, and any other value
        /// disables them. The model combo and the move and payload group boxes are handled by the
        /// callers.
        /// </summary>
        private void EnableModelCondition(int enable)
        {
            if (enable == 1)
            {
                View_cmb_RodCondition_Size.IsEnabled = true;
                View_cmb_RodConditions_Posture.IsEnabled = true;
                View_cmb_RodConditions_Lead.IsEnabled = true;
                View_text_RodCondition_Stroke.IsEnabled = true;
                View_cmb_RodCondition_MotSet.IsEnabled = true;
                View_cmb_RodConditions_Ctrl.IsEnabled = true;
                View_cmb_RodConditions_Option.IsEnabled = true;

            }
            else
            {
                View_cmb_RodCondition_Size.IsEnabled = false;
                View_cmb_RodConditions_Posture.IsEnabled = false;
                View_cmb_RodConditions_Lead.IsEnabled = false;
                View_text_RodCondition_Stroke.IsEnabled = false;
                View_cmb_RodCondition_MotSet.IsEnabled = false;
                View_cmb_RodConditions_Ctrl.IsEnabled = false;
                View_cmb_RodConditions_Option.IsEnabled = false;
            }
        }

        /// <summary>
        /// Rebuilds the dependent lists for the selected model. Anything other than "EBR" or
        /// "GSSD2", including null, leaves the size list empty, the motion-setting list empty, and
        /// the lead, option and posture lists unchanged.
        /// </summary>
        private void View_cmb_RodCondition_Model_SelectionChanged(object sender, RoutedEventArgs e)
        {
            // サイズリストの作成
            View_cmb_RodCondition_Size.Items.Clear();

            if ((String)View_cmb_RodCondition_Model.SelectedItem == "EBR")
            {
                // The size list was cleared just above, so these Contains checks are always false
                // and the three sizes are always added.
                if (!View_cmb_RodCondition_Size.Items.Contains("04") && !View_cmb_RodCondition_Size.Items.Contains("20"))
                {
                    View_cmb_RodCondition_Size.Items.Add("04");
                    View_cmb_RodCondition_Size.Items.Add("05");
                    View_cmb_RodCondition_Size.Items.Add("08");
                }
                GuideCheckBox.IsEnabled = true;
            }
            else if ((String)View_cmb_RodCondition_Model.SelectedItem == "GSSD2")
            {
                if (!View_cmb_RodCondition_Size.Items.Contains("04") && !View_cmb_RodCondition_Size.Items.Contains("20"))
                {
                    View_cmb_RodCondition_Size.Items.Add("20");
                    View_cmb_RodCondition_Size.Items.Add("32");
                    View_cmb_RodCondition_Size.Items.Add("50");

                }
                // GSSD2 forces the guide check box on and locks it. Choosing EBR afterwards
                // re-enables the box but keeps its checked state.
                GuideCheckBox.IsChecked = true;
                GuideCheckBox.IsEnabled = false;
            }

            View_cmb_RodCondition_Size.IsEnabled = true;

            // 運動方式の作成

            View_cmb_RodCondition_MotSet.Items.Clear();
            if ((String)View_cmb_RodCondition_Model.SelectedItem == "EBR")
            {
                View_cmb_RodCondition_MotSet.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00000);
                View_cmb_RodCondition_MotSet.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00064);
            }
            else if ((String)View_cmb_RodCondition_Model.SelectedItem == "GSSD2")
            {
                // This clear is followed by a full rebuild of the option list below, so this GSSD2
                // path ends with a single option selected.
                View_cmb_RodConditions_Option.Items.Clear();
                View_cmb_RodCondition_MotSet.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00000);
                View_cmb_RodCondition_MotSet.SelectedIndex = 0;
            }

            //リード長
            if ((String)View_cmb_RodCondition_Model.SelectedItem == "EBR")
            {
                View_cmb_RodConditions_Lead.Items.Clear();
                // The size list was cleared above, so SelectedItem is null here and the default
                // case runs: EBR gets leads 6 and 12, and GSSD2 (below) gets 6 and 9. The per-size
                // cases matter only if a size is selected at this point.
                switch ((String)View_cmb_RodCondition_Size.SelectedItem)
                {
                    case "04":
                        View_cmb_RodConditions_Lead.Items.Add("6");
                        View_cmb_RodConditions_Lead.Items.Add("12");
                        break;
                    case "05":
                        View_cmb_RodConditions_Lead.Items.Add("2");
                        View_cmb_RodConditions_Lead.Items.Add("5");
                        View_cmb_RodConditions_Lead.Items.Add("10");
                        View_cmb_RodConditions_Lead.Items.Add("20");
                        break;
                    case "08":
                        View_cmb_RodConditions_Lead.Items.Add("5");
                        View_cmb_RodConditions_Lead.Items.Add("10");
                        View_cmb_RodConditions_Lead.Items.Add("20");
                        break;
                    default:
                        View_cmb_RodConditions_Lead.Items.Add("6");
                        View_cmb_RodConditions_Lead.Items.Add("12");
                        break;
                }
            }
            if ((String)View_cmb_RodCondition_Model.SelectedItem == "GSSD2")
            {
                View_cmb_RodConditions_Lead.Items.Clear();
                switch ((String)View_cmb_RodCondition_Size.SelectedItem)
                {
                    case "20":
                        View_cmb_RodConditions_Lead.Items.Add("6");
                        View_cmb_RodConditions_Lead.Items.Add("9");
                        break;
                    case "32":
                    case "50":
                        View_cmb_RodConditions_Lead.Items.Add("6");
                        View_cmb_RodConditions_Lead.Items.Add("12");
                        break;
                    default:
                        View_cmb_RodConditions_Lead.Items.Add("6");
                        View_cmb_RodConditions_Lead.Items.Add("9");
                        break;
                }
            }



            View_text_RodCondition_Stroke.Text = string.Empty;

            //オプションの切り替え
            if ((String)View_cmb_RodCondition_Model.SelectedItem == "EBR")
            {
                View_cmb_RodConditions_Option.Items.Clear();
                View_cmb_RodConditions_Option.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00015);
                View_cmb_RodConditions_Option.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00016 + "(P4)");
            }
            else if ((String)View_cmb_RodCondition_Model.SelectedItem == "GSSD2")
            {
                View_cmb_RodConditions_Option.Items.Clear();
                View_cmb_RodConditions_Option.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00015);
                // Only GSSD2 preselects its option. With EBR the option combo has no selection, so
                // the controller check below falls to the else branch and leaves the controller
                // list empty.
                View_cmb_RodConditions_Option.SelectedIndex = 0;
            }

            //姿勢の切り替え
            if ((String)View_cmb_RodCondition_Model.SelectedItem == "EBR")
            {
                View_cmb_RodConditions_Posture.Items.Clear();
                View_cmb_RodConditions_Posture.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00068);
                View_cmb_RodConditions_Posture.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00069);
                View_cmb_RodConditions_Posture.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00070);
            }
            else if ((String)View_cmb_RodCondition_Model.SelectedItem == "GSSD2")
            {
                View_cmb_RodConditions_Posture.Items.Clear();
                View_cmb_RodConditions_Posture.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00068);
                View_cmb_RodConditions_Posture.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00069);
                View_cmb_RodConditions_Posture.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00070);
            }

            // The option text decides the controller list. The plain option allows FENLATIA or
            // ECG, and the "(P4)" option allows only ECG.
            if ((String)View_cmb_RodConditions_Option.SelectedItem == ACT_Selection.Properties.Resources.ACTS_CS_00015)
            {
                View_cmb_RodConditions_Ctrl.Items.Clear();
                View_cmb_RodConditions_Ctrl.Items.Add("FENLATIA");
                View_cmb_RodConditions_Ctrl.Items.Add("ECG");
            }
            else if ((String)View_cmb_RodConditions_Option.SelectedItem == ACT_Selection.Properties.Resources.ACTS_CS_00016 + "(P4)")
            {
                View_cmb_RodConditions_Ctrl.Items.Clear();
                View_cmb_RodConditions_Ctrl.Items.Add("ECG");
            }
            else
            {
                View_cmb_RodConditions_Ctrl.Items.Clear();
            }


            // The operation-method list is never cleared. These checks add each of the two entries
            // once, so repeated model changes do not create duplicates.
            if (!View_cmb_RodCondition_OpeMethod.Items.Contains(ACT_Selection.Properties.Resources.ACTS_CS_00040))
            {
                View_cmb_RodCondition_OpeMethod.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00040);
            }
            if (!View_cmb_RodCondition_OpeMethod.Items.Contains(ACT_Selection.Properties.Resources.ACTS_CS_00041))
            {
                View_cmb_RodCondition_OpeMethod.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00041);
            }

            //短いガイドが含まれない旨の文言修正
            if ((string)(this.View_cmb_RodCondition_Model.SelectedItem) == "GSSD2")
            {
                GuideCheckBox.Content = "";
                GuideCheckBox.Content += ACT_Selection.Properties.Resources.ACTS_CS_00115;
            }
            else
            {
                GuideCheckBox.Content = "";
                GuideCheckBox.Content += ACT_Selection.Properties.Resources.ACTS_CS_00116;
            }

            // Runs after all the dependent lists have been rebuilt, so it sees the final state of
            // the condition controls.
            CheckConditionCompleted();
        }
    }
}
