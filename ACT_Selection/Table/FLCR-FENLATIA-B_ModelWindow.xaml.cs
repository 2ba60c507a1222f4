/*
 * Lets the user pick the options of one model (brake, cable outlet direction, cable, end unit,
 * external interface, connector cable and axis count) and shows the motor encoder cable part
 * number for the chosen cable. The constructor keeps the three objects it is given, Window_Loaded
 * fills each combo box and restores the saved choices from the strings in CmbSelectedItems, and
 * unselected boxes are then tinted pink. The DropDownClosed handlers turn a box white once it has
 * a value, and the cable and interface handlers also update the part number and the connector box.
 * The close button writes every box's Text back into the shared objects.
 */
using ActLibrary.DetailSelection;
using System.Windows;
using System.Windows.Media;

namespace ACT_Selection.Table
{
    /// <summary>
    /// FLCR_FENLATIA_B_ModelWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class FLCR_FENLATIA_B_ModelWindow : Window
    {
        /// <summary>選択された項目</summary>
        public SubWinCombDataFLCR_ECMGA CmbSelectedItems { get; set; }
        /// <summary>選択された添付品モデル</summary>
        public SubWinAttachDataFLCR_ECMGA AttachmentModel { get; set; }

        /// <summary>テーブル表示値</summary>
        public SubWinParentDataFLCR_ECMGA ParentValue { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cmbSelectedItems">選択された項目</param>
        /// <param name="attachmentModel">選択された添付品モデル</param>
        /// <param name="parentValue">テーブル表示値</param>
        public FLCR_FENLATIA_B_ModelWindow(SubWinCombDataFLCR_ECMGA cmbSelectedItems, SubWinAttachDataFLCR_ECMGA attachmentModel,SubWinParentDataFLCR_ECMGA parentValue)
        {
            // InitializeComponent has to run first, because the last constructor step writes to
            // TextBlock_MotEncCable_Table, a named element that only exists once the XAML is
            // loaded. The constructor also reads attachmentModel.MECableModel at once, so
            // attachmentModel must not be null.
            InitializeComponent();

            ///選択された項目
            this.CmbSelectedItems = cmbSelectedItems;

            ///選択された添付品モデル
            this.AttachmentModel = attachmentModel;

            ///上側のUIの値
            this.ParentValue = parentValue;

            ///サブウィンドのモーターエンコーダケーブルで選んでいた項目に合わせる
            this.TextBlock_MotEncCable_Table.Text = this.AttachmentModel.MECableModel;


        }


        /// <summary>
        /// サブウィンド表示時に各コンボボックスの選択肢を設定し、未選択の項目を強調表示する
        /// </summary>
        /// <param name="sender">イベント発火元</param>
        /// <param name="e">イベント発生時の引数</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ///サブウィンドのブレーキコンボボックス初期化
            if (this.View_cmb_BrakeSelect_Table.Items.Count <= 0)
            {
                // Every item is resource text followed by a code in parentheses. The close handler
                // saves the whole Text, and Window_Loaded restores it by exact match. Changing
                // either part of an item therefore stops earlier saved choices from being
                // restored.
                this.View_cmb_BrakeSelect_Table.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00008 + "(N)");
                // Each box is filled only while it is empty, because WPF can raise Loaded more
                // than once for the same window. Without this check a second Loaded would add
                // every choice again.
                this.View_cmb_BrakeSelect_Table.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00009 + "(B)");
            }

