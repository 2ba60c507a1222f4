/*
 * Dialog for choosing the options of one model and the cable part numbers that follow from them.
 * The constructor keeps three objects from the caller: the saved combo choices, the attached cable
 * part numbers and the parent's input values. Window_Loaded fills each combo, restores the saved
 * choices and then marks in pink any combo still empty. Each DropDownClosed handler turns its
 * combo white again, and some rebuild cable part numbers through Slider_Selection. The close
 * button runs those handlers once more, writes every combo's Text and every part number back into
 * the same objects, and sets DialogResult to true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ActLibrary.DetailSelection;
using ACT_Selection.Slider;
using ACT_Selection.Properties;
using System;


namespace ACT_Selection.Stopper
{
    /// <summary>
    /// Stopper_ECG_A_ModelWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class Stopper_ECG_A_ModelWindow : Window
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Stopper_ECG_A_ModelWindow(SubWinCombDataStopper_ECGA cmbSelectedItems, SubWinAttachDataStopper_ECGA attachmentModel, SubWinParentDataStopper_ECGA parentValue)
        {
            InitializeComponent();

            // The objects are kept by reference, and the close button writes into them, so the
            // caller sees the changes through its own instances.
            this.CmbSelectedItems = cmbSelectedItems;
            this.AttachmentModel = attachmentModel;
            this.ParentValue = parentValue;

            // An empty part number is changed to "-" in Window_Loaded.
            TextBlock_MotCable.Text = AttachmentModel.MotCableModel;
            TextBlock_EncCable.Text = AttachmentModel.EncCableModel;
            TextBlock_IoCable.Text = AttachmentModel.IoCableModel;
        }

        /// <summary>
        /// 一つ前の画面の選択されているコンボボックスの情報の保持領域
        /// </summary>
        public SubWinCombDataStopper_ECGA CmbSelectedItems { get; set; }
        /// <summary>
        /// 一つ前の画面の添付ケーブルの情報
        /// </summary>
        public SubWinAttachDataStopper_ECGA AttachmentModel { get; set; }
        /// <summary>
        /// 親画面から渡される入力値の情報
        /// </summary>
        public SubWinParentDataStopper_ECGA ParentValue { get; set; }

        /// <summary>
        /// ウィンドウの初期表示時のイベントです
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            //仕様値が規定値、テーブル値、入力値をもとに、プルダウンを表示する項目を取捨選択する。
            //マスタモータ有無のコンボ
            if (ParentValue.MotSet == Properties.Resources.ACTS_CS_00000)
            {
                // The master motor combo gets an item only when MotSet equals ACTS_CS_00000; the
                // item is selected and the combo locked. For any other MotSet, this method adds
                // nothing to it.
                View_cmb_MotSetSelect.Items.Add(Properties.Resources.ACTS_CS_00000 + "(E)");
                View_cmb_MotSetSelect.SelectedIndex = 0;
                View_cmb_MotSetSelect.IsEnabled = false;
            }

            //ブレーキの有無のコンボ
            if (!View_cmb_BrakeSelect.Items.Contains(Properties.Resources.ACTS_CS_00004 + "(N)"))
            {
                // Only the first item of each list is checked with Contains, so if Loaded runs
                // again the whole list is not added twice.
                View_cmb_BrakeSelect.Items.Add(Properties.Resources.ACTS_CS_00004 + "(N)");
                View_cmb_BrakeSelect.Items.Add(Properties.Resources.ACTS_CS_00005 + "(B)");
            }

            //エンコーダーのコンボ
            if (!View_cmb_EncoderSelect.Items.Contains(Properties.Resources.ACTS_CS_00006 + "(B)"))
            {
                View_cmb_EncoderSelect.Items.Add(Properties.Resources.ACTS_CS_00006 + "(B)");
            }
            // Each encoder item is checked separately, so a missing one is added even when the
            // other is already present.
            if (!View_cmb_EncoderSelect.Items.Contains(Properties.Resources.ACTS_CS_00007 + "(C)"))
            {
                View_cmb_EncoderSelect.Items.Add(Properties.Resources.ACTS_CS_00007 + "(C)");
            }

            //付属ケーブル長
            if (!View_cmb_CableSelect.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(N00)"))
            {
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00008 + "(N00)");
                // Each item string ends with its code in parentheses. The whole string is passed
                // to the cable part-number builders and saved, so restoring by SelectedItem works
                // only if these strings stay the same.
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 1m(S01)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 3m(S03)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 5m(S05)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 10m(S10)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 1m(R01)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 3m(R03)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 5m(R05)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 10m(R10)");
            }

            //通信プロトコルのコンボ
            if (!View_cmb_IFSelect.Items.Contains(Properties.Resources.ACTS_CS_00012 + "(NP)"))
            {
                View_cmb_IFSelect.Items.Add(Properties.Resources.ACTS_CS_00012 + "(NP)");
                // The protocol names are fixed literals; only the NP item comes from resources,
                // and it is the one the IO cable logic compares against.
                View_cmb_IFSelect.Items.Add("IO-Link(LK)");
                View_cmb_IFSelect.Items.Add("CC-Link(CL)");
                View_cmb_IFSelect.Items.Add("EtherCAT(EC)");
                View_cmb_IFSelect.Items.Add("EtherNet/IP(EN)");
            }

            //DINレール取付のコンボ
            if (!View_cmb_DinrailSelect.Items.Contains(Properties.Resources.ACTS_CS_00013 + "(A)"))
            {
                View_cmb_DinrailSelect.Items.Add(Properties.Resources.ACTS_CS_00013 + "(A)");
                View_cmb_DinrailSelect.Items.Add(Properties.Resources.ACTS_CS_00014 + "(D)");
            }

            //IO用ケーブルのコンボ
            if (!View_cmb_IOCableSelect.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(00)"))
            {
                View_cmb_IOCableSelect.Items.Add(Properties.Resources.ACTS_CS_00008 + "(00)");
                View_cmb_IOCableSelect.Items.Add("2m(02)");
                View_cmb_IOCableSelect.Items.Add("3m(03)");
                View_cmb_IOCableSelect.Items.Add("5m(05)");
                View_cmb_IOCableSelect.Items.Add("10m(10)");
            }

            //付属ケーブル型式の表示
            if (AttachmentModel.MotCableModel == "")
            {
                // "-" is shown when there is no part number, and it is also what gets saved back
                // for that cable.
                TextBlock_MotCable.Text = "-";
            }
            if (AttachmentModel.EncCableModel == "")
            {
                TextBlock_EncCable.Text = "-";
            }
            if (AttachmentModel.IoCableModel == "")
            {
                TextBlock_IoCable.Text = "-";
            }

            //画面を開いた初期表示時,プルダウンメニューで選択アイテムがnull(何も選択されていない）ときは、背景色を赤色にする
            this.Dispatcher.InvokeAsync(new Action(() =>
            {

                //マスタモータ有無　１回でもプルダウンして選択しない限り、背景色が白にならない
                if (View_cmb_MotSetSelect.SelectedItem == null)
                {
                    // The check is queued with InvokeAsync, so it runs after this method has
                    // finished, including the restore of saved choices below. Only combos still
                    // without a choice then turn pink (255,182,193).
                    View_cmb_MotSetSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                //ブレーキ  １回でもプルダウンして選択しない限り、背景色が白にならない
                if (View_cmb_BrakeSelect.SelectedItem == null)
                {
                    View_cmb_BrakeSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                //エンコーダー　１回でもプルダウンして選択しない限り、背景色が白にならない
                if (View_cmb_EncoderSelect.SelectedItem == null)
                {
                    View_cmb_EncoderSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }


                //付属ケーブル長　１回でもプルダウンして選択しない限り、背景色が白にならない
                if (View_cmb_CableSelect.SelectedItem == null)
                {
                    View_cmb_CableSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                //通信プロトコル　１回でもプルダウンして選択しない限り、背景色が白にならない
                if (View_cmb_IFSelect.SelectedItem == null)
                {
                    View_cmb_IFSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                //DINレール取付　１回でもプルダウンして選択しない限り、背景色が白にならない
                if (View_cmb_DinrailSelect.SelectedItem == null)
                {
                    View_cmb_DinrailSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                //IO用ケーブル長　１回でもプルダウンして選択しない限り、背景色が白にならない
                if (View_cmb_IOCableSelect.SelectedItem == null && View_cmb_IOCableSelect.IsEnabled)
                {
                    // The IO cable combo is left uncolored while it is disabled, which happens
                    // below when a protocol other than NP was restored.
                    View_cmb_IOCableSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

            }));

            // The combos are filled above, so a saved value selects its item; a value that is
            // not in Items leaves the combo unselected, and the red highlight checks SelectedItem
            // for null.
            View_cmb_MotSetSelect.SelectedItem = CmbSelectedItems.MotSet;
            View_cmb_BrakeSelect.SelectedItem = CmbSelectedItems.Brake;
            View_cmb_EncoderSelect.SelectedItem = CmbSelectedItems.Encoder;
            View_cmb_CableSelect.SelectedItem = CmbSelectedItems.Cable;
            View_cmb_IFSelect.SelectedItem = CmbSelectedItems.If;
            View_cmb_DinrailSelect.SelectedItem = CmbSelectedItems.Dinrail;
            View_cmb_IOCableSelect.SelectedItem = CmbSelectedItems.IoCable;

            // A restored protocol other than NP disables the IO cable combo. If nothing was
            // restored, the combo stays enabled.
            if (View_cmb_IFSelect.SelectedItem != null && (string)View_cmb_IFSelect.SelectedItem != Properties.Resources.ACTS_CS_00012 + "(NP)")
            {
                View_cmb_IOCableSelect.IsEnabled = false;
            }//IFでNP（無し）以外が保存されていた場合は、IOケーブル入力を無効にする
        }

        /// <summary>
        /// マスタモータ（あり：固定）プルダウンを閉じた際の処理
        /// </summary>
        private void View_cmb_MotSetSelect_DropDownClosed(object sender, EventArgs e)
        {
            //初期ハイライトから通常状態に戻すため(でないと、赤色のまま）
            if (View_cmb_MotSetSelect.SelectedItem != null)
            {
                // White replaces the pink highlight; with no choice made, the highlight stays.
                View_cmb_MotSetSelect.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
        }


        /// <summary>
        /// ブレーキ選択(あり:固定）プルダウンを閉じた際の処理
        /// </summary>
        private void View_cmb_BrakeSelect_DropDownClosed(object sender, EventArgs e)
        {
            //初期ハイライトから通常状態に戻すため(でないと、赤色のまま）
            if (View_cmb_BrakeSelect.SelectedItem != null)
            {
                View_cmb_BrakeSelect.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
        }

        /// <summary>
        /// エンコーダー（あり：固定）プルダウンを閉じた際の処理
        /// </summary>
        private void View_cmb_EncoderSelect_DropDownClosed(object sender, EventArgs e)
        {
            //初期ハイライトから通常状態に戻すため(でないと、赤色のまま）
            if (View_cmb_EncoderSelect.SelectedItem != null)
            {
                View_cmb_EncoderSelect.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
        }

        /// <summary>
        /// 付属ケーブル長　プルダウンを閉じた際の処理
        /// </summary>
        private void View_cmb_CableSelect_DropDownClosed(object sender, EventArgs e)
        {
            //初期ハイライトから通常状態に戻すため(でないと、赤色のまま）
            if (View_cmb_CableSelect.SelectedItem != null)
            {
                View_cmb_CableSelect.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));

                //選択された値から型式を生成
                Slider_Selection funcClass = new Slider_Selection();
                // Both builders get "GSTK", the full text of the chosen item and an empty third
                // argument, and their results replace the shown part numbers.
                TextBlock_MotCable.Text = funcClass.CreateModelMotCable("GSTK",View_cmb_CableSelect.SelectedItem.ToString(),"");
                TextBlock_EncCable.Text = funcClass.CreateModelEncCable("GSTK",View_cmb_CableSelect.SelectedItem.ToString(),"");

            }
        }

        /// <summary>
        /// 通信プロトコル　プルダウンを閉じた際の処理
        /// </summary>
        private void View_cmb_IFSelect_DropDownClosed(object sender, EventArgs e)
        {
            //初期ハイライトから通常状態に戻すため(でないと、赤色のまま）
            if (View_cmb_IFSelect.SelectedItem != null)
            {
                View_cmb_IFSelect.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }

            //(NP)が選択された時はIO用ケーブルのコンボボックスを有効化
            if (View_cmb_IFSelect.Text == Properties.Resources.ACTS_CS_00012 + "(NP)")
            {
                // The check uses the combo's Text rather than SelectedItem. With NP, the IO cable
                // combo is enabled again and its part number is rebuilt from its current Text,
                // which is empty if nothing is chosen yet.
                View_cmb_IOCableSelect.IsEnabled = true;
                //選択された値からIO用ケーブル型式を生成
                Slider_Selection funcClass = new Slider_Selection();
                TextBlock_IoCable.Text = funcClass.CreateModelIoCable(View_cmb_IOCableSelect.Text);
            }
            else
            {
                //非活性時はIO用ケーブルの選択を消す
                View_cmb_IOCableSelect.SelectedIndex = -1;
                // This branch runs for every Text other than NP, including an empty one. It clears
                // the IO cable choice, shows "-" and disables the combo. It also sets white so a
                // disabled combo is not left pink.
                TextBlock_IoCable.Text = "-";
                View_cmb_IOCableSelect.IsEnabled = false;
                View_cmb_IOCableSelect.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
        }

        /// <summary>
        /// DINレール取付　プルダウンを閉じた際の処理
        /// </summary>
        private void View_cmb_DinrailSelect_DropDownClosed(object sender, EventArgs e)
        {
            //初期ハイライトから通常状態に戻すため(でないと、赤色のまま）
            if (View_cmb_DinrailSelect.SelectedItem != null)
            {
                View_cmb_DinrailSelect.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
        }

        /// <summary>
        /// IO用ケーブル長　プルダウンを閉じた際の処理
        /// </summary>
        private void View_cmb_IOCableSelect_DropDownClosed(object sender, EventArgs e)
        {
            //初期ハイライトから通常状態に戻すため(でないと、赤色のまま）
            if (View_cmb_IOCableSelect.SelectedItem != null)
            {
                View_cmb_IOCableSelect.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }

            //選択された値から型式を生成
            Slider_Selection funcClass = new Slider_Selection();
            // Unlike the background reset, the part number is rebuilt even when no IO cable is
            // chosen.
            TextBlock_IoCable.Text = funcClass.CreateModelIoCable(View_cmb_IOCableSelect.Text);
        }

        /// <summary>
        /// ボタンを押したときのイベントです。
        /// </summary>
        private void BottunSubWindowClose_Click(object sender, RoutedEventArgs e)
        {
            // A choice changed with the keyboard raises no DropDownClosed, so the part numbers are
            // rebuilt here from the current choices.
            View_cmb_CableSelect_DropDownClosed(sender, e);
            // The protocol handler is called only when a protocol is chosen, because its else
            // branch would otherwise clear the IO cable. The cable handler is called
            // unconditionally but does nothing without a choice.
            if (View_cmb_IFSelect.SelectedItem != null)
            {
                View_cmb_IFSelect_DropDownClosed(sender, e);
            }
            if (View_cmb_IOCableSelect.SelectedItem != null && View_cmb_IOCableSelect.IsEnabled)
            {
                // This rebuilds the IO cable part number only for an enabled combo with a choice,
                // so a cleared or disabled combo keeps its "-".
                View_cmb_IOCableSelect_DropDownClosed(sender, e);
            }
            // Text is saved rather than SelectedItem, so a combo without a choice saves an empty
            // string. On the next open that value matches no item and the combo shows pink again.
            CmbSelectedItems.MotSet = View_cmb_MotSetSelect.Text;
            CmbSelectedItems.Brake = View_cmb_BrakeSelect.Text;
            CmbSelectedItems.Encoder = View_cmb_EncoderSelect.Text;
            CmbSelectedItems.Cable = View_cmb_CableSelect.Text;
            CmbSelectedItems.If = View_cmb_IFSelect.Text;
            CmbSelectedItems.Dinrail = View_cmb_DinrailSelect.Text;
            CmbSelectedItems.IoCable = View_cmb_IOCableSelect.Text;

            // The part numbers are copied from the text blocks, so "-" is saved where there is
            // none. The constructor shows the saved value again on the next open.
            AttachmentModel.MotCableModel = TextBlock_MotCable.Text;
            AttachmentModel.EncCableModel = TextBlock_EncCable.Text;
            AttachmentModel.IoCableModel = TextBlock_IoCable.Text;

            // True is what a ShowDialog caller receives to know the edits were confirmed. Closing
            // the window any other way skips this handler and leaves the three objects unchanged.
            this.DialogResult = true;
            this.Close();
        }
    }
}
