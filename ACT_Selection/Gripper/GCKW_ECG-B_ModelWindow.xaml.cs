/*
 * Runs a dialog where the user picks the options for one gripper from five drop-down lists, and
 * shows part-number text built from two of them. The constructor keeps the saved choices, the
 * accessory part numbers and the parent data. Window_Loaded fills the lists, reselects the saved
 * strings and queues a pass that highlights each list still left empty. Each DropDownClosed
 * handler clears that highlight, and the robot cable and IO cable handlers also rebuild
 * part-number text; choosing an interface other than the PNP entry empties and disables the IO
 * cable list. The OK handler reruns those handlers and writes the list texts and part numbers back
 * into the objects it was given, so the caller sees the edits through the same references.
 */
using ACT_Selection.Properties;
using ACT_Selection.Slider;
using ActLibrary.DetailSelection;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace  ACT_Selection.Gripper
{
    /// <summary>
    /// ◆新形式[ECG-B]用サブ画面
    /// </summary>
    public partial class GCKW_ECG_B_ModelWindow : Window
    {
        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="cmbSelectedItems"></param>
        /// <param name="attachmentModel"></param>
        /// <param name="parentValue"></param>
        public GCKW_ECG_B_ModelWindow(SubWinCombDataGripper_ECGB cmbSelectedItems,
                                      SubWinAttachDataGripper_ECGB attachmentModel, 
                                      SubWinParentDataGripper_ECGB parentValue)
        {
            // InitializeComponent must run first, since it creates the TextBlocks and ComboBoxes
            // used below and in Window_Loaded.
            InitializeComponent();

            //選択した値を保持する
            CmbSelectedItems = cmbSelectedItems;

            //付属品モデルを保持する
            AttachmentModel = attachmentModel;

            //親画面から取得する情報(サーボータイプ)を保持する
            ParentValue = parentValue;

            // The part numbers passed in are shown unchanged; an empty one is replaced by "-" only
            // later, in Window_Loaded.
            TextBlock_RelayCable.Text = AttachmentModel.CableModel;
            TextBlock_IoCable.Text = AttachmentModel.IoCableModel;
        }


        #region プロパティ

        /// <summary>
        /// 選択した値を保持する
        /// </summary>
        public SubWinCombDataGripper_ECGB CmbSelectedItems { get; set; }

        /// <summary>
        /// 付属品モデルを保持する
        /// </summary>
        public SubWinAttachDataGripper_ECGB AttachmentModel { get; set; }

        /// <summary>
        /// 親画面から取得する情報(サーボータイプ)を保持する
        /// </summary>
        public SubWinParentDataGripper_ECGB ParentValue { get; set; }

        #endregion


        #region コンボボックス

        /// <summary>
        /// 画面表示時の値登録
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            //　================================================================
            //　出力カプラ
            //　================================================================

            //FIコンバート
            if (!View_cmb_ConnetorOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00312 + "(F)"))
            {
                // The "(F)" suffix is part of the item text, so the exact string must match what
                // the caller stored in ConnecterOut or the SelectedItem pick at the end of this
                // handler will not find it.
                View_cmb_ConnetorOutSelect.Items.Add(Properties.Resources.ACTS_CS_00312 + "(F)");
            }

            //SIコンバート
            if (!View_cmb_ConnetorOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00327 + "(S)"))
            {
                // Each coupler entry has its own guard, so neither is added twice if Loaded fires
                // again on a list that already holds it.
                View_cmb_ConnetorOutSelect.Items.Add(Properties.Resources.ACTS_CS_00327 + "(S)");
            }

            //　================================================================
            //　ロボットケーブル
            //　================================================================
            if (!View_cmb_CableSelect.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(N00)"))
            {
                //なし
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00008 + "(N00)");

                //ケーブル -屈曲仕様-
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 1m(S01)");
                // Each of the other lists is filled in one block keyed on its first entry, so a
                // second Loaded adds nothing. Item text carries its code in parentheses, for
                // example " 3m(S03)", and a saved Cable string must equal one item exactly to be
                // reselected.
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 3m(S03)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 5m(S05)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 10m(S10)");

                //ケーブル -耐油屈曲仕様-
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 1m(R01)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 3m(R03)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 5m(R05)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 10m(R10)");
            }

            //　================================================================
            //　メーカ別インタフェースユニット
            //　================================================================
            if (!View_cmb_IFSelect.Items.Contains(Properties.Resources.ACTS_CS_00012 + "(NP)"))
            {
                //PNP入力
                View_cmb_IFSelect.Items.Add(Properties.Resources.ACTS_CS_00012 + "(NP)");

                //IO-Link
                View_cmb_IFSelect.Items.Add("IO-Link(LK)");

                //CC-Link
                View_cmb_IFSelect.Items.Add("CC-Link(CL)");

                //EtherCAT
                View_cmb_IFSelect.Items.Add("EtherCAT(EC)");

                //EtherNet/IP
                View_cmb_IFSelect.Items.Add("EtherNet/IP(EN)");
            }

            //　================================================================
            //　DINレール
            //　================================================================
            if (!View_cmb_DinrailSelect.Items.Contains(Properties.Resources.ACTS_CS_00013 + "(A)"))
            {
                ///周辺支給
                View_cmb_DinrailSelect.Items.Add(Properties.Resources.ACTS_CS_00013 + "(A)");

                ///DINレール付属
                View_cmb_DinrailSelect.Items.Add(Properties.Resources.ACTS_CS_00014 + "(D)");
            }

            //　================================================================
            //　IOケーブル
            //　================================================================
            if (!View_cmb_IOCableSelect.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(00)"))
            {
                //なし
                View_cmb_IOCableSelect.Items.Add(Properties.Resources.ACTS_CS_00008 + "(00)");

                // 2m
                View_cmb_IOCableSelect.Items.Add("2m(02)");

                // 3m
                View_cmb_IOCableSelect.Items.Add("3m(03)");

                // 5m
                View_cmb_IOCableSelect.Items.Add("5m(05)");

                // 10m
                View_cmb_IOCableSelect.Items.Add("10m(10)");
            }

            //　================================================================
            //　型式欄にローディングコードを入力
            //　================================================================

            if (AttachmentModel.CableModel == "")
            {
                //ロボットケーブル
                TextBlock_RelayCable.Text = "-";
            }

            // Only an exact empty string becomes "-"; a model saved as "-" by an earlier OK
            // already shows that text from the constructor.
            if (AttachmentModel.IoCableModel == "")
            {
                //IOケーブル
                TextBlock_IoCable.Text = "-";
            }

            // InvokeAsync queues the lambda on this window's dispatcher, so it runs after this
            // handler returns. By then the saved selections and the IO cable disabling at the end
            // of the handler have been applied, so the null checks see the final state.
            Dispatcher.InvokeAsync(new Action(() =>
            {

                //非選択項目はハイライト表示にする
                if (View_cmb_ConnetorOutSelect.SelectedItem == null)
                {
                    // The highlight brush is built from three byte values; the DropDownClosed
                    // handlers replace it with white once a choice exists.
                    View_cmb_ConnetorOutSelect.Background = new SolidColorBrush(
                        Color.FromRgb(
                            System.Convert.ToByte(255),
                            System.Convert.ToByte(182),
                            System.Convert.ToByte(193)
                            ));
                }

                if (View_cmb_CableSelect.SelectedItem == null)
                {
                    View_cmb_CableSelect.Background = new SolidColorBrush(
                        Color.FromRgb(
                            System.Convert.ToByte(255),
                            System.Convert.ToByte(182),
                            System.Convert.ToByte(193)
                            ));
                }

                if (View_cmb_IFSelect.SelectedItem == null)
                {
                    View_cmb_IFSelect.Background = new SolidColorBrush(
                        Color.FromRgb(
                            System.Convert.ToByte(255),
                            System.Convert.ToByte(182),
                            System.Convert.ToByte(193)
                            ));
                }

                if (View_cmb_DinrailSelect.SelectedItem == null)
                {
                    View_cmb_DinrailSelect.Background = new SolidColorBrush(
                        Color.FromRgb(
                            System.Convert.ToByte(255),
                            System.Convert.ToByte(182),
                            System.Convert.ToByte(193)
                            ));
                }

                // A disabled IO cable list is not highlighted because nothing can be chosen in it;
                // it is disabled when a saved interface other than the PNP entry was restored.
                if (View_cmb_IOCableSelect.SelectedItem == null && View_cmb_IOCableSelect.IsEnabled)
                {
                    View_cmb_IOCableSelect.Background = new SolidColorBrush(
                        Color.FromRgb(
                            System.Convert.ToByte(255),
                            System.Convert.ToByte(182),
                            System.Convert.ToByte(193)
                            ));
                }
            }));

            // The lists above now hold their items, so the saved choices can be selected; a saved
            // string that matches no item leaves its box unselected.
            View_cmb_ConnetorOutSelect.SelectedItem = CmbSelectedItems.ConnecterOut;
            // Setting SelectedItem in code raises no DropDownClosed, so the part-number text is
            // not rebuilt here and stays as the constructor set it.
            View_cmb_CableSelect.SelectedItem = CmbSelectedItems.Cable;
            View_cmb_IFSelect.SelectedItem = CmbSelectedItems.If;
            View_cmb_DinrailSelect.SelectedItem = CmbSelectedItems.Dinrail;
            View_cmb_IOCableSelect.SelectedItem = CmbSelectedItems.IoCable;

            // The cast works because every item added above is a string. SelectedItem stays null
            // when the saved If text matches no item, and in that case the IO cable list stays
            // enabled.
            if (View_cmb_IFSelect.SelectedItem != null && (string)View_cmb_IFSelect.SelectedItem != Properties.Resources.ACTS_CS_00012 + "(NP)")
            {
                View_cmb_IOCableSelect.IsEnabled = false;
            }//IFでNP（無し）以外が保存されていた場合は、IOケーブル入力を無効にする
        }

        /// <summary> 出力カプラ 選択変更時 </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_ConnetorOutSelect_DropDownClosed(object sender, EventArgs e)
        {

            // Only the background changes here, because the coupler choice feeds no part-number
            // text in this window.
            if (View_cmb_ConnetorOutSelect.SelectedItem != null)
            {
                //選択したら白背景に戻す
                View_cmb_ConnetorOutSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary> ロボットケーブル 選択変更時 </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_CableSelect_DropDownClosed(object sender, EventArgs e)
        {

            if (View_cmb_CableSelect.SelectedItem != null)
            {
                //選択したら白背景に戻す
                View_cmb_CableSelect.Background = new SolidColorBrush(Colors.White);

                //型式作成
                ActLibrary.DetailSelection.CreateModel c = new ActLibrary.DetailSelection.CreateModel();
                // A new CreateModel is made on each call and receives the full item text, code
                // suffix included; its result replaces the robot cable part number.
                TextBlock_RelayCable.Text = c.CreateFullmodelRelayCable((string)View_cmb_CableSelect.SelectedItem);
            }
        }

        /// <summary> メーカ別インタフェースユニット 選択変更時 </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_IFSelect_DropDownClosed(object sender, EventArgs e)
        {

            if (View_cmb_IFSelect.SelectedItem != null)
            {
                //選択したら白背景に戻す
                View_cmb_IFSelect.Background = new SolidColorBrush(Colors.White);
            }

            // This compares Text, which for these lists is the selected item's string. With
            // nothing chosen the text is empty, so control falls into the else branch and the IO
            // cable list is disabled.
            if (View_cmb_IFSelect.Text == Properties.Resources.ACTS_CS_00012 + "(NP)")
            {
                //PNPであることが確定し、PNPが選択されたら       

                //IOケーブル選択肢を有効にする
                View_cmb_IOCableSelect.IsEnabled = true;

                //IOケーブル型式作成
                Slider_Selection c = new Slider_Selection();
                // The IO cable part number is rebuilt from the IO cable list's current text, which
                // may be empty just after the list is enabled again.
                TextBlock_IoCable.Text = c.CreateModelIoCable(View_cmb_IOCableSelect.Text);
            }
            else
            {

                //選択肢の選択値およびその型式を消去する
                View_cmb_IOCableSelect.SelectedIndex = -1;
                // Clearing the index empties the IO cable Text, and "-" is set directly because no
                // handler runs to rebuild it. For example, switching to "EtherCAT(EC)" after
                // "5m(05)" saves IoCable as empty and the part number as "-".
                TextBlock_IoCable.Text = "-";

                //IOケーブル選択肢を無効にする
                View_cmb_IOCableSelect.IsEnabled = false;

                //無効になった場合は、
                //IOケーブルの選択値が消去されるため、
                //背景を白にする
                View_cmb_IOCableSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary> DINレール 選択変更時 </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_DinrailSelect_DropDownClosed(object sender, EventArgs e)
        {

            // As with the coupler, the DIN rail choice only clears the highlight.
            if (View_cmb_DinrailSelect.SelectedItem != null)
            {
                //選択したら白背景に戻す
                View_cmb_DinrailSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary> IOケーブル 選択変更時 </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_IOCableSelect_DropDownClosed(object sender, EventArgs e)
        {

            if (View_cmb_IOCableSelect.SelectedItem != null)
            {
                //選択したら白背景に戻す
                View_cmb_IOCableSelect.Background = new SolidColorBrush(Colors.White);
            }

            //IOケーブル型式作成
            Slider.Slider_Selection c = new Slider.Slider_Selection();
            // Unlike the robot cable handler, this rebuild runs even when nothing is selected, so
            // the part number becomes whatever CreateModelIoCable returns for empty text.
            TextBlock_IoCable.Text = c.CreateModelIoCable(View_cmb_IOCableSelect.Text);
        }

        /// <summary>
        /// 「OK」ボタンクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BottunSubWindowClose_Click(object sender, RoutedEventArgs e)
        {
            // A choice changed with the keyboard raises no DropDownClosed, so the part numbers are
            // rebuilt here from the current choices.
            View_cmb_CableSelect_DropDownClosed(sender, e);
            // The interface handler is skipped when no interface is chosen, because its else
            // branch would otherwise clear and disable the IO cable list.
            if (View_cmb_IFSelect.SelectedItem != null)
            {
                View_cmb_IFSelect_DropDownClosed(sender, e);
            }
            // The IO cable rebuild runs only for an enabled list that has a choice. When a non-PNP
            // interface disabled the list, the interface handler call just above has already set
            // its part number to "-".
            if (View_cmb_IOCableSelect.SelectedItem != null && View_cmb_IOCableSelect.IsEnabled)
            {
                View_cmb_IOCableSelect_DropDownClosed(sender, e);
            }
            //Window_Loaded時に登録した値に、ユーザーが選択した値を上書きする
            CmbSelectedItems.ConnecterOut = View_cmb_ConnetorOutSelect.Text;
            // Text is read instead of SelectedItem, so a list with no choice is saved as an empty
            // string. These strings are what Window_Loaded reselects the next time the window
            // opens.
            CmbSelectedItems.Cable = View_cmb_CableSelect.Text;
            CmbSelectedItems.If = View_cmb_IFSelect.Text;
            CmbSelectedItems.Dinrail = View_cmb_DinrailSelect.Text;
            CmbSelectedItems.IoCable = View_cmb_IOCableSelect.Text;
            // The TextBlock text is copied as shown, so the "-" placeholder is stored in the model
            // instead of an empty string.
            AttachmentModel.CableModel = TextBlock_RelayCable.Text;
            AttachmentModel.IoCableModel = TextBlock_IoCable.Text;

            //判定用
            this.DialogResult = true;

            // DialogResult is set to true before closing, which lets the caller tell the OK button
            // apart from any other way of closing the window.
            Close();
        }

        #endregion
    }
}
