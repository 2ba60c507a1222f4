/*
 * Shows a modal dialog where the user picks the options for a stopper model from combo boxes, then
 * copies the choices back into the objects the caller passed in. The constructor receives the
 * saved choices, the cable part numbers and the parent values. Window_Loaded fills each list once,
 * restores the saved choices and queues pink highlighting of any list that still has no selection.
 * Each DropDownClosed handler clears that highlight once a choice exists; the cable handler also
 * rebuilds both cable part numbers, and the interface handler allows a connector choice only for
 * CC-Link. The close button writes every list's displayed text and both part numbers into the
 * passed-in objects and sets DialogResult to true; no other path writes them.
 */
using ACT_Selection.Properties;
using ACT_Selection.Slider;
using ActLibrary.DetailSelection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Brushes = System.Windows.Media.Brushes;
using MessageBox = System.Windows.MessageBox;

namespace ACT_Selection.Stopper
{
    public partial class Stopper_FENLATIA_A_ModelWindow : Window
    {
        /// <summary>
        /// Saved text of each list; Window_Loaded reads it to restore the choices, and the close
        /// button overwrites it with each list's displayed text.
        /// </summary>
        public SubWinCombDataStopper_ECMGA CmbSelectedItems { get; set; }
        /// <summary>
        /// Motor and encoder cable part numbers; they are shown on open and replaced with the
        /// text-block contents on close.
        /// </summary>
        public SubWinAttachDataStopper_ECMGA AttachmentModel { get; set; }
        /// <summary>
        /// Only MotSet is read, to decide whether the motor set list is fixed to a single locked
        /// entry.
        /// </summary>
        public SubWinParentDataStopper_ECMGA ParentValue { get; set; }

        /// <summary>
        /// The selections are assigned at the end of Window_Loaded, after the lists are filled, so
        /// each assigned value must exactly match one of the strings added there.
        /// </summary>
        public Stopper_FENLATIA_A_ModelWindow(SubWinCombDataStopper_ECMGA cmbSelectedItems, SubWinAttachDataStopper_ECMGA attachmentModel, SubWinParentDataStopper_ECMGA parentValue)
        {
            // Runs first so the named controls exist before the text blocks are set below.
            InitializeComponent();
            CmbSelectedItems = cmbSelectedItems;
            AttachmentModel = attachmentModel;
            ParentValue = parentValue;

            // Shown as passed; Window_Loaded later replaces an empty string with "-".
            TextBlock_MotCable.Text = AttachmentModel.MotCableModel;
            TextBlock_EncCable.Text = AttachmentModel.EncCableModel;

        }

