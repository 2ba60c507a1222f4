/*
 * Dialog that collects option choices for a slider model and shows the cable part numbers those
 * choices produce. The caller passes three objects: ParentValue gives the actuator, option,
 * stroke, size and motor-set context that decides which entries each combo box offers,
 * CmbSelectedItems holds earlier choices that Window_Loaded restores, and AttachmentModel holds
 * the cable part numbers. Window_Loaded fills the lists, and the DropDownClosed handlers add or
 * remove dependent entries, clear the pink empty-field marking and rebuild part numbers through
 * Slider_Selection. Only the confirm button writes choices and part numbers back into the caller's
 * objects, then closes with DialogResult true.
 */
using ActLibrary;
using ActLibrary.DetailSelection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ACT_Selection.Properties;
using ACT_Selection;
using System.Printing;
using System.Xml.Linq;



namespace ACT_Selection.Slider
{
    /// <summary>
    /// Slider_ECG_A_ModelWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class Slider_ECG_A_ModelWindow : Window
    {
        public Slider_ECG_A_ModelWindow(SubWinCombDataSlider_ECGA cmbSelectedItems, SubWinAttachDataSlider_ECGA attachmentModel, SubWinParentDataSlider_ECGA parentValue)
        {
            // Must run before the TextBlock assignments below, because the named XAML elements are
            // not created until it has run.
            InitializeComponent();

            // The three objects are kept by reference and are not copied, so the changes written
            // in BottunSubWindowClose_Click reach the caller; they must be set here because
            // Window_Loaded reads them.
            this.CmbSelectedItems = cmbSelectedItems;
            this.AttachmentModel = attachmentModel;
            this.ParentValue = parentValue;

            // Shows the part numbers from the caller straight away; empty ones are replaced with
            // "-" later, in Window_Loaded.
            TextBlock_MotCable.Text = AttachmentModel.MotCableModel;
            TextBlock_EncCable.Text = AttachmentModel.EncCableModel;
            TextBlock_IoCable.Text = AttachmentModel.IoCableModel;

        }

        /// <summary>
        /// Builds every combo box list from ParentValue and then restores the saved choices, in
        /// that order, because a saved text can only be selected once a matching entry exists. Each
        /// list is guarded by a Contains check on one of its entries, so running the handler again
        /// adds no duplicates.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // EBS 中空または 選定Optionが（G）・（C）の場合は（LM）・（D）は設定無し
            if (!View_cmb_MotSetSelect.Items.Contains(ACT_Selection.Properties.Resources.ACTS_CS_00000 + "(E)")
                || !View_cmb_MotSetSelect.Items.Contains(ACT_Selection.Properties.Resources.ACTS_CS_00001 + "(R)"))
            {
                // When the parent's motor set equals this resource text, only the "(E)" entry is
                // offered, and it is fixed by disabling the box. Otherwise, for the four
                // combinations of CheckMotsetD and CheckMotsetL_OptionCG, "(R)" is always present,
                // "(D)" is present only when CheckMotsetD is true, and "(L)" only when
                // CheckMotsetL_OptionCG is true.
                if (ParentValue.MotSet == ACT_Selection.Properties.Resources.ACTS_CS_00000)
                {
                    View_cmb_MotSetSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00000 + "(E)");
                    View_cmb_MotSetSelect.SelectedIndex = 0;
                    View_cmb_MotSetSelect.IsEnabled = false;
                }
                else if (!CheckMotsetD() && !CheckMotsetL_OptionCG())
                {
                    // Neither check passes, so "(R)" is left as the only motor-set entry and is
                    // preselected.
                    View_cmb_MotSetSelect.IsEnabled = true;
                    if (!View_cmb_MotSetSelect.Items.Contains(ACT_Selection.Properties.Resources.ACTS_CS_00001 + "(R)"))
                    {
                        View_cmb_MotSetSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00001 + "(R)");
                    }
                    View_cmb_MotSetSelect.Items.Remove(ACT_Selection.Properties.Resources.ACTS_CS_00002 + "(L)");
                    View_cmb_MotSetSelect.Items.Remove(ACT_Selection.Properties.Resources.ACTS_CS_00003 + "(D)");
                    View_cmb_MotSetSelect.SelectedIndex = 0;
                }
                else if (CheckMotsetD() && !CheckMotsetL_OptionCG())
                {
                    // Stroke is at least 250 and "(L)" is not allowed, so the list holds "(R)" and
                    // "(D)" and no default is chosen.
                    View_cmb_MotSetSelect.IsEnabled = true;
                    if (!View_cmb_MotSetSelect.Items.Contains(ACT_Selection.Properties.Resources.ACTS_CS_00001 + "(R)"))
                    {
                        View_cmb_MotSetSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00001 + "(R)");
                    }
                    if (!View_cmb_MotSetSelect.Items.Contains(ACT_Selection.Properties.Resources.ACTS_CS_00003 + "(D)"))
                    {
                        View_cmb_MotSetSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00003 + "(D)");
                    }
                    View_cmb_MotSetSelect.Items.Remove(ACT_Selection.Properties.Resources.ACTS_CS_00002 + "(L)");

                }
                else if (!CheckMotsetD() && CheckMotsetL_OptionCG())
                {
                    // "(L)" is allowed but the stroke is under 250 or not a number, so the list
                    // holds "(R)" and "(L)".
                    View_cmb_MotSetSelect.IsEnabled = true;
                    if (!View_cmb_MotSetSelect.Items.Contains(ACT_Selection.Properties.Resources.ACTS_CS_00001 + "(R)"))
                    {
                        View_cmb_MotSetSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00001 + "(R)");
                    }
                    if (!View_cmb_MotSetSelect.Items.Contains(ACT_Selection.Properties.Resources.ACTS_CS_00002 + "(L)"))
                    {
                        View_cmb_MotSetSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00002 + "(L)");
                    }
                    View_cmb_MotSetSelect.Items.Remove(ACT_Selection.Properties.Resources.ACTS_CS_00003 + "(D)");
                }
                else if (CheckMotsetD() && CheckMotsetL_OptionCG())
                {
                    // Both checks pass, so all three entries "(R)", "(L)" and "(D)" are offered.
                    View_cmb_MotSetSelect.IsEnabled = true;
                    if (!View_cmb_MotSetSelect.Items.Contains(ACT_Selection.Properties.Resources.ACTS_CS_00001 + "(R)"))
                    {
                        View_cmb_MotSetSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00001 + "(R)");
                    }
                    if (!View_cmb_MotSetSelect.Items.Contains(ACT_Selection.Properties.Resources.ACTS_CS_00002 + "(L)"))
                    {
                        View_cmb_MotSetSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00002 + "(L)");
                    }
                    if (!View_cmb_MotSetSelect.Items.Contains(ACT_Selection.Properties.Resources.ACTS_CS_00003 + "(D)"))
                    {
                        View_cmb_MotSetSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00003 + "(D)");
                    }
                }
            }
            // Brake
            if (!View_cmb_BrakeSelect.Items.Contains(ACT_Selection.Properties.Resources.ACTS_CS_00004 + "(N)"))
            {
                View_cmb_BrakeSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00004 + "(N)");
                View_cmb_BrakeSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00005 + "(B)");
            }
            // Encoder
            if (!View_cmb_EncoderSelect.Items.Contains(ACT_Selection.Properties.Resources.ACTS_CS_00006 + "(B)"))
            {
                View_cmb_EncoderSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00006 + "(B)");
                View_cmb_EncoderSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00007 + "(C)");
            }
            // Cable
            if (!View_cmb_CableSelect.Items.Contains(ACT_Selection.Properties.Resources.ACTS_CS_00008 + "(N00)"))
            {
                // Each label is a resource text followed by a length and a code in parentheses;
                // the same strings are saved on close and matched on the next load, so the format
                // must stay the same in both places.
                View_cmb_CableSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00008 + "(N00)");
                View_cmb_CableSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00010 + "1m(S01)");
                View_cmb_CableSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00010 + "3m(S03)");
                View_cmb_CableSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00010 + "5m(S05)");
                View_cmb_CableSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00010 + "10m(S10)");
                View_cmb_CableSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00011 + "1m(R01)");
                View_cmb_CableSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00011 + "3m(R03)");
                View_cmb_CableSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00011 + "5m(R05)");
                View_cmb_CableSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00011 + "10m(R10)");
            }
            // IF
            if (!View_cmb_IFSelect.Items.Contains(ACT_Selection.Properties.Resources.ACTS_CS_00012 + "(NP)"))
            {
                View_cmb_IFSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00012 + "(NP)");
                // These interface names are fixed strings, not resource texts; only the "(NP)"
                // entry is localized, and the IF handlers compare against that entry alone.
                View_cmb_IFSelect.Items.Add("IO-Link(LK)");
                View_cmb_IFSelect.Items.Add("CC-Link(CL)");
                View_cmb_IFSelect.Items.Add("EtherCAT(EC)");
                View_cmb_IFSelect.Items.Add("EtherNet/IP(EN)");
            }
            // Dinrail
            if (!View_cmb_DinrailSelect.Items.Contains(Properties.Resources.ACTS_CS_00013 + "(A)"))
            {
                View_cmb_DinrailSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00013 + "(A)");
                View_cmb_DinrailSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00014 + "(D)");
            }

            // IOCable
            if (!View_cmb_IOCableSelect.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(00)"))
            {
                // The IO cable lengths have no resource prefix;
                // Slider_Selection.CreateModelIoCable receives this display text as it is.
                View_cmb_IOCableSelect.Items.Add(Properties.Resources.ACTS_CS_00008 + "(00)");
                View_cmb_IOCableSelect.Items.Add("2m(02)");
                View_cmb_IOCableSelect.Items.Add("3m(03)");
                View_cmb_IOCableSelect.Items.Add("5m(05)");
                View_cmb_IOCableSelect.Items.Add("10m(10)");
            }

            // Option
            if (ParentValue.Act == "EBS")
            {
                if (ParentValue.Option == ACT_Selection.Properties.Resources.ACTS_CS_00015)
                {
                    if (!View_cmb_FittingSelect.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(N)"))
                    {
                        View_cmb_FittingSelect.Items.Add(Properties.Resources.ACTS_CS_00008 + "(N)");
                    }
                    if (View_cmb_FittingSelect.Items.Contains(Properties.Resources.ACTS_CS_00009 + "(C)"))
                    {
                        View_cmb_FittingSelect.Items.Remove(Properties.Resources.ACTS_CS_00009 + "(C)");
                    }
                    View_cmb_FittingSelect.SelectedIndex = 0;
                }
                else if (ParentValue.Option == ACT_Selection.Properties.Resources.ACTS_CS_00016 + "(P4)")
                {
                    if (!View_cmb_FittingSelect.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(N)"))
                    {
                        View_cmb_FittingSelect.Items.Add(Properties.Resources.ACTS_CS_00008 + "(N)");
                    }
                    if (!View_cmb_FittingSelect.Items.Contains(Properties.Resources.ACTS_CS_00009 + "(C)"))
                    {
                        View_cmb_FittingSelect.Items.Add(Properties.Resources.ACTS_CS_00009 + "(C)");
                    }
                }
            }
            else if (ParentValue.Act == "EJSG")
            {
                // The "EJSG" branch uses the plain 00008 text with no "(N)" suffix, unlike the
                // "EBS" branch, and its second entry is 00009 with "(V)". Options 00015 and
                // "(FP1)" get only the plain entry, "(G)" and "(C)" get only "(V)", and "(P4)"
                // gets both.
                if (ParentValue.Option == Properties.Resources.ACTS_CS_00015
                    || ParentValue.Option == Properties.Resources.ACTS_CS_00017 + "(FP1)")
                {
                    if (!View_cmb_FittingSelect.Items.Contains(Properties.Resources.ACTS_CS_00008))
                    {
                        View_cmb_FittingSelect.Items.Add(Properties.Resources.ACTS_CS_00008);
                    }
                    if (View_cmb_FittingSelect.Items.Contains(Properties.Resources.ACTS_CS_00009 + "(V)"))
                    {
                        View_cmb_FittingSelect.Items.Remove(Properties.Resources.ACTS_CS_00009 + "(V)");
                    }
                    View_cmb_FittingSelect.SelectedIndex = 0;
                }
                else if (ParentValue.Option == Properties.Resources.ACTS_CS_00018 + "(G)"
                    || ParentValue.Option == Properties.Resources.ACTS_CS_00019 + "(C)")
                {
                    // Removing the plain entry first leaves "(V)" at index 0, so the SelectedIndex
                    // of 0 below picks it.
                    if (View_cmb_FittingSelect.Items.Contains(Properties.Resources.ACTS_CS_00008))
                    {
                        View_cmb_FittingSelect.Items.Remove(Properties.Resources.ACTS_CS_00008);
                    }
                    if (!View_cmb_FittingSelect.Items.Contains(Properties.Resources.ACTS_CS_00009 + "(V)"))
                    {
                        View_cmb_FittingSelect.Items.Add(Properties.Resources.ACTS_CS_00009 + "(V)");
                    }
                    View_cmb_FittingSelect.SelectedIndex = 0;
                }
                else if (ParentValue.Option == Properties.Resources.ACTS_CS_00016 + "(P4)")
                {
                    if (!View_cmb_FittingSelect.Items.Contains(Properties.Resources.ACTS_CS_00008))
                    {
                        View_cmb_FittingSelect.Items.Add(Properties.Resources.ACTS_CS_00008);
                    }
                    if (!View_cmb_FittingSelect.Items.Contains(Properties.Resources.ACTS_CS_00009 + "(V)"))
                    {
                        View_cmb_FittingSelect.Items.Add(Properties.Resources.ACTS_CS_00009 + "(V)");
                    }
                }
            }

            // Rust
            if (ParentValue.Act == "EBS")
            {
                // Rust protection is a real choice only for "EBS": "(P4)" offers "(N)" and "(U)",
                // and other options fix the list to "(N)".
                if (ParentValue.Option == ACT_Selection.Properties.Resources.ACTS_CS_00016 + "(P4)")
                {
                    if (!View_cmb_RustSelect.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(N)"))
                    {
                        View_cmb_RustSelect.Items.Add(Properties.Resources.ACTS_CS_00008 + "(N)");
                    }
                    if (!View_cmb_RustSelect.Items.Contains(Properties.Resources.ACTS_CS_00009 + "(U)"))
                    {
                        View_cmb_RustSelect.Items.Add(Properties.Resources.ACTS_CS_00009 + "(U)");
                    }
                }
                else
                {
                    if (!View_cmb_RustSelect.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(N)"))
                    {
                        View_cmb_RustSelect.Items.Add(Properties.Resources.ACTS_CS_00008 + "(N)");
                    }
                    View_cmb_RustSelect.Items.Remove(Properties.Resources.ACTS_CS_00009 + "(U)");
                    View_cmb_RustSelect.SelectedIndex = 0;
                }
            }
            else if (ParentValue.Act == "EJSG")
            {
                // Other actuators get a single "-" entry that is selected and locked, so the field
                // is never blank and never turns pink.
                View_cmb_RustSelect.Items.Add("-");
                View_cmb_RustSelect.SelectedIndex = 0;
                View_cmb_RustSelect.IsEnabled = false;
            }
            else
            {
                View_cmb_RustSelect.Items.Add("-");
                View_cmb_RustSelect.SelectedIndex = 0;
                View_cmb_RustSelect.IsEnabled = false;
            }

            // Cable
            if (AttachmentModel.MotCableModel == "")
            {
                TextBlock_MotCable.Text = "-";
            }
            if (AttachmentModel.EncCableModel == "")
            {
                TextBlock_EncCable.Text = "-";
            }
            if (AttachmentModel.IoCableModel == "")
            {
                TextBlock_IoCable.Text = "-";
            }

            // 各コンボボックスが未入力の場合、背景色をピンク色にする
            Dispatcher.InvokeAsync(() =>
            {
                if (View_cmb_MotSetSelect?.SelectedItem == null)
                {
                    View_cmb_MotSetSelect.Background = new SolidColorBrush(Colors.LightPink);
                }
                if (View_cmb_BrakeSelect?.SelectedItem == null)
                {
                    View_cmb_BrakeSelect.Background = new SolidColorBrush(Colors.LightPink);
                }
                if (View_cmb_EncoderSelect?.SelectedItem == null)
                {
                    View_cmb_EncoderSelect.Background = new SolidColorBrush(Colors.LightPink);
                }
                if (View_cmb_CableSelect?.SelectedItem == null)
                {
                    View_cmb_CableSelect.Background = new SolidColorBrush(Colors.LightPink);
                }
                if (View_cmb_IFSelect?.SelectedItem == null)
                {
                    View_cmb_IFSelect.Background = new SolidColorBrush(Colors.LightPink);
                }
                if (View_cmb_DinrailSelect?.SelectedItem == null)
                {
                    View_cmb_DinrailSelect.Background = new SolidColorBrush(Colors.LightPink);
                }
                // A disabled IO cable box, which happens when an interface other than "(NP)" was
                // restored, is left unmarked even though it has no selection.
                if (View_cmb_IOCableSelect?.SelectedItem == null && View_cmb_IOCableSelect.IsEnabled)
                {
                    View_cmb_IOCableSelect.Background = new SolidColorBrush(Colors.LightPink);
                }
                if (View_cmb_FittingSelect?.SelectedItem == null)
                {
                    View_cmb_FittingSelect.Background = new SolidColorBrush(Colors.LightPink);
                }
                if (View_cmb_RustSelect?.SelectedItem == null)
                {
                    View_cmb_RustSelect.Background = new SolidColorBrush(Colors.LightPink);
                }
            });

            // Restores the texts saved by the confirm button. A saved text matches only if it
            // equals one of the entries built above, so a choice that is no longer offered for the
            // current parent values does not come back.
            View_cmb_MotSetSelect.SelectedItem = CmbSelectedItems.MotSet;
            View_cmb_BrakeSelect.SelectedItem = CmbSelectedItems.Brake;
            View_cmb_EncoderSelect.SelectedItem = CmbSelectedItems.Encoder;
            View_cmb_CableSelect.SelectedItem = CmbSelectedItems.Cable;
            View_cmb_IFSelect.SelectedItem = CmbSelectedItems.If;
            View_cmb_DinrailSelect.SelectedItem = CmbSelectedItems.Dinrail;
            View_cmb_IOCableSelect.SelectedItem = CmbSelectedItems.IoCable;
            View_cmb_RustSelect.SelectedItem = CmbSelectedItems.Rust;
            View_cmb_FittingSelect.SelectedItem = CmbSelectedItems.Fitting;

            // Keeps the IO cable box in the same state that View_cmb_IFSelect_DropDownClosed would
            // produce: an interface other than "(NP)" disables it.
            if (View_cmb_IFSelect.SelectedItem != null && (string)View_cmb_IFSelect.SelectedItem != ACT_Selection.Properties.Resources.ACTS_CS_00012 + "(NP)")
            {
                View_cmb_IOCableSelect.IsEnabled = false;
            }//IFでNP（無し）以外が保存されていた場合は、IOケーブル入力を無効にする
        }

        /// <summary>
        /// Runs when the motor-set list closes and keeps the fitting list consistent with the motor
        /// set that was chosen. With "(L)", the fitting entry "(C)" for "EBS" or "(V)" for "EJSG"
        /// is removed when CheckMotsetL fails, and is otherwise added back for the options that
        /// allow it.
        /// </summary>
        private void View_cmb_MotSetSelect_DropDownClosed(object sender, EventArgs e)
        {
            // EBS
            if (ParentValue.Act == "EBS")
            {
                // Compares the displayed Text rather than SelectedItem; both hold the same string
                // because every entry is a plain string.
                if (View_cmb_MotSetSelect.Text == Properties.Resources.ACTS_CS_00002 + "(L)")
                {
                    if (!CheckMotsetL())
                    {
                        View_cmb_FittingSelect.Items.Remove(Properties.Resources.ACTS_CS_00009 + "(C)");
                    }
                    else
                    {
                        // "(C)" is added back only for option "(P4)", the only "EBS" option whose
                        // loaded fitting list included it.
                        if (ParentValue.Option == ACT_Selection.Properties.Resources.ACTS_CS_00016 + "(P4)")
                        {
                            if (!View_cmb_FittingSelect.Items.Contains(Properties.Resources.ACTS_CS_00009 + "(C)"))
                            {
                                View_cmb_FittingSelect.Items.Add(Properties.Resources.ACTS_CS_00009 + "(C)");
                            }
                        }
                    }
                }
                else
                {
                    if (ParentValue.Option == ACT_Selection.Properties.Resources.ACTS_CS_00016 + "(P4)")
                    {
                        if (!View_cmb_FittingSelect.Items.Contains(Properties.Resources.ACTS_CS_00009 + "(C)"))
                        {
                            View_cmb_FittingSelect.Items.Add(Properties.Resources.ACTS_CS_00009 + "(C)");
                        }
                    }
                }
            }
            else if (ParentValue.Act == "EJSG")
            {
                if (View_cmb_MotSetSelect.Text == Properties.Resources.ACTS_CS_00002 + "(L)")
                {
                    if (!CheckMotsetL())
                    {
                        View_cmb_FittingSelect.Items.Remove(Properties.Resources.ACTS_CS_00009 + "(V)");
                    }
                    else
                    {
                        // These three options are the ones for which Window_Loaded put "(V)" into
                        // the "EJSG" fitting list, so only they get it back.
                        if (ParentValue.Option == Properties.Resources.ACTS_CS_00018 + "(G)"
                            || ParentValue.Option == Properties.Resources.ACTS_CS_00019 + "(C)"
                            || ParentValue.Option == (Properties.Resources.ACTS_CS_00016 + "(P4)"))
                        {
                            if (!View_cmb_FittingSelect.Items.Contains(Properties.Resources.ACTS_CS_00009 + "(V)"))
                            {
                                View_cmb_FittingSelect.Items.Add(Properties.Resources.ACTS_CS_00009 + "(V)");
                            }
                        }
                    }
                }
                else
                {
                    if (ParentValue.Option == Properties.Resources.ACTS_CS_00018 + "(G)"
                        || ParentValue.Option == Properties.Resources.ACTS_CS_00019 + "(C)"
                        || ParentValue.Option == Properties.Resources.ACTS_CS_00016 + "(P4)")
                    {
                        if (!View_cmb_FittingSelect.Items.Contains(Properties.Resources.ACTS_CS_00009 + "(V)"))
                        {
                            View_cmb_FittingSelect.Items.Add(Properties.Resources.ACTS_CS_00009 + "(V)");
                        }
                    }
                }
            }

            // MotSet
            if (View_cmb_MotSetSelect.SelectedItem != null)
            {
                // A selection exists now, so the pink marking set in Window_Loaded is cleared; the
                // other DropDownClosed handlers do the same for their own boxes.
                View_cmb_MotSetSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        private void View_cmb_BrakeSelect_DropDownClosed(object sender, EventArgs e)
        {
            // Brake
            if (View_cmb_BrakeSelect.SelectedItem != null)
            {
                View_cmb_BrakeSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        private void View_cmb_EncoderSelect_DropDownClosed(object sender, EventArgs e)
        {
            // Encoder
            if (View_cmb_EncoderSelect.SelectedItem != null)
            {
                View_cmb_EncoderSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// Besides clearing the pink marking, this rebuilds the motor and encoder cable part
        /// numbers from the actuator, the selected cable label and the option. With no selection,
        /// both part numbers keep their previous text.
        /// </summary>
        private void View_cmb_CableSelect_DropDownClosed(object sender, EventArgs e)
        {
            // Cable
            if (View_cmb_CableSelect.SelectedItem != null)
            {
                View_cmb_CableSelect.Background = new SolidColorBrush(Colors.White);

                // ケーブルモデル作成
                var selectionSlider = new Slider_Selection();
                // Receives the whole display label, for example the 00010 text followed by
                // "3m(S03)", so Slider_Selection has to accept the same label format that
                // Window_Loaded builds.
                TextBlock_MotCable.Text = selectionSlider.CreateModelMotCable(ParentValue.Act, (string)View_cmb_CableSelect.SelectedItem, ParentValue.Option);
                TextBlock_EncCable.Text = selectionSlider.CreateModelEncCable(ParentValue.Act, (string)View_cmb_CableSelect.SelectedItem, ParentValue.Option);
            }
        }
        /// <summary>
        /// An IO cable can only be chosen with interface "(NP)". Choosing "(NP)" enables the IO
        /// cable box and rebuilds its part number, and any other interface clears the IO cable
        /// choice and its part number.
        /// </summary>
        private void View_cmb_IFSelect_DropDownClosed(object sender, EventArgs e)
        {
            // IF
            if (View_cmb_IFSelect.SelectedItem != null)
            {
                View_cmb_IFSelect.Background = new SolidColorBrush(Colors.White);
            }

            if (View_cmb_IFSelect.Text == ACT_Selection.Properties.Resources.ACTS_CS_00012 + "(NP)")
            {
                View_cmb_IOCableSelect.IsEnabled = true;

                // ケーブルモデル作成
                var selectionSlider = new Slider_Selection();
                // Uses the IO cable box's current text, which is empty when no length has been
                // chosen yet.
                TextBlock_IoCable.Text = selectionSlider.CreateModelIoCable(View_cmb_IOCableSelect.Text);
            }
            else
            {
                // Clearing the selection also makes the text empty, so the empty IO cable value is
                // saved on close; the background is reset to white so a disabled box does not stay
                // pink.
                View_cmb_IOCableSelect.SelectedIndex = -1;
                TextBlock_IoCable.Text = "-";
                View_cmb_IOCableSelect.IsEnabled = false;
                View_cmb_IOCableSelect.Background = new SolidColorBrush(Colors.White);
            }
        }
        private void View_cmb_DinrailSelect_DropDownClosed(object sender, EventArgs e)
        {
            // Dinrail
            if (View_cmb_DinrailSelect.SelectedItem != null)
            {
                View_cmb_DinrailSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// Rebuilds the IO cable part number even when nothing is selected, passing the empty text
        /// to CreateModelIoCable.
        /// </summary>
        private void View_cmb_IOCableSelect_DropDownClosed(object sender, EventArgs e)
        {
            // IOCable
            if (View_cmb_IOCableSelect.SelectedItem != null)
            {
                View_cmb_IOCableSelect.Background = new SolidColorBrush(Colors.White);
            }

            // ケーブルモデル作成
            var selectionSlider = new Slider_Selection();
            TextBlock_IoCable.Text = selectionSlider.CreateModelIoCable(View_cmb_IOCableSelect.Text);
        }

        private void View_cmb_RustSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_RustSelect.SelectedItem != null)
            {
                View_cmb_RustSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// Adjusts the motor-set list to the chosen fitting. With "(V)", "(R)" is ensured and "(L)"
        /// is kept only when CheckMotsetL passes; with any other fitting, "(R)" and "(L)" are put
        /// back at the top in that order.
        /// </summary>
        private void View_cmb_FittingSelect_DropDownClosed(object sender, EventArgs e)
        {
            // MotSet
            if (View_cmb_FittingSelect.Text == Properties.Resources.ACTS_CS_00009 + "(V)")
            {
                // "(R)" is ensured before the Insert at index 1 below, which would fail on an
                // empty list.
                if (!View_cmb_MotSetSelect.Items.Contains(Properties.Resources.ACTS_CS_00001 + "(R)"))
                {
                    View_cmb_MotSetSelect.Items.Add(Properties.Resources.ACTS_CS_00001 + "(R)");
                }
                if (!CheckMotsetL())
                {
                    View_cmb_MotSetSelect.Items.Remove(Properties.Resources.ACTS_CS_00002 + "(L)");
                }
                else
                {
                    if (!View_cmb_MotSetSelect.Items.Contains(Properties.Resources.ACTS_CS_00002 + "(L)"))
                    {
                        // Index 1 puts "(L)" directly after the first entry, keeping the order
                        // used elsewhere in the list.
                        View_cmb_MotSetSelect.Items.Insert(1, Properties.Resources.ACTS_CS_00002 + "(L)");
                    }
                }
            }
            else
            {
                if (!View_cmb_MotSetSelect.Items.Contains(Properties.Resources.ACTS_CS_00001 + "(R)"))
                {
                    // Inserting at index 0 and then at index 1 leaves the list starting with "(R)"
                    // followed by "(L)", whatever other entries follow.
                    View_cmb_MotSetSelect.Items.Insert(0, Properties.Resources.ACTS_CS_00001 + "(R)");
                }
                if (!View_cmb_MotSetSelect.Items.Contains(Properties.Resources.ACTS_CS_00002 + "(L)"))
                {
                    View_cmb_MotSetSelect.Items.Insert(1, Properties.Resources.ACTS_CS_00002 + "(L)");
                }
            }

            // Fitting
            if (View_cmb_FittingSelect.SelectedItem != null)
            {
                View_cmb_FittingSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// はいボタン操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BottunSubWindowClose_Click(object sender, RoutedEventArgs e)
        {
            // A choice changed with the keyboard raises no DropDownClosed, so the part numbers are
            // rebuilt here from the current choices.
            View_cmb_CableSelect_DropDownClosed(sender, e);
            // The IF handler runs only when an interface is chosen, so an empty IF box does not
            // disable the IO cable box or reset its part number.
            if (View_cmb_IFSelect.SelectedItem != null)
            {
                View_cmb_IFSelect_DropDownClosed(sender, e);
            }
            // The IO cable part number is rebuilt only while that box is active, so the "-" set
            // for a non-"(NP)" interface is not overwritten.
            if (View_cmb_IOCableSelect.SelectedItem != null && View_cmb_IOCableSelect.IsEnabled)
            {
                View_cmb_IOCableSelect_DropDownClosed(sender, e);
            }
            // The displayed texts are saved rather than the item objects, because Window_Loaded
            // restores them by matching strings; an empty box saves an empty string.
            CmbSelectedItems.MotSet = View_cmb_MotSetSelect.Text;
            CmbSelectedItems.Brake = View_cmb_BrakeSelect.Text;
            CmbSelectedItems.Encoder = View_cmb_EncoderSelect.Text;
            CmbSelectedItems.Cable = View_cmb_CableSelect.Text;
            CmbSelectedItems.If = View_cmb_IFSelect.Text;
            CmbSelectedItems.Dinrail = View_cmb_DinrailSelect.Text;
            CmbSelectedItems.IoCable = View_cmb_IOCableSelect.Text;
            CmbSelectedItems.Fitting = View_cmb_FittingSelect.Text;
            CmbSelectedItems.Rust = View_cmb_RustSelect.Text;
            // Part numbers are taken from the TextBlocks as the handlers above left them, so "-"
            // is stored where there is no cable.
            AttachmentModel.MotCableModel = TextBlock_MotCable.Text;
            AttachmentModel.EncCableModel = TextBlock_EncCable.Text;
            AttachmentModel.IoCableModel = TextBlock_IoCable.Text;

            // Setting DialogResult works only for a window opened with ShowDialog. Closing the
            // dialog in any other way leaves the caller's three objects unchanged, since no other
            // method writes to them.
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Holds the choices passed in and restored by Window_Loaded; BottunSubWindowClose_Click
        /// overwrites each of its fields.
        /// </summary>
        public SubWinCombDataSlider_ECGA CmbSelectedItems { get; set; }
        /// <summary>
        /// Holds the cable part numbers, shown on open and overwritten on confirm.
        /// </summary>
        public SubWinAttachDataSlider_ECGA AttachmentModel { get; set; }
        /// <summary>
        /// Read-only context for the dialog: Act, Option, MotSet, Stroke and Size decide which
        /// entries each list offers.
        /// </summary>
        public SubWinParentDataSlider_ECGA ParentValue { get; set; }

        /// <summary>
        /// モータセット（DRIVE）条件チェック
        /// </summary>
        /// <returns></returns>
        private bool CheckMotsetD()
        {
            // Returns true only when Stroke parses as an integer of at least 250. For example,
            // "300" gives true, while "249" and an empty string give false; a failed parse leaves
            // stroke at 0, which also fails the range test.
            bool ret = true;

            if (!int.TryParse(ParentValue.Stroke, out int stroke))
            {
                ret = false;
            }
            if (stroke < 250)
            {
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// モータセット（LONG PULLER）条件チェック
        /// </summary>
        /// <returns></returns>
        private bool CheckMotsetL()
        {
            // Returns false when Stroke is not an integer, or when the stroke is 50 or less and
            // Size is "04" or "05"; otherwise it returns true. For example, stroke "50" with size
            // "04" gives false, "51" with "04" gives true, and "50" with "06" gives true.
            bool ret = true;

            if (!int.TryParse(ParentValue.Stroke, out int stroke))
            {
                ret = false;
            }
            if (stroke <= 50)
            {
                if (ParentValue.Size == "04" || ParentValue.Size == "05")
                {
                    ret = false;
                }
            }

            return ret;
        }

        private bool CheckMotsetL_OptionCG()
        {
            // Same test as CheckMotsetL, except that a short stroke with size "04" or "05" blocks
            // "(L)" only when Option is "(G)" or "(C)". For example, stroke "40", size "05" and
            // option "(P4)" give true, whereas the same values with option "(G)" give false. A
            // Stroke that is not a number still gives false.
            bool ret = true;

            if (!int.TryParse(ParentValue.Stroke, out int stroke))
            {
                ret = false;
            }
            if (stroke <= 50)
            {
                if (ParentValue.Size == "04" || ParentValue.Size == "05")
                {
                    if (ParentValue.Option == Properties.Resources.ACTS_CS_00018 + "(G)"
                        || ParentValue.Option == Properties.Resources.ACTS_CS_00019 + "(C)")
                    {
                        ret = false;
                    }
                }
            }

            return ret;
        }


    }
}