            ///サブウィンドのケーブル出口方向コンボボックス初期化
            if (this.View_cmb_CableOutput_Table.Items.Count <= 0)
            {
                // The letter in parentheses becomes part of the saved Text, so a saved "(L)"
                // choice is restored only while this item keeps exactly the same text.
                this.View_cmb_CableOutput_Table.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00127 + "(L)");
                this.View_cmb_CableOutput_Table.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00128 + "(R)");
                this.View_cmb_CableOutput_Table.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00129 + "(A)");
                this.View_cmb_CableOutput_Table.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00130 + "(B)");
            }

            //ケーブルコンボボックス
            if (this.View_cmb_Cable_Table.Items.Count <= 0)
            {
                // The full text of whichever cable item is chosen is passed unchanged to
                // CreateModelMotEncCable when the drop-down closes and again when the window
                // closes. The part number shown therefore depends on this exact wording and on the
                // suffix code.
                this.View_cmb_Cable_Table.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00008 + "(N00)");  // 選択肢：ケーブル(N00)
                this.View_cmb_Cable_Table.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00010 + "1m(S01)");//　選択肢：モーターエンコーダケーブル1m
                this.View_cmb_Cable_Table.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00010 + "3m(S03)");//　選択肢：モーターエンコーダケーブル3m
                this.View_cmb_Cable_Table.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00010 + "5m(S05)");//　選択肢：モーターエンコーダケーブル5m
                this.View_cmb_Cable_Table.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00010 + "10m(S10)");//　選択肢：モーターエンコーダケーブル10m
                // The relay cable items share the length and code pattern of the motor encoder
                // cable items above them, but use a different resource string as their prefix.
                this.View_cmb_Cable_Table.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00011 + "1m(R01)");//　選択肢：エンコーダ中継ケーブル1m
                this.View_cmb_Cable_Table.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00011 + "3m(R03)");//　選択肢：エンコーダ中継ケーブル3m
                this.View_cmb_Cable_Table.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00011 + "5m(R05)");//　選択肢：エンコーダ中継ケーブル5m
                this.View_cmb_Cable_Table.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00011 + "10m(R10)");//　選択肢：エンコーダ中継ケーブル10m
            }

            ///サブウィンドの先端仕様コンボボックス初期化
            if (this.View_cmb_EndUnitSelect_Table.Items.Count <= 0)
            {
                // Two end unit choices are offered, and an unselected end unit box is highlighted
                // like the others.
                this.View_cmb_EndUnitSelect_Table.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00020 + "(A)");
                this.View_cmb_EndUnitSelect_Table.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00021 + "(N)");
            }

            ///サブウィンドのオプション外部I/Fコンボボックス初期化
            if (this.View_cmb_IfSelect_Table.Items.Count <= 0)
            {
                // The interface items are literal strings, not resources. The text "CC-Link(CL)"
                // is compared again at the end of Window_Loaded and in
                // View_cmb_IfSelect_Table_DropDownClosed, so all three places must keep it
                // identical or the connector box will be enabled and disabled wrongly.
                this.View_cmb_IfSelect_Table.Items.Add("CC-Link(CL)");
                this.View_cmb_IfSelect_Table.Items.Add("EtherCAT(EC)");
                this.View_cmb_IfSelect_Table.Items.Add("EtherNet/IP(EN)");
                this.View_cmb_IfSelect_Table.Items.Add("PROFINET(EP)");
            }

            ///サブウィンドの電線別接続CBコネクタO/Pコンボボックス初期化
            if (this.View_cmb_CclkConnectorCableSelect_Table.Items.Count <= 0)
            {
                // The "(NN)" item is built again in View_cmb_IfSelect_Table_DropDownClosed and
                // assigned as the forced choice when the interface is not CC-Link. Both
                // expressions must produce the same text, otherwise that assignment finds no
                // matching item.
                this.View_cmb_CclkConnectorCableSelect_Table.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00008 + "(NN)");
                this.View_cmb_CclkConnectorCableSelect_Table.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00022 + "(1N)");
                this.View_cmb_CclkConnectorCableSelect_Table.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00023 + "(2N)");
            }

            ///サブウィンドの制御軸数コンボボックス初期化
            if (this.View_cmb_AxisNumSelect_Table.Items.Count <= 0)
            {
                // The axis count box offers two codes, and its choice is saved and restored by its
                // full text like the other boxes.
                this.View_cmb_AxisNumSelect_Table.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00131 + "(B1)");
                this.View_cmb_AxisNumSelect_Table.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00132 + "(B2)");
            }

            ///サブウィンドのモーターエンコーダケーブル文字列がブランクだったら横線を表示する
            if (this.AttachmentModel.MECableModel == "")
            {
                // When nothing is selected in the cable box, the cable handler leaves this text
                // unchanged. The close button then copies the text back, so an empty MECableModel
                // comes back to the caller as "-".
                this.TextBlock_MotEncCable_Table.Text = "-"; // 横線を表示
            }


            // InvokeAsync only queues this delegate; it runs after Window_Loaded returns, which is
            // after the SelectedItem assignments and the connector disabling below. The tint
            // therefore reflects the restored choices. For example, a saved interface
            // "EtherCAT(EC)" with an empty connector value leaves the connector box unselected but
            // disabled, so the IsEnabled check keeps it from turning pink.
            base.Dispatcher.InvokeAsync(() =>
            {

                // サブウィンドが閉じた画面のブレーキ項目選択されていなかった場合
                if (this.View_cmb_BrakeSelect_Table.SelectedItem == null)
                {
                    ///選択肢背景色：薄ピンク
                    this.View_cmb_BrakeSelect_Table.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                // サブウィンドが閉じた画面のケーブル出口方向コネクタ項目選択されていなかった場合
                if (this.View_cmb_CableOutput_Table.SelectedItem == null)
                {
                    ///選択肢背景色：薄ピンク
                    this.View_cmb_CableOutput_Table.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                // サブウィンドが閉じた画面のケーブル項目選択されていなかった場合
                if (this.View_cmb_Cable_Table.SelectedItem == null)
                {
                    ///選択肢背景色：薄ピンク
                    this.View_cmb_Cable_Table.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                // サブウィンドが閉じた画面の先端仕様項目選択されていなかった場合
                if (this.View_cmb_EndUnitSelect_Table.SelectedItem == null)
                {
                    ///選択肢背景色：薄ピンク
                    this.View_cmb_EndUnitSelect_Table.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                // サブウィンドが閉じた画面のオプション外部I/F項目選択されていなかった場合
                if (this.View_cmb_IfSelect_Table.SelectedItem == null)
                {
                    ///選択肢背景色：薄ピンク
                    this.View_cmb_IfSelect_Table.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                // サブウィンドが閉じた画面の電線別接続CBコネクタO/P項目選択されていなかった場合
                if (this.View_cmb_CclkConnectorCableSelect_Table.SelectedItem == null && this.View_cmb_CclkConnectorCableSelect_Table.IsEnabled)
                {
                    ///選択肢背景色：薄ピンク
                    this.View_cmb_CclkConnectorCableSelect_Table.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                // サブウィンドが閉じた画面の制御軸数項目選択されていなかった場合
                if (this.View_cmb_AxisNumSelect_Table.SelectedItem == null)
                {
                    ///選択肢背景色：薄ピンク
                    this.View_cmb_AxisNumSelect_Table.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
            });

            // Each SelectedItem below is compared by string equality with the item text built
            // above, such as a resource string plus "(N)". A saved value must match that text
            // exactly, code suffix included, or the box stays unselected and gets highlighted.
            ///サブウィンドのブレーキで選んでいた項目に合わせる
            this.View_cmb_BrakeSelect_Table.SelectedItem = this.CmbSelectedItems.Brake;

            ///サブウィンドのケーブル出口方向で選んでいた項目に合わせる
            this.View_cmb_CableOutput_Table.SelectedItem = this.CmbSelectedItems.CableOutput;

            ///サブウィンドのケーブルで選んでいた項目に合わせる
            this.View_cmb_Cable_Table.SelectedItem = this.CmbSelectedItems.Cable;

            ///サブウィンドの先端仕様で選んでいた項目に合わせる
            this.View_cmb_EndUnitSelect_Table.SelectedItem = this.CmbSelectedItems.EndUnit;

            ///サブウィンドのオプション外部I/Fで選んでいた項目に合わせる
            this.View_cmb_IfSelect_Table.SelectedItem = this.CmbSelectedItems.If;

            ///サブウィンドの電線別接続CBコネクタO/Pで選んでいた項目に合わせる
            this.View_cmb_CclkConnectorCableSelect_Table.SelectedItem = this.CmbSelectedItems.CclkConnector;

            ///サブウィンドの制御軸数で選んでいた項目に合わせる
            this.View_cmb_AxisNumSelect_Table.SelectedItem = this.CmbSelectedItems.AxisNum;

            ///IFでCC-Link以外が保存されていた場合は、電線別接続CBコネクタO/P入力を無効にする
            if (this.View_cmb_IfSelect_Table.SelectedItem != null && (string)this.View_cmb_IfSelect_Table.SelectedItem != "CC-Link(CL)")
            {
                // Disabling happens here for a restored non-CC-Link interface. It runs before the
                // queued highlight check, which is what keeps a disabled connector box from being
                // tinted.
                this.View_cmb_CclkConnectorCableSelect_Table.IsEnabled = false;
            }
        }


        /// <summary>
        /// コンボボックスのドロップダウンリストが閉じられたときに呼び出される処理
        /// </summary>
        private void View_cmb_BrakeSelect_Table_DropDownClosed(object sender, System.EventArgs e)
        {
            // 何かしら値があれば、ブレーキ項目選択されていなかったときは薄ピンクにしているので、白に戻す
            if (this.View_cmb_BrakeSelect_Table.SelectedItem != null)
            {
                ///選択肢背景色：白に戻す
                this.View_cmb_BrakeSelect_Table.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// コンボボックスのドロップダウンリストが閉じられたときに呼び出される処理
        /// </summary>
        private void View_cmb_CableOutput_Table_DropDownClosed(object sender, System.EventArgs e)
        {
            // 何かしら値があれば、ケーブル出口方向コネクタ項目選択されていなかったときは薄ピンクにしているので、白に戻す
            if (this.View_cmb_CableOutput_Table.SelectedItem != null)
            {
                ///選択肢背景色：白に戻す
                this.View_cmb_CableOutput_Table.Background = new SolidColorBrush(Colors.White);
            }
        }
        
        /// <summary>
        ///コンボボックスのドロップダウンリストが閉じられたときに呼び出される処理
        /// </summary>
        private void View_cmb_Cable_Table_DropDownClosed(object sender, System.EventArgs e)
        {
            // 何かしら値があれば、ケーブル項目選択されていなかったときは薄ピンクにしているので、白に戻す
            if (this.View_cmb_Cable_Table.SelectedItem != null)
            {
                ///選択肢背景色：白に戻す
                this.View_cmb_Cable_Table.Background = new SolidColorBrush(Colors.White);

                ///型式データレイヤのTable_Selectionクラスのインスタンスを取得
                Table_Selection table_Selection = new();

                ///サブウィンドのモーターエンコーダケーブルをテーブルに表示する処理
                this.TextBlock_MotEncCable_Table.Text = table_Selection.CreateModelMotEncCable((string)this.View_cmb_Cable_Table.SelectedItem);
            }
        }

        /// <summary>
        /// コンボボックスのドロップダウンリストが閉じられたときに呼び出される処理
        /// </summary>
        private void View_cmb_EndUnitSelect_Table_DropDownClosed(object sender, System.EventArgs e)
        {
            // 何かしら値があれば、先端仕様項目選択されていなかったときは薄ピンクにしているので、白に戻す
            if (this.View_cmb_EndUnitSelect_Table.SelectedItem != null)
            {
                ///選択肢背景色：白に戻す
                this.View_cmb_EndUnitSelect_Table.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// コンボボックスのドロップダウンリストが閉じられたときに呼び出される処理
        /// </summary>
        private void View_cmb_IfSelect_Table_DropDownClosed(object sender, System.EventArgs e)
        {
            // 何かしら値があれば、オプション外部I/F項目選択されていなかったときは薄ピンクにしているので、白に戻す
            if (this.View_cmb_IfSelect_Table.SelectedItem != null)
            {
                ///選択肢背景色：白に戻す
                this.View_cmb_IfSelect_Table.Background = new SolidColorBrush(Colors.White);
            }
            
            // オプション外部I/Fが CC-Link(CL) だったら電線別接続CBコネクタO/P 選択可、それ以外なら(NN)固定で選択不可
            if (this.View_cmb_IfSelect_Table.Text == "CC-Link(CL)")
            {
                // Re-enabling does not clear the connector choice, so a "(NN)" value forced by an
                // earlier non-CC-Link choice stays selected until the user changes it.
                this.View_cmb_CclkConnectorCableSelect_Table.IsEnabled = true;
            }
            else if (this.View_cmb_IfSelect_Table.Text != "")
            {
                // This branch runs only when some other interface text is chosen. With an empty
                // Text, when no interface has been picked, the connector box is left as it is. For
                // example, choosing "PROFINET(EP)" selects the "(NN)" item, locks the box and
                // clears its pink tint.
                this.View_cmb_CclkConnectorCableSelect_Table.SelectedItem = ACT_Selection.Properties.Resources.ACTS_CS_00008 + "(NN)";
                // The forced value is assigned before the box is disabled, so the box ends up
                // showing "(NN)" and the user cannot change it. The close button still saves that
                // Text.
                this.View_cmb_CclkConnectorCableSelect_Table.IsEnabled = false;

                ///選択肢背景色：白に戻す
                this.View_cmb_CclkConnectorCableSelect_Table.Background = new SolidColorBrush(Colors.White);

            }
        }

        /// <summary>
        /// コンボボックスのドロップダウンリストが閉じられたときに呼び出される処理
        /// </summary>
        private void View_cmb_CclkConnectorCableSelect_Table_DropDownClosed(object sender, System.EventArgs e)
        {
            // 何かしら値があれば、電線別接続CBコネクタO/P 項目選択されていなかったときは薄ピンクにしているので、白に戻す
            if (this.View_cmb_CclkConnectorCableSelect_Table.SelectedItem != null)
            {
                ///選択肢背景色：白に戻す
                this.View_cmb_CclkConnectorCableSelect_Table.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// コンボボックスのドロップダウンリストが閉じられたときに呼び出される処理
        /// </summary>
        private void View_cmb_AxisNumSelect_Table_DropDownClosed(object sender, System.EventArgs e)
        {
            // 何かしら値があれば、制御軸数項目選択されていなかったときは薄ピンクにしているので、白に戻す
            if (this.View_cmb_AxisNumSelect_Table.SelectedItem != null)
            {
                ///選択肢背景色：白に戻す
                this.View_cmb_AxisNumSelect_Table.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// ModelWindow画面の閉じるボタンがクリックされた後の処理
        /// </summary>
        /// <param name="sender">イベント発火元</param>
        /// <param name="e">イベント発生時の引数</param>
        private void BottunSubWindowClose_Click(object sender, RoutedEventArgs e)
        {
            // A choice changed with the keyboard raises no DropDownClosed, so the part numbers are
            // rebuilt here from the current choices.
            this.View_cmb_Cable_Table_DropDownClosed(sender, e);
            // サブウィンドのブレーキコンボボックスの値を選択項目に格納
            this.CmbSelectedItems.Brake = this.View_cmb_BrakeSelect_Table.Text;

            // サブウィンドのケーブル出口方向コネクタコンボボックスの値を選択項目に格納
            this.CmbSelectedItems.CableOutput = this.View_cmb_CableOutput_Table.Text;

            // サブウィンドのケーブルコンボボックスの値を選択項目に格納
            this.CmbSelectedItems.Cable = this.View_cmb_Cable_Table.Text;

            // サブウィンドの先端仕様コンボボックスの値を選択項目に格納
            this.CmbSelectedItems.EndUnit = this.View_cmb_EndUnitSelect_Table.Text;

            // サブウィンドのオプション外部I/Fコンボボックスの値を選択項目に格納
            this.CmbSelectedItems.If = this.View_cmb_IfSelect_Table.Text;

            // サブウィンドの電線別接続CBコネクタO/Pコンボボックスの値を選択項目に格納
            this.CmbSelectedItems.CclkConnector = this.View_cmb_CclkConnectorCableSelect_Table.Text;

            // サブウィンドの制御軸数コンボボックスの値を選択項目に格納
            this.CmbSelectedItems.AxisNum = this.View_cmb_AxisNumSelect_Table.Text;

            // サブウィンドのモータエンコーダケーブル品番値を添付品モデルに格納
            this.AttachmentModel.MECableModel = this.TextBlock_MotEncCable_Table.Text;


            // サブウィンドを閉じる
            DialogResult = true;
            // The choices reach the caller only through the objects passed to the constructor,
            // which are updated in place above. Closing the window any other way, such as with the
            // title bar, skips all these copies and leaves them unchanged. An unselected box saves
            // an empty Text, which matches no item at the next Window_Loaded, so that box starts
            // unselected and pink again. Setting DialogResult is valid only on a window opened
            // with ShowDialog, which then returns true.
            this.Close();
        }
    }
}
