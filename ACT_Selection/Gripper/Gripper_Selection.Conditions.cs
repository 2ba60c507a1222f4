using System;
using System.Net.Mail;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Microsoft.Win32;
using System.Windows.Media;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ACT_Selection.Properties;
using ActLibrary;
using static ActLibrary.DetailSelection.CheckCondition;



namespace ACT_Selection.Gripper
{
    public partial class Gripper_Selection : UserControl, INotifyPropertyChanged
    {
        #region[Event]

        /// <summary>
        /// Processing to catch the selection change of the size pull-down box
        /// </summary>
        /// <param name="sender">Event occurring control</param>
        /// <param name="e">Event Data</param>
        /// <remarks>Pre-settable variables</remarks>
        private void View_cmb_GripperCondition_Size_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            object tmpModel = View_cmb_GripperCondition_Model.SelectedItem;
            object tmpSize = View_cmb_GripperCondition_Size.SelectedItem;

            // If the model is not selected, clear the size selection and disable the detailed input field
            if (tmpModel as string == null)
            {
                // Without a model nothing downstream can be looked up, so every load and motion
                // group is locked until one is chosen.
                EnableModelCondition(0);
                View_cmb_GripperCondition_Model.IsEnabled = true;

                MoveGroupbox.IsEnabled = false;
                PayloadGroupbox.IsEnabled = false;
                ReqGripForceGroupbox.IsEnabled = false;
                VerticalLoadGroupbox.IsEnabled = false;
                MPGroupbox.IsEnabled = false;
                MRGroupbox.IsEnabled = false;
                MYGroupbox.IsEnabled = false;
            }
            else
            {
                EnableModelCondition(1);
                MoveGroupbox.IsEnabled = true;
                PayloadGroupbox.IsEnabled = true;
                ReqGripForceGroupbox.IsEnabled = true;
                VerticalLoadGroupbox.IsEnabled = true;
                MPGroupbox.IsEnabled = true;
                MRGroupbox.IsEnabled = true;
                MYGroupbox.IsEnabled = true;
                // Actuator mass is always filled in from the model, size and stroke below, so the
                // user may not edit it.
                View_text_ActMass.IsEnabled = false;

                // GCKW has no overhang travel input, and its old text is cleared. CalcPressForce
                // accepts an empty overhang distance only for GCKW.
                if (tmpModel as string == "GCKW")
                {
                    View_text_GripDistH.IsEnabled = false;
                    View_text_GripDistH.Text = string.Empty;
                }
                else
                {
                    View_text_GripDistH.IsEnabled = true;
                }
            }
            // Rules for the H-type option: FLSH and GCKW never have it; FFLD 08 never has it; FFLD
            // 04 and 12 always have it; FFLD 30 and 50 leave it to the user. The check state must
            // be settled here, before ReadPressCsv, because the file name depends on it.
            switch (tmpModel as string)
            {
                case "FLSH":
                case "GCKW":
                    // Unchecking here raises HTypeCheckBox_Unchecked, which changes the mass only
                    // for FFLD, so these models are unaffected.
                    HTypeCheckBox.IsChecked = false;
                    HTypeCheckBox.IsEnabled = false;
                    break;

                case "FFLD":
                    switch (tmpSize as string)
                    {
                        case "08":
                            HTypeCheckBox.IsChecked = false;
                            HTypeCheckBox.IsEnabled = false;
                            break;

                        case "30":
                        case "50":
                            HTypeCheckBox.IsEnabled = true;
                            break;

                        case "04":
                        case "12":
                            HTypeCheckBox.IsChecked = true;
                            HTypeCheckBox.IsEnabled = false;
                            break;

                        default:
                            //開発仕様外のタイプ=なし
                            //基本有り得ないが、謎の項目選択をした場合は表示はそのまま。指定がないので、コードなし。
                            break;
                    }
                    break;

                default:
                    //開発仕様外のタイプ=なし
                    //基本有り得ないが、謎の項目選択をした場合は表示はそのまま。指定がないので、コードなし。
                    break;
            }

