/*
 * Drives the model-condition part of the gripper selection form: one handler returns every input
 * to its starting state, and another rebuilds the dependent lists, enabled states, defaults and
 * pictures when a model is picked from the three offered. The reset handler fills the model list
 * and leaves the other selectors disabled. The model-change handler then re-enables the size
 * selector, and it opens the rest of the form only when it runs with a size already selected. Both
 * handlers share TextColorInit, EnableModelCondition and CreateImage. Which fields are open, which
 * lists are filled and which pictures show all depend on the current model string: FLSH, FFLD or
 * GCKW.
 */
using ActLibrary;
using System;
using System.Linq;
using System.Net.Mail;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ACT_Selection.Gripper
{
    public partial class Gripper_Selection : UserControl
    {
        #region Skip_Click

        /// <summary>
        /// Resets the form to its start. Text colours, selections and entries are cleared, every
        /// model-dependent selector and group is disabled, and only the model list stays usable.
        /// The FLSH pictures are shown as a default before any model is chosen, and the result tab
        /// is selected at the end.
        /// </summary>
        private void SkipTempSlect_Button_Click(object sender, RoutedEventArgs e)
        {
            // 文字色初期化
            TextColorInit();

            //==========  コンディション初期化  ==========
            View_cmb_GripperCondition_Model.Items.Clear();
            // These three strings are matched literally by the switch statements in the
            // model-change handler, so a name changed here must be changed there too.
            View_cmb_GripperCondition_Model.Items.Add("FLSH");
            View_cmb_GripperCondition_Model.Items.Add("FFLD");
            View_cmb_GripperCondition_Model.Items.Add("GCKW");

            // The size caption is set to the same resource text that FLSH and GCKW use in the
            // model-change handler.
            View_Text_GripperCondition_Size.Text = Properties.Resources.ACTS_CS_00049;

            // The conveying-factor list is rebuilt from four resource entries, and its text is
            // blanked further down.
            View_cmb_ConveyFactor.Items.Clear();
            View_cmb_ConveyFactor.Items.Add(Properties.Resources.ACTS_CS_00332);
            View_cmb_ConveyFactor.Items.Add(Properties.Resources.ACTS_CS_00333);
            View_cmb_ConveyFactor.Items.Add(Properties.Resources.ACTS_CS_00334);
            View_cmb_ConveyFactor.Items.Add(Properties.Resources.ACTS_CS_00335);

            // Index -1 leaves each of these selectors with no selection, while their item lists
            // stay in place.
            View_cmb_GripperCondition_Size.SelectedIndex = -1;
            View_cmb_GripperConditions_Lead.SelectedIndex = -1;
            View_cmb_GripperCondition_Stroke.SelectedIndex = -1;
            View_cmb_GripperConditions_Posture.SelectedIndex = -1;
            View_cmb_GripperConditions_Ctrl.SelectedIndex = -1;
            View_cmb_GripperCondition_OpeMethod.SelectedIndex = -1;

            View_text_GripperCondition_Position.Text = string.Empty;
            View_text_GripperCondition_Velocity.Text = string.Empty;
            View_text_GripperConditions_Acc.Text = string.Empty;
            View_text_GripperConditions_Decc.Text = string.Empty;
            View_text_GripperCondition_PressDist.Text = string.Empty;
            View_text_GripperCondition_PressSpeed.Text = string.Empty;
            View_text_GripperCondition_PressRate.Text = string.Empty;
            View_text_GripperCondition_PressForce.Text = string.Empty;

            View_text_NumOfFinger.Text = string.Empty;
            View_text_WorkWeight.Text = string.Empty;
            // This box is cleared through its Text rather than by SelectedIndex, unlike the
            // selectors above.
            View_cmb_ConveyFactor.Text = string.Empty;
            View_text_GripDistH.Text = string.Empty;
            View_text_GripDistL.Text = string.Empty;
            View_text_FingerMass.Text = string.Empty;
            View_text_ActMass.Text = string.Empty;

            View_text_VerticalLoad.Text = string.Empty;
            View_text_MPW1.Text = string.Empty;
            View_text_MPDist.Text = string.Empty;
            View_text_MRW2.Text = string.Empty;
            View_text_MRDist.Text = string.Empty;
            View_text_MYW3.Text = string.Empty;
            View_text_MYDist.Text = string.Empty;

            TextBlock_Condition_Comment.Text = string.Empty;
            TextBlock_Condition_Comment2.Text = string.Empty;
            TextBlock_result_Comment.Text = string.Empty;

            // Passing 0 disables the size, stroke, posture and controller selectors together with
            // the motor setting, lead and option selectors; the groups below are switched off one
            // by one.
            EnableModelCondition(0);
            MoveGroupbox.IsEnabled = false;
            PayloadGroupbox.IsEnabled = false;
            ReqGripForceGroupbox.IsEnabled = false;
            VerticalLoadGroupbox.IsEnabled = false;
            MPGroupbox.IsEnabled = false;
            MRGroupbox.IsEnabled = false;
            MYGroupbox.IsEnabled = false;
            HTypeCheckBox.IsEnabled = false;

            // The model list is the only selector left enabled, so picking a model is the next
            // step.
            View_cmb_GripperCondition_Model.IsEnabled = true;

            // Resource names are full manifest names, a namespace prefix and then the file name.
            // CreateImage leaves the image unchanged when a name matches no embedded resource.
            string path = "ActLibrary.images.FLSH_Finger.png";
            CreateImage(FingerImage, path);

            path = "ActLibrary.images.FLSH_LateralLoadImage.png";
            CreateImage(LateralLoadImage, path);

            path = "ActLibrary.images.FLSH_MPImage.png";
            CreateImage(MPImage, path);

            path = "ActLibrary.images.FLSH_MRImage.png";
            CreateImage(MRImage, path);

            path = "ActLibrary.images.FLSH_MYImage.png";
            CreateImage(MYImage, path);

            // 計算結果タブを選択状態にする
            SelectionState_TabControl.SelectedIndex = 1;

        }

        /// <summary>
        /// Sets the foreground of the numeric entry boxes back to black; the finger count and work
        /// weight boxes are not among them.
        /// </summary>
        private void TextColorInit()
        {
            View_text_GripperCondition_Position.Foreground = new SolidColorBrush(Colors.Black);
            View_text_GripperCondition_Velocity.Foreground = new SolidColorBrush(Colors.Black);
            View_text_GripperConditions_Acc.Foreground = new SolidColorBrush(Colors.Black);
            View_text_GripperConditions_Decc.Foreground = new SolidColorBrush(Colors.Black);
            View_text_GripperCondition_PressDist.Foreground = new SolidColorBrush(Colors.Black);
            View_text_GripperCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Black);
            View_text_GripperCondition_PressRate.Foreground = new SolidColorBrush(Colors.Black);
            View_text_GripperCondition_PressForce.Foreground = new SolidColorBrush(Colors.Black);
            View_text_GripDistH.Foreground = new SolidColorBrush(Colors.Black);
            View_text_GripDistL.Foreground = new SolidColorBrush(Colors.Black);
            View_text_FingerMass.Foreground = new SolidColorBrush(Colors.Black);
            View_text_ActMass.Foreground = new SolidColorBrush(Colors.Black);

            View_text_VerticalLoad.Foreground = new SolidColorBrush(Colors.Black);
            View_text_MPW1.Foreground = new SolidColorBrush(Colors.Black);
            View_text_MPDist.Foreground = new SolidColorBrush(Colors.Black);
            View_text_MRW2.Foreground = new SolidColorBrush(Colors.Black);
            View_text_MRDist.Foreground = new SolidColorBrush(Colors.Black);
            View_text_MYW3.Foreground = new SolidColorBrush(Colors.Black);
            View_text_MYDist.Foreground = new SolidColorBrush(Colors.Black);
        }

        /// <summary>
        /// 型式にて項目を入力不要とする場合 無効とする
        /// </summary>
        /// <param name="enable"></param>
        private void EnableModelCondition(int enable)
        {
            // Only the value 1 enables; any other value, such as 0, takes the disabling branch.
            if(enable == 1)
            {
                // Enabling covers only size, stroke, posture and controller. The motor setting,
                // lead and option selectors stay disabled, because the model-change handler fixes
                // their values and disables them.
                View_cmb_GripperCondition_Size.IsEnabled = true;
                View_cmb_GripperCondition_Stroke.IsEnabled = true;
                View_cmb_GripperConditions_Posture.IsEnabled = true;
                View_cmb_GripperConditions_Ctrl.IsEnabled = true;
            }
            else
            {
                View_cmb_GripperCondition_Size.IsEnabled = false;
                View_cmb_GripperCondition_MotSet.IsEnabled = false;
                View_cmb_GripperConditions_Lead.IsEnabled = false;
                View_cmb_GripperCondition_Stroke.IsEnabled = false;
                View_cmb_GripperConditions_Option.IsEnabled = false;
                View_cmb_GripperConditions_Posture.IsEnabled = false;
                View_cmb_GripperConditions_Ctrl.IsEnabled = false;
            }
        }

        /// <summary>
        /// 形式選択状態が変わったとき
        /// </summary>
        private void View_cmb_GripperCondition_Model_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem is read as a string, so item is null when no model is selected. In that
            // case none of the model cases in the switch statements below match.
            string item = View_cmb_GripperCondition_Model.SelectedItem as string;


            // The test uses the size selection as it stands when the handler starts, before the
            // size list is cleared and refilled below.
            if (View_cmb_GripperCondition_Size.SelectedItem as string == null)
            {
                //------ 無効にする
                EnableModelCondition(0);
                // The size selector is turned back on right after EnableModelCondition(0) disabled
                // it, so a size can be picked while the rest of the form stays closed.
                View_cmb_GripperCondition_Size.IsEnabled = true;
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
                // For GCKW the GripDistH entry is disabled and emptied, so no earlier value
                // remains in it; the other two models re-enable it.
                if (item == "GCKW")
                {
                    View_text_GripDistH.IsEnabled = false;
                    View_text_GripDistH.Text = string.Empty;
                }
                else
                {
                    View_text_GripDistH.IsEnabled = true;
                }
            }

            //---- サイズの選択肢を見直す -----

            switch (item)
            {
                // The size list is rebuilt on each model change. FLSH and GCKW offer 16, 20 and 25
                // under the same caption, while FFLD offers five sizes under its own caption
                // resource.
                case "FLSH":
                    {
                        View_Text_GripperCondition_Size.Text = Properties.Resources.ACTS_CS_00049;

                        View_cmb_GripperCondition_Size.Items.Clear();
                        View_cmb_GripperCondition_Size.Items.Add("16");
                        View_cmb_GripperCondition_Size.Items.Add("20");
                        View_cmb_GripperCondition_Size.Items.Add("25");
                        break;
                    }
                case "FFLD":
                    {
                        View_Text_GripperCondition_Size.Text = Properties.Resources.ACTS_CS_00313;
                        View_cmb_GripperCondition_Size.Items.Clear();												
                        View_cmb_GripperCondition_Size.Items.Add("04");
                        View_cmb_GripperCondition_Size.Items.Add("08");
                        View_cmb_GripperCondition_Size.Items.Add("12");
                        View_cmb_GripperCondition_Size.Items.Add("30");
                        View_cmb_GripperCondition_Size.Items.Add("50");
                        break;
                    }
                case "GCKW":
                    {
                        View_Text_GripperCondition_Size.Text = Properties.Resources.ACTS_CS_00049;
                        View_cmb_GripperCondition_Size.Items.Clear();
                        View_cmb_GripperCondition_Size.Items.Add("16");
                        View_cmb_GripperCondition_Size.Items.Add("20");
                        View_cmb_GripperCondition_Size.Items.Add("25");
                        break;
                    }
            }

            //--- ストローク、運搬方式をクリア

            View_cmb_GripperCondition_Stroke.Items.Clear();
            // Both lists are cleared here. The stroke list is left empty by this handler, and only
            // the lead list is refilled.
            View_cmb_GripperConditions_Lead.Items.Clear();

            //リードは固定になる
            View_cmb_GripperConditions_Lead.Items.Add("1.5");
            View_cmb_GripperConditions_Lead.Items.Add("-");
            // The lead list holds two fixed entries and is disabled, so the user cannot change it;
            // the model chooses the entry below.
            View_cmb_GripperConditions_Lead.IsEnabled = false;
            // FLSH and GCKW select index 0, the 1.5 entry, and FFLD selects index 1, the dash
            // entry. With no model, neither is selected.
            switch (item)
            {
                case "FLSH":
                case "GCKW":
                    View_cmb_GripperConditions_Lead.SelectedIndex = 0;
                    break;
                case "FFLD":
                    View_cmb_GripperConditions_Lead.SelectedIndex = 1;
                    break;
            }
            // The motor setting and option selectors each get one fixed entry, which is selected
            // and then disabled.
            View_cmb_GripperCondition_MotSet.Items.Add("-");
            View_cmb_GripperCondition_MotSet.SelectedIndex = 0;
            View_cmb_GripperCondition_MotSet.IsEnabled = false;

            View_cmb_GripperConditions_Option.Items.Add(Properties.Resources.ACTS_CS_00015);
            View_cmb_GripperConditions_Option.SelectedIndex = 0;
            View_cmb_GripperConditions_Option.IsEnabled = false;

            // The three posture entries are added only when the first one is missing. Repeated
            // model changes therefore keep a single copy of each and leave the current posture
            // choice untouched.
            if(!View_cmb_GripperConditions_Posture.Items.Contains(Properties.Resources.ACTS_CS_00068))
            {
                View_cmb_GripperConditions_Posture.Items.Add(Properties.Resources.ACTS_CS_00068);
                View_cmb_GripperConditions_Posture.Items.Add(Properties.Resources.ACTS_CS_00069);
                View_cmb_GripperConditions_Posture.Items.Add(Properties.Resources.ACTS_CS_00070);
            }

            switch(item)
            {
                //------- FLSH, GCKWは、FENLATIA/ECGが選べるように。--------
                case "FLSH":
                case "GCKW":
                    // If the controller list still holds the fixed entry left by FFLD, it is
                    // cleared and refilled, so that entry does not sit beside FENLATIA and ECG.
                    // Otherwise only missing entries are added, which keeps repeated switches
                    // between FLSH and GCKW from adding duplicates or dropping the current choice.
                    if(View_cmb_GripperConditions_Ctrl.Items.Contains(Properties.Resources.ACTS_CS_00315))
                    {
                        View_cmb_GripperConditions_Ctrl.Items.Clear();
                        View_cmb_GripperConditions_Ctrl.Items.Add("FENLATIA");
                        View_cmb_GripperConditions_Ctrl.Items.Add("ECG");
                    }
                    else
                    {
                        if(!View_cmb_GripperConditions_Ctrl.Items.Contains("FENLATIA"))
                        {
                            View_cmb_GripperConditions_Ctrl.Items.Add("FENLATIA");
                        }
                        if (!View_cmb_GripperConditions_Ctrl.Items.Contains("ECG"))
                        {
                            View_cmb_GripperConditions_Ctrl.Items.Add("ECG");
                        }
                    }
                    break;
                //--------- FFLDは何も選べないようにする -----------------
                case "FFLD":
                    {
                        View_cmb_GripperConditions_Ctrl.Items.Clear();
                        // FFLD gets one fixed controller entry, selected at once. Whether the
                        // selector can be used is still decided by the branch at the top of the
                        // handler.
                        View_cmb_GripperConditions_Ctrl.Items.Add(Properties.Resources.ACTS_CS_00315);
                        View_cmb_GripperConditions_Ctrl.SelectedIndex = 0;
                        break;
                    }
            }

            // 操作方法
            if (!View_cmb_GripperCondition_OpeMethod.Items.Contains(Properties.Resources.ACTS_CS_00040))
            {
                // As with posture, the two operating-method entries are added once, keyed on the
                // presence of the first entry.
                View_cmb_GripperCondition_OpeMethod.Items.Add(Properties.Resources.ACTS_CS_00040);
                View_cmb_GripperCondition_OpeMethod.Items.Add(Properties.Resources.ACTS_CS_00041);
            }

            // The actuator mass is cleared on every model change, so no value entered for the
            // previous model carries over.
            View_text_ActMass.Text = string.Empty;

            // 画像更新
            string path = string.Empty;

            // FLSH and FFLD each load five pictures of their own. GCKW loads only its finger
            // picture and clears the four load pictures, so none from an earlier model stays on
            // screen.
            switch (item)
            {
                case "FLSH":
                    {
                        path = "ActLibrary.images.FLSH_Finger.png";
                        CreateImage(FingerImage, path);

                        path = "ActLibrary.images.FLSH_LateralLoadImage.png";
                        CreateImage(LateralLoadImage, path);

                        path = "ActLibrary.images.FLSH_MPImage.png";
                        CreateImage(MPImage, path);

                        path = "ActLibrary.images.FLSH_MRImage.png";
                        CreateImage(MRImage, path);

                        path = "ActLibrary.images.FLSH_MYImage.png";
                        CreateImage(MYImage, path);

                        break;
                    }
                case "GCKW":
                    {
                        path = "ActLibrary.images.GCKW_Finger.png";
                        CreateImage(FingerImage, path);

                        LateralLoadImage.Source = null;

                        MPImage.Source = null;

                        MRImage.Source = null;

                        MYImage.Source = null;
                        break;
                    }
                case "FFLD":
                    {
                        path = "ActLibrary.images.FFLD_Finger.png";
                        CreateImage(FingerImage, path);

                        path = "ActLibrary.images.FFLD_LateralLoadImage.png";
                        CreateImage(LateralLoadImage, path);

                        path = "ActLibrary.images.FFLD_MPImage.png";
                        CreateImage(MPImage, path);

                        path = "ActLibrary.images.FFLD_MRImage.png";
                        CreateImage(MRImage, path);

                        path = "ActLibrary.images.FFLD_MYImage.png";
                        CreateImage(MYImage, path);
                        break;
                    }
            }

            // The finger count is filled from the model: 2 for FLSH and FFLD, and 3 for GCKW. With
            // no model, the box keeps its previous text.
            switch (item)
            {
                case "FLSH":
                case "FFLD":
                    {
                        View_text_NumOfFinger.Text = "2";
                        break;
                    }
                case "GCKW":
                    {
                        View_text_NumOfFinger.Text = "3";
                        break;
                    }
            }

            // The pressing-force entry is emptied at the end of every model change, whatever model
            // was picked.
            View_text_GripperCondition_PressForce.Text = "";
        }

        /// <summary>
        /// Loads an embedded picture from the assembly that holds ActLibrary.Calculation into the
        /// given image. When no resource has the given name, the stream is null and the image keeps
        /// its current source.
        /// </summary>
        private void CreateImage(Image image, string path)
        {
            using (var stream = typeof(ActLibrary.Calculation).Assembly.GetManifestResourceStream(path))
            {
                if (stream != null)
                {
                    var bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    // OnLoad makes the bitmap read the whole stream during EndInit, so it still
                    // shows after the using block disposes the stream.
                    bitmap.CacheOption = BitmapCacheOption.OnLoad;
                    bitmap.StreamSource = stream;
                    bitmap.EndInit();

                    image.Source = bitmap;
                }
            }
        }
        #endregion
    }
}
