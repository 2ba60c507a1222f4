/*
 * Lets the user pick a motor/encoder cable, a communication interface, a mounting rail and an I/O
 * cable from four combo boxes, and shows the part numbers built from the two cable choices. The
 * constructor keeps the caller's selection and part-number objects, and Window_Loaded fills the
 * lists, restores the earlier choices from CmbSelectedItems and turns the boxes still empty pink.
 * The DropDownClosed handlers reset that background and rebuild the shown part numbers through
 * Table_Selection and Slider_Selection, and the interface choice turns the I/O cable box on or
 * off. The settings button reruns those handlers, writes the combo texts and part numbers back
 * into the same objects and closes with DialogResult true.
 */
using ActLibrary.DetailSelection;
using ACT_Selection.Table;
using System;
using System.Windows;
using System.Windows.Media;
using ACT_Selection.Slider;

namespace ACT_Selection.Rotary
{
    /// <summary>
    /// FGRC-ECG-B型番選択サブウィンドウ
    /// </summary>
    public partial class FGRC_ECG_B_ModelWindow : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cmbSelectedItems">保持していた取付けコネクタ類選択データ</param>
        /// <param name="attachmentModel">型番データ</param>
        public FGRC_ECG_B_ModelWindow(SubWinCombDataFGRC_ECGB cmbSelectedItems, SubWinAttachDataFGRC_ECGB attachmentModel, SubWinParentDataFGRC_ECGB parentValue)
        {
            // InitializeComponent must run first, because the text blocks assigned below exist
            // only after it.
            InitializeComponent();

            // These are references to the caller's objects, so the settings button later writes
            // its results straight into them rather than into copies.
            this.CmbSelectedItems = cmbSelectedItems;
            this.AttachmentModel = attachmentModel;
            this.ParentValue = parentValue;

            // 下段の型番再表示
            TextBlock_MotEncCable_Table.Text = this.AttachmentModel.CableModel;
            // The text blocks start from the saved part numbers; Window_Loaded then replaces an
            // empty one with "-".
            TextBlock_IOCable_Table.Text = this.AttachmentModel.IoCableModel;
        }

        /// <summary>
        /// 保持していた取付けコネクタ類選択データ
        /// </summary>
        public SubWinCombDataFGRC_ECGB CmbSelectedItems { get; private set; }

        /// <summary>
        /// 保持していた型番
        /// </summary>
        public SubWinAttachDataFGRC_ECGB AttachmentModel { get; private set; }

        /// <summary>
        /// 親画面から受け取るデータ
        /// </summary>
        public SubWinParentDataFGRC_ECGB ParentValue { get; set; }

        /// <summary>
        /// ウィンドウ：ロード完了
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">発生したイベントのデータ</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // コンボボックス初期化
            if (View_cmb_Cable.Items.Count <= 0)
            {
                // Each item ends in a bracketed code, e.g. "…1m(S01)", and CreateModelMotEncCable
                // receives the whole item string; the Count check above stops the items being
                // added twice if Loaded fires again.
                this.View_cmb_Cable.Items.Add(Properties.Resources.ACTS_CS_00008 + "(N00)");
                this.View_cmb_Cable.Items.Add(Properties.Resources.ACTS_CS_00010 + "1m(S01)");
                this.View_cmb_Cable.Items.Add(Properties.Resources.ACTS_CS_00010 + "3m(S03)");
                this.View_cmb_Cable.Items.Add(Properties.Resources.ACTS_CS_00010 + "5m(S05)");
                this.View_cmb_Cable.Items.Add(Properties.Resources.ACTS_CS_00010 + "10m(S10)");
                this.View_cmb_Cable.Items.Add(Properties.Resources.ACTS_CS_00011 + "1m(R01)");
                this.View_cmb_Cable.Items.Add(Properties.Resources.ACTS_CS_00011 + "3m(R03)");
                this.View_cmb_Cable.Items.Add(Properties.Resources.ACTS_CS_00011 + "5m(R05)");
                this.View_cmb_Cable.Items.Add(Properties.Resources.ACTS_CS_00011 + "10m(R10)");
            }
            if (View_cmb_IFSelect.Items.Count <= 0)
            {
                // Only this "(NP)" entry leaves the I/O cable box enabled; every other interface
                // disables it, both on restore and in the interface handler.
                this.View_cmb_IFSelect.Items.Add(Properties.Resources.ACTS_CS_00012 + "(NP)");
                this.View_cmb_IFSelect.Items.Add("IO-Link(LK)");
                this.View_cmb_IFSelect.Items.Add("CC-Link(CL)");
                this.View_cmb_IFSelect.Items.Add("EtherCAT(EC)");
                this.View_cmb_IFSelect.Items.Add("EtherNet/IP(EN)");
            }
            if (View_cmb_DinrailSelect.Items.Count <= 0)
            {
                this.View_cmb_DinrailSelect.Items.Add(Properties.Resources.ACTS_CS_00013 + "(A)");
                this.View_cmb_DinrailSelect.Items.Add(Properties.Resources.ACTS_CS_00014 + "(D)");
            }
            if (View_cmb_IOCableSelect.Items.Count <= 0)
            {
                // CreateModelIoCable receives the I/O combo's Text, so an empty or cleared choice
                // is passed as an empty string.
                this.View_cmb_IOCableSelect.Items.Add(Properties.Resources.ACTS_CS_00008  + "(00)");
                this.View_cmb_IOCableSelect.Items.Add("2m(02)");
                this.View_cmb_IOCableSelect.Items.Add("3m(03)");
                this.View_cmb_IOCableSelect.Items.Add("5m(05)");
                this.View_cmb_IOCableSelect.Items.Add("10m(10)");
            }

