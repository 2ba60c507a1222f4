/*
 * Lets the user pick a motor/encoder cable, an end unit, a communication interface, a CC-Link
 * connector/cable and an axis count from five combo boxes, and shows the part number built from
 * the cable choice. The constructor keeps the caller's selection and part-number objects, and
 * Window_Loaded fills the lists, restores earlier choices from CmbSelectedItems and turns
 * still-empty boxes pink. The DropDownClosed handlers reset that background, the cable handler
 * rebuilds the part number through Table_Selection, and the interface handler turns the CC-Link
 * connector box on only for CC-Link. The settings button rebuilds the cable part number, writes
 * the combo texts and part number back into the same objects and closes with DialogResult true.
 */
using ActLibrary.DetailSelection;
using ACT_Selection.Table;
using System;
using System.Windows;
using System.Windows.Media;

namespace ACT_Selection.Rotary
{
    /// <summary>
    /// FGRC-FENLATIA-B型番選択サブウィンドウ
    /// </summary>
    public partial class FGRC_FENLATIA_B_ModelWindow : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cmbSelectedItems">保持していた取付けコネクタ類選択データ</param>
        /// <param name="attachmentModel">型番データ</param>
        public FGRC_FENLATIA_B_ModelWindow(SubWinCombDataFGRC_ECMGB cmbSelectedItems, SubWinAttachDataFGRC_ECMGB attachmentModel, SubWinParentDataFGRC_ECMGB parentValue)
        {
            // It must run before the text block below is assigned, because the named controls
            // exist only after it.
            InitializeComponent();

            // These are references to the caller's objects, so the settings button writes its
            // results straight into them.
            this.CmbSelectedItems = cmbSelectedItems;
            this.AttachmentModel = attachmentModel;
            this.ParentValue = parentValue;

            // 下段の型番再表示
            TextBlock_MotEncCable.Text = this.AttachmentModel.CableModel;
        }
        /// <summary>
        /// This holds the caller's selection object; the settings button overwrites each of its
        /// fields from the combo texts.
        /// </summary>
        public SubWinCombDataFGRC_ECMGB CmbSelectedItems { get; set; }
        /// <summary>
        /// Only CableModel is read or written here; the constructor shows it and the settings
        /// button stores the rebuilt number back.
        /// </summary>
        public SubWinAttachDataFGRC_ECMGB AttachmentModel { get; set; }

        /// <summary>
        /// 親画面から受け取るデータ
        /// </summary>
        public SubWinParentDataFGRC_ECMGB ParentValue { get; set; }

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
                // Each item ends in a bracketed code, and CreateModelMotEncCable receives the
                // whole item string; the Count check stops items being added twice if Loaded fires
                // again.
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
            if (View_cmb_EndUnitSelect.Items.Count <= 0)
            {
                this.View_cmb_EndUnitSelect.Items.Add(Properties.Resources.ACTS_CS_00020 + "(A)");
                this.View_cmb_EndUnitSelect.Items.Add(Properties.Resources.ACTS_CS_00021 + "(N)");
            }
            if (View_cmb_IfSelect.Items.Count <= 0)
            {
                // This list has no "none" entry; only "CC-Link(CL)" keeps the connector box
                // enabled, and every other interface disables it.
                this.View_cmb_IfSelect.Items.Add("CC-Link(CL)");
                this.View_cmb_IfSelect.Items.Add("EtherCAT(EC)");
                this.View_cmb_IfSelect.Items.Add("EtherNet/IP(EN)");
                this.View_cmb_IfSelect.Items.Add("PROFINET(EP)");
            }
            if (View_cmb_CclkConnectorCableSelect.Items.Count <= 0)
            {
                // The interface handler selects this item by an identical string, so the two must
                // stay character for character the same.
                this.View_cmb_CclkConnectorCableSelect.Items.Add(Properties.Resources.ACTS_CS_00008 + "(NN)");
                this.View_cmb_CclkConnectorCableSelect.Items.Add(Properties.Resources.ACTS_CS_00022 + "(1N)");
                this.View_cmb_CclkConnectorCableSelect.Items.Add(Properties.Resources.ACTS_CS_00023 + "(2N)");
            }
            if (View_cmb_AxisNumSelect.Items.Count <= 0)
            {
                // The axis count has no part number or rule tied to it here; its choice is only
                // stored as text.
                this.View_cmb_AxisNumSelect.Items.Add(Properties.Resources.ACTS_CS_00131 + "(B1)");
                this.View_cmb_AxisNumSelect.Items.Add(Properties.Resources.ACTS_CS_00132 + "(B2)");
            }

            if (AttachmentModel.CableModel == "")
            {
                // An empty saved part number is shown as "-" rather than blank.
                this.TextBlock_MotEncCable.Text = "-";
            }

