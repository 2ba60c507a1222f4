/*
 * Shows a dialog for picking the GSSD2 options. The caller passes in three data objects. The
 * constructor shows the current cable part numbers. The Loaded handler fills each combo box once,
 * restores the stored choices and then, on a deferred dispatcher call, paints every combo still
 * empty in pink. Each DropDownClosed handler clears that highlight once a choice exists. Some also
 * keep dependent combos consistent: option locks or unlocks accessory, interface locks or unlocks
 * the connector cable, and cable recomputes both cable part numbers. The close button copies every
 * combo's text and both part numbers back into the caller's objects and confirms the dialog.
 */
using ACT_Selection.Slider;
using Loc_Resources = ACT_Selection.Properties.Resources;
using ActLibrary.DetailSelection;
using System;
using System.Windows;
using System.Windows.Media;


namespace ACT_Selection.Rod
{
    public partial class GSSD2_FENLATIA_A_ModelWindow : Window
    {
        /// <summary>
        /// Holds one display string per combo. Loaded reads it to restore the last choices, and the
        /// close button overwrites every field with the combos' current text.
        /// </summary>
        public SubWinCombDataGSSD2_ECMGA CmbSelectedItems { get; set; }
        /// <summary>
        /// Holds the motor and encoder cable part numbers. They are shown in the two text blocks
        /// and written back from those blocks on close.
        /// </summary>
        public SubWinAttachDataGSSD2_ECMGA AttachmentModel { get; set; }
        public SubWinParentDataGSSD2_ECMGA ParentValue { get; set; }

        /// <summary>
        /// The data objects are kept by reference and their members are assigned at close, so the
        /// caller sees the new values after the dialog returns. The text blocks start with the
        /// caller's part numbers until a cable is picked.
        /// </summary>
        public GSSD2_FENLATIA_A_ModelWindow(SubWinCombDataGSSD2_ECMGA cmbSelectedItems, SubWinAttachDataGSSD2_ECMGA attachmentModel, SubWinParentDataGSSD2_ECMGA parentValue)
        {
            InitializeComponent();

            CmbSelectedItems = cmbSelectedItems;
            AttachmentModel = attachmentModel;
            ParentValue = parentValue;

            TextBlock_MotCable_GSSD2.Text = AttachmentModel.MotCableModel;
            TextBlock_EncCable_GSSD2.Text = AttachmentModel.EncCableModel;

        }


