/*
 * Keeps the condition inputs of the guide selection view consistent with each other and checks the
 * numeric fields as they are typed. The model and size selection handlers share one rebuild path:
 * once both a model and a size are chosen, they refill the stroke, lead and controller lists from
 * that pair, and otherwise they lock the dependent inputs. Every selection handler ends by calling
 * CheckConditionCompleted, so the completion state is re-evaluated after each change. The
 * LostFocus handlers only recolour their text box and show a warning; they leave the text as typed
 * and do not call CheckConditionCompleted.
 */
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows;
using System;
using System.Windows.Media;
using System.Collections.Generic;
using ACT_Selection.Properties;
using System.Linq;


namespace ACT_Selection.Guide1 {
    /// <summary>
    /// Guide_Selection.xaml 的交互逻辑
    /// </summary>
    public partial class Guide_Selection : UserControl {
        #region 事件
        
        /// <summary>
        /// Runs when the model changes and branches on whether a size is also chosen. With no size,
        /// the dependent inputs are locked and reset to single placeholder entries. With a size,
        /// the stroke, lead and controller lists are rebuilt for the current model and size. The
        /// size handler below repeats the same rebuild, so a change to a list's values has to be
        /// made in both places.
        /// </summary>
        private void View_cmb_GuideCondition_Model_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            // Size is still empty, so only the model and size boxes stay usable;
            // EnableModelCondition(false) runs first so these two explicit re-enables take effect
            // after it.
            if (View_cmb_GuideCondition_Size.SelectedItem == null) {
                EnableModelCondition(false);
                View_cmb_GuideCondition_Model.IsEnabled = true;
                View_cmb_GuideCondition_Size.IsEnabled = true;
                // The bearing box is reset to its first entry and locked until a size is chosen.
                View_cmb_GuideCondition_Bearing.SelectedIndex = 0;
                View_cmb_GuideCondition_Bearing.IsEnabled = false;
                //移动类型
                string tempSize = (string)View_cmb_GuideCondition_Size.SelectedItem;
                // The size list is rebuilt with the three sizes 20, 32 and 50, which the rebuild
                // switches below match on.
                View_cmb_GuideCondition_Size.Items.Clear();
                View_cmb_GuideCondition_Size.Text = tempSize;
                View_cmb_GuideCondition_Size.Items.Add("20");
                View_cmb_GuideCondition_Size.Items.Add("32");
                View_cmb_GuideCondition_Size.Items.Add("50");
                //尺寸
                View_cmb_GuideCondition_MotSet.Items.Clear();
                // The drive-kit box shows one placeholder resource string, which is selected and
                // locked until both model and size are set.
                View_cmb_GuideCondition_MotSet.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00000);
                View_cmb_GuideCondition_MotSet.SelectedIndex = 0;
                View_cmb_GuideCondition_MotSet.IsEnabled = false;
                //驱动套件
                View_cmb_GuideConditions_Option.Items.Clear();
                // The tail-block option box gets the same treatment, with one selected and locked
                // resource entry.
                View_cmb_GuideConditions_Option.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00015);
                View_cmb_GuideConditions_Option.SelectedIndex = 0;
                View_cmb_GuideConditions_Option.IsEnabled = false;
                //尾台方式
            }
            else {
                // Both model and size are set, so the conditions are unlocked before the lists are
                // refilled.
                EnableModelCondition(true);
                //行程
                View_cmb_GuideCondition_Stroke.Items.Clear();
                // The stroke choices depend on the model and, for GSTG and LRXG-STG, also on the
                // size. A model that matches no case, such as a null selection cast to string,
                // leaves the stroke list empty.
                switch ((string)View_cmb_GuideCondition_Model.SelectedItem) {
                    case "GSTG":
                    case "LRXG-STG":
                        switch ((string)View_cmb_GuideCondition_Size.SelectedItem) {
                            case "20":
                                // Example: GSTG or LRXG-STG at size 20 gives strokes 20, 50, 75
                                // and 100.
                                if (!View_cmb_GuideCondition_Stroke.Items.Contains("20")) View_cmb_GuideCondition_Stroke.Items.Insert(0, "20");
                                if (!View_cmb_GuideCondition_Stroke.Items.Contains("50")) View_cmb_GuideCondition_Stroke.Items.Insert(1, "50");
                                if (!View_cmb_GuideCondition_Stroke.Items.Contains("75")) View_cmb_GuideCondition_Stroke.Items.Insert(2, "75");
                                if (!View_cmb_GuideCondition_Stroke.Items.Contains("100")) View_cmb_GuideCondition_Stroke.Items.Insert(3, "100");
                                break;
                            case "32":
                            case "50":
                                // At size 32 or 50 the same two models start at 25 instead of 20,
                                // which gives 25, 50, 75 and 100.
                                if (!View_cmb_GuideCondition_Stroke.Items.Contains("25")) View_cmb_GuideCondition_Stroke.Items.Insert(0, "25");
                                if (!View_cmb_GuideCondition_Stroke.Items.Contains("50")) View_cmb_GuideCondition_Stroke.Items.Insert(1, "50");
                                if (!View_cmb_GuideCondition_Stroke.Items.Contains("75")) View_cmb_GuideCondition_Stroke.Items.Insert(2, "75");
                                if (!View_cmb_GuideCondition_Stroke.Items.Contains("100")) View_cmb_GuideCondition_Stroke.Items.Insert(3, "100");
                                break;
                        }
                        // A size outside 20, 32 and 50 matches no inner case, so the stroke list
                        // stays empty for these two models.
                        break;
                    // GSTS ignores the size and always offers only 25 and 50.
                    case "GSTS":
                        if (!View_cmb_GuideCondition_Stroke.Items.Contains("25")) View_cmb_GuideCondition_Stroke.Items.Insert(0, "25");
                        if (!View_cmb_GuideCondition_Stroke.Items.Contains("50")) View_cmb_GuideCondition_Stroke.Items.Insert(1, "50");
                        break;
                    // GSTL ignores the size and offers 50, 100, 150 and 200.
                    case "GSTL":
                        if (!View_cmb_GuideCondition_Stroke.Items.Contains("50")) View_cmb_GuideCondition_Stroke.Items.Insert(0, "50");
                        if (!View_cmb_GuideCondition_Stroke.Items.Contains("100")) View_cmb_GuideCondition_Stroke.Items.Insert(1, "100");
                        if (!View_cmb_GuideCondition_Stroke.Items.Contains("150")) View_cmb_GuideCondition_Stroke.Items.Insert(2, "150");
                        if (!View_cmb_GuideCondition_Stroke.Items.Contains("200")) View_cmb_GuideCondition_Stroke.Items.Insert(3, "200");
                        break;
                }
                //丝杠导程
                switch ((string)View_cmb_GuideCondition_Size.SelectedItem) {
                    case "20": {
                            // The previous lead is saved before Clear and selected again
                            // afterwards. If it is not in the new list, for example 9 after moving
                            // from size 20 to 32, no lead ends up selected.
                            string tempLead = (string)View_cmb_GuideConditions_Lead.SelectedItem;
                            View_cmb_GuideConditions_Lead.Items.Clear();
                            View_cmb_GuideConditions_Lead.Items.Add("6");
                            View_cmb_GuideConditions_Lead.Items.Add("9");
                            View_cmb_GuideConditions_Lead.SelectedItem = tempLead;
                        }
                        break;
                    case "32":
                    case "50": {
                            // Sizes 32 and 50 share the lead pair 6 and 12. Size 20 instead gets 6
                            // and 9.
                            string tempLead = (string)View_cmb_GuideConditions_Lead.SelectedItem;
                            View_cmb_GuideConditions_Lead.Items.Clear();
                            View_cmb_GuideConditions_Lead.Items.Add("6");
                            View_cmb_GuideConditions_Lead.Items.Add("12");
                            View_cmb_GuideConditions_Lead.SelectedItem = tempLead;
                        }
                        break;
                }
                //控制器
                string tempCtrl = (string)View_cmb_GuideConditions_Ctrl.SelectedItem;
                View_cmb_GuideConditions_Ctrl.Items.Clear();
                // LRXG-STG has only one controller, LRX. It is selected and the box is locked so
                // the user cannot change it. Other models offer FENLATIA and ECG and leave the box
                // enabled.
                if ((string)View_cmb_GuideCondition_Model.SelectedItem == "LRXG-STG") {
                    // The list was just cleared, so these Contains checks find nothing and both
                    // Remove calls are skipped.
                    if (View_cmb_GuideConditions_Ctrl.Items.Contains("FENLATIA")) {
                        View_cmb_GuideConditions_Ctrl.Items.Remove("FENLATIA");
                    }
                    if (View_cmb_GuideConditions_Ctrl.Items.Contains("ECG")) {
                        View_cmb_GuideConditions_Ctrl.Items.Remove("ECG");
                    }
                    // LRX is the only entry, so SelectedIndex 0 always selects it.
                    View_cmb_GuideConditions_Ctrl.Items.Add("LRX");
                    View_cmb_GuideConditions_Ctrl.SelectedIndex = 0;
                    View_cmb_GuideConditions_Ctrl.IsEnabled = false;
                }
                else {
                    // This Contains check also finds nothing after the Clear above, so only the
                    // two Add calls change the list.
                    if (View_cmb_GuideConditions_Ctrl.Items.Contains("LRX")) {
                        View_cmb_GuideConditions_Ctrl.Items.Remove("LRX");
                    }
                    View_cmb_GuideConditions_Ctrl.Items.Add("FENLATIA");
                    View_cmb_GuideConditions_Ctrl.Items.Add("ECG");
                    // Restoring the saved controller works only if it was FENLATIA or ECG. After
                    // switching away from LRXG-STG the saved value is LRX, which is not in the
                    // list, so no controller is selected.
                    View_cmb_GuideConditions_Ctrl.SelectedItem = tempCtrl;
                }
            }

            // Called on both branches, after the lists are refilled, so the completion check sees
            // the rebuilt selections.
            CheckConditionCompleted();
        }
        /// <summary>
        /// Runs when the size changes. It mirrors the model handler, with the roles of the two
        /// boxes swapped in the null check.
        /// </summary>
        private void View_cmb_GuideCondition_Size_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            // With no model chosen, only the model box is re-enabled explicitly here. Unlike the
            // model handler, this branch does not reset the bearing box or rebuild the size list.
            if (View_cmb_GuideCondition_Model.SelectedItem == null) {
                EnableModelCondition(false);
                View_cmb_GuideCondition_Model.IsEnabled = true;

                //驱动套件
                View_cmb_GuideCondition_MotSet.Items.Clear();
                // The same single locked placeholder entries are set for drive kit and tail option
                // as in the model handler's locked branch.
                View_cmb_GuideCondition_MotSet.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00000);
                View_cmb_GuideCondition_MotSet.SelectedIndex = 0;
                View_cmb_GuideCondition_MotSet.IsEnabled = false;
                //尾台方式
                View_cmb_GuideConditions_Option.Items.Clear();
                View_cmb_GuideConditions_Option.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00015);
                View_cmb_GuideConditions_Option.SelectedIndex = 0;
                View_cmb_GuideConditions_Option.IsEnabled = false;
            } else {
                // Both selections are present, so the rebuild below is the same as in the model
                // handler's second branch.
                EnableModelCondition(true);
                //行程
                View_cmb_GuideCondition_Stroke.Items.Clear();
                // The stroke table here must stay identical to the one in the model handler.
                // Otherwise the offered strokes would depend on which box the user changed last.
                switch ((string)View_cmb_GuideCondition_Model.SelectedItem) {
                    case "GSTG":
                    case "LRXG-STG":
                        switch ((string)View_cmb_GuideCondition_Size.SelectedItem) {
                            case "20":
                                if (!View_cmb_GuideCondition_Stroke.Items.Contains("20")) View_cmb_GuideCondition_Stroke.Items.Insert(0, "20");
                                if (!View_cmb_GuideCondition_Stroke.Items.Contains("50")) View_cmb_GuideCondition_Stroke.Items.Insert(1, "50");
                                if (!View_cmb_GuideCondition_Stroke.Items.Contains("75")) View_cmb_GuideCondition_Stroke.Items.Insert(2, "75");
                                if (!View_cmb_GuideCondition_Stroke.Items.Contains("100")) View_cmb_GuideCondition_Stroke.Items.Insert(3, "100");
                                break;
                            case "32":
                            case "50":
                                if (!View_cmb_GuideCondition_Stroke.Items.Contains("25")) View_cmb_GuideCondition_Stroke.Items.Insert(0, "25");
                                if (!View_cmb_GuideCondition_Stroke.Items.Contains("50")) View_cmb_GuideCondition_Stroke.Items.Insert(1, "50");
                                if (!View_cmb_GuideCondition_Stroke.Items.Contains("75")) View_cmb_GuideCondition_Stroke.Items.Insert(2, "75");
                                if (!View_cmb_GuideCondition_Stroke.Items.Contains("100")) View_cmb_GuideCondition_Stroke.Items.Insert(3, "100");
                                break;
                        }
                        break;
                    case "GSTS":
                        if (!View_cmb_GuideCondition_Stroke.Items.Contains("25")) View_cmb_GuideCondition_Stroke.Items.Insert(0, "25");
                        if (!View_cmb_GuideCondition_Stroke.Items.Contains("50")) View_cmb_GuideCondition_Stroke.Items.Insert(1, "50");
                        break;
                    case "GSTL":
                        if (!View_cmb_GuideCondition_Stroke.Items.Contains("50")) View_cmb_GuideCondition_Stroke.Items.Insert(0, "50");
                        if (!View_cmb_GuideCondition_Stroke.Items.Contains("100")) View_cmb_GuideCondition_Stroke.Items.Insert(1, "100");
                        if (!View_cmb_GuideCondition_Stroke.Items.Contains("150")) View_cmb_GuideCondition_Stroke.Items.Insert(2, "150");
                        if (!View_cmb_GuideCondition_Stroke.Items.Contains("200")) View_cmb_GuideCondition_Stroke.Items.Insert(3, "200");
                        break;
                }
                //丝杠导程
                switch ((string)View_cmb_GuideCondition_Size.SelectedItem) {
                    case "20": {
                            string tempLead = (string)View_cmb_GuideConditions_Lead.SelectedItem;
                            View_cmb_GuideConditions_Lead.Items.Clear();
                            View_cmb_GuideConditions_Lead.Items.Add("6");
                            View_cmb_GuideConditions_Lead.Items.Add("9");
                            View_cmb_GuideConditions_Lead.SelectedItem = tempLead;
                        }
                        break;
                    case "32":
                    case "50": {
                            string tempLead = (string)View_cmb_GuideConditions_Lead.SelectedItem;
                            View_cmb_GuideConditions_Lead.Items.Clear();
                            View_cmb_GuideConditions_Lead.Items.Add("6");
                            View_cmb_GuideConditions_Lead.Items.Add("12");
                            View_cmb_GuideConditions_Lead.SelectedItem = tempLead;
                        }
                        break;
                }
                //控制器
                string tempCtrl = (string)View_cmb_GuideConditions_Ctrl.SelectedItem;
                View_cmb_GuideConditions_Ctrl.Items.Clear();
                // Same controller rule as in the model handler: LRXG-STG is locked to LRX, and
                // other models get FENLATIA and ECG.
                if ((string)View_cmb_GuideCondition_Model.SelectedItem == "LRXG-STG") {
                    if (View_cmb_GuideConditions_Ctrl.Items.Contains("FENLATIA")) {
                        View_cmb_GuideConditions_Ctrl.Items.Remove("FENLATIA");
                    }
                    if (View_cmb_GuideConditions_Ctrl.Items.Contains("ECG")) {
                        View_cmb_GuideConditions_Ctrl.Items.Remove("ECG");
                    }
                    View_cmb_GuideConditions_Ctrl.Items.Add("LRX");
                    View_cmb_GuideConditions_Ctrl.SelectedIndex = 0;
                    View_cmb_GuideConditions_Ctrl.IsEnabled = false;
                } else {
                    if (View_cmb_GuideConditions_Ctrl.Items.Contains("LRX")) {
                        View_cmb_GuideConditions_Ctrl.Items.Remove("LRX");
                    }
                    View_cmb_GuideConditions_Ctrl.Items.Add("FENLATIA");
                    View_cmb_GuideConditions_Ctrl.Items.Add("ECG");
                    View_cmb_GuideConditions_Ctrl.SelectedItem = tempCtrl;
                }
            }
            // Called once after either branch, so the completion state matches the lists as
            // rebuilt.
            CheckConditionCompleted();
        }
        /// <summary>
        /// The lead, stroke, posture and controller boxes change nothing else, so each handler only
        /// re-runs the completion check.
        /// </summary>
        private void View_cmb_GuideConditions_Lead_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            CheckConditionCompleted();
        }
        private void View_cmb_GuideCondition_Stroke_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            CheckConditionCompleted();
        }
        private void View_cmb_GuideConditions_Posture_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            CheckConditionCompleted();
        }
        private void View_cmb_GuideConditions_Ctrl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            CheckConditionCompleted();
        }
        /// <summary>
        /// Checks the position text when the box loses focus and sets its colour: black when the
        /// text is valid or empty, red with a warning otherwise.
        /// </summary>
        private void View_text_GuideCondition_Position_LostFocus(object sender, System.Windows.RoutedEventArgs e) {
            double result;
            //判断是否可以转化为有效数值
            if (!double.TryParse(View_text_GuideCondition_Position.Text, out result)) {
                // Empty text is treated as not yet entered. It turns black with no warning, and
                // the method returns before the sign check.
                if (View_text_GuideCondition_Position.Text != "") {
                    View_text_GuideCondition_Position.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                    System.Windows.MessageBox.Show(ACT_Selection.Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                } else {
                    View_text_GuideCondition_Position.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                }
                // The early return keeps the negative-value check from running on text that did
                // not parse.
                return;
            }
            // A parsed value below zero is rejected with a different warning. Example: "-3" turns
            // red with the ACTS_CS_00148 message, "abc" turns red with ACTS_CS_00071, and "0"
            // turns black.
            if (result < 0) {
                View_text_GuideCondition_Position.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                System.Windows.MessageBox.Show(ACT_Selection.Properties.Resources.ACTS_CS_00148, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
            } else {
                View_text_GuideCondition_Position.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
            }
        }
        /// <summary>
        /// Checks velocity in two stages: first as any number, then as an unsigned whole number.
        /// </summary>
        private void View_text_GuideCondition_Velocity_LostFocus(object sender, System.Windows.RoutedEventArgs e) {
            double resultFixure;
            //判断是否可以转化为有效数值
            if (!double.TryParse(View_text_GuideCondition_Velocity.Text, out resultFixure)) {
                if (View_text_GuideCondition_Velocity.Text != "") {
                    View_text_GuideCondition_Velocity.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                    System.Windows.MessageBox.Show(ACT_Selection.Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                } else {
                    View_text_GuideCondition_Velocity.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                }

                return;
            }

            // uint.TryParse rejects decimals, negatives and values above the uint range. Example:
            // "2.5", "-5" and "5000000000" all pass the double check above but fail here, so each
            // turns red with the ACTS_CS_00073 warning, while "10" turns black.
            if (uint.TryParse(View_text_GuideCondition_Velocity.Text, out uint result)) {
                View_text_GuideCondition_Velocity.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
            }
            else {
                View_text_GuideCondition_Velocity.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                System.Windows.MessageBox.Show(ACT_Selection.Properties.Resources.ACTS_CS_00073, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
        /// <summary>
        /// Acceleration uses the same rules as position: non-numeric text warns with one message, a
        /// negative number warns with another, and empty text counts as acceptable.
        /// </summary>
        private void View_text_GuideConditions_Acc_LostFocus(object sender, System.Windows.RoutedEventArgs e) {
            double result;
            //判断是否可以转化为有效数值
            if (!double.TryParse(View_text_GuideConditions_Acc.Text, out result)) {
                if (View_text_GuideConditions_Acc.Text != "") {
                    View_text_GuideConditions_Acc.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                    System.Windows.MessageBox.Show(ACT_Selection.Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                } else {
                    View_text_GuideConditions_Acc.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                }
                return;
            }
            // Zero passes, because only values strictly below zero are rejected.
            if (result < 0) {
                View_text_GuideConditions_Acc.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                System.Windows.MessageBox.Show(ACT_Selection.Properties.Resources.ACTS_CS_00148, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
            } else {
                View_text_GuideConditions_Acc.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
            }
        }
        /// <summary>
        /// Deceleration follows the acceleration rules exactly, with the same two warning resources
        /// and the same handling of empty text.
        /// </summary>
        private void View_text_GuideConditions_Decc_LostFocus(object sender, System.Windows.RoutedEventArgs e) {
            double result;
            //判断是否可以转化为有效数值
            if (!double.TryParse(View_text_GuideConditions_Decc.Text, out result)) {
                if (View_text_GuideConditions_Decc.Text != "") {
                    View_text_GuideConditions_Decc.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                    System.Windows.MessageBox.Show(ACT_Selection.Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                } else {
                    View_text_GuideConditions_Decc.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                }
                return;
            }
            // A negative deceleration such as "-1" turns red with ACTS_CS_00148. "0" and positive
            // values turn black.
            if (result < 0) {
                View_text_GuideConditions_Decc.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                System.Windows.MessageBox.Show(ACT_Selection.Properties.Resources.ACTS_CS_00148, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
            } else {
                View_text_GuideConditions_Decc.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
            }
        }
        /// <summary>
        /// Pressing distance is only checked for being a number. Empty text turns black without a
        /// warning, and other text that does not parse turns red with a warning.
        /// </summary>
        private void View_text_GuideCondition_PressDist_LostFocus(object sender, System.Windows.RoutedEventArgs e) {
            double result;
            //判断是否可以转化为有效数值
            if (!double.TryParse(View_text_GuideCondition_PressDist.Text, out result)) {
                if (View_text_GuideCondition_PressDist.Text != "") {
                    View_text_GuideCondition_PressDist.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                    System.Windows.MessageBox.Show(ACT_Selection.Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                } else {
                    View_text_GuideCondition_PressDist.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                }
                return;
            }
            // There is no sign check here, so any value that parses, including a negative one such
            // as "-5", turns the text black.
            View_text_GuideCondition_PressDist.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
        }
        #endregion
    }
}
