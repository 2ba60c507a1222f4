/*
 * Edit dialog for one actuator model's option choices. The constructor takes three caller-owned
 * objects: saved combo texts, cable part numbers and parent settings. Window_Loaded fills the
 * combo lists, restores the saved selections and highlights any combo still left empty. Each
 * DropDownClosed handler clears that highlight once a choice exists. The cable and interface
 * handlers also update the cable part numbers or the CC-Link connector combo. The close button
 * writes the combo texts and part numbers back into the same objects and returns a true dialog
 * result.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ActLibrary.DetailSelection;
using ACT_Selection.Slider;

using ACT_Selection.Properties;

namespace ACT_Selection.Guide
{
    public partial class Guide_FENLATIA_A_ModelWindow : Window
    {
        /// <summary>
        /// Holds the display text of each combo between openings. It is read on load to restore the
        /// selections and overwritten on close. Its members are assigned through this property, so
        /// it is a reference type and the caller sees the new values.
        /// </summary>
        public SubWinCombDataGuide_ECMGA CmbSelectedItems { get; set; }
        /// <summary>
        /// Motor and encoder cable part numbers, shown in the two text blocks and written back on
        /// close.
        /// </summary>
        public SubWinAttachDataGuide_ECMGA AttachmentModel { get; set; }
        /// <summary>
        /// Read-only context from the parent. MotSet decides whether the motor-set combo is locked,
        /// and Act decides whether the option combo is used.
        /// </summary>
        public SubWinParentDataGuide_ECMGA ParentValue { get; set; }


        /// <summary>
        /// None of the three arguments is checked for null. Each one is dereferenced here or on
        /// load.
        /// </summary>
        public Guide_FENLATIA_A_ModelWindow(SubWinCombDataGuide_ECMGA cmbSelectedItems, SubWinAttachDataGuide_ECMGA attachmentModel, SubWinParentDataGuide_ECMGA parentValue)
        {
            InitializeComponent();

            this.CmbSelectedItems = cmbSelectedItems;
            this.AttachmentModel = attachmentModel;
            this.ParentValue = parentValue;

            // These texts can be replaced on load by "-" when empty, or rebuilt by the cable
            // handler.
            TextBlock_MotCable.Text = AttachmentModel.MotCableModel;
            TextBlock_EncCable.Text = AttachmentModel.EncCableModel;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // A matching parent MotSet gets a single fixed entry, which is selected and then
            // disabled, so the user cannot change it.
            if (ParentValue.MotSet == Properties.Resources.ACTS_CS_00000)
            {
                View_cmb_MotSetSelect.Items.Add(Properties.Resources.ACTS_CS_00000 + "(E)");
                View_cmb_MotSetSelect.SelectedIndex = 0;
                View_cmb_MotSetSelect.IsEnabled = false;
            }
            // Each list is filled only when its first item is missing. A second Loaded event
            // therefore adds no duplicates. Each item is shown text plus a code in parentheses,
            // and the same text is what gets saved and matched on reopening.
            if (!View_cmb_BrakeSelect.Items.Contains(Properties.Resources.ACTS_CS_00004 + "(N)"))
            {
                View_cmb_BrakeSelect.Items.Add(Properties.Resources.ACTS_CS_00004 + "(N)");
                View_cmb_BrakeSelect.Items.Add(Properties.Resources.ACTS_CS_00005 + "(B)");
            }
            if (!View_cmb_EncoderSelect.Items.Contains(Properties.Resources.ACTS_CS_00006 + "(B)"))
            {
                View_cmb_EncoderSelect.Items.Add(Properties.Resources.ACTS_CS_00006 + "(B)");
                View_cmb_EncoderSelect.Items.Add(Properties.Resources.ACTS_CS_00007 + "(C)");
            }
            if (!View_cmb_CableSelect.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(N00)"))
            {
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00008 + "(N00)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 1m(S01)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 3m(S03)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 5m(S05)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 10m(S10)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 1m(R01)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 3m(R03)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 5m(R05)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 10m(R10)");
            }
            // For these two Act values the option combo is emptied and locked. Its white
            // background keeps the later highlight pass from marking it as required.
            if (ParentValue.Act == "GSTG" || ParentValue.Act == "LRXG-STG")
            {
                View_cmb_OptionSelect.Items.Clear();

                View_cmb_OptionSelect.SelectedIndex = -1;
                View_cmb_OptionSelect.IsEnabled = false;
                View_cmb_OptionSelect.Background = new SolidColorBrush(Colors.White);
            }
            else if (!View_cmb_OptionSelect.Items.Contains(Properties.Resources.ACTS_CS_00152))
            {
                View_cmb_OptionSelect.Items.Add(Properties.Resources.ACTS_CS_00152);
                View_cmb_OptionSelect.Items.Add(Properties.Resources.ACTS_CS_00153);
            }
            if (!View_cmb_EndUnitSelect.Items.Contains(Properties.Resources.ACTS_CS_00020 + "(A)"))
            {
                View_cmb_EndUnitSelect.Items.Add(Properties.Resources.ACTS_CS_00020 + "(A)");
                View_cmb_EndUnitSelect.Items.Add(Properties.Resources.ACTS_CS_00021 + "(N)");
            }
            if (!View_cmb_IfSelect.Items.Contains("CC-Link(CL)"))
            {
                View_cmb_IfSelect.Items.Add("CC-Link(CL)");
                View_cmb_IfSelect.Items.Add("EtherCAT(EC)");
                View_cmb_IfSelect.Items.Add("EtherNet/IP(EN)");
                View_cmb_IfSelect.Items.Add("PROFINET(EP)");
            }
            if (!View_cmb_CclkConnectorCableSelect.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(NN)"))
            {
                View_cmb_CclkConnectorCableSelect.Items.Add(Properties.Resources.ACTS_CS_00008 + "(NN)");
                View_cmb_CclkConnectorCableSelect.Items.Add(Properties.Resources.ACTS_CS_00022 + "(1N)");
                View_cmb_CclkConnectorCableSelect.Items.Add(Properties.Resources.ACTS_CS_00023 + "(2N)");
            }
            if (!View_cmb_AxisNumSelect.Items.Contains(Properties.Resources.ACTS_CS_00024 + "(A1)"))
            {
                View_cmb_AxisNumSelect.Items.Add(Properties.Resources.ACTS_CS_00024 + "(A1)");
                View_cmb_AxisNumSelect.Items.Add(Properties.Resources.ACTS_CS_00025 + "(A2)");
            }
            // An empty part number is shown as "-". On close that "-" is what gets saved back into
            // AttachmentModel.
            if (AttachmentModel.MotCableModel == "")
            {
                TextBlock_MotCable.Text = "-";
            }
            if (AttachmentModel.EncCableModel == "")
            {
                TextBlock_EncCable.Text = "-";
            }

            // InvokeAsync queues this check, so it runs only after the whole handler has returned.
            // By then the saved selections below are restored, and only combos that still have no
            // selection get the highlight colour.
            Dispatcher.InvokeAsync(() =>
            {
                if (View_cmb_MotSetSelect.SelectedItem == null)
                {
                    View_cmb_MotSetSelect.Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xB6, 0xC1));
                }
                if (View_cmb_BrakeSelect.SelectedItem == null)
                {
                    View_cmb_BrakeSelect.Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xB6, 0xC1));
                }
                if (View_cmb_EncoderSelect.SelectedItem == null)
                {
                    View_cmb_EncoderSelect.Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xB6, 0xC1));
                }
                if (View_cmb_CableSelect.SelectedItem == null)
                {
                    View_cmb_CableSelect.Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xB6, 0xC1));
                }
                // The option combo is exempt for the two Act values that lock it on load.
                if (View_cmb_OptionSelect.SelectedItem == null && ParentValue.Act != "GSTG" && ParentValue.Act != "LRXG-STG")
                {
                    View_cmb_OptionSelect.Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xB6, 0xC1));
                }
                if (View_cmb_EndUnitSelect.SelectedItem == null)
                {
                    View_cmb_EndUnitSelect.Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xB6, 0xC1));
                }
                if (View_cmb_IfSelect.SelectedItem == null)
                {
                    View_cmb_IfSelect.Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xB6, 0xC1));
                }
                // The IsEnabled test sees the state set at the end of this handler. A connector
                // combo locked by a non-CC-Link interface is therefore not highlighted.
                if (View_cmb_CclkConnectorCableSelect.SelectedItem == null && View_cmb_CclkConnectorCableSelect.IsEnabled)
                {
                    View_cmb_CclkConnectorCableSelect.Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xB6, 0xC1));
                }
                if (View_cmb_AxisNumSelect.SelectedItem == null)
                {
                    View_cmb_AxisNumSelect.Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xB6, 0xC1));
                }
            });

            // The saved choices are selected only now, after the lists above got their items.
            View_cmb_MotSetSelect.SelectedItem = CmbSelectedItems.MotSet;
            // A saved text that equals none of the list items leaves that combo without a
            // selection. The queued pass above then highlights it.
            View_cmb_BrakeSelect.SelectedItem = CmbSelectedItems.Brake;
            View_cmb_EncoderSelect.SelectedItem = CmbSelectedItems.Encoder;
            View_cmb_CableSelect.SelectedItem = CmbSelectedItems.Cable;
            View_cmb_OptionSelect.SelectedItem = CmbSelectedItems.Option;
            View_cmb_EndUnitSelect.SelectedItem = CmbSelectedItems.EndUnit;
            View_cmb_IfSelect.SelectedItem = CmbSelectedItems.If;
            View_cmb_CclkConnectorCableSelect.SelectedItem = CmbSelectedItems.CclkConnector;
            View_cmb_AxisNumSelect.SelectedItem = CmbSelectedItems.AxisNum;

            // A saved interface other than CC-Link locks the connector combo again.
            if (View_cmb_IfSelect.SelectedItem is not null && (string)View_cmb_IfSelect.SelectedItem != "CC-Link(CL)")
            {
                View_cmb_CclkConnectorCableSelect.IsEnabled = false;
            }
        }

        /// <summary>
        /// The highlight is removed only when the closed dropdown leaves a selection, so a combo
        /// closed without choosing stays marked.
        /// </summary>
        private void View_cmb_MotSetSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_MotSetSelect.SelectedItem is not null)
            {
                View_cmb_MotSetSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        private void View_cmb_BrakeSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_BrakeSelect.SelectedItem is not null)
            {
                View_cmb_BrakeSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        private void View_cmb_EncoderSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_EncoderSelect.SelectedItem is not null)
            {
                View_cmb_EncoderSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// Besides clearing the highlight, this rebuilds both cable part numbers from the chosen
        /// cable text alone. The other arguments are passed as empty strings.
        /// </summary>
        private void View_cmb_CableSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_CableSelect.SelectedItem is not null)
            {
                View_cmb_CableSelect.Background = new SolidColorBrush(Colors.White);
                Slider_Selection name = new Slider_Selection();
                // For example, choosing the 3m(S03) entry passes that full display text to both
                // builders. Their results replace the text shown and later saved.
                TextBlock_MotCable.Text = name.CreateModelMotCable("", (string)View_cmb_CableSelect.SelectedItem, "");
                TextBlock_EncCable.Text = name.CreateModelEncCable("", (string)View_cmb_CableSelect.SelectedItem, "");
            }
        }

        private void View_cmb_OptionSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_OptionSelect.SelectedItem is not null)
            {
                View_cmb_OptionSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        private void View_cmb_EndUnitSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_EndUnitSelect.SelectedItem is not null)
            {
                View_cmb_EndUnitSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// The combo's Text is checked here rather than its SelectedItem.
        /// </summary>
        private void View_cmb_IfSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_IfSelect.SelectedItem is not null)
            {
                View_cmb_IfSelect.Background = new SolidColorBrush(Colors.White);
            }

            // CC-Link re-enables the connector combo and keeps whatever selection it has. The
            // queued highlight pass has already run, so a connector combo enabled here with no
            // selection is not marked until a dropdown is used.
            if (View_cmb_IfSelect.Text == "CC-Link(CL)")
            {
                View_cmb_CclkConnectorCableSelect.IsEnabled = true;
            }
            else if (View_cmb_IfSelect.Text != "")
            {
                View_cmb_CclkConnectorCableSelect.SelectedItem = Properties.Resources.ACTS_CS_00008 + "(NN)";
                View_cmb_CclkConnectorCableSelect.IsEnabled = false;
                View_cmb_CclkConnectorCableSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        private void View_cmb_CclkConnectorCableSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_CclkConnectorCableSelect.SelectedItem is not null)
            {
                View_cmb_CclkConnectorCableSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        private void View_cmb_AxisNumSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_AxisNumSelect.SelectedItem is not null)
            {
                View_cmb_AxisNumSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// Runs the cable handler first. It rebuilds only when a cable is selected; otherwise the
        /// shown part numbers, possibly "-", are saved as they are.
        /// </summary>
        private void BottunSubWindowClose_Click(object sender, RoutedEventArgs e)
        {
            // A choice changed with the keyboard raises no DropDownClosed, so the part numbers are
            // rebuilt here from the current choices.
            View_cmb_CableSelect_DropDownClosed(sender, e);
            // 各コンボボックスとテキストブロックの値を保存する
            CmbSelectedItems.MotSet = View_cmb_MotSetSelect.Text;
            CmbSelectedItems.Brake = View_cmb_BrakeSelect.Text;
            CmbSelectedItems.Encoder = View_cmb_EncoderSelect.Text;
            CmbSelectedItems.Cable = View_cmb_CableSelect.Text;
            CmbSelectedItems.Option = View_cmb_OptionSelect.Text;
            CmbSelectedItems.EndUnit = View_cmb_EndUnitSelect.Text;
            CmbSelectedItems.If = View_cmb_IfSelect.Text;
            CmbSelectedItems.CclkConnector = View_cmb_CclkConnectorCableSelect.Text;
            CmbSelectedItems.AxisNum = View_cmb_AxisNumSelect.Text;

            // The text blocks are saved as shown, including a "-" placeholder.
            AttachmentModel.MotCableModel = TextBlock_MotCable.Text;
            AttachmentModel.EncCableModel = TextBlock_EncCable.Text;

            // A true result tells a caller that opened the window with ShowDialog to keep the
            // updated objects.
            this.DialogResult = true;
            Close();
        }
    }
}