            // 選択項目の背景をピンクに
            Dispatcher.InvokeAsync(() =>
            {
                // InvokeAsync queues this block until after Window_Loaded returns, so these checks
                // see the restored selections, and only boxes still unselected turn pink.
                if (View_cmb_Cable.SelectedItem == null)
                {
                    this.View_cmb_Cable.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (View_cmb_EndUnitSelect.SelectedItem == null)
                {
                    this.View_cmb_EndUnitSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (View_cmb_IfSelect.SelectedItem == null)
                {
                    this.View_cmb_IfSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                // The connector box is tested for IsEnabled because the restore below may have
                // disabled it; a disabled box is not marked as still needing a choice.
                if (View_cmb_CclkConnectorCableSelect.SelectedItem == null && View_cmb_CclkConnectorCableSelect.IsEnabled)
                {
                    this.View_cmb_CclkConnectorCableSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (View_cmb_AxisNumSelect.SelectedItem == null)
                {
                    this.View_cmb_AxisNumSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
            });

            // 選択肢 再選択
            View_cmb_Cable.SelectedItem = this.CmbSelectedItems.Cable;
            // A restored selection only matches if the saved string equals an item built
            // above, resource text included.
            View_cmb_EndUnitSelect.SelectedItem = this.CmbSelectedItems.EndUnit;
            View_cmb_IfSelect.SelectedItem = this.CmbSelectedItems.If;
            View_cmb_CclkConnectorCableSelect.SelectedItem = this.CmbSelectedItems.CclkConnector;
            // Each saved value came from a combo's Text; an empty string matches no item, so that
            // box stays unselected and is turned pink.
            View_cmb_AxisNumSelect.SelectedItem = this.CmbSelectedItems.AxisNum;

            // IFでCC-Link以外が保存されていた場合は、CC-Linkコネクタ入力を無効にする
            if (View_cmb_IfSelect.SelectedItem != null && (string)View_cmb_IfSelect.SelectedItem != "CC-Link(CL)")
            {
                // Only a restored interface other than CC-Link disables the connector box; with
                // none restored it stays enabled.
                this.View_cmb_CclkConnectorCableSelect.IsEnabled = false;
            }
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
                Table_Selection tableSelection = new Table_Selection();
                // Table_Selection is created anew each call; the part number depends only on the
                // selected item string.
                this.TextBlock_MotEncCable.Text = tableSelection.CreateModelMotEncCable((string)this.View_cmb_Cable.SelectedItem);
            }
        }

        /// <summary>
        /// エンドユニット設定コンボ：ドロップダウンリスト選択後イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">発生したイベントのデータ</param>
        private void View_cmb_EndUnitSelect_DropDownClosed(object sender, EventArgs e)
        {
            /// 背景戻す
            if (View_cmb_EndUnitSelect.SelectedItem != null)
            {
                // The end unit choice adds no part number here; this handler only resets the pink
                // background.
                this.View_cmb_EndUnitSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// 通信I/Fコンボ：ドロップダウンリスト選択後イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">発生したイベントのデータ</param>
        private void View_cmb_IfSelect_DropDownClosed(object sender, EventArgs e)
        {
            /// 背景戻す
            if (View_cmb_IfSelect.SelectedItem != null)
            {
                this.View_cmb_IfSelect.Background = new SolidColorBrush(Colors.White);
            }
            // Three cases follow: CC-Link enables the connector box; any other non-empty interface
            // forces the "(NN)" item and disables the box; an empty Text, with nothing selected,
            // leaves the box as it was.
            if (View_cmb_IfSelect.Text == "CC-Link(CL)")
            {
                this.View_cmb_CclkConnectorCableSelect.IsEnabled = true;
            }
            else if (View_cmb_IfSelect.Text != "")
            {
                // The connector is set to its "(NN)" item before the box is disabled, so a
                // connector choice is still stored for a non-CC-Link interface. The background
                // goes white so the disabled box is not left pink.
                this.View_cmb_CclkConnectorCableSelect.SelectedItem = Properties.Resources.ACTS_CS_00008 + "(NN)";
                this.View_cmb_CclkConnectorCableSelect.IsEnabled = false;
                this.View_cmb_CclkConnectorCableSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// CC-Linkコネクタ・ケーブルコンボ：ドロップダウンリスト選択後イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">発生したイベントのデータ</param>
        private void View_cmb_CclkConnectorCableSelect_DropDownClosed(object sender, EventArgs e)
        {
            /// 背景戻す
            if (View_cmb_CclkConnectorCableSelect.SelectedItem != null)
            {
                // Only the pink background is reset; the connector choice feeds no part number
                // here.
                this.View_cmb_CclkConnectorCableSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// ドライバー軸数設定コンボ：ドロップダウンリスト選択後イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">発生したイベントのデータ</param>
        private void View_cmb_AxisNumSelect_DropDownClosed(object sender, EventArgs e)
        {
            /// 背景戻す
            if (View_cmb_AxisNumSelect.SelectedItem != null)
            {
                // Only the pink background is reset; the axis count is stored as text at close.
                this.View_cmb_AxisNumSelect.Background = new SolidColorBrush(Colors.White);
            }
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
            this.View_cmb_Cable_DropDownClosed(sender, e);
            // 変更になった場合には値をセットする
            this.CmbSelectedItems.Cable = View_cmb_Cable.Text;
            // Only the cable handler is rerun, since the cable part number is the only one this
            // window builds; the other fields store the combo Text, which is empty for an
            // unselected box.
            this.CmbSelectedItems.EndUnit = View_cmb_EndUnitSelect.Text;
            this.CmbSelectedItems.If = View_cmb_IfSelect.Text;
            this.CmbSelectedItems.CclkConnector = View_cmb_CclkConnectorCableSelect.Text;
            this.CmbSelectedItems.AxisNum = View_cmb_AxisNumSelect.Text;

            // コンボボックスの型番をエージェント
            this.AttachmentModel.CableModel = this.TextBlock_MotEncCable.Text;

            // ShowDialog returns true to the caller, which tells it the passed objects now hold
            // the new settings.
            this.DialogResult = true;
            this.Close();
        }
    }
}