            // Rebuild the stroke list for the new size. Each entry reads as the total stroke with
            // the one-sided stroke in brackets, for example "12mm(" + label + "6mm)".
            // StrokeOneSide in the stroke handler must match the bracketed value.
            switch (tmpModel as string)
            {
                case "FLSH":
                    switch (tmpSize as string)
                    {
                        case "16":
                            // FLSH offers two strokes and none is preselected. Clearing the items
                            // drops the current selection, so SelectedIndex is -1 until the user
                            // picks one.
                            View_cmb_GripperCondition_Stroke.Items.Clear();
                            View_cmb_GripperCondition_Stroke.Items.Add(new string("6mm(" + ACT_Selection.Properties.Resources.ACTS_CS_00314 + "3mm)"));
                            View_cmb_GripperCondition_Stroke.Items.Add(new string("12mm(" + ACT_Selection.Properties.Resources.ACTS_CS_00314 + "6mm)"));
                            break;

                        case "20":
                            View_cmb_GripperCondition_Stroke.Items.Clear();
                            View_cmb_GripperCondition_Stroke.Items.Add(new string("10mm(" + ACT_Selection.Properties.Resources.ACTS_CS_00314 + "5mm)"));
                            View_cmb_GripperCondition_Stroke.Items.Add(new string("18mm(" + ACT_Selection.Properties.Resources.ACTS_CS_00314 + "9mm)"));
                            break;

                        case "25":
                            View_cmb_GripperCondition_Stroke.Items.Clear();
                            View_cmb_GripperCondition_Stroke.Items.Add(new string("14mm(" + ACT_Selection.Properties.Resources.ACTS_CS_00314 + "7mm)"));
                            View_cmb_GripperCondition_Stroke.Items.Add(new string("22mm(" + ACT_Selection.Properties.Resources.ACTS_CS_00314 + "11mm)"));
                            break;
                    }
                    break;

                case "GCKW":
                    switch (tmpSize as string)
                    {
                        case "16":
                            View_cmb_GripperCondition_Stroke.Items.Clear();
                            View_cmb_GripperCondition_Stroke.Items.Add(new string("4mm(" + ACT_Selection.Properties.Resources.ACTS_CS_00314 + "2mm)"));
                            // Setting the index raises the stroke SelectionChanged handler. That
                            // handler sets StrokeOneSide for the single choice, so GCKW and FFLD
                            // get a one-sided stroke without any user action.
                            View_cmb_GripperCondition_Stroke.SelectedIndex = 0; // Even with one item, it will not be selected unless the index is specified.
                            break;

                        case "20":
                            View_cmb_GripperCondition_Stroke.Items.Clear();
                            View_cmb_GripperCondition_Stroke.Items.Add(new string("4mm(" + ACT_Selection.Properties.Resources.ACTS_CS_00314 + "2mm)"));
                            View_cmb_GripperCondition_Stroke.SelectedIndex = 0; // Even with one item, it will not be selected unless the index is specified.
                            break;

                        case "25":
                            View_cmb_GripperCondition_Stroke.Items.Clear();
                            View_cmb_GripperCondition_Stroke.Items.Add(new string("6mm(" + ACT_Selection.Properties.Resources.ACTS_CS_00314 + "3mm)"));
                            View_cmb_GripperCondition_Stroke.SelectedIndex = 0; // Even with one item, it will not be selected unless the index is specified.
                            break;
                    }
                    break;

                case "FFLD":
                    switch (tmpSize as string)
                    {
                        case "04":
                        case "08":
                            View_cmb_GripperCondition_Stroke.Items.Clear();
                            View_cmb_GripperCondition_Stroke.Items.Add(new string("100mm(" + ACT_Selection.Properties.Resources.ACTS_CS_00314 + "50mm)"));
                            View_cmb_GripperCondition_Stroke.SelectedIndex = 0; // Even with one item, it will not be selected unless the index is specified.
                            break;

                        case "12":
                        case "30":
                            View_cmb_GripperCondition_Stroke.Items.Clear();
                            View_cmb_GripperCondition_Stroke.Items.Add(new string("140mm(" + ACT_Selection.Properties.Resources.ACTS_CS_00314 + "70mm)"));
                            View_cmb_GripperCondition_Stroke.SelectedIndex = 0; // Even with one item, it will not be selected unless the index is specified.
                            break;

                        case "50":
                            View_cmb_GripperCondition_Stroke.Items.Clear();
                            View_cmb_GripperCondition_Stroke.Items.Add(new string("160mm(" + ACT_Selection.Properties.Resources.ACTS_CS_00314 + "80mm)"));
                            View_cmb_GripperCondition_Stroke.SelectedIndex = 0; // Even with one item, it will not be selected unless the index is specified.
                            break;
                    }
                    break;
            }