        /// <summary>
        /// Builds every item as localized resource text plus a code in parentheses. Restoring a
        /// selection later only works if the stored string matches one of these items exactly.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Every list is filled only when its first entry is missing, so a repeated Loaded
            // event never duplicates items.
            if (!View_cmb_BrakeSelect_GSSD2.Items.Contains(Loc_Resources.ACTS_CS_00004 + "(N)"))
            {
                View_cmb_BrakeSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00004 + "(N)");
                View_cmb_BrakeSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00005 + "(B)");
            }

            if (!View_cmb_EncoderSelect_GSSD2.Items.Contains(Loc_Resources.ACTS_CS_00006 + "(B)"))
            {
                View_cmb_EncoderSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00006 + "(B)");
                View_cmb_EncoderSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00007 + "(C)");
            }

            if (!View_cmb_CableSelect_GSSD2.Items.Contains(Loc_Resources.ACTS_CS_00008 + "(N00)"))
            {

                View_cmb_CableSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00008 + "(N00)");
                View_cmb_CableSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00010 + " 1m(S01)");
                View_cmb_CableSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00010 + " 3m(S03)");
                View_cmb_CableSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00010 + " 5m(S05)");
                View_cmb_CableSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00010 + " 10m(S10)");
                View_cmb_CableSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00011 + " 1m(R01)");
                View_cmb_CableSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00011 + " 3m(R03)");
                View_cmb_CableSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00011 + " 5m(R05)");
                View_cmb_CableSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00011 + " 10m(R10)");
            }

            // The plain ACTS_CS_00105 entry, without a code suffix, is the value that both this
            // handler and the option DropDownClosed handler test to lock the accessory combo.
            if (!View_cmb_OptionSelect_GSSD2.Items.Contains(Loc_Resources.ACTS_CS_00105))
            {
                View_cmb_OptionSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00105);
                View_cmb_OptionSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00106 + "(N)");
            }
            // Restored here, before the accessory list below that depends on it.
            View_cmb_OptionSelect_GSSD2.SelectedItem = CmbSelectedItems.Option;

            if (!View_cmb_FlangeSelect_GSSD2.Items.Contains(Loc_Resources.ACTS_CS_00107))
            {
                View_cmb_FlangeSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00107);
                View_cmb_FlangeSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00109 + "(FA)");
            }

            // The accessory list depends on the restored option, so it is rebuilt per case rather
            // than filled once like the other combos.
            if ((string)View_cmb_OptionSelect_GSSD2.SelectedItem == Loc_Resources.ACTS_CS_00105)//コンボボックスで”オプションなし”の場合
            {
                if (!View_cmb_AccessorySelect_GSSD2.Items.Contains(Loc_Resources.ACTS_CS_00108))
                {
                    View_cmb_AccessorySelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00108);
                }
                // ACTS_CS_00108 is added before the other accessory items in every path, so index
                // 0 is always that entry. The locked combo therefore shows it as the only allowed
                // accessory.
                View_cmb_AccessorySelect_GSSD2.SelectedIndex = 0;
                View_cmb_AccessorySelect_GSSD2.IsEnabled = false;
                View_cmb_AccessorySelect_GSSD2.Items.Remove(Loc_Resources.ACTS_CS_00110 + "(I)");
                View_cmb_AccessorySelect_GSSD2.Items.Remove(Loc_Resources.ACTS_CS_00111 + "(Y)");

            }
            else//コンボボックスでオプション指定がある場合
            {
                // With an option chosen, all three accessory entries are made available and the
                // combo is unlocked. Each add is guarded, so the (I) and (Y) entries removed in
                // the other branch come back without duplicates.
                if (!View_cmb_AccessorySelect_GSSD2.Items.Contains(Loc_Resources.ACTS_CS_00108))
                {
                    View_cmb_AccessorySelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00108);
                }

                if (!View_cmb_AccessorySelect_GSSD2.Items.Contains(Loc_Resources.ACTS_CS_00110 + "(I)"))
                {
                    View_cmb_AccessorySelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00110 + "(I)");
                }

                if (!View_cmb_AccessorySelect_GSSD2.Items.Contains(Loc_Resources.ACTS_CS_00111 + "(Y)"))
                {
                    View_cmb_AccessorySelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00111 + "(Y)");
                }
                View_cmb_AccessorySelect_GSSD2.IsEnabled = true;
            }

            if (!View_cmb_EndUnitSelect_GSSD2.Items.Contains(Loc_Resources.ACTS_CS_00020 + "(A)"))
            {
                View_cmb_EndUnitSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00020 + "(A)");
                View_cmb_EndUnitSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00021 + "(N)");
            }

            // The interface names are fixed strings, not resources. Both the CC-Link check after
            // restoring and the interface DropDownClosed handler compare against "CC-Link(CL)"
            // literally, so all three must change together.
            if (!View_cmb_IfSelect_GSSD2.Items.Contains("CC-Link(CL)"))
            {
                View_cmb_IfSelect_GSSD2.Items.Add("CC-Link(CL)");
                View_cmb_IfSelect_GSSD2.Items.Add("EtherCAT(EC)");
                View_cmb_IfSelect_GSSD2.Items.Add("EtherNet/IP(EN)");
                View_cmb_IfSelect_GSSD2.Items.Add("PROFINET(EP)");
            }

            // The ACTS_CS_00008 "(NN)" entry is also the value the interface handler forces when a
            // non-CC-Link interface is chosen.
            if (!View_cmb_CclkConnectorCableSelect_GSSD2.Items.Contains(Loc_Resources.ACTS_CS_00008 + "(NN)"))
            {
                View_cmb_CclkConnectorCableSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00008 + "(NN)");
                View_cmb_CclkConnectorCableSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00022 + "(1N)");
                View_cmb_CclkConnectorCableSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00023 + "(2N)");
            }

            if (!View_cmb_AxisNumSelect_GSSD2.Items.Contains(Loc_Resources.ACTS_CS_00024 + "(A1)"))
            {
                View_cmb_AxisNumSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00024 + "(A1)");
                View_cmb_AxisNumSelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00025 + "(A2)");
            }

            // InvokeAsync queues this check to run after the Loaded handler returns. The restored
            // selections below and the connector lock are therefore already applied when the empty
            // combos are tested, and only choices still missing turn pink.
            this.Dispatcher.InvokeAsync(() =>
            {
                if (View_cmb_BrakeSelect_GSSD2.SelectedItem == null)
                {
                    View_cmb_BrakeSelect_GSSD2.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                if (View_cmb_EncoderSelect_GSSD2.SelectedItem == null)
                {
                    View_cmb_EncoderSelect_GSSD2.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                if (View_cmb_CableSelect_GSSD2.SelectedItem == null)
                {
                    View_cmb_CableSelect_GSSD2.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                if (View_cmb_OptionSelect_GSSD2.SelectedItem == null)
                {
                    View_cmb_OptionSelect_GSSD2.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                if (View_cmb_FlangeSelect_GSSD2.SelectedItem == null)
                {
                    View_cmb_FlangeSelect_GSSD2.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                if (View_cmb_AccessorySelect_GSSD2.SelectedItem == null)
                {
                    View_cmb_AccessorySelect_GSSD2.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                if (View_cmb_EndUnitSelect_GSSD2.SelectedItem == null)
                {
                    View_cmb_EndUnitSelect_GSSD2.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                if (View_cmb_IfSelect_GSSD2.SelectedItem == null)
                {
                    View_cmb_IfSelect_GSSD2.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                // The connector combo is only flagged while enabled. Example: a stored interface
                // of "EtherCAT(EC)" disables it during Loaded, so it stays unhighlighted even with
                // no selection.
                if (View_cmb_CclkConnectorCableSelect_GSSD2.SelectedItem == null && View_cmb_CclkConnectorCableSelect_GSSD2.IsEnabled)
                {
                    View_cmb_CclkConnectorCableSelect_GSSD2.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                if (View_cmb_AxisNumSelect_GSSD2.SelectedItem == null)
                {
                    View_cmb_AxisNumSelect_GSSD2.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

            });

            // The stored choices are matched by value against the item strings built above.
            // These include the localized text plus the code suffix, for example the
            // ACTS_CS_00004 text followed by "(N)".
            View_cmb_BrakeSelect_GSSD2.SelectedItem = CmbSelectedItems.Brake;
            View_cmb_EncoderSelect_GSSD2.SelectedItem = CmbSelectedItems.Encoder;
            View_cmb_CableSelect_GSSD2.SelectedItem = CmbSelectedItems.Cable;
            View_cmb_FlangeSelect_GSSD2.SelectedItem = CmbSelectedItems.Flange;
            View_cmb_AccessorySelect_GSSD2.SelectedItem = CmbSelectedItems.Accessory;
            View_cmb_EndUnitSelect_GSSD2.SelectedItem = CmbSelectedItems.EndUnit;
            View_cmb_IfSelect_GSSD2.SelectedItem = CmbSelectedItems.If;
            View_cmb_CclkConnectorCableSelect_GSSD2.SelectedItem = CmbSelectedItems.CclkConnector;
            View_cmb_AxisNumSelect_GSSD2.SelectedItem = CmbSelectedItems.AxisNum;

            // A saved interface other than CC-Link locks the connector combo again.
            if (View_cmb_IfSelect_GSSD2.SelectedItem != null && (string)View_cmb_IfSelect_GSSD2.SelectedItem != "CC-Link(CL)")
            {
                View_cmb_CclkConnectorCableSelect_GSSD2.IsEnabled = false;
            }
        }

        /// <summary>
        /// Every DropDownClosed handler follows the same rule: the pink highlight is cleared only
        /// when a choice exists. Closing the list without picking anything leaves the combo marked.
        /// </summary>
        private void View_cmb_BrakeSelect_GSSD2_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_BrakeSelect_GSSD2.SelectedItem != null)
            {
                View_cmb_BrakeSelect_GSSD2.Background = new SolidColorBrush(Colors.White);
            }
        }

        private void View_cmb_EncoderSelect_GSSD2_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_EncoderSelect_GSSD2.SelectedItem != null)
            {
                View_cmb_EncoderSelect_GSSD2.Background = new SolidColorBrush(Colors.White);
            }
        }

        private void View_cmb_CableSelect_GSSD2_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_CableSelect_GSSD2.SelectedItem != null)
            {
                View_cmb_CableSelect_GSSD2.Background = new SolidColorBrush(Colors.White);

                // The two part numbers are derived from the model name "GSSD2" and the full cable
                // item string, including its code suffix such as "(S03)". They replace the text
                // blocks that the close button later copies into AttachmentModel.
                Slider_Selection cableModel = new Slider_Selection();
                TextBlock_MotCable_GSSD2.Text = cableModel.CreateModelMotCable("GSSD2", (string)View_cmb_CableSelect_GSSD2.SelectedItem, "");
                TextBlock_EncCable_GSSD2.Text = cableModel.CreateModelEncCable("GSSD2", (string)View_cmb_CableSelect_GSSD2.SelectedItem, "");
            }
        }

        private void View_cmb_OptionSelect_GSSD2_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_OptionSelect_GSSD2.SelectedItem != null)
            {
                View_cmb_OptionSelect_GSSD2.Background = new SolidColorBrush(Colors.White);
            }

            // Compares the displayed text with the no-option entry. In that case the accessory
            // jumps to its first entry, the ACTS_CS_00108 item, and is treated as filled, so its
            // highlight is cleared before it is locked.
            if (View_cmb_OptionSelect_GSSD2.Text == Loc_Resources.ACTS_CS_00105)
            {
                View_cmb_AccessorySelect_GSSD2.SelectedIndex = 0;
                View_cmb_AccessorySelect_GSSD2.Background = new SolidColorBrush(Colors.White);
                View_cmb_AccessorySelect_GSSD2.IsEnabled = false;
            }
            else
            {
                // Any other option unlocks the accessory combo and makes sure all three entries
                // exist, using the same guarded adds as Loaded.
                if (!View_cmb_AccessorySelect_GSSD2.Items.Contains(Loc_Resources.ACTS_CS_00108))
                {
                    View_cmb_AccessorySelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00108);
                }

                if (!View_cmb_AccessorySelect_GSSD2.Items.Contains(Loc_Resources.ACTS_CS_00110 + "(I)"))
                {
                    View_cmb_AccessorySelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00110 + "(I)");
                }

                if (!View_cmb_AccessorySelect_GSSD2.Items.Contains(Loc_Resources.ACTS_CS_00111 + "(Y)"))
                {
                    View_cmb_AccessorySelect_GSSD2.Items.Add(Loc_Resources.ACTS_CS_00111 + "(Y)");
                }
                View_cmb_AccessorySelect_GSSD2.IsEnabled = true;
            }


        }

        /// <summary>
        /// Only clears the highlight; flange has no dependent combos.
        /// </summary>
        private void View_cmb_FlangeSelect_GSSD2_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_FlangeSelect_GSSD2.SelectedItem != null)
            {
                View_cmb_FlangeSelect_GSSD2.Background = new SolidColorBrush(Colors.White);
            }

        }

        private void View_cmb_AccessorySelect_GSSD2_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_AccessorySelect_GSSD2.SelectedItem != null)
            {
                View_cmb_AccessorySelect_GSSD2.Background = new SolidColorBrush(Colors.White);
            }
        }

        private void View_cmb_EndUnitSelect_GSSD2_DropDownClosed(object sender, EventArgs e)
        {

            if (View_cmb_EndUnitSelect_GSSD2.SelectedItem != null)
            {
                View_cmb_EndUnitSelect_GSSD2.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// Three cases: CC-Link unlocks the connector combo, another interface resets and locks it,
        /// and empty text leaves it unchanged.
        /// </summary>
        private void View_cmb_IfSelect_GSSD2_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_IfSelect_GSSD2.SelectedItem != null)
            {
                View_cmb_IfSelect_GSSD2.Background = new SolidColorBrush(Colors.White);
            }

            if (View_cmb_IfSelect_GSSD2.Text == "CC-Link(CL)")
            {
                // Unlocking keeps whatever connector value was set before. After switching away
                // and back it stays at the forced "(NN)" entry until changed.
                View_cmb_CclkConnectorCableSelect_GSSD2.IsEnabled = true;
            }
            else if (View_cmb_IfSelect_GSSD2.Text != "")
            {
                // Forcing the "(NN)" entry gives the locked combo a value, which is why its
                // highlight is also cleared here.
                View_cmb_CclkConnectorCableSelect_GSSD2.SelectedItem = Loc_Resources.ACTS_CS_00008 + "(NN)";
                View_cmb_CclkConnectorCableSelect_GSSD2.IsEnabled = false;
                View_cmb_CclkConnectorCableSelect_GSSD2.Background = new SolidColorBrush(Colors.White);
            }

        }

        /// <summary>
        /// The connector combo has no dependents, so only the highlight is updated.
        /// </summary>
        private void View_cmb_CclkConnectorCableSelect_GSSD2_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_CclkConnectorCableSelect_GSSD2.SelectedItem != null)
            {
                View_cmb_CclkConnectorCableSelect_GSSD2.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// Axis count affects nothing else in this window; only the highlight is updated.
        /// </summary>
        private void View_cmb_AxisNumSelect_GSSD2_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_AxisNumSelect_GSSD2.SelectedItem != null)
            {
                View_cmb_AxisNumSelect_GSSD2.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// Setting DialogResult only works when the window was opened with ShowDialog. Otherwise
        /// WPF throws InvalidOperationException.
        /// </summary>
        private void BottunSubWindowClose_Click(object sender, RoutedEventArgs e)
        {
            // A choice changed with the keyboard raises no DropDownClosed, so the part numbers are
            // rebuilt here from the current choices.
            View_cmb_CableSelect_GSSD2_DropDownClosed(sender, e);
            // Text is the displayed string of the selected item, which is the same string Loaded
            // builds. These values can be matched by SelectedItem the next time the dialog opens.
            CmbSelectedItems.Brake = View_cmb_BrakeSelect_GSSD2.Text;
            CmbSelectedItems.Encoder = View_cmb_EncoderSelect_GSSD2.Text;
            CmbSelectedItems.Cable = View_cmb_CableSelect_GSSD2.Text;
            CmbSelectedItems.Option = View_cmb_OptionSelect_GSSD2.Text;
            CmbSelectedItems.Flange = View_cmb_FlangeSelect_GSSD2.Text;
            CmbSelectedItems.Accessory = View_cmb_AccessorySelect_GSSD2.Text;
            CmbSelectedItems.EndUnit = View_cmb_EndUnitSelect_GSSD2.Text;
            CmbSelectedItems.If = View_cmb_IfSelect_GSSD2.Text;
            CmbSelectedItems.CclkConnector = View_cmb_CclkConnectorCableSelect_GSSD2.Text;
            CmbSelectedItems.AxisNum = View_cmb_AxisNumSelect_GSSD2.Text;

            // The part numbers come from the text blocks, which hold either the caller's values or
            // the ones just recomputed from the current cable choice.
            AttachmentModel.MotCableModel = TextBlock_MotCable_GSSD2.Text;
            AttachmentModel.EncCableModel = TextBlock_EncCable_GSSD2.Text;

            // True tells the ShowDialog caller that the choices above were saved. Closing by other
            // means leaves the caller's objects unchanged.
            DialogResult = true;
            Close();
        }
    }
}