            if (AttachmentModel.CableModel == "")
            {
                // An empty saved part number is shown as "-" rather than blank.
                this.TextBlock_MotEncCable_Table.Text = "-";
            }
            if (AttachmentModel.IoCableModel == "")
            {
                this.TextBlock_IOCable_Table.Text = "-";
            }

            // 選択項目の背景をピンクに
            Dispatcher.InvokeAsync(() =>
            {
                // InvokeAsync queues this block until after Window_Loaded returns, so these checks
                // see the selections restored further down, and only boxes still unselected after
                // the restore turn pink.
                if (View_cmb_Cable.SelectedItem == null)
                {
                    this.View_cmb_Cable.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (View_cmb_IFSelect.SelectedItem == null)
                {
                    this.View_cmb_IFSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (View_cmb_DinrailSelect.SelectedItem == null)
                {
                    this.View_cmb_DinrailSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                // The I/O box is tested for IsEnabled because the restore below may already have
                // disabled it, and a disabled box must not be marked as still needing a choice.
                if (View_cmb_IOCableSelect.SelectedItem == null && View_cmb_IOCableSelect.IsEnabled)
                {
                    this.View_cmb_IOCableSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
            });

            // 選択肢 再選択
            View_cmb_Cable.SelectedItem = this.CmbSelectedItems.Cable;
            // Restoring a selection only matches if the stored string equals an item string built
            // above, resource text included, character for character.
            View_cmb_IFSelect.SelectedItem = this.CmbSelectedItems.If;
            View_cmb_DinrailSelect.SelectedItem = this.CmbSelectedItems.Dinrail;
            // Each Cable, If, Dinrail and IoCable value was saved from the combo's Text by the
            // settings button; an empty string matches no item, so that box stays unselected and
            // is turned pink.
            View_cmb_IOCableSelect.SelectedItem = this.CmbSelectedItems.IoCable;

            // Every item is a string, so the cast holds. When no interface was restored, the I/O
            // box stays enabled.
            if (View_cmb_IFSelect.SelectedItem != null && (string)View_cmb_IFSelect.SelectedItem != Properties.Resources.ACTS_CS_00012 + "(NP)")
            {
                this.View_cmb_IOCableSelect.IsEnabled = false;
            }//IFでNP（無し）以外が保存されていた場合は、IOケーブル入力を無効にする
        }

        /// <summary>
        /// モーター・エンコーダーケーブルコンボ：ドロップダウンリスト選択後イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">発生したイベントのデータ</param>
        private void View_cmb_Cable_DropDownClosed(object sender, EventArgs e)
        {
            /// 背景戻す
            if (View_cmb_Cable.SelectedItem != null)
            {
                this.View_cmb_Cable.Background = new SolidColorBrush(Colors.White);
                // Table_Selection is created anew for each call; the part number depends only on
                // the selected item string.
                Table_Selection tableSelection = new Table_Selection();
                this.TextBlock_MotEncCable_Table.Text = tableSelection.CreateModelMotEncCable((string)this.View_cmb_Cable.SelectedItem);
            }
        }
        /// <summary>
        /// 通信I/Fコンボ：ドロップダウンリスト選択後イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">発生したイベントのデータ</param>
        private void View_cmb_IFSelect_DropDownClosed(object sender, EventArgs e)
        {
            /// 背景戻す
            if (View_cmb_IFSelect.SelectedItem != null)
            {
                this.View_cmb_IFSelect.Background = new SolidColorBrush(Colors.White);
            }
            // Text is compared instead of SelectedItem, so with nothing selected the Text is empty
            // and the else branch runs, clearing and disabling the I/O box.
            if (View_cmb_IFSelect.Text == Properties.Resources.ACTS_CS_00012 + "(NP)")
            {
                this.View_cmb_IOCableSelect.IsEnabled = true;
            }
            else
            {
                // Clearing the selection empties the I/O combo's Text, so the call below rebuilds
                // the I/O part number from an empty string. The background goes white so a
                // disabled box is not left pink.
                this.View_cmb_IOCableSelect.SelectedIndex = -1;
                this.View_cmb_IOCableSelect.IsEnabled = false;
                this.View_cmb_IOCableSelect.Background = new SolidColorBrush(Colors.White);
            }
            Slider_Selection sliderSelection = new Slider_Selection();
            // This runs on both branches, so the shown I/O part number always follows the I/O
            // combo's current Text.
            this.TextBlock_IOCable_Table.Text = sliderSelection.CreateModelIoCable(this.View_cmb_IOCableSelect.Text);
        }

        /// <summary>
        /// 取付用レールコンボ：ドロップダウンリスト選択後イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">発生したイベントのデータ</param>
        private void View_cmb_DinrailSelect_DropDownClosed(object sender, EventArgs e)
        {
            /// 背景戻す
            if (View_cmb_DinrailSelect.SelectedItem != null)
            {
                this.View_cmb_DinrailSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// I/Oケーブルコンボ：ドロップダウンリスト選択後イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">発生したイベントのデータ</param>
        private void View_cmb_IOCableSelect_DropDownClosed(object sender, EventArgs e)
        {
            /// 背景戻す
            if (View_cmb_IOCableSelect.SelectedItem != null)
            {
                // Only the I/O cable and the interface handlers rebuild the I/O part number; the
                // rail choice has no part number here.
                this.View_cmb_IOCableSelect.Background = new SolidColorBrush(Colors.White);
            }
            Slider_Selection sliderSelection = new Slider_Selection();
            this.TextBlock_IOCable_Table.Text = sliderSelection.CreateModelIoCable(this.View_cmb_IOCableSelect.Text);
        }

        /// <summary>
        /// 設定ボタンクリック時イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">発生したイベントのデータ</param>
        private void BottunSubWindowClose_Click(object sender, RoutedEventArgs e)
        {
            // A choice changed with the keyboard raises no DropDownClosed, so the part numbers are
            // rebuilt here from the current choices.
            View_cmb_Cable_DropDownClosed(sender, e);
            // The interface handler is guarded so that pressing the button with no interface
            // chosen does not clear and disable the I/O cable box.
            if (View_cmb_IFSelect.SelectedItem != null)
            {
                View_cmb_IFSelect_DropDownClosed(sender, e);
            }
            if (View_cmb_IOCableSelect.SelectedItem != null && View_cmb_IOCableSelect.IsEnabled)
            {
                // It is skipped when the box is disabled; the interface handler has already
                // cleared it and rebuilt the part number.
                View_cmb_IOCableSelect_DropDownClosed(sender, e);
            }
            // 変更になった場合には値をセットする
            this.CmbSelectedItems.Cable = View_cmb_Cable.Text;
            // Combo Text is stored rather than SelectedItem; an unselected box gives an empty
            // string, which Window_Loaded later matches to no item.
            this.CmbSelectedItems.If = View_cmb_IFSelect.Text;
            this.CmbSelectedItems.Dinrail = View_cmb_DinrailSelect.Text;
            this.CmbSelectedItems.IoCable = View_cmb_IOCableSelect.Text;

            // コンボボックスの型番をエージェント
            this.AttachmentModel.CableModel = this.TextBlock_MotEncCable_Table.Text;
            // The part numbers are copied from the text blocks as shown, so a "-" placeholder
            // shown for an empty part number is stored as it is.
            this.AttachmentModel.IoCableModel = this.TextBlock_IOCable_Table.Text;

            // ShowDialog returns true to the caller, which tells it the objects passed in hold the
            // new settings.
            this.DialogResult = true;
            this.Close();
        }
    }
}