            // Mass table by model, size and stroke. For FLSH the index is normally -1 after the
            // list is rebuilt, so neither branch runs here. The mass is then left to the stroke
            // handler.
            switch (tmpModel as string)
            {
                case "FLSH":
                    switch (tmpSize as string)
                    {
                        case "16":
                            if (View_cmb_GripperCondition_Stroke.SelectedIndex == 0)
                            {
                                View_text_ActMass.Text = "0.20";
                            }
                            else if (View_cmb_GripperCondition_Stroke.SelectedIndex == 1)
                            {
                                View_text_ActMass.Text = "0.22";
                            }
                            break;

                        case "20":
                            if (View_cmb_GripperCondition_Stroke.SelectedIndex == 0)
                            {
                                View_text_ActMass.Text = "0.38";
                            }
                            else if (View_cmb_GripperCondition_Stroke.SelectedIndex == 1)
                            {
                                View_text_ActMass.Text = "0.44";
                            }
                            break;

                        case "25":
                            if (View_cmb_GripperCondition_Stroke.SelectedIndex == 0)
                            {
                                View_text_ActMass.Text = "0.59";
                            }
                            else if (View_cmb_GripperCondition_Stroke.SelectedIndex == 1)
                            {
                                View_text_ActMass.Text = "0.63";
                            }
                            break;
                    }
                    break;

                case "GCKW":
                    switch (tmpSize as string)
                    {
                        case "16":
                            View_text_ActMass.Text = "0.25";
                            break;

                        case "20":
                            View_text_ActMass.Text = "0.39";
                            break;

                        case "25":
                            View_text_ActMass.Text = "0.58";
                            break;
                    }
                    break;

                case "FFLD":
                    switch (tmpSize as string)
                    {
                        case "04":
                        case "08":
                            View_text_ActMass.Text = "1.2";
                            break;

                        case "12":
                        case "30":
                            View_text_ActMass.Text = "1.7";
                            break;

                        case "50":
                            // Only FFLD 50 has a different mass for the H type: 2.7 with it, 2.5
                            // without. The check state was already forced above for the sizes
                            // where it is fixed.
                            if (HTypeCheckBox.IsChecked == true)
                            {
                                View_text_ActMass.Text = "2.7";
                            }
                            else
                            {
                                View_text_ActMass.Text = "2.5";
                            }
                            break;
                    }
                    break;
            }
            //Read CSV data
            if ((string)View_cmb_GripperCondition_Size.SelectedItem != null)
            {
                ReadPressCsv();
            }

            //Pressurization rate determination
            CheckPressRate();
        }

        /// <summary>
        /// H type CheckBox Check changed process for changing weight
        /// </summary>
        /// <param name="sender">Event occurring control</param>
        /// <param name="e">Event Data</param>
        /// <remarks>Pre-settable variables</remarks>
        private void HTypeCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Checking the box changes the pressure table name, so for FFLD the table is reloaded
            // here along with the mass.
            object tmpModel = View_cmb_GripperCondition_Model.SelectedItem;
            object tmpSize = View_cmb_GripperCondition_Size.SelectedItem;

