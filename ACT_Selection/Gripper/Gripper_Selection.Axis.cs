/*
 * Fills and checks a gripper selection panel. Clicking a row's detail button clears the detail
 * fields and applies defaults. It then turns the row's type, size and stroke columns into
 * combo-box indices, copies speed and acceleration, and switches the tab control to its second
 * page. Row columns are read as Columns0, Columns1 and so on because StoreColumnNameToCaption
 * renames them that way; the readable name stays in Caption, which EnableHeaderFromCaption shows
 * as the grid header. The other handlers save a value on focus, check it on focus loss, restore it
 * on bad input and mark edited values red while Flag_textcolor is set; they also track combo and
 * radio selections in shared fields and filter keystrokes for the gripping force box.
 */
using ACT_Selection.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ACT_Selection.Gripper
{
    public partial class Gripper_Selection : UserControl, INotifyPropertyChanged
    {
        #region Grid

        /// <summary>
        /// Runs when a row's button is clicked. The button's DataContext must be a DataRowView for
        /// any field to change. Work runs in a fixed order: clear, apply defaults, decode the row,
        /// copy values from other inputs. Whatever a decode branch does not set is left at the
        /// cleared or default value.
        /// </summary>
        private void DynamicDetailButton_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button != null)
            {
                // Columns are read by position-based names ("Columns0" = type, "Columns1" = size,
                // "Columns2" = stroke, "Columns4" = acceleration, "Columns5" = speed). A grid
                // whose table was not passed through StoreColumnNameToCaption has no such columns,
                // and the indexer throws.
                DataRowView item = button.DataContext as DataRowView;
                if (item != null)
                {
                // Model
                View_cmb_GripperCondition_Size.SelectedIndex = -1;
                    // Cleared here because only the FFLD 30/30H and 50/50H branches set this box
                    // again. Any other row leaves it unchecked instead of keeping the flag from an
                    // earlier click.
                    HTypeCheckBox.IsChecked = false;

                // Motion setting
                View_cmb_GripperCondition_MotSet.SelectedIndex = -1;
                // Setting -1 leaves the combo with no selection. A branch below that does not
                // choose an index (for example, control when no matching radio button is checked)
                // therefore shows blank rather than a stale value.
                View_cmb_GripperConditions_Lead.SelectedIndex = -1;
                View_cmb_GripperCondition_Stroke.SelectedIndex = -1;
                View_cmb_GripperConditions_Posture.SelectedIndex = -1;
                View_cmb_GripperConditions_Option.SelectedIndex = -1;
                View_cmb_GripperConditions_Ctrl.SelectedIndex = -1;
                View_cmb_GripperCondition_OpeMethod.SelectedIndex = -1;
                View_text_GripperCondition_Position.Text = string.Empty;
                View_text_GripperCondition_Velocity.Text = string.Empty;
                View_text_GripperConditions_Acc.Text = string.Empty;
                View_text_GripperConditions_Decc.Text = string.Empty;
                View_text_GripperCondition_PressDist.Text = string.Empty;
                View_text_GripperCondition_PressSpeed.Text = string.Empty;
                View_text_GripDistH.Text = string.Empty;
                View_text_GripDistL.Text = string.Empty;
                View_text_GripperCondition_PressRate.Text = string.Empty;
                View_text_GripperCondition_PressForce.Text = string.Empty;

                // Finger weight
                View_text_FingerMass.Text = string.Empty;

                // Work weight
                View_text_ActMass.Text = string.Empty;
                // The finger count is cleared here and always rewritten by the matching model
                // branch: 2 for FLSH and FFLD, 3 for GCKW. An unknown type leaves it blank.
                View_text_NumOfFinger.Text = string.Empty;
                View_text_WorkWeight.Text = string.Empty;
                View_cmb_ConveyFactor.SelectedIndex = -1;
                View_text_ConveyFactor.Text = string.Empty;

                // Offset load on work
                View_text_VerticalLoad.Text = string.Empty;
                View_text_MPW1.Text = string.Empty;
                View_text_MPDist.Text = string.Empty;
                View_text_MRW2.Text = string.Empty;
                View_text_MRDist.Text = string.Empty;
                View_text_MYW3.Text = string.Empty;
                View_text_MYDist.Text = string.Empty;

                // Reset if it is not the value obtained from the grid

                // Position and posture： Standard
                View_cmb_GripperConditions_Posture.SelectedIndex = 0;

                // Motion settings： Press
                View_cmb_GripperCondition_MotSet.SelectedIndex = 0;

                // Option　： None
                View_cmb_GripperConditions_Option.SelectedIndex 　= 0;

                // Grip rate setting　： consideration progress rate
                // Grip rate set value（Initial value of conversion ratio）
                View_cmb_ConveyFactor.Items.Clear();
                // The items are cleared just above before these four resource strings are added.
                // Repeated clicks therefore keep the list at four entries instead of appending
                // four more each time.
                View_cmb_ConveyFactor.Items.Add(Properties.Resources.ACTS_CS_00332);
                View_cmb_ConveyFactor.Items.Add(Properties.Resources.ACTS_CS_00333);
                View_cmb_ConveyFactor.Items.Add(Properties.Resources.ACTS_CS_00334);
                View_cmb_ConveyFactor.Items.Add(Properties.Resources.ACTS_CS_00335);
                // Mirrors the index of the main coefficient combo. Because the list was rebuilt
                // with four entries, an index of 0–3 carries over. If the main combo has no
                // selection, its -1 leaves this one empty.
                View_cmb_ConveyFactor.SelectedIndex = Gripper_Confficient_Combo.SelectedIndex;
                // The detail work weight comes from the main work-mass text box, not from the grid
                // row, so it reflects whatever the user typed there.
                View_text_WorkWeight.Text = Gripper_WorkMass_Text.Text;

                // Grid data reading by drill down
                _type = item["Columns0"].ToString();

                // Comparisons are exact and case-sensitive. A type other than FLSH, FFLD or GCKW
                // matches no case, so model, size, stroke, lead, control and press speed stay as
                // cleared. The drive method, position, speed and acceleration lines after the
                // switch still run.
                switch (_type)
                {
                    // FLSH
                    case "FLSH":

                        // The model is selected before size, and size before stroke. The H-type
                        // note further down shows the size selection depends on state set ahead of
                        // it, so keep this order when adding models.
                        View_cmb_GripperCondition_Model.SelectedIndex = 0;
                        _size = item["Columns1"].ToString();

                        switch (_size)
                        {
                            // Sizes map to the size combo by position: "16" → 0, "20" → 1, "25" →
                            // 2. Any other value falls to the default branch and is treated as
                            // index 0.
                            case "16":

                                View_cmb_GripperCondition_Size.SelectedIndex = 0;
                                _stroke = item["Columns2"].ToString();

                                // Each size has its own two stroke values. For size 16, "3" →
                                // index 0 and "6" → index 1; anything else, including an empty
                                // cell, also picks index 0.
                                switch (_stroke)
                                {
                                    case "3":
                                        View_cmb_GripperCondition_Stroke.SelectedIndex = 0;
                                        break;
                                    case "6":
                                        View_cmb_GripperCondition_Stroke.SelectedIndex = 1;
                                        break;
                                    default:
                                        View_cmb_GripperCondition_Stroke.SelectedIndex = 0;
                                        break;
                                }

                                // Fixed lead
                                View_cmb_GripperConditions_Lead.SelectedIndex = 0;
                                // The lead is fixed per model, so the combo is locked after its
                                // index is set. Nothing in this handler enables it again.
                                View_cmb_GripperConditions_Lead.IsEnabled = false;

                                // Control
                                if (Gripper_RButton_FENLATIA.IsChecked == true)
                                {
                                    // The index depends on which controller radio button is
                                    // checked, not on the row. If neither is checked, the control
                                    // combo stays at -1 from the clearing step.
                                    View_cmb_GripperConditions_Ctrl.SelectedIndex = 0;
                                }
                                else if (Gripper_RButton_ECG.IsChecked == true)
                                {
                                    View_cmb_GripperConditions_Ctrl.SelectedIndex = 1;
                                }
                                // Press speed
                                _pressspeed = "15";
                                // The _pressspeed field is updated with the text box so other code
                                // reading the field sees the same value shown on screen.
                                View_text_GripperCondition_PressSpeed.Text = _pressspeed;
                                // The finger count is written as text. Every FLSH branch writes 2.
                                View_text_NumOfFinger.Text = "2";

                                break;

                            // Size 20 has its own stroke pair: "5" → 0, "9" → 1, anything else →
                            // 0.
                            case "20":

                                View_cmb_GripperCondition_Size.SelectedIndex = 1;
                                _stroke = item["Columns2"].ToString();

                                switch (_stroke)
                                {
                                    case "5":
                                        View_cmb_GripperCondition_Stroke.SelectedIndex = 0;
                                        break;
                                    case "9":
                                        View_cmb_GripperCondition_Stroke.SelectedIndex = 1;
                                        break;
                                    default:
                                        View_cmb_GripperCondition_Stroke.SelectedIndex = 0;
                                        break;
                                }

                                // Fixed lead
                                View_cmb_GripperConditions_Lead.SelectedIndex = 0;
                                View_cmb_GripperConditions_Lead.IsEnabled = false;

                                // Control
                                if (Gripper_RButton_FENLATIA.IsChecked == true)
                                {
                                    View_cmb_GripperConditions_Ctrl.SelectedIndex = 0;
                                }
                                else if (Gripper_RButton_ECG.IsChecked == true)
                                {
                                    View_cmb_GripperConditions_Ctrl.SelectedIndex = 1;
                                }
                                // Press speed
                                _pressspeed = "15";
                                View_text_GripperCondition_PressSpeed.Text = _pressspeed;
                                View_text_NumOfFinger.Text = "2";

                                break;

                            // Size 25 uses "7" → 0, "11" → 1, anything else → 0. Lead, control,
                            // press speed and finger count are the same as for the other FLSH
                            // sizes.
                            case "25":

                                View_cmb_GripperCondition_Size.SelectedIndex = 2;
                                _stroke = item["Columns2"].ToString();

                                switch (_stroke)
                                {
                                    case "7":
                                        View_cmb_GripperCondition_Stroke.SelectedIndex = 0;
                                        break;
                                    case "11":
                                        View_cmb_GripperCondition_Stroke.SelectedIndex = 1;
                                        break;
                                    default:
                                        View_cmb_GripperCondition_Stroke.SelectedIndex = 0;
                                        break;
                                }

                                // Fixed lead
                                View_cmb_GripperConditions_Lead.SelectedIndex = 0;
                                View_cmb_GripperConditions_Lead.IsEnabled = false;

                                // Control
                                if (Gripper_RButton_FENLATIA.IsChecked == true)
                                {
                                    View_cmb_GripperConditions_Ctrl.SelectedIndex = 0;
                                }
                                else if (Gripper_RButton_ECG.IsChecked == true)
                                {
                                    View_cmb_GripperConditions_Ctrl.SelectedIndex = 1;
                                }
                                // Press speed
                                _pressspeed = "15";
                                View_text_GripperCondition_PressSpeed.Text = _pressspeed;
                                View_text_NumOfFinger.Text = "2";

                                break;

                            // An unrecognised FLSH size is shown as the first size and decoded
                            // with the size-16 stroke pair. For example, size "32" with stroke "6"
                            // ends up as size index 0 and stroke index 1.
                            default:

                                View_cmb_GripperCondition_Size.SelectedIndex = 0;
                                _stroke = item["Columns2"].ToString();

                                switch (_stroke)
                                {
                                    case "3":
                                        View_cmb_GripperCondition_Stroke.SelectedIndex = 0;
                                        break;
                                    case "6":
                                        View_cmb_GripperCondition_Stroke.SelectedIndex = 1;
                                        break;
                                    default:
                                        View_cmb_GripperCondition_Stroke.SelectedIndex = 0;
                                        break;
                                }

                                // Fixed lead
                                View_cmb_GripperConditions_Lead.SelectedIndex = 0;
                                View_cmb_GripperConditions_Lead.IsEnabled = false;

                                // Control
                                if (Gripper_RButton_FENLATIA.IsChecked == true)
                                {
                                    View_cmb_GripperConditions_Ctrl.SelectedIndex = 0;
                                }
                                else if (Gripper_RButton_ECG.IsChecked == true)
                                {
                                    View_cmb_GripperConditions_Ctrl.SelectedIndex = 1;
                                }
                                // Press speed
                                _pressspeed = "15";
                                View_text_GripperCondition_PressSpeed.Text = _pressspeed;
                                View_text_NumOfFinger.Text = "2";
                                break;
                        }

                        // Ends the FLSH case; the fields common to all models are filled after the
                        // switch.
                        break;

                    // FFLD
                    case "FFLD":

                        // FFLD sizes map by position: "04H" → 0, "08" → 1, "12H" → 2, "30"/"30H" →
                        // 3, "50"/"50H" → 4, and anything else → 0.
                        View_cmb_GripperCondition_Model.SelectedIndex = 1;
                        _size = item["Columns1"].ToString();

                        switch (_size)
                        {
                            case "04H":

                                View_cmb_GripperCondition_Size.SelectedIndex = 0;
                                _stroke = item["Columns2"].ToString();

                                // Every FFLD size selects the first stroke entry whatever the
                                // row's stroke column holds. No stroke value is matched for this
                                // model.
                                View_cmb_GripperCondition_Stroke.SelectedIndex = 0;

                                // Fixed lead
                                View_cmb_GripperConditions_Lead.SelectedIndex = 1;
                                // FFLD uses lead index 1 rather than 0, again locked against
                                // editing.
                                View_cmb_GripperConditions_Lead.IsEnabled = false;

                                // Control
                                if (Gripper_RButton_FFLD.IsChecked == true)
                                {
                                    // Only the FFLD radio button is checked here. With it
                                    // unchecked, the control combo stays at -1.
                                    View_cmb_GripperConditions_Ctrl.SelectedIndex = 0;
                                }

                                // Press speed
                                _pressspeed = "5";
                                // FFLD press speed is "5" in every size branch, unlike "15" for
                                // FLSH and GCKW.
                                View_text_GripperCondition_PressSpeed.Text = _pressspeed;
                                View_text_NumOfFinger.Text = "2";

                                break;

                            case "08":

                                View_cmb_GripperCondition_Size.SelectedIndex = 1;
                                _stroke = item["Columns2"].ToString();

                                View_cmb_GripperCondition_Stroke.SelectedIndex = 0;

                                // Fixed lead
                                View_cmb_GripperConditions_Lead.SelectedIndex = 1;
                                View_cmb_GripperConditions_Lead.IsEnabled = false;

                                // Control
                                if (Gripper_RButton_FFLD.IsChecked == true)
                                {
                                    View_cmb_GripperConditions_Ctrl.SelectedIndex = 0;
                                }

                                // Press speed
                                _pressspeed = "5";
                                View_text_GripperCondition_PressSpeed.Text = _pressspeed;
                                View_text_NumOfFinger.Text = "2";

                                break;

                            case "12H":

                                View_cmb_GripperCondition_Size.SelectedIndex = 2;
                                _stroke = item["Columns2"].ToString();

                                View_cmb_GripperCondition_Stroke.SelectedIndex = 0;

                                // Fixed lead
                                View_cmb_GripperConditions_Lead.SelectedIndex = 1;
                                View_cmb_GripperConditions_Lead.IsEnabled = false;

                                // Control
                                if (Gripper_RButton_FFLD.IsChecked == true)
                                {
                                    View_cmb_GripperConditions_Ctrl.SelectedIndex = 0;
                                }

                                // Press speed
                                _pressspeed = "5";
                                View_text_GripperCondition_PressSpeed.Text = _pressspeed;
                                View_text_NumOfFinger.Text = "2";

                                break;

                            // Both spellings share size index 3; the H check box set just below
                            // tells them apart. For example, "30H" → checked and "30" → unchecked,
                            // the box having been cleared at the top.
                            case "30H":
                            case "30":

                                // The H type is set before the size, so the size handler reads the H tables and mass.
                                HTypeCheckBox.IsChecked = _size == "30H";
                                View_cmb_GripperCondition_Size.SelectedIndex = 3;
                                _stroke = item["Columns2"].ToString();

                                View_cmb_GripperCondition_Stroke.SelectedIndex = 0;

                                // Fixed lead
                                View_cmb_GripperConditions_Lead.SelectedIndex = 1;
                                View_cmb_GripperConditions_Lead.IsEnabled = false;

                                // Control
                                if (Gripper_RButton_FFLD.IsChecked == true)
                                {
                                    View_cmb_GripperConditions_Ctrl.SelectedIndex = 0;
                                }

                                // Press speed
                                _pressspeed = "5";
                                View_text_GripperCondition_PressSpeed.Text = _pressspeed;
                                View_text_NumOfFinger.Text = "2";

                                break;

                            // Same pattern as size 30: "50H" and "50" both select size index 4,
                            // and the check box is true only for "50H".
                            case "50H":
                            case "50":

                                // The H type is set before the size, so the size handler reads the H tables and mass.
                                HTypeCheckBox.IsChecked = _size == "50H";
                                View_cmb_GripperCondition_Size.SelectedIndex = 4;
                                _stroke = item["Columns2"].ToString();

                                View_cmb_GripperCondition_Stroke.SelectedIndex = 0;

                                // Fixed lead
                                View_cmb_GripperConditions_Lead.SelectedIndex = 1;
                                View_cmb_GripperConditions_Lead.IsEnabled = false;

                                // Control
                                if (Gripper_RButton_FFLD.IsChecked == true)
                                {
                                    View_cmb_GripperConditions_Ctrl.SelectedIndex = 0;
                                }

                                // Press speed
                                _pressspeed = "5";
                                View_text_GripperCondition_PressSpeed.Text = _pressspeed;
                                View_text_NumOfFinger.Text = "2";

                                break;

                            // An unrecognised FFLD size is shown as the first size with stroke
                            // index 0, the same result as the "04H" branch.
                            default:

                                View_cmb_GripperCondition_Size.SelectedIndex = 0;
                                _stroke = item["Columns2"].ToString();

                                View_cmb_GripperCondition_Stroke.SelectedIndex = 0;

                                // Fixed lead
                                View_cmb_GripperConditions_Lead.SelectedIndex = 1;
                                View_cmb_GripperConditions_Lead.IsEnabled = false;

                                // Control
                                if (Gripper_RButton_FFLD.IsChecked == true)
                                {
                                    View_cmb_GripperConditions_Ctrl.SelectedIndex = 0;
                                }
                                // Press speed
                                _pressspeed = "5";
                                View_text_GripperCondition_PressSpeed.Text = _pressspeed;
                                View_text_NumOfFinger.Text = "2";

                                break;
                        }

                        break;

                    // GCKW
                    case "GCKW":

                        // GCKW uses the FLSH lead and control rules but writes 3 fingers. Listed
                        // sizes map "16" → 0, "20" → 1, "25" → 2.
                        View_cmb_GripperCondition_Model.SelectedIndex = 2;
                        _size = item["Columns1"].ToString();

                        switch (_size)
                        {
                            case "16":

                                View_cmb_GripperCondition_Size.SelectedIndex = 0;
                                _stroke = item["Columns2"].ToString();

                                // For the listed GCKW sizes the stroke is always index 0; only the
                                // default branch below looks at the stroke value.
                                View_cmb_GripperCondition_Stroke.SelectedIndex = 0;

                                // Fixed lead
                                View_cmb_GripperConditions_Lead.SelectedIndex = 0;
                                View_cmb_GripperConditions_Lead.IsEnabled = false;

                                // Control
                                if (Gripper_RButton_FENLATIA.IsChecked == true)
                                {
                                    View_cmb_GripperConditions_Ctrl.SelectedIndex = 0;
                                }
                                else if (Gripper_RButton_ECG.IsChecked == true)
                                {
                                    View_cmb_GripperConditions_Ctrl.SelectedIndex = 1;
                                }
                                // Press speed
                                _pressspeed = "15";
                                View_text_GripperCondition_PressSpeed.Text = _pressspeed;
                                View_text_NumOfFinger.Text = "3";

                                break;

                            case "20":

                                View_cmb_GripperCondition_Size.SelectedIndex = 1;
                                _stroke = item["Columns2"].ToString();

                                View_cmb_GripperCondition_Stroke.SelectedIndex = 0;

                                // Fixed lead
                                View_cmb_GripperConditions_Lead.SelectedIndex = 0;
                                View_cmb_GripperConditions_Lead.IsEnabled = false;

                                // Control
                                if (Gripper_RButton_FENLATIA.IsChecked == true)
                                {
                                    View_cmb_GripperConditions_Ctrl.SelectedIndex = 0;
                                }
                                else if (Gripper_RButton_ECG.IsChecked == true)
                                {
                                    View_cmb_GripperConditions_Ctrl.SelectedIndex = 1;
                                }
                                // Press speed
                                _pressspeed = "15";
                                View_text_GripperCondition_PressSpeed.Text = _pressspeed;
                                View_text_NumOfFinger.Text = "3";

                                break;

                            case "25":

                                View_cmb_GripperCondition_Size.SelectedIndex = 2;
                                _stroke = item["Columns2"].ToString();

                                View_cmb_GripperCondition_Stroke.SelectedIndex = 0;

                                // Fixed lead
                                View_cmb_GripperConditions_Lead.SelectedIndex = 0;
                                View_cmb_GripperConditions_Lead.IsEnabled = false;

                                // Control
                                if (Gripper_RButton_FENLATIA.IsChecked == true)
                                {
                                    View_cmb_GripperConditions_Ctrl.SelectedIndex = 0;
                                }
                                else if (Gripper_RButton_ECG.IsChecked == true)
                                {
                                    View_cmb_GripperConditions_Ctrl.SelectedIndex = 1;
                                }
                                // Press speed
                                _pressspeed = "15";
                                View_text_GripperCondition_PressSpeed.Text = _pressspeed;
                                View_text_NumOfFinger.Text = "3";

                                break;

                            // An unrecognised GCKW size falls back to size index 0 and decodes the
                            // stroke with the "3"/"6" pair, like FLSH size 16.
                            default:
                                View_cmb_GripperCondition_Size.SelectedIndex = 0;
                                _stroke = item["Columns2"].ToString();

                                switch (_stroke)
                                {
                                    case "3":
                                        View_cmb_GripperCondition_Stroke.SelectedIndex = 0;
                                        break;
                                    case "6":
                                        View_cmb_GripperCondition_Stroke.SelectedIndex = 1;
                                        break;
                                    default:
                                        View_cmb_GripperCondition_Stroke.SelectedIndex = 0;
                                        break;
                                }

                                // Fixed lead
                                View_cmb_GripperConditions_Lead.SelectedIndex = 0;
                                View_cmb_GripperConditions_Lead.IsEnabled = false;

                                // Control
                                if (Gripper_RButton_FENLATIA.IsChecked == true)
                                {
                                    View_cmb_GripperConditions_Ctrl.SelectedIndex = 0;
                                }
                                else if (Gripper_RButton_ECG.IsChecked == true)
                                {
                                    View_cmb_GripperConditions_Ctrl.SelectedIndex = 1;
                                }
                                // Press speed
                                _pressspeed = "15";
                                View_text_GripperCondition_PressSpeed.Text = _pressspeed;
                                View_text_NumOfFinger.Text = "3";

                                break;
                        }

                        break;
                }

                // Drive method
                View_cmb_GripperCondition_OpeMethod.SelectedIndex = 1;

                // The drive method is set to index 1 after the clearing step. The position is
                // copied from the main motion-stroke box rather than from the row.
                _positioning = Gripper_MotionStroke_Text.Text;
                View_text_GripperCondition_Position.Text = _positioning;
                // Speed comes from the sixth column and acceleration from the fifth. Both are
                // taken verbatim as text, so a DBNull cell becomes an empty string.
                _speed = item["Columns5"].ToString();
                View_text_GripperCondition_Velocity.Text = _speed;
                _accdec = item["Columns4"].ToString();
                View_text_GripperConditions_Acc.Text = _accdec;
                // A single row value fills both acceleration and deceleration, so the two fields
                // always match right after a drill-down.
                View_text_GripperConditions_Decc.Text = _accdec;
                // The press distance is taken from the _pressdistance field as it stands. It is
                // not read from the row, so it keeps whatever value other code last stored there.
                View_text_GripperCondition_PressDist.Text = _pressdistance;
                }
            }
            // These two calls sit outside both null checks. They run even when the sender is not a
            // button or has no row, so the tab still switches to its second page.
            TextColorInit();
            SelectionState_TabControl.SelectedIndex = 1;
        }
       #endregion

        #region Grid scale

        /// <summary>
        /// Subscribes to AutoGeneratingColumn, which fires while columns are generated. Call it
        /// before ItemsSource is assigned. Each call adds another subscription; repeated calls only
        /// set the same header again.
        /// </summary>
        private void EnableHeaderFromCaption(DataGrid dataGrid)
        {
            dataGrid.AutoGeneratingColumn += (s, e) =>
            {
                if ((e.Column is DataGridBoundColumn) == false) return;//Can't get a caption if it's a DataGridTemplateColumn.
                var dg = s as DataGrid;
                DataView dv;

                // Headers are taken only from a DataView source, because only it exposes the
                // DataTable whose captions hold the display names.
                if (dg == null || (dv = dg.ItemsSource as DataView) == null) return;

                string propName = e.PropertyName;

                // A generated column with no matching table column keeps the default header, which
                // is the property name.
                if (dv.Table.Columns.Contains(propName) == false) return;

                string caption = dv.Table.Columns[propName].Caption ?? string.Empty;

                // A single underscore in header text is treated as an access-key marker and
                // hidden, so each is doubled. A caption "Max_Speed" becomes "Max__Speed" and shows
                // as "Max_Speed".
                e.Column.Header = caption.Replace("_", "__");// __ is shown as _ (single-width character).
            };
        }

        /// <summary>
        /// Renames column i to "Columns"+i and keeps the old name as its Caption, so column 0 named
        /// "Model" becomes ColumnName "Columns0" with Caption "Model". The table is changed in
        /// place and the same instance is returned. ToArray forces the lazy Select to run. A column
        /// already named "ColumnsN" at a different index makes a rename collide, and the DataTable
        /// throws.
        /// </summary>
        private DataTable StoreColumnNameToCaption(DataTable dt)
        {
            //Assign serial number to ColumnName and move ColumnName to Caption.
            Enumerable.Range(0, dt.Columns.Count).Select(i => { dt.Columns[i].Caption = dt.Columns[i].ColumnName; dt.Columns[i].ColumnName = "Columns" + i.ToString(); return i; }).ToArray();
            // Drill-down code relies on this positional naming, so reordering the table's columns
            // changes what "Columns0" and the others refer to.
            return dt;
        }

        #endregion

        #region Check

        // Drive part
        #region Motion stroke
        private void Gripper_MotionStrokeTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Takes the value when the box gains focus. LostFocus compares against it and restores
            // it when the new text is rejected.
            var textbox = sender as TextBox;
            if (textbox == null)
                return;

            // The snapshot is shared by every box wired to this handler, so only the box that most
            // recently gained focus is restored correctly.
            pre_motionstroke_textBox = textbox.Text;
        }

        /// <summary>
        /// Checks in order: empty, not a number, zero. The first failure restores the focus-time
        /// text, shows its message and stops. A value passing all three stays. Negative numbers
        /// pass, since only exact zero is rejected.
        /// </summary>
        private void Gripper_MotionStrokeTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var textbox = sender as TextBox;
            if (textbox == null)
                return;

            string textbox_motionstrokes = textbox.Text;

            // Empty text shows an error icon; the later two checks use a warning icon.
            if (string.IsNullOrEmpty(textbox_motionstrokes))
            {
                textbox.Text = pre_motionstroke_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00065, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Halfwidth number check
            double value;
            // Parsing uses the current culture with default number styles, so the accepted decimal
            // and group separators depend on the machine's settings.
            if (!double.TryParse(textbox_motionstrokes, out value))
            {
                textbox.Text = pre_motionstroke_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00066, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // 0 check
            if (value == 0)
            {
                // Zero is rejected. After restoring, the text equals the snapshot again, so the
                // red marking below is not reached.
                textbox.Text = pre_motionstroke_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // Comparison with previous value
            if (textbox_motionstrokes != pre_motionstroke_textBox)
            {
                // It is judged by whether it is automatic acquisition or not, and when there is input, it is colored red.
                if (Flag_textcolor)
                {
                    // Marks only a changed value while Flag_textcolor is set. Typing the original
                    // value back leaves the colour as it was; nothing here turns it back.
                    textbox.Foreground = Brushes.Red;
                }
            }
        }
        #endregion

        #region Tact time
        /// <summary>
        /// Same snapshot pattern as the motion stroke, kept in its own field so the two boxes do
        /// not overwrite each other's saved value.
        /// </summary>
        private void Gripper_TactTimeTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            var textbox = sender as TextBox;
            if (textbox == null)
                return;

            pre_tacttime_textBox = textbox.Text;
        }

        /// <summary>
        /// Same three checks as the motion stroke (empty, not a number, zero), each restoring the
        /// tact-time snapshot before showing its message.
        /// </summary>
        private void Gripper_TactTimeTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var textbox = sender as TextBox;
            if (textbox == null)
                return;

            string textbox_tacttime = textbox.Text;

            if (string.IsNullOrEmpty(textbox_tacttime))
            {
                textbox.Text = pre_tacttime_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00065, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Halfwidth number check
            double value;
            if (!double.TryParse(textbox_tacttime, out value))
            {
                textbox.Text = pre_tacttime_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00066, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // 0 check
            if (value == 0)
            {
                // Zero is rejected for tact time; negative values still pass.
                textbox.Text = pre_tacttime_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // Comparison with previous value
            if (textbox_tacttime != pre_tacttime_textBox)
            {
                // It is judged by whether it is automatic acquisition or not, and when there is input, it is colored red.
                if (Flag_textcolor)
                {
                    textbox.Foreground = Brushes.Red;
                }
            }
        }
        #endregion

        #region Gripping force
        /// <summary>
        /// Saves the gripping-force text for LostFocus to restore on rejection.
        /// </summary>
        private void Gripper_GrippingForce_GotFocus(object sender, RoutedEventArgs e)
        {
            var textbox = sender as TextBox;
            if (textbox == null)
                return;

            pre_grippingforce_textBox = textbox.Text;
        }

        /// <summary>
        /// Checks only for empty and non-numeric input. Zero is accepted here, unlike motion stroke
        /// and tact time. PreviewTextInput caps typed values above 10000.
        /// </summary>
        private void Gripper_GrippingForce_LostFocus(object sender, RoutedEventArgs e)
        {
            var textbox = sender as TextBox;
            if (textbox == null)
                return;

            string textbox_grippingforce = textbox.Text;

            if (string.IsNullOrEmpty(textbox_grippingforce))
            {
                textbox.Text = pre_grippingforce_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00065, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Halfwidth number check
            double value;
            if (!double.TryParse(textbox_grippingforce, out value))
            {
                textbox.Text = pre_grippingforce_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00066, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // Comparison with previous value
            if (textbox_grippingforce != pre_grippingforce_textBox)
            {
                // It is judged by whether it is automatic acquisition or not, and when there is input, it is colored red.
                if (Flag_textcolor)
                {
                    // Same change marking as the other boxes, based on the focus-time snapshot.
                    textbox.Foreground = Brushes.Red;
                }
            }
        }
        #endregion

        #region Controller
        /// <summary>
        /// Stores the checked radio button's label text. It runs only on Checked, so the field
        /// always holds the last button checked and is never cleared when one is unchecked.
        /// </summary>
        private void Gripper_RButton_Controller_Checked(object sender, RoutedEventArgs e)
        {
            var radioButton = sender as RadioButton;
            if (radioButton != null)
            {
                // Content must be non-null; the label is stored as its string form.
                selectedText_CTRL = radioButton.Content.ToString();
            }
        }
        #endregion

        #region Option
        /// <summary>
        /// Records the selected option's text and marks the combo red when it differs from the last
        /// recorded selection. Clearing the selection (SelectedItem null) records nothing.
        /// </summary>
        private void OptionSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var comboBox = sender as ComboBox;
            if (comboBox != null && comboBox.SelectedItem != null)
            {
                // Items declared as ComboBoxItem give their Content. Items added as plain strings,
                // as the detail handler does for another combo, go to the else branch and give
                // their own text.
                ComboBoxItem comboBoxItem = comboBox.SelectedItem as ComboBoxItem;
                if (comboBoxItem != null)
                {
                    selectedText_OPTION = comboBoxItem.Content.ToString();
                }
                else
                {
                    selectedText_OPTION = comboBox.SelectedItem.ToString();
                }

                if (selectedText_OPTION != null)
                {
                    // Comparison with previous value
                    if (selectedText_OPTION.ToString() != pre_option_comboBox)
                    {
                        // It is judged by whether it is automatic acquisition or not, and when there is input, it is colored red.
                        if (Flag_textcolor)
                        {
                            // Colouring depends on Flag_textcolor. While it is false, selections
                            // still update the stored values but leave the colour alone.
                            comboBox.Foreground = Brushes.Red;
                        }
                    }
                    // The saved value is updated after every selection. Each comparison is
                    // therefore against the previous selection, not the value when editing began.
                    pre_option_comboBox = selectedText_OPTION;
                }
            }
        }
        #endregion

        #region Fingers
        /// <summary>
        /// Same tracking as the option combo, with its own fields. For example, changing fingers
        /// from "2" to "3" with Flag_textcolor set turns the combo red and stores "3".
        /// </summary>
        private void FingersSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var comboBox = sender as ComboBox;
            if (comboBox != null && comboBox.SelectedItem != null)
            {
                ComboBoxItem comboBoxItem = comboBox.SelectedItem as ComboBoxItem;
                if (comboBoxItem != null)
                {
                    selectedText_FINGERS = comboBoxItem.Content.ToString();
                }
                else
                {
                    selectedText_FINGERS = comboBox.SelectedItem.ToString();
                }

                if (selectedText_FINGERS != null)
                {
                    // Comparison with previous value
                    if (selectedText_FINGERS.ToString() != pre_fingers_comboBox)
                    {
                        // It is judged by whether it is automatic acquisition or not, and when there is input, it is colored red.
                        if (Flag_textcolor)
                        {
                            comboBox.Foreground = Brushes.Red;
                        }
                    }
                    // Stored after the comparison so the next change compares against this
                    // selection.
                    pre_fingers_comboBox = selectedText_FINGERS;
                }
            }
        }
        #endregion

        // Work weight condition
        #region Work weight
        private void Gripper_WorkMass_GotFocus(object sender, RoutedEventArgs e)
        {
            // Saves the work-mass text for the LostFocus check.
            var textbox = sender as TextBox;
            if (textbox == null)
                return;

            pre_workmass_textBox = textbox.Text;
        }

        /// <summary>
        /// Like the gripping-force check, it rejects only empty and non-numeric text; zero and
        /// negative masses are accepted.
        /// </summary>
        private void Gripper_WorkMass_LostFocus(object sender, RoutedEventArgs e)
        {
            var textbox = sender as TextBox;
            if (textbox == null)
                return;

            string textbox_workweight = textbox.Text;

            if (string.IsNullOrEmpty(textbox_workweight))
            {
                textbox.Text = pre_workmass_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00065, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Halfwidth number check
            double value;
            // A rejected value is put back from the focus-time snapshot before the warning
            // appears, so the box never keeps text that failed to parse.
            if (!double.TryParse(textbox_workweight, out value))
            {
                textbox.Text = pre_workmass_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00066, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // Comparison with previous value
            if (textbox_workweight != pre_workmass_textBox)
            {
                // It is judged by whether it is automatic acquisition or not, and when there is input, it is colored red.
                if (Flag_textcolor)
                {
                    textbox.Foreground = Brushes.Red;
                }
            }
        }
        #endregion

        #region Transport factor
        /// <summary>
        /// Tracks the transport-factor selection the same way as option and fingers, with separate
        /// stored values.
        /// </summary>
        private void TransFactorSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var comboBox = sender as ComboBox;
            if (comboBox != null && comboBox.SelectedItem != null)
            {
                ComboBoxItem comboBoxItem = comboBox.SelectedItem as ComboBoxItem;
                if (comboBoxItem != null)
                {
                    selectedText_TRANSFACTOR = comboBoxItem.Content.ToString();
                }
                else
                {
                    selectedText_TRANSFACTOR = comboBox.SelectedItem.ToString();
                }

                if (selectedText_TRANSFACTOR != null)
                {
                    // Comparison with previous value
                    if (selectedText_TRANSFACTOR.ToString() != pre_transfactor_comboBox)
                    {
                        // It is judged by whether it is automatic acquisition or not, and when there is input, it is colored red.
                        if (Flag_textcolor)
                        {
                            comboBox.Foreground = Brushes.Red;
                        }
                    }
                    // Updating here keeps each red marking tied to an actual change from the
                    // previous selection.
                    pre_transfactor_comboBox = selectedText_TRANSFACTOR;
                }
            }
        }
        #endregion

        #endregion

        #region Restrictions on input
        /// <summary>
        /// Builds the text the box would hold after the keystroke: selection removed, typed text
        /// inserted at the caret. Setting e.Handled to true discards the keystroke.
        /// </summary>
        private void Gripper_GrippingForce_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var textbox = sender as TextBox;
            if (textbox == null)
                return;

            double value;
            // For example, "1234" with "23" selected and "5" typed gives "154". With "9999", the
            // caret at the end and "9" typed, the candidate is "99999".
            if (Double.TryParse(textbox.Text.Remove(textbox.SelectionStart, textbox.SelectionLength).Insert(textbox.SelectionStart, e.Text), out value))
            {
                // The limit is strict: a candidate of exactly 10000 is allowed and 10000.1 is
                // blocked. The "99999" example above is rejected.
                if (value > 10000)
                {
                    e.Handled = true;  // Displayed above the maximum rating is prohibited.
                }
                else
                {
                    e.Handled = false;  // Allow input.
                }
            }
            else
            {
                // When the candidate does not parse, such as a lone ".", the keystroke is allowed
                // only if it contains a digit or a dot. Letters and a minus sign are blocked.
                e.Handled = !(Regex.IsMatch(e.Text, "[0-9\\.]"));
            }
        }
        #endregion
    }
}
