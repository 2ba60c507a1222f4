/*
 * Validates and cascades the rod-actuator condition inputs of Rod_Selection. Changing the size
 * rebuilds the motor-setting, lead, option, posture and control lists for the "EBR" or "GSSD2"
 * model, and the option and posture handlers then adjust the control list and the posture picture.
 * Each text box is checked when it loses focus: it turns red and shows a warning when its text
 * does not parse or is out of range, and black when it is valid or empty. Every combo handler and
 * the stroke check end in CheckConditionCompleted, which enables the move and payload group boxes
 * once all required selections and a stroke are present. The other numeric boxes only recolour
 * themselves, apart from the press-rate box passing valid values on to CheckPressRate.
 */
using ACT_Selection.Properties;
using ActLibrary;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ACT_Selection.Rod
{
    public partial class Rod_Selection : UserControl
    {
        /// <summary>
        /// Condition changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_RodCondition_Size_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Each list below is cleared and rebuilt only when the model is "EBR" or "GSSD2", so
            // for any other model the lists keep their earlier items.
            EnableModelCondition(1);  //모델에 따른 옵션 변경
            if ((string)View_cmb_RodCondition_Model.SelectedItem == "EBR")
            {
                // EBR gets two motor-setting entries and no selection, so the user must pick one
                // before the conditions count as complete; GSSD2 gets a single entry that is
                // selected at once.
                View_cmb_RodCondition_MotSet.Items.Clear();
                View_cmb_RodCondition_MotSet.Items.Add(Properties.Resources.ACTS_CS_00000);
                View_cmb_RodCondition_MotSet.Items.Add(Properties.Resources.ACTS_CS_00064);
            }
            else if ((string)View_cmb_RodCondition_Model.SelectedItem == "GSSD2")
            {
                View_cmb_RodCondition_MotSet.Items.Clear();
                View_cmb_RodCondition_MotSet.Items.Add(Properties.Resources.ACTS_CS_00000);
                View_cmb_RodCondition_MotSet.SelectedIndex = 0;
            }

            // The same model value drives the lead, option, posture and control steps that follow.
            string szModel = (string)View_cmb_RodCondition_Model.SelectedItem;

            if (szModel == "EBR")
            {
                View_cmb_RodConditions_Lead.Items.Clear();
                // Lead choices depend on size: EBR "05" offers 2, 5, 10 and 20, "08" offers 5, 10
                // and 20, and "04" or any unlisted size falls back to 6 and 12. No lead is
                // preselected, so CheckConditionCompleted stays incomplete until one is chosen.
                switch ((string)View_cmb_RodCondition_Size.SelectedItem)
                {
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
                    case "04":
                    default:
                        View_cmb_RodConditions_Lead.Items.Add("6");
                        View_cmb_RodConditions_Lead.Items.Add("12");
                        break;
                }
            }
            else if (szModel == "GSSD2")
            {
                View_cmb_RodConditions_Lead.Items.Clear();
                // For GSSD2, sizes "32" and "50" offer leads 6 and 12, while "20" and any other
                // size get 6 and 9.
                switch ((string)View_cmb_RodCondition_Size.SelectedItem)
                {
                    case "32":
                    case "50":
                        View_cmb_RodConditions_Lead.Items.Add("6");
                        View_cmb_RodConditions_Lead.Items.Add("12");
                        break;
                    case "20":
                    default:
                        View_cmb_RodConditions_Lead.Items.Add("6");
                        View_cmb_RodConditions_Lead.Items.Add("9");
                        break;
                }
            }

            if (szModel == "EBR")
            {
                // EBR gets two options and none selected; GSSD2 gets only ACTS_CS_00015 and
                // selects it, which decides the control-list branch below.
                View_cmb_RodConditions_Option.Items.Clear();
                View_cmb_RodConditions_Option.Items.Add(Properties.Resources.ACTS_CS_00015);
                View_cmb_RodConditions_Option.Items.Add(Properties.Resources.ACTS_CS_00016 + "(P4)");
            }
            else if (szModel == "GSSD2")
            {
                View_cmb_RodConditions_Option.Items.Clear();
                View_cmb_RodConditions_Option.Items.Add(Properties.Resources.ACTS_CS_00015);
                View_cmb_RodConditions_Option.SelectedIndex = 0;
            }

            if (szModel == "EBR" || szModel == "GSSD2")
            {
                // The three postures are added in a fixed order because the posture handler casts
                // SelectedIndex straight to Posture.ePosture, so reordering these items would show
                // a different picture for the same choice.
                View_cmb_RodConditions_Posture.Items.Clear();
                View_cmb_RodConditions_Posture.Items.Add(Properties.Resources.ACTS_CS_00068);
                View_cmb_RodConditions_Posture.Items.Add(Properties.Resources.ACTS_CS_00069);
                View_cmb_RodConditions_Posture.Items.Add(Properties.Resources.ACTS_CS_00070);
            }

            // Reads the option selection just set above. For GSSD2 it is ACTS_CS_00015, giving
            // FENLATIA and ECG with none chosen; for EBR the option list was just cleared and
            // nothing is selected, so the else branch disables the control list.
            if ((string)View_cmb_RodConditions_Option.SelectedItem == Properties.Resources.ACTS_CS_00015)
            {
                View_cmb_RodConditions_Ctrl.Items.Clear();
                View_cmb_RodConditions_Ctrl.Items.Add("FENLATIA");
                View_cmb_RodConditions_Ctrl.Items.Add("ECG");
            }
            else if ((string)View_cmb_RodConditions_Option.SelectedItem == Properties.Resources.ACTS_CS_00016 + "(P4)")
            {
                View_cmb_RodConditions_Ctrl.Items.Clear();
                View_cmb_RodConditions_Ctrl.Items.Add("ECG");
                View_cmb_RodConditions_Ctrl.SelectedIndex = 0;
            }
            else
            {
                View_cmb_RodConditions_Ctrl.IsEnabled = false;
            }

            // For EBR and GSSD2 the lead list was just emptied with no selection, so this call
            // cannot enable the group boxes at this point; they wait for the lead handler's later
            // check.
            CheckConditionCompleted();

        }

        private void View_cmb_RodCondition_MotSet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Motor-setting and lead changes only re-run the completion check and change no other
            // list.
            CheckConditionCompleted();            
        }

        private void View_cmb_RodCondition_Lead_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            CheckConditionCompleted();

        }

        private void View_text_RodCondition_Stroke_LostFocus(object sender, RoutedEventArgs e)
        {
            string szModel = View_cmb_RodCondition_Model.Text;
            // The EBR branch uses this SelectedItem value for its range switch, while the GSSD2
            // branch compares the combo's Text instead.
            string szSize = (string)View_cmb_RodCondition_Size.SelectedItem;
            // result decides the final colour; it stays true for a valid stroke and also for an
            // empty box, which is painted black but still leaves CheckConditionCompleted
            // incomplete because that method requires non-empty text.
            bool result = true;

			if ((string)View_cmb_RodCondition_Model.SelectedItem == "EBR")
			{
				// Text that is not a number at all warns and fails; an empty box is not an error
				// here and only resets the colour.
				if (!double.TryParse(View_text_RodCondition_Stroke.Text, out _))
				{
					if (View_text_RodCondition_Stroke.Text != "")
					{
						MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
						result = false;
					}
					else
					{
						View_text_RodCondition_Stroke.Foreground = new SolidColorBrush(Colors.Black);
					}
				}
				else
				{
					// The stroke must also be a whole number; a decimal such as "120.5" passes the
					// double check but fails here and is reported with ACTS_CS_00073.
					if (int.TryParse(View_text_RodCondition_Stroke.Text, out int iStroke))
					{
						// Range limits exist only for sizes "04" and "05" (50 to 400) and "08" (50
						// to 700); any other size skips the range check.
						switch (szSize)
						{
							case "04":
							case "05":
								if (!(iStroke <= 400 && iStroke >= 50))
								{
									MessageBox.Show(string.Format(Properties.Resources.ACTS_CS_00072, 50, 400), "RX-Toolbox");
									result = false;
								}
								break;
							case "08":
								if (iStroke > 700 || iStroke < 50 )
								{
									MessageBox.Show(string.Format(Properties.Resources.ACTS_CS_00072, 50, 700), "RX-Toolbox");
									result = false;
								}
								break;
						}

						// Rounds toward zero to a multiple of 50, even after an out-of-range
						// warning: 437 becomes 437 - 37 = 400, 30 becomes 0, and -70 becomes -70 -
						// (-20) = -50 because the C# remainder keeps the sign of the dividend. The
						// rounded value is written back into the box.
						iStroke = iStroke - (iStroke % 50);
						View_text_RodCondition_Stroke.Text = iStroke.ToString();
					}
					else
					{
						if (View_text_RodCondition_Stroke.Text != "")
						{
							View_text_RodCondition_Stroke.Foreground = new SolidColorBrush(Colors.Red);
							MessageBox.Show(Properties.Resources.ACTS_CS_00073, "RX-Toolbox");
						}
						result = false;
					}
				}
			}
            else if ((string)View_cmb_RodCondition_Model.SelectedItem == "GSSD2")
            {
                if (!double.TryParse(View_text_RodCondition_Stroke.Text, out _))
                {
					if (View_text_RodCondition_Stroke.Text != "")
					{
						MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
						result = false;
					}
					else
					{
						View_text_RodCondition_Stroke.Foreground = new SolidColorBrush(Colors.Black);
					}
				}
                else
                {
                    // GSSD2 strokes are not rounded; they must equal one of four fixed values for
                    // the size, and the message lists the allowed values.
                    if (int.TryParse(View_text_RodCondition_Stroke.Text, out int iStroke))
                    {
                        // A size other than "20", "32" or "50" fails without any message.
                        if(View_cmb_RodCondition_Size.Text == "20")
                        {
                            switch (iStroke)
                            {
                                case 20:
                                case 50:
                                case 75:
                                case 100:

                                    break;
                                default:
                                    MessageBox.Show(string.Format(Properties.Resources.ACTS_CS_00149, 20, 50, 75, 100), "RX-Toolbox");
                                    result = false;
                                    break;
                            }
                        }

                        else if (View_cmb_RodCondition_Size.Text == "32" || View_cmb_RodCondition_Size.Text == "50")
                        {
                            switch (iStroke)
                            {
                                case 25:
                                case 50:
                                case 75:
                                case 100:
                                    break;
                                default:
                                    MessageBox.Show(string.Format(Properties.Resources.ACTS_CS_00149, 25, 50, 75, 100), "RX-Toolbox");
                                    result = false;
                                    break;
                            }
                        }

                        else
                        {
                            result = false;
                        }
                        
                    }
                    else
                    {
                        if (View_text_RodCondition_Stroke.Text != "")
                        {
							View_text_RodCondition_Stroke.Foreground = new SolidColorBrush(Colors.Red);
	                        MessageBox.Show(Properties.Resources.ACTS_CS_00073, "RX-Toolbox");
                        }
                        result = false;
                    }
                }
            }
            else
            {
                // Any model other than EBR or GSSD2 marks the stroke red whatever was typed.
                result = false;
            }


            // One colour decision covers every branch above. Validity does not feed
            // CheckConditionCompleted, which only checks that the stroke text is non-empty.
            if (result)
                View_text_RodCondition_Stroke.Foreground = new SolidColorBrush(Colors.Black);
            else
                View_text_RodCondition_Stroke.Foreground = new SolidColorBrush(Colors.Red);


            CheckConditionCompleted();

        }

        private void View_cmb_RodCondition_Option_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
			// ACTS_CS_00015 allows both control units; the Contains checks keep either item from
			// being added twice when this option is chosen again.
			if ((string)View_cmb_RodConditions_Option.SelectedItem == Properties.Resources.ACTS_CS_00015)
			{
				View_cmb_RodConditions_Ctrl.IsEnabled = true;
				if (!View_cmb_RodConditions_Ctrl.Items.Contains("FENLATIA"))
				{
					// Inserting at index 0 keeps "FENLATIA" ahead of "ECG", the same order the size
					// handler uses when it refills the list.
					View_cmb_RodConditions_Ctrl.Items.Insert(0, "FENLATIA");
				}

				if (!View_cmb_RodConditions_Ctrl.Items.Contains("ECG"))
				{
					View_cmb_RodConditions_Ctrl.Items.Add("ECG");
				}
			}
			else if ((string)View_cmb_RodConditions_Option.SelectedItem == Properties.Resources.ACTS_CS_00016 + "(P4)")
			{
				// The P4 option allows only ECG, so FENLATIA is taken out and ECG is made the
				// selected entry.
				View_cmb_RodConditions_Ctrl.IsEnabled = true;
				// EventHandler 임시 제거 : 제어 패널 항목 지우고 Index 재설정시 SelectionChanged 이벤트 발생 회피
				if (View_cmb_RodConditions_Ctrl.Items.Contains("FENLATIA"))
				{
					// The handler is detached only while "FENLATIA" is removed, so dropping the
					// selected entry does not run the completion check on a half-updated list. It
					// is reattached before SelectedIndex is set, so that assignment does raise the
					// event.
					View_cmb_RodConditions_Ctrl.SelectionChanged -= View_cmb_RodCondition_Ctrl_SelectionChanged;
					View_cmb_RodConditions_Ctrl.Items.Remove("FENLATIA");
					View_cmb_RodConditions_Ctrl.SelectionChanged += View_cmb_RodCondition_Ctrl_SelectionChanged;
				}
				if (!View_cmb_RodConditions_Ctrl.Items.Contains("ECG"))
				{
					View_cmb_RodConditions_Ctrl.Items.Add("ECG");
				}
				// This file only ever puts FENLATIA and ECG in the list, so after FENLATIA is
				// removed, index 0 is ECG.
				View_cmb_RodConditions_Ctrl.SelectedIndex = 0;
			}
			else
			{
				// Any other option, including no selection, disables the control list without
				// clearing its items.
				View_cmb_RodConditions_Ctrl.IsEnabled = false;
			}

            CheckConditionCompleted();

        }



        private void View_cmb_RodCondition_Posture_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string szFile;
            // Because the cast uses the index directly, the item order set in the size handler
            // decides the posture. An index of -1 (nothing selected) or any unmatched value takes
            // the default branch and shows the horizontal picture.
            Posture.ePosture iPosture = (Posture.ePosture)View_cmb_RodConditions_Posture.SelectedIndex;

            /// 이미지 셋팅
            switch (iPosture)
            {
                default:
                case Posture.ePosture.eHorizontal:
                    szFile = "ActLibrary.images.Horizontally_Rod.png";
                    break;
                case Posture.ePosture.eVertical:
                    szFile = "ActLibrary.images.Vertically_Rod.png";
                    break;
                case Posture.ePosture.eWall:
                    szFile = "ActLibrary.images.Wall-mouted_Rod.png";
                    break;
            }

            // The pictures are embedded resources in the assembly that holds Calculation; a null
            // stream leaves the current picture unchanged, and the completion check still runs.
            using (Stream sStream = typeof(Calculation).Assembly.GetManifestResourceStream(szFile))
            {
                if (sStream != null)
                {
                    //Load the image from the stream
                    BitmapImage biBitmap = new BitmapImage();
                    biBitmap.BeginInit();
                    // OnLoad decodes the whole image during EndInit, so the bitmap stays usable
                    // after the using block disposes the stream.
                    biBitmap.CacheOption = BitmapCacheOption.OnLoad;
                    biBitmap.StreamSource = sStream;
                    biBitmap.EndInit();

                    //Set the PostureImage source
                    PostureImage.Source = biBitmap;
                }
            }
            CheckConditionCompleted();
        }

        private void View_cmb_RodCondition_Ctrl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

          
           
            // A control-unit change only re-runs the completion check.
            CheckConditionCompleted();

        }

        private void CheckConditionCompleted()
        {
            // Every required input is tested with no early exit, and any missing one leaves result
            // false. The model combo itself is not checked.
            Boolean result = true;

            if (View_cmb_RodCondition_Size.SelectedItem == null)
            {
                result = false;
            }

            if (View_cmb_RodConditions_Posture.SelectedItem == null)
            {
                result = false;
            }
          
            if (View_cmb_RodConditions_Lead.SelectedItem == null)
            {
                result = false;
            }

            // Only emptiness is tested, so a stroke shown in red as invalid still counts as
            // present.
            if (View_text_RodCondition_Stroke.Text == "")
            {
                result = false;
            }

            if (View_cmb_RodCondition_MotSet.SelectedItem == null)
            {
                result = false;
            }



            if (View_cmb_RodConditions_Ctrl.SelectedItem == null)
			{
				result = false;
			}

			if (View_cmb_RodConditions_Option.SelectedItem == null)
			{
				result = false;
			}


            // This method only enables the boxes; if an input later becomes incomplete, nothing
            // here turns the group boxes back off.
            if (result)
			{
				MoveGroupbox.IsEnabled = true;
                PayloadGroupbox.IsEnabled = true;
			}
		
        }

        private void View_text_RodCondition_Position_LostFocus(object sender, RoutedEventArgs e)
        {
            // Position accepts zero, positive values and fractions, and an empty box is reset to
            // black. Negatives warn with ACTS_CS_00148. This handler and the LostFocus handlers
            // after it do not call CheckConditionCompleted, so they only recolour their box.
            if (!double.TryParse(View_text_RodCondition_Position.Text, out double result))
            {
                if (View_text_RodCondition_Position.Text != "")
                {
                    View_text_RodCondition_Position.Foreground = new SolidColorBrush(Colors.Red);
                    System.Windows.MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);

                }
                else
                {
                	View_text_RodCondition_Position.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
            else
            {
                if (result < 0)
                {
                    View_text_RodCondition_Position.Foreground = new SolidColorBrush(Colors.Red);
                    System.Windows.MessageBox.Show(Properties.Resources.ACTS_CS_00148, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    View_text_RodCondition_Position.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
        }

        private void View_text_RodCondition_Velocity_LostFocus(object sender, RoutedEventArgs e)
        {
            // Velocity must parse as a double and then as an unsigned integer, so "abc" gets
            // ACTS_CS_00071, while "12.5" and "-3" pass the first parse and reach the
            // ACTS_CS_00073 warning.
            if (!double.TryParse(View_text_RodCondition_Velocity.Text, out _))
            {
                if (View_text_RodCondition_Velocity.Text != "")
                {
                    View_text_RodCondition_Velocity.Foreground = new SolidColorBrush(Colors.Red);
                    System.Windows.MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                	View_text_RodCondition_Velocity.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
            else 
            {
                if (uint.TryParse(View_text_RodCondition_Velocity.Text, out _))
                {
                    View_text_RodCondition_Velocity.Foreground = new SolidColorBrush(Colors.Black);
                }
                else
                {
                    View_text_RodCondition_Velocity.Foreground = new SolidColorBrush(Colors.Red);
                    System.Windows.MessageBox.Show(Properties.Resources.ACTS_CS_00073, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        private void View_text_RodConditions_Acc_LostFocus(object sender, RoutedEventArgs e)
        {
            // Acceleration follows the position rule: non-numeric text and negatives warn, while
            // zero and fractions are accepted.
            if (!double.TryParse(View_text_RodConditions_Acc.Text, out double result))
            {
                if (View_text_RodConditions_Acc.Text != "")
                {
                    View_text_RodConditions_Acc.Foreground = new SolidColorBrush(Colors.Red);
                    System.Windows.MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                	View_text_RodConditions_Acc.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
            else
            {
                if (result < 0)
                {
                    View_text_RodConditions_Acc.Foreground = new SolidColorBrush(Colors.Red);
                    System.Windows.MessageBox.Show(Properties.Resources.ACTS_CS_00148, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    View_text_RodConditions_Acc.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
        }

        private void View_text_RodConditions_Decc_LostFocus(object sender, RoutedEventArgs e)
        {
            // Deceleration applies the same rule as acceleration and position.
            if (!double.TryParse(View_text_RodConditions_Decc.Text, out double result))
            {
                if (View_text_RodConditions_Decc.Text != "")
                {
                    View_text_RodConditions_Decc.Foreground = new SolidColorBrush(Colors.Red);
                    System.Windows.MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);

                }
                else
                {
                	View_text_RodConditions_Decc.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
            else
            {
                if (result < 0)
                {
                    View_text_RodConditions_Decc.Foreground = new SolidColorBrush(Colors.Red);
                    System.Windows.MessageBox.Show(Properties.Resources.ACTS_CS_00148, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    View_text_RodConditions_Decc.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
        }

        private void View_text_RodCondition_PressDist_LostFocus(object sender, RoutedEventArgs e)
        {
            // Press distance only needs to be numeric; negative and fractional values are still
            // shown in black.
            if (!double.TryParse(View_text_RodCondition_PressDist.Text, out _))
            {
                if (View_text_RodCondition_PressDist.Text != "")
                {
                    View_text_RodCondition_PressDist.Foreground = new SolidColorBrush(Colors.Red);
                    System.Windows.MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);

                }
                else
                {
                	View_text_RodCondition_PressDist.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
            else
            {
                View_text_RodCondition_PressDist.Foreground = new SolidColorBrush(Colors.Black);
            }
        }

        private void View_text_RodCondition_PressSpeed_LostFocus(object sender, RoutedEventArgs e)
        {
            // Press speed uses the velocity rule: it must be numeric and also a non-negative whole
            // number.
            if (!double.TryParse(View_text_RodCondition_PressSpeed.Text, out _))
            {
                if (View_text_RodCondition_PressSpeed.Text != "")
                {
                    View_text_RodCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Red);
                    System.Windows.MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);

                }
                else
                {
                    View_text_RodCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
            else
            {
                if (uint.TryParse(View_text_RodCondition_PressSpeed.Text, out _))
                {
                    View_text_RodCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Black);
                }
                else
                {
                    View_text_RodCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Red);
                    System.Windows.MessageBox.Show(Properties.Resources.ACTS_CS_00073, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        private void View_text_RodCondition_PressRate_LostFocus(object sender, RoutedEventArgs e)
        {
            // Press rate uses the same two-step parse as velocity and press speed.
            if (!double.TryParse(View_text_RodCondition_PressRate.Text, out _))
            {
                if (View_text_RodCondition_PressRate.Text != "")
                {
                    View_text_RodCondition_PressRate.Foreground = new SolidColorBrush(Colors.Red);
                    System.Windows.MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);

                }
                else
                {
                	View_text_RodCondition_PressRate.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
            else
            {
                if (uint.TryParse(View_text_RodCondition_PressRate.Text, out _))
                {
                    View_text_RodCondition_PressRate.Foreground = new SolidColorBrush(Colors.Black);
                    // Only a value that passes both parses reaches CheckPressRate; invalid or
                    // empty text never calls it.
                    CheckPressRate();
                }
                else
                {
                    View_text_RodCondition_PressRate.Foreground = new SolidColorBrush(Colors.Red);
                    System.Windows.MessageBox.Show(Properties.Resources.ACTS_CS_00073, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }
    }
}