        /// <summary>
        /// Order matters: the lists are filled before the saved strings are assigned, and the
        /// highlight pass is queued so that it sees the selections restored at the end.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            // When the parent's motor set equals this resource string, the list gets one entry,
            // that string plus "(E)", which is selected and locked; otherwise this method adds
            // nothing to it.
            if (ParentValue.MotSet == Properties.Resources.ACTS_CS_00000)
            {
                View_cmb_MotSetSelect.Items.Add(Properties.Resources.ACTS_CS_00000 + "(E)");
                View_cmb_MotSetSelect.SelectedIndex = 0;
                View_cmb_MotSetSelect.IsEnabled = false;
            }
            // Each list is filled only if its first entry is missing, so a second Loaded event
            // adds no duplicates.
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
                // The whole display text of the chosen cable entry is passed to the part-number
                // builders in the cable handler, so changing these strings changes what they
                // receive.
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 1m(S01)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 3m(S03)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 5m(S05)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 10m(S10)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 1m(R01)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 3m(R03)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 5m(R05)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 10m(R10)");
            }
            if (!View_cmb_EndUnitSelect.Items.Contains(Properties.Resources.ACTS_CS_00020 + "(A)"))
            {
                View_cmb_EndUnitSelect.Items.Add(Properties.Resources.ACTS_CS_00020 + "(A)");
                View_cmb_EndUnitSelect.Items.Add(Properties.Resources.ACTS_CS_00021 + "(N)");
            }
            if (!View_cmb_IfSelect.Items.Contains("CC-Link(CL)"))
            {
                // "CC-Link(CL)" is compared by exact text here, in the contains check above, in
                // the restore check and in the interface handler, so all of them must stay
                // identical.
                View_cmb_IfSelect.Items.Add("CC-Link(CL)");
                View_cmb_IfSelect.Items.Add("EtherCAT(EC)");
                View_cmb_IfSelect.Items.Add("EtherNet/IP(EN)");
                View_cmb_IfSelect.Items.Add("PROFINET(EP)");
            }
            if (!View_cmb_CclkConnectorCableSelect.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(NN)"))
            {
                // This entry must stay first because the interface handler selects index 0 when an
                // interface other than CC-Link is chosen.
                View_cmb_CclkConnectorCableSelect.Items.Add(Properties.Resources.ACTS_CS_00008 + "(NN)");
                View_cmb_CclkConnectorCableSelect.Items.Add(Properties.Resources.ACTS_CS_00022 + "(1N)");
                View_cmb_CclkConnectorCableSelect.Items.Add(Properties.Resources.ACTS_CS_00023 + "(2N)");
            }
            if (!View_cmb_AxisNumSelect.Items.Contains(Properties.Resources.ACTS_CS_00024 + "(A1)"))
            {
                View_cmb_AxisNumSelect.Items.Add(Properties.Resources.ACTS_CS_00024 + "(A1)");
                View_cmb_AxisNumSelect.Items.Add(Properties.Resources.ACTS_CS_00025 + "(A2)");
            }
            // An empty part number shows "-"; if no cable is chosen afterwards, the close button
            // stores that "-".
            if (AttachmentModel.MotCableModel == "") TextBlock_MotCable.Text = "-";
            if (AttachmentModel.EncCableModel == "") TextBlock_EncCable.Text = "-";

            //未選択の項目を色付け
            Dispatcher.InvokeAsync(() =>
            {
                // InvokeAsync queues this pass behind the current handler, so it runs after the
                // restoring assignments below; only lists still without a selection are painted
                // pink (255, 182, 193).
                if (View_cmb_MotSetSelect.SelectedItem == null) View_cmb_MotSetSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                if (View_cmb_BrakeSelect.SelectedItem == null) View_cmb_BrakeSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                if (View_cmb_EncoderSelect.SelectedItem == null) View_cmb_EncoderSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                if (View_cmb_CableSelect.SelectedItem == null) View_cmb_CableSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                if (View_cmb_EndUnitSelect.SelectedItem == null) View_cmb_EndUnitSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                if (View_cmb_IfSelect.SelectedItem == null) View_cmb_IfSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                // A disabled connector list is skipped, and the check after the restores can
                // disable it before this pass runs.
                if (View_cmb_CclkConnectorCableSelect.SelectedItem == null && View_cmb_CclkConnectorCableSelect.IsEnabled) View_cmb_CclkConnectorCableSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                if (View_cmb_AxisNumSelect.SelectedItem == null) View_cmb_AxisNumSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                return;
            });

            View_cmb_MotSetSelect.SelectedItem = CmbSelectedItems.MotSet;
            View_cmb_BrakeSelect.SelectedItem = CmbSelectedItems.Brake;
            View_cmb_EncoderSelect.SelectedItem = CmbSelectedItems.Encoder;
            View_cmb_CableSelect.SelectedItem = CmbSelectedItems.Cable;
            View_cmb_EndUnitSelect.SelectedItem = CmbSelectedItems.EndUnit;
            View_cmb_IfSelect.SelectedItem = CmbSelectedItems.If;
            View_cmb_CclkConnectorCableSelect.SelectedItem = CmbSelectedItems.CclkConnector;
            View_cmb_AxisNumSelect.SelectedItem = CmbSelectedItems.AxisNum;

            // A saved interface other than CC-Link locks the connector list again.
            if (View_cmb_IfSelect.SelectedItem != null && (string)View_cmb_IfSelect.SelectedItem != "CC-Link(CL)") View_cmb_CclkConnectorCableSelect.IsEnabled = false;
        }

