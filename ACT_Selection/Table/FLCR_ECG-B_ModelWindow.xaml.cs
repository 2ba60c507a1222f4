/*
 * Dialog that lets the user pick option settings for a model and shows the cable part numbers
 * those choices produce. The constructor keeps the three data objects the caller passes and shows
 * their cable part numbers. Window_Loaded fills each empty combo box, restores the saved choices
 * and tints unselected combos pink; the cable output and fitting lists depend on
 * ParentValue.Option. Each DropDownClosed handler turns its combo white once something is chosen,
 * and the cable and interface handlers recompute part numbers through Table_Selection and
 * Slider_Selection. The close button reruns those handlers, writes the combo texts and part
 * numbers back into the caller's objects and sets DialogResult to true.
 */
using System;
using System.Windows;
using System.Windows.Media;
using ACT_Selection.Slider;
using ActLibrary.DetailSelection;

namespace ACT_Selection.Table
{
    /// <summary>
    /// FLCR_ECG_B_ModelWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class FLCR_ECG_B_ModelWindow : Window
	{

        /// <summary>
        /// 各コンボボックス
        /// </summary>
        public SubWinCombDataFLCR_ECGA CmbSelectedItems
        {
            // Set only in the constructor; the close handler writes the chosen combo texts into
            // this same object, so the caller reads the results from the instance it passed in.
            get; private set;
        }

        /// <summary>
        /// ケーブル型式用データ
        /// </summary>
        public SubWinAttachDataFLCR_ECGA AttachmentModel
        {
            // Its two cable part numbers are shown when the window opens and are overwritten with
            // the displayed part numbers when the close button is pressed.
            get; private set;
        }

        /// <summary>
        /// オプションコード用データ
        /// </summary>
        public SubWinParentDataFLCR_ECGA ParentValue
        {
            // Its Option value decides which entries the cable output and fitting combos receive
            // in Window_Loaded.
            get;
            set;
        }


		public FLCR_ECG_B_ModelWindow(
            SubWinCombDataFLCR_ECGA cmbSelectedItems,
            SubWinAttachDataFLCR_ECGA attachmentModel,
            SubWinParentDataFLCR_ECGA parentValue)
		{
			// Must run before the TextBlocks below are used, because the named controls only exist
			// once the XAML has been loaded.
			this.InitializeComponent();
            // データを持ってきてコンボに渡す
            CmbSelectedItems = cmbSelectedItems;
            AttachmentModel = attachmentModel;
            ParentValue = parentValue;

            // Shown as given, even when empty; the "-" placeholder for an empty part number is
            // applied only in Window_Loaded.
            TextBlock_MotEncCable_Table.Text = AttachmentModel.MECableModel;
            TextBlock_IOCable_Table.Text = AttachmentModel.IoCableModel;
        }

        // ロード時、コンボボックスにアイテムが入っていない時のみ、アイテムと初期値を入れる
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Items are added only when the combo is empty, so reopening or reloading the window
            // never duplicates entries.
            if (View_cmb_BrakeSelect_Table.Items.Count <= 0)
            {
                View_cmb_BrakeSelect_Table.Items.Add(Properties.Resources.ACTS_CS_00008 + "(N)");
                View_cmb_BrakeSelect_Table.Items.Add(Properties.Resources.ACTS_CS_00009 + "(B)");
            }
            if (View_cmb_CableOutput_Table.Items.Count <= 0)
            {
                // The cable output list depends on the option: the P4 option gets two entries (L,
                // R), the other recognised option gets four (L, R, A, B), and any other option
                // leaves the list empty, so nothing can be chosen and the combo stays pink.
                if (ParentValue.Option == (Properties.Resources.ACTS_CS_00016 + "(P4)"))
                {
                    View_cmb_CableOutput_Table.Items.Add(Properties.Resources.ACTS_CS_00127 + "(L)");
                    View_cmb_CableOutput_Table.Items.Add(Properties.Resources.ACTS_CS_00128 + "(R)");
                }
                else if (ParentValue.Option == Properties.Resources.ACTS_CS_00015)
                {
                    View_cmb_CableOutput_Table.Items.Add(Properties.Resources.ACTS_CS_00127 + "(L)");
                    View_cmb_CableOutput_Table.Items.Add(Properties.Resources.ACTS_CS_00128 + "(R)");
                    View_cmb_CableOutput_Table.Items.Add(Properties.Resources.ACTS_CS_00129 + "(A)");
                    View_cmb_CableOutput_Table.Items.Add(Properties.Resources.ACTS_CS_00130 + "(B)");
                }
            }
            if (View_cmb_Cable_Table.Items.Count <= 0)
            {
                View_cmb_Cable_Table.Items.Add(Properties.Resources.ACTS_CS_00008 + "(N00)");
                View_cmb_Cable_Table.Items.Add(Properties.Resources.ACTS_CS_00010 + "1m(S01)");
                View_cmb_Cable_Table.Items.Add(Properties.Resources.ACTS_CS_00010 + "3m(S03)");
                View_cmb_Cable_Table.Items.Add(Properties.Resources.ACTS_CS_00010 + "5m(S05)");
                View_cmb_Cable_Table.Items.Add(Properties.Resources.ACTS_CS_00010 + "10m(S10)");
                View_cmb_Cable_Table.Items.Add(Properties.Resources.ACTS_CS_00011 + "1m(R01)");
                View_cmb_Cable_Table.Items.Add(Properties.Resources.ACTS_CS_00011 + "3m(R03)");
                View_cmb_Cable_Table.Items.Add(Properties.Resources.ACTS_CS_00011 + "5m(R05)");
                View_cmb_Cable_Table.Items.Add(Properties.Resources.ACTS_CS_00011 + "10m(R10)");
            }
            // Unlike the other lists, the fitting list is filled only for the two recognised
            // options; any other option leaves it empty.
            if (ParentValue.Option == Properties.Resources.ACTS_CS_00016 + "(P4)")
            {
                if (View_cmb_Fitting_Table.Items.Count <= 0)
                {
                    View_cmb_Fitting_Table.Items.Add(Properties.Resources.ACTS_CS_00008);
                    View_cmb_Fitting_Table.Items.Add(Properties.Resources.ACTS_CS_00009 + "(V)");
                }
            }
            else if (ParentValue.Option == Properties.Resources.ACTS_CS_00015)
            {
                if (View_cmb_Fitting_Table.Items.Count <= 0)
                {
                    View_cmb_Fitting_Table.Items.Add(Properties.Resources.ACTS_CS_00008);
                    // With a single entry, it is preselected so the user does not have to choose
                    // it.
                    View_cmb_Fitting_Table.SelectedIndex = 0;
                }
            }
            if (View_cmb_IFSelect_Table.Items.Count <= 0)
            {
                View_cmb_IFSelect_Table.Items.Add(Properties.Resources.ACTS_CS_00012 + "(NP)");
                // Only the first entry is built from a resource string; the interface handlers
                // compare against that same "(NP)" text to decide whether the IO cable combo is
                // enabled.
                View_cmb_IFSelect_Table.Items.Add("IO-Link(LK)");
                View_cmb_IFSelect_Table.Items.Add("CC-Link(CL)");
                View_cmb_IFSelect_Table.Items.Add("EtherCAT(EC)");
                View_cmb_IFSelect_Table.Items.Add("EtherNet/IP(EN)");
            }
            if (View_cmb_DinrailSelect_Table.Items.Count <= 0)
            {
                View_cmb_DinrailSelect_Table.Items.Add(Properties.Resources.ACTS_CS_00013 + "(A)");
                View_cmb_DinrailSelect_Table.Items.Add(Properties.Resources.ACTS_CS_00014 + "(D)");
            }
            if (View_cmb_IOCableSelect_Table.Items.Count <= 0)
            {
                View_cmb_IOCableSelect_Table.Items.Add(Properties.Resources.ACTS_CS_00008 + "(00)");
                View_cmb_IOCableSelect_Table.Items.Add("2m(02)");
                View_cmb_IOCableSelect_Table.Items.Add("3m(03)");
                View_cmb_IOCableSelect_Table.Items.Add("5m(05)");
                View_cmb_IOCableSelect_Table.Items.Add("10m(10)");
            }
            // ケーブル型式の初期化
            if (AttachmentModel.MECableModel == "")
            {
                TextBlock_MotEncCable_Table.Text = "-";
            }
            if (AttachmentModel.IoCableModel == "")
            {
                TextBlock_IOCable_Table.Text = "-";
            }

            // ドロップダウンの背景の色(コンボボックスが未選択)を変更します。(データが入ってきた時に発火する)
            this.Dispatcher.InvokeAsync(() => {
                if (View_cmb_BrakeSelect_Table.SelectedItem == null)
                {
                    View_cmb_BrakeSelect_Table.Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xB6, 0xC1));
                }
                if (View_cmb_CableOutput_Table.SelectedItem == null)
                {
                    View_cmb_CableOutput_Table.Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xB6, 0xC1));
                }
                if (View_cmb_Cable_Table.SelectedItem == null)
                {
                    View_cmb_Cable_Table.Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xB6, 0xC1));
                }
                if (View_cmb_Fitting_Table.SelectedItem == null)
                {
                    View_cmb_Fitting_Table.Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xB6, 0xC1));
                }
                if (View_cmb_IFSelect_Table.SelectedItem == null)
                {
                    View_cmb_IFSelect_Table.Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xB6, 0xC1));
                }
                if (View_cmb_DinrailSelect_Table.SelectedItem == null)
                {
                    View_cmb_DinrailSelect_Table.Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xB6, 0xC1));
                }
                // The IO cable combo is tinted only while enabled, because a disabled combo cannot
                // be filled in.
                if (View_cmb_IOCableSelect_Table.SelectedItem == null && View_cmb_IOCableSelect_Table.IsEnabled)
                {
                    View_cmb_IOCableSelect_Table.Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xB6, 0xC1));
                }
            });

            // The saved choices are selected only now that the lists are filled; a saved value
            // the list does not offer leaves the combo as it is.
            View_cmb_BrakeSelect_Table.SelectedItem = CmbSelectedItems.Brake;
            View_cmb_CableOutput_Table.SelectedItem = CmbSelectedItems.CableOutput;
            View_cmb_Cable_Table.SelectedItem = CmbSelectedItems.Cable;
            View_cmb_Fitting_Table.SelectedItem = CmbSelectedItems.Fitting;
            View_cmb_IFSelect_Table.SelectedItem = CmbSelectedItems.If;
            View_cmb_DinrailSelect_Table.SelectedItem = CmbSelectedItems.Dinrail;
            View_cmb_IOCableSelect_Table.SelectedItem = CmbSelectedItems.IoCable;

            // The cast holds because every item added to this combo is a string; with no saved
            // interface, or with the NP entry saved, the IO cable combo stays enabled.
            if (View_cmb_IFSelect_Table.SelectedItem != null && (string)View_cmb_IFSelect_Table.SelectedItem != Properties.Resources.ACTS_CS_00012 + "(NP)")
            {
                View_cmb_IOCableSelect_Table.IsEnabled = false;
            }//IFでNP（無し）以外が保存されていた場合は、IOケーブル入力を無効にする
        }

        // ドロップダウンの背景の色(コンボボックスが選択された)を変更します。
        private void View_cmb_BrakeSelect_Table_DropDownClosed(object sender, EventArgs e)
        {
            // These handlers only whiten a combo; nothing turns a combo pink again after its
            // choice is cleared.
            if (View_cmb_BrakeSelect_Table.SelectedItem != null)
            {
                View_cmb_BrakeSelect_Table.Background = new SolidColorBrush(Colors.White);
            }
        }

        // ドロップダウンの背景の色(コンボボックスが選択された)を変更します。
        private void View_cmb_CableOutput_Table_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_CableOutput_Table.SelectedItem != null)
            {
                View_cmb_CableOutput_Table.Background = new SolidColorBrush(Colors.White);
            }
        }

        // ドロップダウンの背景の色(コンボボックスが選択された)を変更します。
        private void View_cmb_Cable_Table_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_Cable_Table.SelectedItem != null)
            {
                View_cmb_Cable_Table.Background = new SolidColorBrush(Colors.White);

                // A new Table_Selection is created on each call and given the displayed cable
                // entry, for example "…3m(S03)"; the part number it returns replaces the
                // motor/encoder cable text.
                Table_Selection tableControl = new Table_Selection();
                // 選択したケーブルのModel出力
                TextBlock_MotEncCable_Table.Text = tableControl.CreateModelMotEncCable((string)View_cmb_Cable_Table.SelectedItem);
            }
        }

        // ドロップダウンの背景の色(コンボボックスが選択された)を変更します。
        private void View_cmb_Fitting_Table_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_Fitting_Table.SelectedItem != null)
            {
                View_cmb_Fitting_Table.Background = new SolidColorBrush(Colors.White);
            }
        }

        // IF選択時の挙動
        private void View_cmb_IFSelect_DropDownClosed(object sender, EventArgs e)
        {
            // ドロップダウンの背景の色(コンボボックスが選択された)を変更します。
            if (View_cmb_IFSelect_Table.SelectedItem != null)
            {
                View_cmb_IFSelect_Table.Background = new SolidColorBrush(Colors.White);
            }
            // Net(NP)が選ばれた時のみ、IOケーブルの選択ができるようにする
            if (View_cmb_IFSelect_Table.Text == Properties.Resources.ACTS_CS_00012 + "(NP)")
            {
                View_cmb_IOCableSelect_Table.IsEnabled = true;
            }
            else
            {
                // Clearing the selection makes the IO cable Text empty, so no IO cable choice is
                // kept for a network interface, and the combo is whitened because a disabled combo
                // needs no highlight.
                View_cmb_IOCableSelect_Table.SelectedIndex = -1;
                View_cmb_IOCableSelect_Table.IsEnabled = false;
                View_cmb_IOCableSelect_Table.Background = new SolidColorBrush(Colors.White);
            }

            // 型式表示の切り替え
            Slider_Selection sliderControl = new Slider_Selection();
            // 選択したIOケーブルのModel出力
            TextBlock_IOCable_Table.Text = sliderControl.CreateModelIoCable(View_cmb_IOCableSelect_Table.Text);
        }

        // ドロップダウンの背景の色(コンボボックスが選択された)を変更します。
        private void View_cmb_DinrailSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_DinrailSelect_Table.SelectedItem != null)
            {
                View_cmb_DinrailSelect_Table.Background = new SolidColorBrush(Colors.White);
            }
        }

        // ドロップダウンの背景の色(コンボボックスが選択された)を変更します。
        private void View_cmb_IOCableSelect_DropDownClosed(object sender, EventArgs e)
        {
            // The part number is rebuilt even when nothing is selected, in which case the empty
            // combo text is passed on.
            if (View_cmb_IOCableSelect_Table.SelectedItem != null)
            {
                View_cmb_IOCableSelect_Table.Background = new SolidColorBrush(Colors.White);
            }

            // 選ばれたオプションを反映
            Slider_Selection sliderCon = new Slider_Selection();
            // 選択したIOケーブルのModel出力
            TextBlock_IOCable_Table.Text = sliderCon.CreateModelIoCable(View_cmb_IOCableSelect_Table.Text);
        }

        private void BottunSubWindowClose_Click(object sender, RoutedEventArgs e)
        {
            // A choice changed with the keyboard raises no DropDownClosed, so the part numbers are
            // rebuilt here from the current choices.
            View_cmb_Cable_Table_DropDownClosed(sender, e);
            // The interface handler is rerun only when an interface is chosen; with no choice it
            // would clear and disable the IO cable combo.
            if (View_cmb_IFSelect_Table.SelectedItem != null)
            {
                View_cmb_IFSelect_DropDownClosed(sender, e);
            }
            // Rerun only while the combo is enabled and has a choice; otherwise the IO cable part
            // number set by the interface handler is kept.
            if (View_cmb_IOCableSelect_Table.SelectedItem != null && View_cmb_IOCableSelect_Table.IsEnabled)
            {
                View_cmb_IOCableSelect_DropDownClosed(sender, e);
            }
            // 選択アイテムの取得
            CmbSelectedItems.Brake = View_cmb_BrakeSelect_Table.Text;
            // Text is saved rather than SelectedItem, so a combo with no choice stores an empty
            // string.
            CmbSelectedItems.CableOutput = View_cmb_CableOutput_Table.Text;
            CmbSelectedItems.Cable = View_cmb_Cable_Table.Text;
            CmbSelectedItems.Fitting = View_cmb_Fitting_Table.Text;
            CmbSelectedItems.If = View_cmb_IFSelect_Table.Text;
            CmbSelectedItems.Dinrail = View_cmb_DinrailSelect_Table.Text;
            CmbSelectedItems.IoCable = View_cmb_IOCableSelect_Table.Text;
            // ケーブル品番取得
            AttachmentModel.MECableModel = TextBlock_MotEncCable_Table.Text;
            // Whatever the TextBlocks show is stored, including the "-" placeholder when no cable
            // choice has recomputed it.
            AttachmentModel.IoCableModel = TextBlock_IOCable_Table.Text;


            // ダイアログボックスのOKボタンが押されたとき
            this.DialogResult = true;
            // ウィンドウを閉じる
            this.Close();
        }
    }
}
