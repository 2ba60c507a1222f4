/*
 * A modal dialog for choosing the options of a gripper part number (connector outlet, cable, end
 * unit, interface, CC-Link connector cable, axis count) and showing the relay-cable model built
 * from the cable choice. The caller passes in three data objects. Window_Loaded fills the combos,
 * restores earlier choices from CmbSelectedItems and, once the handler returns, marks combos still
 * unselected. Each DropDownClosed handler clears that mark, and the cable and interface handlers
 * also update the cable model text and the connector combo's state. The close button writes the
 * combo texts and the cable model back into the passed-in objects.
 */
using ACT_Selection.Properties;
using ActLibrary.DetailSelection;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ACT_Selection.Gripper
{
    public partial class GCKW_FENLATIA_B_ModelWindow : Window
    {
        /// <summary>
        /// Holds each combo's chosen text; read in Window_Loaded to restore selections and
        /// overwritten in the close button handler, so the caller sees the new choices through the
        /// same instance.
        /// </summary>
        public SubWinCombDataGripper_ECMGB CmbSelectedItems { get; set; }
        /// <summary>
        /// Its CableModel seeds the cable text in the constructor and receives the current cable
        /// text on close.
        /// </summary>
        public SubWinAttachDataGripper_ECMGB AttachmentModel { get; set; }
        public SubWinParentDataGripper_ECMGB ParentValue { get; set; }

        /// <summary>
        /// Keeps references to the caller's objects rather than copies, and the close button writes
        /// into them. The constructor reads attachmentModel.CableModel, so a null attachmentModel
        /// fails here.
        /// </summary>
        public GCKW_FENLATIA_B_ModelWindow(SubWinCombDataGripper_ECMGB cmbSelectedItems, SubWinAttachDataGripper_ECMGB attachmentModel, SubWinParentDataGripper_ECMGB parentValue)
        {
            InitializeComponent();

            CmbSelectedItems = cmbSelectedItems;
            AttachmentModel = attachmentModel;
            ParentValue = parentValue;

            // An empty CableModel is replaced by "-" in Window_Loaded, once the layout is loaded.
            TextBlock_Cable.Text = AttachmentModel.CableModel;

        }
        /// <summary>
        /// Each list is filled only when its first item is missing, so a second Loaded event adds
        /// no duplicates. Saved selections are applied only after the items exist.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (!View_cmb_ConnetorOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00312 + "(F)"))
            {
                View_cmb_ConnetorOutSelect.Items.Add(Properties.Resources.ACTS_CS_00312 + "(F)");
            }
            if (!View_cmb_ConnetorOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00327 + "(S)"))
            {
                View_cmb_ConnetorOutSelect.Items.Add(Properties.Resources.ACTS_CS_00327 + "(S)");
            }
            // Only the first cable item is tested, so the whole set of nine is added together or
            // not at all.
            if (!View_cmb_CableSelect.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(N00)"))
            {
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00008 + "(N00)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 1m" + "(S01)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 3m" + "(S03)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 5m" + "(S05)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 10m" + "(S10)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 1m" + "(R01)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 3m" + "(R03)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 5m" + "(R05)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 10m" + "(R10)");
            }
            if (!View_cmb_EndUnitSelect.Items.Contains(Properties.Resources.ACTS_CS_00020 + "(A)"))
            {
                View_cmb_EndUnitSelect.Items.Add(Properties.Resources.ACTS_CS_00020 + "(A)");
                View_cmb_EndUnitSelect.Items.Add(Properties.Resources.ACTS_CS_00021 + "(N)");
            }
            // Interface names are plain literals, so the later comparisons with "CC-Link(CL)" must
            // use exactly this text.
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
            if (!View_cmb_AxisNumSelect.Items.Contains(Properties.Resources.ACTS_CS_00131 + "(B1)"))
            {
                View_cmb_AxisNumSelect.Items.Add(Properties.Resources.ACTS_CS_00131 + "(B1)");
                View_cmb_AxisNumSelect.Items.Add(Properties.Resources.ACTS_CS_00132 + "(B2)");
            }
            // Shows "-" rather than an empty box when no cable model was passed in.
            if (AttachmentModel.CableModel == "")
            {
                TextBlock_Cable.Text = "-";
            }
            // Comboboxの色赤表示
            Dispatcher.InvokeAsync(() =>
            {
                // InvokeAsync queues this check, so it runs after Window_Loaded returns and sees
                // the selections and the IsEnabled change made below. Only combos still empty at
                // that point get the marker color.
                if (View_cmb_ConnetorOutSelect.SelectedItem == null)
                {
                    View_cmb_ConnetorOutSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (View_cmb_CableSelect.SelectedItem == null)
                {
                    View_cmb_CableSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (View_cmb_EndUnitSelect.SelectedItem == null)
                {
                    View_cmb_EndUnitSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (View_cmb_IfSelect.SelectedItem == null)
                {
                    View_cmb_IfSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                // A disabled connector combo is never marked, even when empty, because it cannot
                // be chosen.
                if (View_cmb_CclkConnectorCableSelect.SelectedItem == null && View_cmb_CclkConnectorCableSelect.IsEnabled)
                {
                    View_cmb_CclkConnectorCableSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (View_cmb_AxisNumSelect.SelectedItem == null)
                {
                    View_cmb_AxisNumSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
            });

            // Items are only added above, so these selections are applied once the lists are
            // filled.
            View_cmb_ConnetorOutSelect.SelectedItem = CmbSelectedItems.ConnecterOut;
            View_cmb_CableSelect.SelectedItem = CmbSelectedItems.Cable;
            View_cmb_EndUnitSelect.SelectedItem = CmbSelectedItems.EndUnit;
            View_cmb_IfSelect.SelectedItem = CmbSelectedItems.If;
            View_cmb_CclkConnectorCableSelect.SelectedItem = CmbSelectedItems.CclkConnector;
            View_cmb_AxisNumSelect.SelectedItem = CmbSelectedItems.AxisNum;

            // A saved interface other than CC-Link locks the connector combo again.
            if (View_cmb_IfSelect.SelectedItem != null && (string)View_cmb_IfSelect.SelectedItem != "CC-Link(CL)")
            {
                // Because this runs before the queued marking, a locked connector combo is left
                // unmarked.
                View_cmb_CclkConnectorCableSelect.IsEnabled = false;
            }
        }

        /// <summary>
        /// Each DropDownClosed handler clears the marker only when something is selected; closing
        /// the list with no choice leaves it marked.
        /// </summary>
        private void View_cmb_ConnetorOutSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_ConnetorOutSelect.SelectedItem != null)
            {
                View_cmb_ConnetorOutSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        private void View_cmb_CableSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_CableSelect.SelectedItem != null)
            {
                // When the cable choice changes, the relay-cable model is rebuilt from the
                // selected text such as the "(S03)" entry and replaces the shown cable model.
                View_cmb_CableSelect.Background = new SolidColorBrush(Colors.White);
                var modelGenerator = new CreateModel();
                TextBlock_Cable.Text = modelGenerator.CreateFullmodelRelayCable((string)View_cmb_CableSelect.SelectedItem);
            }
        }

        private void View_cmb_EndUnitSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_EndUnitSelect.SelectedItem != null)
            {
                View_cmb_EndUnitSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// Clears the marker and decides whether the CC-Link connector cable combo may be changed.
        /// </summary>
        private void View_cmb_IfSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_IfSelect.SelectedItem != null)
            {
                View_cmb_IfSelect.Background = new SolidColorBrush(Colors.White);
            }
            // Text is compared, not SelectedItem, so the exact literal added in Window_Loaded must
            // match.
            if (View_cmb_IfSelect.Text == "CC-Link(CL)")
            {
                View_cmb_CclkConnectorCableSelect.IsEnabled = true;
            }
            else if (View_cmb_IfSelect.Text != "")
            {
                // Any other chosen interface forces the "(NN)" connector item, locks the combo and
                // clears its marker. Empty text changes nothing, so a dialog with no interface
                // choice keeps the connector combo as it was.
                View_cmb_CclkConnectorCableSelect.SelectedItem = Properties.Resources.ACTS_CS_00008 + "(NN)";
                View_cmb_CclkConnectorCableSelect.IsEnabled = false;
                View_cmb_CclkConnectorCableSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        private void View_cmb_CclkConnectorCableSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_CclkConnectorCableSelect.SelectedItem != null)
            {
                View_cmb_CclkConnectorCableSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        private void View_cmb_AxisNumSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_AxisNumSelect.SelectedItem != null)
            {
                View_cmb_AxisNumSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// The current choices are copied back as they stand, so an unselected combo is stored as
        /// its empty Text.
        /// </summary>
        private void BottunSubWindowClose_Click(object sender, RoutedEventArgs e)
        {
            // A choice changed with the keyboard raises no DropDownClosed, so the part numbers are
            // rebuilt here from the current choices.
            View_cmb_CableSelect_DropDownClosed(sender, e);
            
            // Text is saved rather than SelectedItem; Window_Loaded later restores by matching
            // these strings against the list items.
            CmbSelectedItems.ConnecterOut = View_cmb_ConnetorOutSelect.Text;
            CmbSelectedItems.Cable = View_cmb_CableSelect.Text;
            CmbSelectedItems.EndUnit = View_cmb_EndUnitSelect.Text;
            CmbSelectedItems.If = View_cmb_IfSelect.Text;
            CmbSelectedItems.CclkConnector = View_cmb_CclkConnectorCableSelect.Text;
            CmbSelectedItems.AxisNum = View_cmb_AxisNumSelect.Text;
            // Carries the rebuilt cable model, or "-" when none was set, back to the caller.
            AttachmentModel.CableModel = TextBlock_Cable.Text;
            // Setting DialogResult requires the window to have been opened with ShowDialog; true
            // lets the caller know to read the updated objects.
            this.DialogResult = true;
            this.Close();
        }
    }
}