        //コンボボックスから離れると
        private void View_cmb_MotSetSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            // The background goes back to white only when a choice exists; closing the list with
            // nothing chosen keeps the pink.
            if (View_cmb_MotSetSelect.SelectedItem != null) View_cmb_MotSetSelect.Background = new SolidColorBrush(Colors.White);
        }
        private void View_cmb_BrakeSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            if (View_cmb_BrakeSelect.SelectedItem != null) View_cmb_BrakeSelect.Background = new SolidColorBrush(Colors.White);
        }
        private void View_cmb_EncoderSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            if (View_cmb_EncoderSelect.SelectedItem != null) View_cmb_EncoderSelect.Background = new SolidColorBrush(Colors.White);
        }
        private void View_cmb_CableSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            if (View_cmb_CableSelect.SelectedItem != null)
            {
                View_cmb_CableSelect.Background = new SolidColorBrush(Colors.White);
                ACT_Selection.Slider.Slider_Selection selection = new ACT_Selection.Slider.Slider_Selection();
                // "GSTK" and the empty third argument are passed as they stand; the chosen cable
                // entry's full text, such as the label plus " 3m(S03)", is what both part numbers
                // are built from.
                TextBlock_MotCable.Text = selection.CreateModelMotCable("GSTK", (string)View_cmb_CableSelect.SelectedItem, "");
                TextBlock_EncCable.Text = selection.CreateModelEncCable("GSTK", (string)View_cmb_CableSelect.SelectedItem, "");
            }
        }
        private void View_cmb_EndUnitSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            if (View_cmb_EndUnitSelect.SelectedItem != null) View_cmb_EndUnitSelect.Background = new SolidColorBrush(Colors.White);
        }
        private void View_cmb_IfSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            if (View_cmb_IfSelect.SelectedItem != null) View_cmb_IfSelect.Background = new SolidColorBrush(Colors.White);
            // Decided by displayed text. CC-Link re-enables the connector list and keeps its
            // earlier choice. Any other interface forces the first connector entry, locks the list
            // and clears its highlight. Empty text leaves the list unchanged.
            if (View_cmb_IfSelect.Text == "CC-Link(CL)") View_cmb_CclkConnectorCableSelect.IsEnabled = true;
            else if (View_cmb_IfSelect.Text != "")
            {
                // Index 0 is the "(NN)" entry added in Window_Loaded, so with an interface other
                // than CC-Link the close button always stores that connector choice.
                View_cmb_CclkConnectorCableSelect.SelectedIndex = 0;
                View_cmb_CclkConnectorCableSelect.IsEnabled = false;
                View_cmb_CclkConnectorCableSelect.Background = new SolidColorBrush(Colors.White);
            }
        }
        private void View_cmb_CclkConnectorCableSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            if (View_cmb_CclkConnectorCableSelect.SelectedItem != null) View_cmb_CclkConnectorCableSelect.Background = new SolidColorBrush(Colors.White);
        }
        private void View_cmb_AxisNumSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            if (View_cmb_AxisNumSelect.SelectedItem != null) View_cmb_AxisNumSelect.Background = new SolidColorBrush(Colors.White);
        }

        private void BottunSubWindowClose_Click(object sender, RoutedEventArgs e)
        {
            // A choice changed with the keyboard raises no DropDownClosed, so the part numbers are
            // rebuilt here from the current choices.
            View_cmb_CableSelect_DropDownClosed(sender, e);
            // Text is the displayed string, which is empty for a list with no choice, so an
            // unfinished list is saved as "".
            CmbSelectedItems.MotSet = View_cmb_MotSetSelect.Text;
            CmbSelectedItems.Brake = View_cmb_BrakeSelect.Text;
            CmbSelectedItems.Encoder = View_cmb_EncoderSelect.Text;
            CmbSelectedItems.Cable = View_cmb_CableSelect.Text;
            CmbSelectedItems.EndUnit = View_cmb_EndUnitSelect.Text;
            CmbSelectedItems.If = View_cmb_IfSelect.Text;
            CmbSelectedItems.CclkConnector = View_cmb_CclkConnectorCableSelect.Text;
            CmbSelectedItems.AxisNum = View_cmb_AxisNumSelect.Text;

            // The part numbers are taken from the text blocks after the cable handler call above
            // has refreshed them.
            AttachmentModel.MotCableModel = TextBlock_MotCable.Text;
            AttachmentModel.EncCableModel = TextBlock_EncCable.Text;

            // Setting DialogResult makes ShowDialog return true; closing the window any other way
            // leaves the caller's objects unchanged.
            DialogResult = true;
            Close();
        }
    }
}
