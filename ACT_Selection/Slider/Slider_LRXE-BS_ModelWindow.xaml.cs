/*
 * Lets the user choose the option entries for one slider model in a dialog, and hands the choices
 * back through the three objects passed to the constructor. Window_Loaded fills each combo box
 * with entries made of a label followed by a bracketed suffix. It locks boxes that have a single
 * entry, shapes the motor-arrangement list from the parent's MotSet and Size, then restores the
 * earlier choices. Any box left without a selection is tinted until closing its drop-down picks
 * something. Closing the cable-length list rebuilds the power and I/O cable model texts, and the
 * close button copies every box's text and both cable texts back to the caller before setting
 * DialogResult to true.
 */
using System.Windows;
using System.Windows.Media;
using ActLibrary.DetailSelection;

namespace ACT_Selection.Slider
{
    /// <summary>
    /// Slider_LRXE_BS_ModelWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class Slider_LRXE_BS_ModelWindow : Window
    {
        /// <summary>
        /// Read at the end of Window_Loaded to restore earlier choices, and written by the close
        /// handler with each box's current text.
        /// </summary>
        public SubWinCombDataSlider_LRXEBS CmbSelectedItems { get; set; }

        /// <summary>
        /// Supplies the starting power and I/O cable model texts and receives the final ones when
        /// the window is closed with its button.
        /// </summary>
        public SubWinAttachDataSlider_LRXEBS AttachmentModel { get; set; }

        /// <summary>
        /// Only MotSet and Size are read, to decide which entries the motor-set and
        /// motor-arrangement boxes offer.
        /// </summary>
        public SubWinParentDataSlider_LRXEBS ParentValue { get; set; }

        public Slider_LRXE_BS_ModelWindow(SubWinCombDataSlider_LRXEBS cmbSelectedItems, SubWinAttachDataSlider_LRXEBS attachmentModel, SubWinParentDataSlider_LRXEBS parentValue)
        {
            // Must run before the assignments below, because they write into text blocks that this
            // call creates.
            InitializeComponent();

            CmbSelectedItems = cmbSelectedItems;
            AttachmentModel = attachmentModel;
            ParentValue = parentValue;

            // TextBlockの初期値設定
            TextBlock_PowerCable.Text = AttachmentModel.PowerCableModel;
            // An empty model is shown as a dash instead, but only once Window_Loaded runs.
            TextBlock_IoCable.Text = AttachmentModel.IoCableModel;
        }

        /// <summary>
        /// プロパティ制御
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // 得られた親データが「STD(E)」の場合
            if (ParentValue.MotSet == Properties.Resources.ACTS_CS_00000)
            {
                // With the STD parent, only the (E) entry is offered, so it is preselected and the
                // box is locked.
                View_cmb_MotSetSelect.Items.Add(Properties.Resources.ACTS_CS_00000 + "(E)");
                View_cmb_MotSetSelect.SelectedIndex = 0;
                View_cmb_MotSetSelect.IsEnabled = false;
            }
            // 得られた親データが「STD(E)」以外の場合
            else
            {
                // Any other parent value offers the (R) and (L) entries and leaves the choice to
                // the user.
                View_cmb_MotSetSelect.IsEnabled = true;
                if (!View_cmb_MotSetSelect.Items.Contains(Properties.Resources.ACTS_CS_00001 + "(R)"))
                {
                    View_cmb_MotSetSelect.Items.Add(Properties.Resources.ACTS_CS_00001 + "(R)");
                }
                if (!View_cmb_MotSetSelect.Items.Contains(Properties.Resources.ACTS_CS_00002 + "(L)"))
                {
                    View_cmb_MotSetSelect.Items.Add(Properties.Resources.ACTS_CS_00002 + "(L)");
                }
            }

            // The Contains checks keep each entry single if this handler runs again on the same
            // window.
            if (!View_cmb_BrakeSelect.Items.Contains(Properties.Resources.ACTS_CS_00004 + "(N)"))
            {
                View_cmb_BrakeSelect.Items.Add(Properties.Resources.ACTS_CS_00004 + "(N)");
            }
            if (!View_cmb_BrakeSelect.Items.Contains(Properties.Resources.ACTS_CS_00005 + "(B)"))
            {
                View_cmb_BrakeSelect.Items.Add(Properties.Resources.ACTS_CS_00005 + "(B)");
            }

            // The encoder has a single entry, which is selected and locked only in the pass that
            // adds it.
            if (!View_cmb_EncoderSelect.Items.Contains(Properties.Resources.ACTS_CS_00006 + "(B)"))
            {
                View_cmb_EncoderSelect.Items.Add(Properties.Resources.ACTS_CS_00006 + "(B)");
                View_cmb_EncoderSelect.SelectedIndex = 0;
                View_cmb_EncoderSelect.IsEnabled = false;
            }

            // Cable length entries; closing this list later rebuilds both cable model texts from
            // the chosen entry.
            if (!View_cmb_CableSelect.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(00)"))
            {
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00008 + "(00)");
            }
            if (!View_cmb_CableSelect.Items.Contains("1m(01)"))
            {
                View_cmb_CableSelect.Items.Add("1m(01)");
            }
            if (!View_cmb_CableSelect.Items.Contains("3m(03)"))
            {
                View_cmb_CableSelect.Items.Add("3m(03)");
            }
            if (!View_cmb_CableSelect.Items.Contains("5m(05)"))
            {
                View_cmb_CableSelect.Items.Add("5m(05)");
            }
            if (!View_cmb_CableSelect.Items.Contains("10m(10)"))
            {
                View_cmb_CableSelect.Items.Add("10m(10)");
            }

            // Like the encoder, the interface box has a single entry that is preselected and
            // locked when it is added.
            if (!View_cmb_IFSelect.Items.Contains(Properties.Resources.ACTS_CS_00012 + "(NP)"))
            {
                View_cmb_IFSelect.Items.Add(Properties.Resources.ACTS_CS_00012 + "(NP)");
                View_cmb_IFSelect.SelectedIndex = 0;
                View_cmb_IFSelect.IsEnabled = false;
            }

            // サイズ04/05の場合
            if (ParentValue.Size == "04" || ParentValue.Size == "05")
            {
                // 得られた親データが「STD(E)」の場合
                if (ParentValue.MotSet == Properties.Resources.ACTS_CS_00000)
                {
                    // Size 04 or 05 with the STD parent is the only case that offers all three
                    // arrangements and leaves the box enabled; for example, Size "04" with STD
                    // gives N, R and L.
                    if (!View_cmb_MotorArrange.Items.Contains(Properties.Resources.ACTS_CS_00181 + "(N)"))
                    {
                        View_cmb_MotorArrange.Items.Add(Properties.Resources.ACTS_CS_00181 + "(N)");
                    }
                    if (!View_cmb_MotorArrange.Items.Contains(Properties.Resources.ACTS_CS_00182 + "(R)"))
                    {
                        View_cmb_MotorArrange.Items.Add(Properties.Resources.ACTS_CS_00182 + "(R)");
                    }
                    if (!View_cmb_MotorArrange.Items.Contains(Properties.Resources.ACTS_CS_00183 + "(L)"))
                    {
                        View_cmb_MotorArrange.Items.Add(Properties.Resources.ACTS_CS_00183 + "(L)");
                    }
                    View_cmb_MotorArrange.IsEnabled = true;
                }
                // 得られた親データが「STD(E)」以外の場合
                else
                {
                    // This branch and the one below trim the list to (N) alone, dropping any R and
                    // L entries that an earlier pass added, then select and lock it; for example,
                    // Size "04" with a non-STD parent, or Size "06" with any parent.
                    if (!View_cmb_MotorArrange.Items.Contains(Properties.Resources.ACTS_CS_00181 + "(N)"))
                    {
                        View_cmb_MotorArrange.Items.Add(Properties.Resources.ACTS_CS_00181 + "(N)");
                    }
                    if (View_cmb_MotorArrange.Items.Contains(Properties.Resources.ACTS_CS_00182 + "(R)"))
                    {
                        View_cmb_MotorArrange.Items.Remove(Properties.Resources.ACTS_CS_00182 + "(R)");
                    }
                    if (View_cmb_MotorArrange.Items.Contains(Properties.Resources.ACTS_CS_00183 + "(L)"))
                    {
                        View_cmb_MotorArrange.Items.Remove(Properties.Resources.ACTS_CS_00183 + "(L)");
                    }
                    View_cmb_MotorArrange.SelectedIndex = 0;
                    View_cmb_MotorArrange.IsEnabled = false;
                }
            }
            // サイズ04/05以外の場合
            else
            {
                if (!View_cmb_MotorArrange.Items.Contains(Properties.Resources.ACTS_CS_00181 + "(N)"))
                {
                    View_cmb_MotorArrange.Items.Add(Properties.Resources.ACTS_CS_00181 + "(N)");
                }
                if (View_cmb_MotorArrange.Items.Contains(Properties.Resources.ACTS_CS_00182 + "(R)"))
                {
                    View_cmb_MotorArrange.Items.Remove(Properties.Resources.ACTS_CS_00182 + "(R)");
                }
                if (View_cmb_MotorArrange.Items.Contains(Properties.Resources.ACTS_CS_00183 + "(L)"))
                {
                    View_cmb_MotorArrange.Items.Remove(Properties.Resources.ACTS_CS_00183 + "(L)");
                }
                View_cmb_MotorArrange.SelectedIndex = 0;
                View_cmb_MotorArrange.IsEnabled = false;
            }

            // グレー欄の設定
            if (AttachmentModel.PowerCableModel == "")
            {
                // The close handler copies this text back, so an empty model returns as "-" unless
                // a cable length is selected when the window is closed.
                TextBlock_PowerCable.Text = "-";
            }
            if (AttachmentModel.IoCableModel == "")
            {
                TextBlock_IoCable.Text = "-";
            }

            // ロードが終わった後に実行
            Dispatcher.InvokeAsync(() =>
            {
                // InvokeAsync queues this check to run after Window_Loaded returns, so it sees the
                // restored selections; a saved value that matches no entry leaves that box
                // unselected, and the box gets tinted.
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
                if (View_cmb_IFSelect.SelectedItem == null)
                {
                    View_cmb_IFSelect.Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xB6, 0xC1));
                }
                if (View_cmb_MotorArrange.SelectedItem == null)
                {
                    View_cmb_MotorArrange.Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xB6, 0xC1));
                }
            });

            // Comboboxの初期選択値設定
            View_cmb_MotSetSelect.SelectedItem = CmbSelectedItems.MotSet;
            // These assign the caller's previous choices as the starting selection, now that the
            // option lists above are filled.
            View_cmb_BrakeSelect.SelectedItem = CmbSelectedItems.Brake;
            View_cmb_EncoderSelect.SelectedItem = CmbSelectedItems.Encoder;
            View_cmb_CableSelect.SelectedItem = CmbSelectedItems.Cable;
            View_cmb_IFSelect.SelectedItem = CmbSelectedItems.If;
            View_cmb_MotorArrange.SelectedItem = CmbSelectedItems.MotArrange;
        }

        /// <summary>
        /// ＤｒｏｐＤｏｗｎ
        /// </summary>
        private void View_cmb_MotSetSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            // Clears the tint once a selection exists; closing the drop-down with nothing chosen
            // keeps the tint.
            if (View_cmb_MotSetSelect.SelectedItem != null)
            {
                View_cmb_MotSetSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// ＤｒｏｐＤｏｗｎ
        /// </summary>
        private void View_cmb_BrakeSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            // Each handler only removes the tint; nothing here adds it back if the selection is
            // later cleared.
            if (View_cmb_BrakeSelect.SelectedItem != null)
            {
                View_cmb_BrakeSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// ＤｒｏｐＤｏｗｎ
        /// </summary>
        private void View_cmb_EncoderSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            if (View_cmb_EncoderSelect.SelectedItem != null)
            {
                View_cmb_EncoderSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// ＤｒｏｐＤｏｗｎ
        /// </summary>
        private void View_cmb_CableSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            if (View_cmb_CableSelect.SelectedItem != null)
            {
                View_cmb_CableSelect.Background = new SolidColorBrush(Colors.White);

                // The cast holds because every cable entry added in Window_Loaded is a string;
                // both model texts are rebuilt from the chosen length each time the list closes.
                var SliderSelection = new Slider_Selection();

                TextBlock_PowerCable.Text = SliderSelection.CreateModelPowerCable_LRX((string)View_cmb_CableSelect.SelectedItem);
                TextBlock_IoCable.Text = SliderSelection.CreateModelIoCable_LRX((string)View_cmb_CableSelect.SelectedItem);
            }
        }

        /// <summary>
        /// ＤｒｏｐＤｏｗｎ
        /// </summary>
        private void View_cmb_IFSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            // Same tint rule as the other boxes; the interface box is normally locked with its
            // single entry already selected.
            if (View_cmb_IFSelect.SelectedItem != null)
            {
                View_cmb_IFSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// ＤｒｏｐＤｏｗｎ
        /// </summary>
        private void View_cmb_MotorArrange_DropDownClosed(object sender, System.EventArgs e)
        {
            // Same tint rule; this box is enabled only for Size 04 or 05 with the STD parent.
            if (View_cmb_MotorArrange.SelectedItem != null)
            {
                View_cmb_MotorArrange.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// サブウインドウ画面のX押下時イベント
        /// </summary>
        private void BottunSubWindowClose_Click(object sender, RoutedEventArgs e)
        {
            // A length changed with the keyboard raises no DropDownClosed, so the cable models are
            // rebuilt here from the current choice.
            View_cmb_CableSelect_DropDownClosed(sender, e);
            // Text is the label of the selected entry, or empty when nothing is selected, so
            // Window_Loaded can match it as SelectedItem the next time the window opens.
            CmbSelectedItems.MotSet = View_cmb_MotSetSelect.Text;
            CmbSelectedItems.Brake = View_cmb_BrakeSelect.Text;
            CmbSelectedItems.Encoder = View_cmb_EncoderSelect.Text;
            CmbSelectedItems.Cable = View_cmb_CableSelect.Text;
            CmbSelectedItems.If = View_cmb_IFSelect.Text;
            CmbSelectedItems.MotArrange = View_cmb_MotorArrange.Text;

            // These read the text blocks, so they carry either the rebuilt models or the dash set
            // at load.
            AttachmentModel.PowerCableModel = TextBlock_PowerCable.Text;
            AttachmentModel.IoCableModel = TextBlock_IoCable.Text;

            // Setting DialogResult is only allowed when the window was opened with ShowDialog, and
            // it makes ShowDialog return true to the caller.
            DialogResult = true;
            Close();

        }
    }
}
