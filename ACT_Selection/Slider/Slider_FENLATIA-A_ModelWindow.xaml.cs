/*
 * Runs a WPF dialog for picking the detail options of a slider model. On load it fills each option
 * combo box from resource strings, narrows the motor-set and fitting lists by the parent's motor
 * set, option, stroke and size, and then restores earlier choices from CmbSelectedItems. Boxes
 * left unselected after loading are tinted pink, and each DropDownClosed handler turns its box
 * white once something is chosen. Choosing a motor set, fitting or interface changes the items or
 * enabled state of another box, and choosing a cable rebuilds the motor and encoder cable model
 * strings. The close button writes every box's display text and both cable strings back into the
 * objects passed to the constructor and ends the dialog with a true result.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ActLibrary;
using ActLibrary.DetailSelection;

namespace ACT_Selection.Slider
{
    public partial class Slider_FENLATIA_A_ModelWindow : Window
    {
        /// <summary>
        /// Holds the display text of each combo box. Window_Loaded reads it to restore the previous
        /// selection, and the close button overwrites it.
        /// </summary>
        public SubWinCombDataSlider_ECMGA CmbSelectedItems { get; set; }
        /// <summary>
        /// Holds the motor and encoder cable model strings. They are shown in the two text blocks
        /// and written back from them on close.
        /// </summary>
        public SubWinAttachDataSlider_ECMGA AttachmentModel { get; set; }

        /// <summary>
        /// Input from the parent screen. The shown code only reads MotSet, Option, Stroke, Size and
        /// Act from it, to decide which items to offer and to build the cable strings.
        /// </summary>
        public SubWinParentDataSlider_ECMGA ParentValue { get; set; }

        /// <summary>
        /// InitializeComponent has to run first, because the named XAML elements such as
        /// TextBlock_MotCable are only assigned inside it. Touching them before that call would
        /// fail.
        /// </summary>
        public Slider_FENLATIA_A_ModelWindow(SubWinCombDataSlider_ECMGA cmbSelectedItems, SubWinAttachDataSlider_ECMGA attachmentModel, SubWinParentDataSlider_ECMGA parentValue)
        {
            InitializeComponent();

            CmbSelectedItems = cmbSelectedItems;
            AttachmentModel = attachmentModel;
            ParentValue = parentValue;
            // Shows the stored cable strings right away. Window_Loaded later swaps an empty string
            // for "-".
            TextBlock_MotCable.Text = AttachmentModel.MotCableModel;
            TextBlock_EncCable.Text = AttachmentModel.EncCableModel;

        }

        /// <summary>
        /// Each list-filling block checks for one of its own items before adding, so running this
        /// handler again does not duplicate entries. The motor-set and fitting lists differ from
        /// the others: they are trimmed or extended from ParentValue instead of being filled with a
        /// fixed set.
        /// </summary>
        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            //Motorタブ
            if (!View_cmb_MotSetSelect.Items.Contains(Properties.Resources.ACTS_CS_00000 + "(E)") || !View_cmb_MotSetSelect.Items.Contains(Properties.Resources.ACTS_CS_00001 + "(R)"))
                if (ParentValue.MotSet == Properties.Resources.ACTS_CS_00000)
                {
                    // The if/else is the body of the guard above, so it runs only while the E or R
                    // item is missing. When the parent's motor set equals resource 00000, the box
                    // gets only the E item, which is preselected, and the box is locked.
                    View_cmb_MotSetSelect.Items.Add(Properties.Resources.ACTS_CS_00000 + "(E)");
                    View_cmb_MotSetSelect.SelectedIndex = 0;
                    View_cmb_MotSetSelect.IsEnabled = false;
                }
                else
                {
                    View_cmb_MotSetSelect.IsEnabled = true;
                    // The four branches cover every pair of results from CheckMotsetD and
                    // CheckMotsetL_OptionCG. R is always offered, D only when the stroke is at
                    // least 250, and L unless the small-stroke, small-size G/C rule applies. For
                    // example, stroke 40, size "04", option G gives false/false, so only R
                    // remains.
                    if (!CheckMotsetD() && !CheckMotsetL_OptionCG())
                    {
                        if (!View_cmb_MotSetSelect.Items.Contains(Properties.Resources.ACTS_CS_00001 + "(R)"))
                            View_cmb_MotSetSelect.Items.Add(Properties.Resources.ACTS_CS_00001 + "(R)");
                        View_cmb_MotSetSelect.Items.Remove(Properties.Resources.ACTS_CS_00002 + "(L)");
                        View_cmb_MotSetSelect.Items.Remove(Properties.Resources.ACTS_CS_00003 + "(D)");
                        // Only this branch preselects an item, because here R is the single choice
                        // left. The other branches leave the choice to the user or to the restore
                        // step.
                        View_cmb_MotSetSelect.SelectedIndex = 0;
                    }
                    else if (CheckMotsetD() && !CheckMotsetL_OptionCG())
                    {
                        if (!View_cmb_MotSetSelect.Items.Contains(Properties.Resources.ACTS_CS_00001 + "(R)"))
                            View_cmb_MotSetSelect.Items.Add(Properties.Resources.ACTS_CS_00001 + "(R)");
                        if (!View_cmb_MotSetSelect.Items.Contains(Properties.Resources.ACTS_CS_00003 + "(D)"))
                            View_cmb_MotSetSelect.Items.Add(Properties.Resources.ACTS_CS_00003 + "(D)");
                        View_cmb_MotSetSelect.Items.Remove(Properties.Resources.ACTS_CS_00002 + "(L)");
                    }
                    else if (!CheckMotsetD() && CheckMotsetL_OptionCG())
                    {
                        if (!View_cmb_MotSetSelect.Items.Contains(Properties.Resources.ACTS_CS_00001 + "(R)"))
                            View_cmb_MotSetSelect.Items.Add(Properties.Resources.ACTS_CS_00001 + "(R)");
                        if (!View_cmb_MotSetSelect.Items.Contains(Properties.Resources.ACTS_CS_00002 + "(L)"))
                            View_cmb_MotSetSelect.Items.Add(Properties.Resources.ACTS_CS_00002 + "(L)");
                        View_cmb_MotSetSelect.Items.Remove(Properties.Resources.ACTS_CS_00003 + "(D)");
                    }
                    else if (CheckMotsetD() && CheckMotsetL_OptionCG())
                    {
                        if (!View_cmb_MotSetSelect.Items.Contains(Properties.Resources.ACTS_CS_00001 + "(R)"))
                            View_cmb_MotSetSelect.Items.Add(Properties.Resources.ACTS_CS_00001 + "(R)");
                        if (!View_cmb_MotSetSelect.Items.Contains(Properties.Resources.ACTS_CS_00002 + "(L)"))
                            View_cmb_MotSetSelect.Items.Add(Properties.Resources.ACTS_CS_00002 + "(L)");
                        if (!View_cmb_MotSetSelect.Items.Contains(Properties.Resources.ACTS_CS_00003 + "(D)"))
                            View_cmb_MotSetSelect.Items.Add(Properties.Resources.ACTS_CS_00003 + "(D)");
                    }
                }
            //Brakeタブ
            if (!View_cmb_BrakeSelect.Items.Contains(Properties.Resources.ACTS_CS_00004 + "(N)"))
            {
                View_cmb_BrakeSelect.Items.Add(Properties.Resources.ACTS_CS_00004 + "(N)");
                View_cmb_BrakeSelect.Items.Add(Properties.Resources.ACTS_CS_00005 + "(B)");
            }

            //Encoderタブ
            if (!View_cmb_EncoderSelect.Items.Contains(Properties.Resources.ACTS_CS_00006 + "(B)"))
            {
                View_cmb_EncoderSelect.Items.Add(Properties.Resources.ACTS_CS_00006 + "(B)");
                View_cmb_EncoderSelect.Items.Add(Properties.Resources.ACTS_CS_00007 + "(C)");
            }

            //Cableタブ
            if (!View_cmb_CableSelect.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(N00)"))
            {
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00008 + "(N00)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + "1m(S01)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + "3m(S03)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + "5m(S05)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + "10m(S10)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + "1m(R01)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + "3m(R03)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + "5m(R05)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + "10m(R10)");
            }

            //EndUnitタブ
            if (!View_cmb_EndUnitSelect.Items.Contains(Properties.Resources.ACTS_CS_00020 + "(A)"))
            {
                View_cmb_EndUnitSelect.Items.Add(Properties.Resources.ACTS_CS_00020 + "(A)");
                View_cmb_EndUnitSelect.Items.Add(Properties.Resources.ACTS_CS_00021 + "(N)");
            }

            //Interfaceタブ
            if (!View_cmb_IfSelect.Items.Contains("CC-Link(CL)"))
            {
                View_cmb_IfSelect.Items.Add("CC-Link(CL)");
                View_cmb_IfSelect.Items.Add("EtherCAT(EC)");
                View_cmb_IfSelect.Items.Add("EtherNet/IP(EN)");
                View_cmb_IfSelect.Items.Add("PROFINET(EP)");
            }

            //CclkConnectorCableタブ
            if (!View_cmb_CclkConnectorCableSelect.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(NN)"))
            {
                View_cmb_CclkConnectorCableSelect.Items.Add(Properties.Resources.ACTS_CS_00008 + "(NN)");
                View_cmb_CclkConnectorCableSelect.Items.Add(Properties.Resources.ACTS_CS_00022 + "(1N)");
                View_cmb_CclkConnectorCableSelect.Items.Add(Properties.Resources.ACTS_CS_00023 + "(2N)");
            }

            //AxisNumタブ
            if (!View_cmb_AxisNumSelect.Items.Contains(Properties.Resources.ACTS_CS_00024 + "(A1)"))
            {
                View_cmb_AxisNumSelect.Items.Add(Properties.Resources.ACTS_CS_00024 + "(A1)");
                View_cmb_AxisNumSelect.Items.Add(Properties.Resources.ACTS_CS_00025 + "(A2)");
            }

            //Fittingタブ
            if (ParentValue.Option == Properties.Resources.ACTS_CS_00015 || ParentValue.Option == Properties.Resources.ACTS_CS_00017 + "(FP1)")
            {
                // The "none" fitting item is the bare resource text with no bracketed code, unlike
                // the V item. Comparisons elsewhere must use the same form.
                if (!View_cmb_FittingSelect.Items.Contains(Properties.Resources.ACTS_CS_00008))
                    View_cmb_FittingSelect.Items.Add(Properties.Resources.ACTS_CS_00008);
                if (View_cmb_FittingSelect.Items.Contains(Properties.Resources.ACTS_CS_00009 + "(V)"))
                    View_cmb_FittingSelect.Items.Remove(Properties.Resources.ACTS_CS_00009 + "(V)");
                View_cmb_FittingSelect.SelectedIndex = 0;
            }
            else if (ParentValue.Option == Properties.Resources.ACTS_CS_00018 + "(G)" || ParentValue.Option == Properties.Resources.ACTS_CS_00019 + "(C)")
            {
                // For the G and C options, V replaces "none" and is preselected as the only entry.
                if (View_cmb_FittingSelect.Items.Contains(Properties.Resources.ACTS_CS_00008))
                    View_cmb_FittingSelect.Items.Remove(Properties.Resources.ACTS_CS_00008);
                if (!View_cmb_FittingSelect.Items.Contains(Properties.Resources.ACTS_CS_00009 + "(V)"))
                    View_cmb_FittingSelect.Items.Add(Properties.Resources.ACTS_CS_00009 + "(V)");
                View_cmb_FittingSelect.SelectedIndex = 0;
            }
            else if (ParentValue.Option == Properties.Resources.ACTS_CS_00016 + "(P4)")
            {
                // For P4 both fittings are offered and nothing is preselected. For an option
                // matching none of these branches, the fitting list is left as it is.
                if (!View_cmb_FittingSelect.Items.Contains(Properties.Resources.ACTS_CS_00008))
                    View_cmb_FittingSelect.Items.Add(Properties.Resources.ACTS_CS_00008);
                if (!View_cmb_FittingSelect.Items.Contains(Properties.Resources.ACTS_CS_00009 + "(V)"))
                    View_cmb_FittingSelect.Items.Add(Properties.Resources.ACTS_CS_00009 + "(V)");
            }

            //MotorCableタブ
            if (AttachmentModel.MotCableModel == "") TextBlock_MotCable.Text = "-";

            //EncoderCableタブ
            if (AttachmentModel.EncCableModel == "") TextBlock_EncCable.Text = "-";

            // InvokeAsync queues this callback instead of running it now. It therefore runs after
            // Window_Loaded returns, so it sees the restored selections and the connector box's
            // final enabled state. Any box still without a selection is tinted pink.
            this.Dispatcher.InvokeAsync(() =>
            {
                if (View_cmb_MotSetSelect.SelectedItem == null)
                    View_cmb_MotSetSelect.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 182, 193));
                if (View_cmb_BrakeSelect.SelectedItem == null)
                    View_cmb_BrakeSelect.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 182, 193));
                if (View_cmb_EncoderSelect.SelectedItem == null)
                    View_cmb_EncoderSelect.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 182, 193));
                if (View_cmb_CableSelect.SelectedItem == null)
                    View_cmb_CableSelect.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 182, 193));
                if (View_cmb_EndUnitSelect.SelectedItem == null)
                    View_cmb_EndUnitSelect.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 182, 193));
                if (View_cmb_IfSelect.SelectedItem == null)
                    View_cmb_IfSelect.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 182, 193));
                // The connector box is exempt while disabled. It is disabled when a restored
                // interface other than CC-Link is selected, which happens before this callback
                // runs.
                if (View_cmb_CclkConnectorCableSelect.SelectedItem == null && View_cmb_CclkConnectorCableSelect.IsEnabled)
                    View_cmb_CclkConnectorCableSelect.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 182, 193));
                if (View_cmb_AxisNumSelect.SelectedItem == null)
                    View_cmb_AxisNumSelect.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 182, 193));
                if (View_cmb_FittingSelect.SelectedItem == null)
                    View_cmb_FittingSelect.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 182, 193));
            });

            // Items are only added above, so these assignments run once every list is filled.
            View_cmb_MotSetSelect.SelectedItem = CmbSelectedItems.MotSet;
            // Each assignment matches the stored display text against the string items added
            // above, so the stored text must equal an item exactly, including its resource prefix
            // and bracketed code.
            View_cmb_BrakeSelect.SelectedItem = CmbSelectedItems.Brake;
            View_cmb_EncoderSelect.SelectedItem = CmbSelectedItems.Encoder;
            View_cmb_CableSelect.SelectedItem = CmbSelectedItems.Cable;
            View_cmb_EndUnitSelect.SelectedItem = CmbSelectedItems.EndUnit;
            View_cmb_IfSelect.SelectedItem = CmbSelectedItems.If;
            View_cmb_CclkConnectorCableSelect.SelectedItem = CmbSelectedItems.CclkConnector;
            View_cmb_AxisNumSelect.SelectedItem = CmbSelectedItems.AxisNum;
            View_cmb_FittingSelect.SelectedItem = CmbSelectedItems.Fitting;

            // A saved interface other than CC-Link locks the connector box again.
            if (View_cmb_IfSelect.SelectedItem != null && (string)View_cmb_IfSelect.SelectedItem != "CC-Link(CL)")
                View_cmb_CclkConnectorCableSelect.IsEnabled = false;
        }

        /// <summary>
        /// Adjusts the fitting list to the chosen motor set. With L chosen and CheckMotsetL false
        /// (for example, stroke "50" with size "05"), V is removed. Otherwise V is added back
        /// whenever the parent option is G, C or P4.
        /// </summary>
        private void View_cmb_MotSetSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            // Text of a non-editable ComboBox is the selected item's string, so it can be compared
            // with the composed resource text.
            if (View_cmb_MotSetSelect.Text == Properties.Resources.ACTS_CS_00002 + "(L)")
            {
                if (!CheckMotsetL())
                    View_cmb_FittingSelect.Items.Remove(Properties.Resources.ACTS_CS_00009 + "(V)");
                else if ((ParentValue.Option == Properties.Resources.ACTS_CS_00018 + "(G)" ||
                    ParentValue.Option == Properties.Resources.ACTS_CS_00019 + "(C)" ||
                    ParentValue.Option == Properties.Resources.ACTS_CS_00016 + "(P4)") &&
                    !View_cmb_FittingSelect.Items.Contains(Properties.Resources.ACTS_CS_00009 + "(V)"))
                    View_cmb_FittingSelect.Items.Add(Properties.Resources.ACTS_CS_00009 + "(V)");
            }
            else if (ParentValue.Option == Properties.Resources.ACTS_CS_00018 + "(G)" ||
                    ParentValue.Option == Properties.Resources.ACTS_CS_00019 + "(C)" ||
                    ParentValue.Option == Properties.Resources.ACTS_CS_00016 + "(P4)")
                if (!View_cmb_FittingSelect.Items.Contains(Properties.Resources.ACTS_CS_00009 + "(V)"))
                    View_cmb_FittingSelect.Items.Add(Properties.Resources.ACTS_CS_00009 + "(V)");

            // Restores the white background once a value exists. This undoes the pink tint applied
            // after loading.
            if (View_cmb_MotSetSelect.SelectedItem != null)
                View_cmb_MotSetSelect.Background = new SolidColorBrush(Colors.White);
        }

        /// <summary>
        /// Only a CC-Link interface enables the connector box. Any other chosen interface forces
        /// the connector to the "none" (NN) item, locks it, and clears its pink tint. An empty Text
        /// means nothing was chosen, and the connector box is then left alone.
        /// </summary>
        private void View_cmb_IfSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            if (View_cmb_IfSelect.SelectedItem != null)
                View_cmb_IfSelect.Background = new SolidColorBrush(Colors.White);
            if (View_cmb_IfSelect.Text == "CC-Link(CL)")
                View_cmb_CclkConnectorCableSelect.IsEnabled = true;
            else if (View_cmb_IfSelect.Text != "")
            {
                View_cmb_CclkConnectorCableSelect.SelectedItem = Properties.Resources.ACTS_CS_00008 + "(NN)";
                View_cmb_CclkConnectorCableSelect.IsEnabled = false;
                View_cmb_CclkConnectorCableSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        private void View_cmb_CclkConnectorCableSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            if (View_cmb_CclkConnectorCableSelect.SelectedItem != null)
                View_cmb_CclkConnectorCableSelect.Background = new SolidColorBrush(Colors.White);
        }

        private void View_cmb_AxisNumSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            if (View_cmb_AxisNumSelect.SelectedItem != null)
                View_cmb_AxisNumSelect.Background = new SolidColorBrush(Colors.White);
        }

        private void View_cmb_EndUnitSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            if(View_cmb_EndUnitSelect.SelectedItem != null)
            View_cmb_EndUnitSelect.Background = new SolidColorBrush(Colors.White);
        }

        private void View_cmb_BrakeSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            if (View_cmb_BrakeSelect.SelectedItem != null)
                View_cmb_BrakeSelect.Background = new SolidColorBrush(Colors.White);
        }

        private void View_cmb_EncoderSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            if (View_cmb_EncoderSelect.SelectedItem != null)
                View_cmb_EncoderSelect.Background = new SolidColorBrush(Colors.White);
        }

        /// <summary>
        /// Rebuilds both cable model strings from the chosen cable, the parent's Act and the
        /// parent's Option. Without a selection, the text blocks keep their previous content.
        /// </summary>
        private void View_cmb_CableSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            if (View_cmb_CableSelect.SelectedItem != null)
            {
                View_cmb_CableSelect.Background = new SolidColorBrush(Colors.White);
                var parentMethod = new Slider_Selection();
                // The cast holds because every item in this box was added as a string in
                // Window_Loaded.
                TextBlock_MotCable.Text = parentMethod.CreateModelMotCable(ParentValue.Act, (string)View_cmb_CableSelect.SelectedItem, ParentValue.Option);
                TextBlock_EncCable.Text = parentMethod.CreateModelEncCable(ParentValue.Act, (string)View_cmb_CableSelect.SelectedItem, ParentValue.Option);
            }
        }

        /// <summary>
        /// Adjusts the motor-set list to the chosen fitting. With V chosen, R is kept and L is kept
        /// only if CheckMotsetL passes. With any other fitting, R and L are both put back.
        /// </summary>
        private void View_cmb_FittingSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            if (View_cmb_FittingSelect.Text == Properties.Resources.ACTS_CS_00009 + "(V)")
            {
                if (!View_cmb_MotSetSelect.Items.Contains(Properties.Resources.ACTS_CS_00001 + "(R)"))
                    View_cmb_MotSetSelect.Items.Add(Properties.Resources.ACTS_CS_00001 + "(R)");
                // R is ensured before L is inserted, so the list has at least one item and Insert
                // at index 1 stays in range.
                if (!CheckMotsetL())
                    View_cmb_MotSetSelect.Items.Remove(Properties.Resources.ACTS_CS_00002 + "(L)");
                else if (!View_cmb_MotSetSelect.Items.Contains(Properties.Resources.ACTS_CS_00002 + "(L)"))
                    View_cmb_MotSetSelect.Items.Insert(1, Properties.Resources.ACTS_CS_00002 + "(L)");
            }
            else
            {
                // R is inserted at index 0 and L at index 1 so that they keep their usual order at
                // the top, ahead of any D or E item.
                if (!View_cmb_MotSetSelect.Items.Contains(Properties.Resources.ACTS_CS_00001 + "(R)"))
                    View_cmb_MotSetSelect.Items.Insert(0, Properties.Resources.ACTS_CS_00001 + "(R)");
                if (!View_cmb_MotSetSelect.Items.Contains(Properties.Resources.ACTS_CS_00002 + "(L)"))
                    View_cmb_MotSetSelect.Items.Insert(1, Properties.Resources.ACTS_CS_00002 + "(L)");
            }
            if (View_cmb_FittingSelect.SelectedItem != null)
                View_cmb_FittingSelect.Background = new SolidColorBrush(Colors.White);

        }

        /// <summary>
        /// Setting DialogResult ends the modal dialog with a true result. In WPF this throws unless
        /// the window was opened with ShowDialog.
        /// </summary>
        private void BottunSubWindowClose_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // A choice changed with the keyboard raises no DropDownClosed, so the part numbers are
            // rebuilt here from the current choices.
            View_cmb_CableSelect_DropDownClosed(sender, e);
            // The display text, including the resource prefix and the code in brackets, is stored
            // rather than an index. Window_Loaded matches against these same strings when the
            // dialog is reopened. An unselected box stores an empty string.
            CmbSelectedItems.MotSet = View_cmb_MotSetSelect.Text;
            CmbSelectedItems.Brake = View_cmb_BrakeSelect.Text;
            CmbSelectedItems.Encoder = View_cmb_EncoderSelect.Text;
            CmbSelectedItems.Cable = View_cmb_CableSelect.Text;
            CmbSelectedItems.EndUnit = View_cmb_EndUnitSelect.Text;
            CmbSelectedItems.If = View_cmb_IfSelect.Text;
            CmbSelectedItems.CclkConnector = View_cmb_CclkConnectorCableSelect.Text;
            CmbSelectedItems.AxisNum = View_cmb_AxisNumSelect.Text;
            CmbSelectedItems.Fitting = View_cmb_FittingSelect.Text;

            //Attachmentタブ
            AttachmentModel.MotCableModel = TextBlock_MotCable.Text;
            AttachmentModel.EncCableModel = TextBlock_EncCable.Text;

            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Returns true only when Stroke parses as an integer of at least 250. For example, "300"
        /// gives true, while "249" or "abc" gives false.
        /// </summary>
        private bool CheckMotsetD()
        {
            var checkResult = true;

            if (!int.TryParse(ParentValue.Stroke, out var stroke))
            {
                checkResult = false;
            }
            // A failed parse leaves stroke at 0, which is also below 250, so both checks agree on
            // unparsable input.
            if (stroke < 250)
            {
                checkResult = false;
            }
            return checkResult;
        }

        /// <summary>
        /// Returns false when Stroke does not parse, or when the stroke is at most 50 and Size is
        /// "04" or "05". For example, "50" with size "04" gives false, "50" with size "06" gives
        /// true, and "51" with size "04" gives true.
        /// </summary>
        private bool CheckMotsetL()
        {
            var checkResult = true;

            if (!int.TryParse(ParentValue.Stroke, out var stroke))
            {
                checkResult = false;
            }
            if (stroke <= 50)
            {
                if (ParentValue.Size == "04" || ParentValue.Size == "05")
                {
                    checkResult = false;
                }
            }
            return checkResult;
        }

        /// <summary>
        /// Same rule as CheckMotsetL, except the small-stroke, small-size rejection also needs the
        /// parent option to be G or C. For example, stroke "30" with size "05" gives false with
        /// option G but true with option P4. An unparsable stroke still gives false.
        /// </summary>
        private bool CheckMotsetL_OptionCG()
        {
            var checkResult = true;

            if (!int.TryParse(ParentValue.Stroke, out var stroke))
            {
                checkResult = false;
            }
            if (stroke <= 50)
            {
                if (ParentValue.Size == "04" || ParentValue.Size == "05")
                {
                    if (ParentValue.Option == Properties.Resources.ACTS_CS_00018 + "(G)" || ParentValue.Option == Properties.Resources.ACTS_CS_00019 + "(C)")
                    {
                        checkResult = false;
                    }
                }
            }
            return checkResult;
        }
    }
}