            // Only FFLD changes the weight
            if (tmpModel as string == "FFLD")
            {
                switch (tmpSize as string)
                {
                    case "08":
                    case "04":
                        View_text_ActMass.Text = "1.2";
                        break;

                    case "30":
                    case "12":
                        View_text_ActMass.Text = "1.7";
                        break;

                    // Only FFLD 50 changes with the H type. The other FFLD sizes are rewritten
                    // with the same values they already had.
                    case "50":
                        View_text_ActMass.Text = "2.7";
                        break;
                    default:
                        break;
                }

                if (tmpSize as string != null)
                {
                    ReadPressCsv();
                    CheckPressRate();
                }
            }
        }

        /// <summary>
        /// H-type CheckBox Check released Process for changing weight
        /// </summary>
        /// <param name="sender">Event occurring control</param>
        /// <param name="e">Event Data</param>
        /// <remarks>Pre-settable variables</remarks>
        private void HTypeCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            object tmpModel = View_cmb_GripperCondition_Model.SelectedItem;
            object tmpSize = View_cmb_GripperCondition_Size.SelectedItem;

            if (tmpModel as string == "FFLD")
            {
                switch (tmpSize as string)
                {
                    case "08":
                    case "04":
                        View_text_ActMass.Text = "1.2";
                        break;

                    case "30":
                    case "12":
                        View_text_ActMass.Text = "1.7";
                        break;

                    // Mirror of the Checked handler. Only FFLD 50 changes, back to the non-H mass
                    // of 2.5.
                    case "50":
                        View_text_ActMass.Text = "2.5";
                        break;
                    default:
                        break;
                }

                if (tmpSize as string != null)
                {
                    ReadPressCsv();
                    CheckPressRate();
                }
            }
        }

        /// <summary>
        /// Loads the pressing-force table for the current model, size and H type into pressdata.
        /// Row 1 of the CSV holds the values. Index 0 of pressdata is a placeholder 0 so that
        /// pressdata[i] lines up with CSV column i. Column 0 is skipped as a label.
        /// </summary>
        private void ReadPressCsv()
        {
            // Read csv resource（Pressurization::Threshold）
            string csvName;
            List<List<string>> tmp = new List<List<string>>();

            // Example: model FFLD, size 30, H checked gives
            // "ActLibrary.Pressure.FFLD._30H.Pressure.csv". The "." and "_" are both appended, so
            // the size part always starts with "._".
            csvName = "ActLibrary.Pressure.";
            csvName = csvName + View_cmb_GripperCondition_Model.SelectedItem + ".";
            csvName = csvName + "_" + View_cmb_GripperCondition_Size.SelectedItem;

            //H Addition
            if (HTypeCheckBox.IsChecked == true)
            {
                csvName += "H";
            }

            csvName += ".Pressure.csv";

            //File read
            tmp = CsvReaderBasic.ReadCsv(csvName);

            // If the read fails, pressdata keeps the previous table, and the limits checked
            // afterwards belong to the earlier selection.
            if (tmp != null)
            {
                pressdata.Clear();
                pressdata.Add(0);
                for (int i = 1; i < tmp[1].Count; i++)
                {
                    // double.Parse throws on a non-numeric cell in row 1. The table needs at least
                    // columns 2 and 3 for CheckPressRate and the pressing-force calculation.
                    pressdata.Add(double.Parse(tmp[1][i]));
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00074, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Processing to catch the selection change of the stroke pull-down box
        /// </summary>
        /// <param name="sender">Event occurring control</param>
        /// <param name="e">Event Data</param>
        /// <remarks>Pre-settable variables</remarks>
        private void View_cmb_GripperCondition_Stroke_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            object tmpModel = View_cmb_GripperCondition_Model.SelectedItem;
            object tmpSize = View_cmb_GripperCondition_Size.SelectedItem;

            // Sets the mass and the one-sided stroke (half the total stroke) for the chosen
            // stroke. The else branches also run when SelectedIndex is -1, for example while the
            // list is being cleared. In that case the values of the longer stroke are applied.
            switch (tmpModel as string)
            {
                case "FLSH":
                    switch (tmpSize as string)
                    {
                        case "16":
                            if (View_cmb_GripperCondition_Stroke.SelectedIndex == 0)
                            {
                                View_text_ActMass.Text = "0.20";
                                StrokeOneSide = 3.0; //One-sided stroke [mm]
                            }
                            else
                            {
                                View_text_ActMass.Text = "0.22";
                                StrokeOneSide = 6.0;
                            }
                            break;

                        case "20":
                            if (View_cmb_GripperCondition_Stroke.SelectedIndex == 0)
                            {
                                View_text_ActMass.Text = "0.38";
                                StrokeOneSide = 5.0;
                            }
                            else
                            {
                                View_text_ActMass.Text = "0.44";
                                StrokeOneSide = 9.0;
                            }
                            break;

                        case "25":
                            if (View_cmb_GripperCondition_Stroke.SelectedIndex == 0)
                            {
                                View_text_ActMass.Text = "0.59";
                                StrokeOneSide = 7.0;
                            }
                            else
                            {
                                View_text_ActMass.Text = "0.63";
                                StrokeOneSide = 11.0;
                            }
                            break;
                    }
                    break;

                case "FFLD":
                    switch (tmpSize as string)
                    {
                        case "04":
                        case "08":
                            View_text_ActMass.Text = "1.2";
                            StrokeOneSide = 50.0;
                            break;

                        case "12":
                            View_text_ActMass.Text = "1.7";
                            StrokeOneSide = 70.0;
                            break;

                        // Both branches give 1.7, so the H type does not change the mass of FFLD
                        // 30.
                        case "30":
                            if (HTypeCheckBox.IsChecked == true)
                            {
                                View_text_ActMass.Text = "1.7";
                            }
                            else
                            {
                                View_text_ActMass.Text = "1.7";
                            }
                            StrokeOneSide = 70.0;
                            break;

                        case "50":
                            if (HTypeCheckBox.IsChecked == true)
                            {
                                View_text_ActMass.Text = "2.7";
                            }
                            else
                            {
                                View_text_ActMass.Text = "2.5";
                            }
                            StrokeOneSide = 80.0;
                            break;
                    }
                    break;

                case "GCKW":
                    switch (tmpSize as string)
                    {
                        case "16":
                            View_text_ActMass.Text = "0.25";
                            StrokeOneSide = 2.0;
                            break;

                        case "20":
                            View_text_ActMass.Text = "0.39";
                            StrokeOneSide = 2.0;
                            break;

                        case "25":
                            View_text_ActMass.Text = "0.58";
                            StrokeOneSide = 3.0;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Processing to catch the selection change of the  attitude pull-down box
        /// </summary>
        /// <param name="sender">Event occurring control</param>
        /// <param name="e">Event Data</param>
        /// <remarks>Pre-settable variables</remarks>
        private void View_cmb_GripperCondition_Posture_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Processing to catch control system pull-down box
        /// </summary>
        /// <param name="sender">Event occurring control</param>
        /// <param name="e">Event Data</param>
        /// <remarks>Pre-settable variables</remarks>
        private void View_cmb_GripperCondition_Ctrl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Process to detect text loss focus
        /// Loss focus of target travel position
        /// </summary>
        /// <param name="sender">Event occurring control</param>
        /// <param name="e">Event Data</param>
        /// <remarks>Pre-settable variables</remarks>
        private void View_text_GripperCondition_Position_LostFocus(object sender, RoutedEventArgs e)
        {
            // Each motion input is only validated and coloured here. Results are recalculated
            // later in ProceedToSelectionResults.
            JudgePositiveNum(View_text_GripperCondition_Position);
        }

        /// <summary>
        /// Process to detect text loss focus
        /// Loss focus of target speed
        /// </summary>
        /// <param name="sender">Event occurring control</param>
        /// <param name="e">Event Data</param>
        /// <remarks>Pre-settable variables</remarks>
        private void View_text_GripperCondition_Velocity_LostFocus(object sender, RoutedEventArgs e)
        {
            JudgeInteger(View_text_GripperCondition_Velocity);
        }

        /// <summary>
        /// Process to detect text loss focus
        /// Loss focus of acceleration
        /// </summary>
        /// <param name="sender">Event occurring control</param>
        /// <param name="e">Event Data</param>
        /// <remarks>Pre-settable variables</remarks>
        private void View_text_GripperConditions_Acc_LostFocus(object sender, RoutedEventArgs e)
        {
            JudgePositiveNum(View_text_GripperConditions_Acc);
        }

        /// <summary>
        /// Process to detect text loss focus
        /// Loss focus of deceleration
        /// </summary>
        /// <param name="sender">Event occurring control</param>
        /// <param name="e">Event Data</param>
        /// <remarks>Pre-settable variables</remarks>
        private void View_text_GripperConditions_Decc_LostFocus(object sender, RoutedEventArgs e)
        {
            JudgePositiveNum(View_text_GripperConditions_Decc);
        }

        /// <summary>
        /// Process to detect text loss focus
        /// Pressurization Rate Focus Loss
        /// </summary>
        /// <param name="sender">Event occurring control</param>
        /// <param name="e">Event Data</param>
        /// <remarks>Pre-settable variables</remarks>
        private void View_text_GripperCondition_PressRate_LostFocus(object sender, RoutedEventArgs e)
        {
            // The limits are re-checked only when the entry passes as an integer. A rejected entry
            // leaves the previous colour and pressing force as they were.
            if (JudgeInteger(View_text_GripperCondition_PressRate))
            {
                CheckPressRate();
            }
        }

        /// <summary>
        /// Checks the pressing-force rate against the limits in pressdata[2]..[3], inclusive on
        /// both ends. It recomputes the force when the rate is usable and fills result row 5 for
        /// clamping.
        /// </summary>
        private void CheckPressRate()
        {
            //Threshold Read
            double lower;
            double upper;
            bool flag = true;

            // Throws if pressdata has fewer than 4 entries, for example before any pressure table
            // has been read.
            lower = pressdata[2];
            upper = pressdata[3];

            //OK if Pressurization Rate is within Threshold ：　Lower limit≦設定値[%]≦Upper limit

            //Error Judgment
            if (View_text_GripperCondition_PressRate.Text != "")
            {
                float fPressRate;
                // A value that does not parse leaves fPressRate at 0, so it is then judged against
                // the limits as 0%.
                float.TryParse(View_text_GripperCondition_PressRate.Text, out fPressRate);

                // Target pressure judgment
                if (lower <= fPressRate && fPressRate <= upper)
                {
                    //Return to normal display in black if possible
                    View_text_GripperCondition_PressRate.Foreground = new SolidColorBrush(Colors.Black);
                }
                else
                {
                    //Red if it is unusable
                    flag = false;
                    View_text_GripperCondition_PressRate.Foreground = new SolidColorBrush(Colors.Red);
                    View_text_GripperCondition_PressForce.Text = "";
                }
            }

            //Pressure Force Calculation
            if (flag)
            {
                CalcPressForce();
            }

            //Display for pressure clamping
            if (View_cmb_GripperCondition_OpeMethod.Text == ACT_Selection.Properties.Resources.ACTS_CS_00041)
            {
                //Shown only for GCKW
                if (View_cmb_GripperCondition_Model.SelectedItem as string == "GCKW")
                {
                    if (flag)
                    {
                        dataGrid_Result_Gripper[5].ResultColumn3 = ACT_Selection.Properties.Resources.ACTS_CS_00062;
                    }
                    else
                    {
                        dataGrid_Result_Gripper[5].ResultColumn3 = ACT_Selection.Properties.Resources.ACTS_CS_00063;
                    }

                    // Convert.ToInt32 rounds half to even, so a limit of 20.5 shows as 20 and 21.5
                    // as 22.
                    dataGrid_Result_Gripper[5].ResultColumn1 = Convert.ToInt32(lower).ToString() + "～" + Convert.ToInt32(upper).ToString();
                    dataGrid_Result_Gripper[5].ResultColumn2 = View_text_GripperCondition_PressRate.Text;
                }
            }
            else
            {
                // If you enter a value other than clamping, clear the display and wait for the calculation
                dataGrid_Result_Gripper[5].ResultColumn1 = "-";
                dataGrid_Result_Gripper[5].ResultColumn2 = "-";
                dataGrid_Result_Gripper[5].ResultColumn3 = "-";
            }
        }

        /// <summary>
        /// Calculation of pressurizing
        /// </summary>
        private void CalcPressForce()
        {
            // Pressurization Rate Threshold
            double rate;
            double gripdistH;
            double gripdistL;
            double pressforce;
            bool flag = true;

            //Pressurization rate
            if (double.TryParse(View_text_GripperCondition_PressRate.Text, out rate))
            {
                //Ok
            }
            else
            {
                //If not possible
                rate = 0;
                flag = false;
            }

            // The amount the finger moves to the overhang
            if (double.TryParse(View_text_GripDistH.Text, out gripdistH))
            {
                //Ok
            }
            else
            {
                //If not possible use default 0
                gripdistH = 0;
                //For GCKW a missing moving distance is still valid.
                if (View_cmb_GripperCondition_Model.SelectedItem as string != "GCKW")
                {
                    flag = false;
                }
            }

            // Distance the finger moves to the main unit
            if (double.TryParse(View_text_GripDistL.Text, out gripdistL))
            {
                //Ok
            }
            else
            {
                //If not possible use default 0
                gripdistL = 0;
                flag = false;
            }

            if (flag)
            {
                CheckConditionArgumentValueGripper arg = new CheckConditionArgumentValueGripper
                {
                    GripDistH = gripdistH,
                    GripDistL = gripdistL,
                    Pressdata = pressdata,
                    PressRate = rate
                };

                pressforce = checkCondition.CalcPressForceGripper(arg);
                // "F0" rounds to whole newtons, so a force of 123.6 shows as "(=124N/" followed by
                // the resource label and ")".
                View_text_GripperCondition_PressForce.Text = "(=" + pressforce.ToString("F0") + "N/" + ACT_Selection.Properties.Resources.ACTS_CS_00356 + ")";
            }
            else
            {
                View_text_GripperCondition_PressForce.Text = "";
            }
        }

        /// <summary>
        /// Builds the model code used for pressure data, for example "FFLD-50H". H is added only
        /// for FFLD with the box checked. A missing model or size leaves that part empty, for
        /// example "-".
        /// </summary>
        private string CreateModelPressure()
        {
            string strModel = View_cmb_GripperCondition_Model.SelectedItem as string;
            strModel += "-";
            strModel += View_cmb_GripperCondition_Size.SelectedItem as string;
            if (View_cmb_GripperCondition_Model.SelectedItem as string == "FFLD")
            {
                if (this.HTypeCheckBox.IsChecked == true)
                {
                    strModel += "H";
                }
                else
                {
                    // Do not add if not checked
                }
            }
            else
            {
                // If it is not FFLD, read it as it is without adding H
            }

            return strModel;
        }

        /// <summary>
        /// Pressing distance  loss focus
        /// </summary>
        /// <param name="sender">Event generating instance</param>
        /// <param name="e">Event data</param>
        private void View_text_GripperCondition_PressDist_LostFocus(object sender, RoutedEventArgs e)
        {
            //Feed speed and pressurization start distance
            double dval;
            // Only whether the text parses is checked here. Any numeric value, including a
            // negative one, turns back to black.
            if (double.TryParse(View_text_GripperCondition_PressDist.Text, out dval))
            {
                View_text_GripperCondition_PressDist.Foreground = new SolidColorBrush(Colors.Black);
            }
            else
            {
                if (View_text_GripperCondition_PressDist.Text != "")
                {
                    View_text_GripperCondition_PressDist.Foreground = new SolidColorBrush(Colors.Red);
                    MessageBox.Show(ACT_Selection.Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    //Empty input
                    View_text_GripperCondition_PressDist.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
        }

        /// <summary>
        /// JudgeInteger Judge Process
        /// Judge Speed
        /// </summary>
        /// <param name="sender">Event occurring control</param>
        /// <param name="e">Event Data</param>
        private void View_text_GripperCondition_PressSpeed_LostFocus(object sender, RoutedEventArgs e)
        {
            JudgeInteger(View_text_GripperCondition_PressSpeed);
        }

        /// <summary>
        /// JudgePositiveNum Judge Process
        /// Distance finger steps on the outside of the zero return Judgment
        /// </summary>
        /// <param name="sender">Event occurring control</param>
        /// <param name="e">Event Data</param>
        private void View_text_GripDistH_LostFocus(object sender, RoutedEventArgs e)
        {
            // The pressing force depends on both finger distances, so it is recomputed as soon as
            // either one loses focus.
            JudgePositiveNum(View_text_GripDistH);
            this.CalcPressForce();
        }

        /// <summary>
        /// JudgePositiveNum Judgement Process
        /// Distance finger steps on the inside of the zero return
        /// </summary>
        /// <param name="sender">Event occurring control</param>
        /// <param name="e">Event Data</param>
        private void View_text_GripDistL_LostFocus(object sender, RoutedEventArgs e)
        {
            JudgePositiveNum(View_text_GripDistL);
            this.CalcPressForce();
        }

        /// <summary>
        /// JudgePositiveNum Judgement Process
        /// Multiplying finger weight ratio Judge
        /// </summary>
        /// <param name="sender">Event occurring control</param>
        /// <param name="e">Event Data</param>
        private void View_text_FingerMass_LostFocus(object sender, RoutedEventArgs e)
        {
            JudgePositiveNum(this.View_text_FingerMass);
        }

        #region[The Back button of the Model environment entry tab to the first screen action button]
        /// <summary>
        /// The Back button of the Model environment entry tab to the first screen
        /// Action button
        /// <param name="sender">Contract source element</param>
        /// <param name="e">Event Data</param>
        /// </summary>
        private void BottunTempSelectBack_Click(object sender, RoutedEventArgs e)
        {
            // Clear the data of the center comparison window
            this.subWinCombDataFLSH_ECMGB.clear();
            this.subWinAttachDataFLSH_ECMGB.clear();
            this.subWinParentDataFLSH_ECMGB.clear();

            this.subWinCombDataGCKW_ECMGB.clear();
            this.subWinAttachDataGCKW_ECMGB.clear();
            this.subWinParentDataGCKW_ECMGB.clear();

            this.subWinCombDataFLSH_ECGB.clear();
            this.subWinAttachDataFLSH_ECGB.clear();
            this.subWinParentDataFLSH_ECGB.clear();

            this.subWinCombDataGCKW_ECGB.clear();
            this.subWinAttachDataGCKW_ECGB.clear();
            this.subWinParentDataGCKW_ECGB.clear();

            this.SelectionState_TabControl.SelectedIndex = 0;
        }

        /// <summary>
        /// Model environment input tab selection screen detail selection button
        /// Action button
        /// <param name="sender">Contract source element</param>
        /// <param name="e">Event Data</param>
        /// </summary>
        private void BottunDetailSelect1_Click(object sender, RoutedEventArgs e)
        {
            //Transition of tabs (move to next screen)
            SelectionState_TabControl.SelectedIndex = 2;

            // GCKW takes no vertical load or moment inputs. Their groups are locked and grey here.
            // The other models get the theme background back, since a model change would otherwise
            // leave them grey.
            if (View_cmb_GripperCondition_Model.SelectedItem as string == "GCKW")
            {
                //Disable input when GCKW is selected
                VerticalLoadGroupbox.IsEnabled = false;
                MPGroupbox.IsEnabled = false;
                MRGroupbox.IsEnabled = false;
                MYGroupbox.IsEnabled = false;

                View_text_VerticalLoad.Background = System.Windows.Media.Brushes.LightGray;
                View_text_MPW1.Background = System.Windows.Media.Brushes.LightGray;
                View_text_MPDist.Background = System.Windows.Media.Brushes.LightGray;
                View_text_MRW2.Background = System.Windows.Media.Brushes.LightGray;
                View_text_MRDist.Background = System.Windows.Media.Brushes.LightGray;
                View_text_MYW3.Background = System.Windows.Media.Brushes.LightGray;
                View_text_MYDist.Background = System.Windows.Media.Brushes.LightGray;
            }
            else
            {
                //Restore the background for models other than GCKW
                View_text_VerticalLoad.ClearValue(BackgroundProperty);
                View_text_MPW1.ClearValue(BackgroundProperty);
                View_text_MPDist.ClearValue(BackgroundProperty);
                View_text_MRW2.ClearValue(BackgroundProperty);
                View_text_MRDist.ClearValue(BackgroundProperty);
                View_text_MYW3.ClearValue(BackgroundProperty);
                View_text_MYDist.ClearValue(BackgroundProperty);
            }
        }

        /// <summary>
        /// Model environment input tab - Detailed selection screen selection Button
        /// Action button
        /// <param name="sender">Contract source element</param>
        /// <param name="e">Event Data</param>
        /// </summary>
        private void BottunDetailSelect2_Click(object sender, RoutedEventArgs e)
        {
            //Re-calculation if calculation cannot be performed after the detail selection screen information is restarted
            ProceedToSelectionResults();

            ////Transition of tabs (move to next screen)
            SelectionState_TabControl.SelectedIndex = 3;
        }

        /// <summary>
        /// Model environment input tab-detailed selection result tab to detail selection input tab
        /// Action button
        /// <param name="sender">Contract source element</param>
        /// <param name="e">Event Data</param>
        /// </summary>
        private void BottunTempSelect1Back_Click(object sender, RoutedEventArgs e)
        {
            //Transition of tabs (return to previous screen)
            SelectionState_TabControl.SelectedIndex = 1;
        }

        /// <summary>
        /// Runs the full selection in a fixed order: reset the colours, flags and grid; check the
        /// inputs; read the CSV data; check the limits; draw the charts; write the comments; build
        /// the full model. The limit check and charts run only while model_flag stays true.
        /// Comments and the full model are always produced.
        /// </summary>
        private void ProceedToSelectionResults()
        {
            TextColorInit();

            // Both flags start true, and the checks below only clear them. Resetting them here
            // keeps an earlier failure from blocking this run.
            this.model_flag = true;
            this.condition_flag = true;

            this.draw_positionchart_flag = true;
            this.draw_speedchart_flag = true;
            this.draw_pressforcechart_flag = true;
            // GCKW has no finger travel distance input, so its grip distance chart is not drawn.
            if (View_cmb_GripperCondition_Model.SelectedItem as string == "GCKW")
            {
                draw_gripdistchart_flag = false;
            }
            else
            {
                draw_gripdistchart_flag = true;
            }

            int i;
            // Every result row is reset to dashes first. A check skipped this run then shows "-"
            // instead of a stale value.
            for (i = 0; i < dataGrid_Result_Gripper.Count; i++)
            {
                dataGrid_Result_Gripper[i].ResultColumn1 = "-";
                dataGrid_Result_Gripper[i].ResultColumn2 = "-";
                dataGrid_Result_Gripper[i].ResultColumn3 = "-";
            }

            // Full model selection is not offered for FFLD. The button is re-enabled for every
            // other model, because an earlier FFLD run would have left it disabled.
            if (View_cmb_GripperCondition_Model.SelectedItem as string == "FFLD")
            {
                //Select Full Model` is not supported when FFLD is selected
                BottunSelectFullModel.IsEnabled = false;
            }
            else
            {
                BottunSelectFullModel.IsEnabled = true;
            }

            //Input Check
            CheckModelCondition();
            CheckMoveCondition();

            //Reading Data from csv file
            GetCsvData();

            if (this.model_flag)
            {
                //Confirm that the item is within limits
                CheckItems();
                // The grid rows are changed in place, so the view is refreshed explicitly to show
                // the new values.
                View_dgrd_result_Gripper.Items.Refresh();
            }

            //Graph Drawing and Evaluation
            if (this.model_flag)
            {
                CreateGraph();
            }

            //Comment Creation
            CreateComment();

            //Create and save Full Model
            CreateFullModelGripper();
        }
        #endregion[The Back button of the Model environment entry tab to the first screen action button]
        #endregion[Event]
    }
}
