/*
 * Shows the selection dialog for the GSSD2-ECG-A model: it fills each option combo box, restores
 * earlier choices from CmbSelectedItems, and marks any box left without a choice in pink. The
 * constructor receives the saved choices and the accessory cable part numbers. Window_Loaded
 * builds the lists in a fixed order, because the option choice decides which accessory entries
 * exist and the interface choice decides whether the IO cable box is usable. The DropDownClosed
 * handlers clear the pink once a choice is made, and rebuild the motor, encoder and IO cable part
 * numbers through Slider_Selection. The OK handler reruns those rebuilds, then writes the box
 * texts and part numbers back into CmbSelectedItems and AttachmentModel before closing with a true
 * DialogResult.
 */
using System;
using System.Windows;
using System.Windows.Media;
using ACT_Selection.Properties;
using ACT_Selection.Slider;
using ActLibrary;
using ActLibrary.DetailSelection;

namespace ACT_Selection.Rod
{
    /// <summary>
    /// GSSD2-ECG-AモデルのModelWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class GSSD2_ECG_A_ModelWindow : Window
    {
        /// <summary>
        /// 引数付きのコンストラクタ
        /// </summary>
        /// <param name="cmbSelectedItems">コンボボックスの選択したアイテム</param>
        /// <param name="attachmentModel">付属ケーブル品番</param>
        /// <param name="parentValue">メインウインドウの値</param>
        public GSSD2_ECG_A_ModelWindow(SubWinCombDataGSSD2_ECGA cmbSelectedItems,
            SubWinAttachDataGSSD2_ECGA attachmentModel, SubWinParentDataGSSD2_ECGA parentValue)
        {
            // InitializeComponent must run first, because the named text blocks used below exist
            // only after the XAML has been loaded.
            InitializeComponent();
            this.CmbSelectedItems = cmbSelectedItems;
            this.AttachmentModel = attachmentModel;
            this.ParentValue = parentValue;

            // The part numbers passed in are shown as they are, so a cable choice left untouched
            // keeps its number until a DropDownClosed handler or the OK button rebuilds it.
            TextBlock_MotCable_GSSD2.Text = this.AttachmentModel.MotCableModel;
            TextBlock_EncCable_GSSD2.Text = this.AttachmentModel.EncCableModel;
            TextBlock_IoCable_GSSD2.Text = this.AttachmentModel.IoCableModel;
        }

        /// <summary>
        /// コンボボックスの選択したアイテム
        /// </summary>
        public SubWinCombDataGSSD2_ECGA CmbSelectedItems { get; set; }
        /// <summary>
        /// 付属ケーブル品番
        /// </summary>
        public SubWinAttachDataGSSD2_ECGA AttachmentModel { get; set; }
        /// <summary>
        /// メインウインドウの値
        /// </summary>
        public SubWinParentDataGSSD2_ECGA ParentValue { get; set; }

        #region SubWindowイベント

        /// <summary>
        /// サブウインドウオープン時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            #region ブレーキ

            // Each list is filled only when its first entry is missing, so a repeated Loaded event
            // does not add the entries twice.
            if (!View_cmb_BrakeSelect_GSSD2.Items.Contains(
                    Properties.Resources.ACTS_CS_00004 + "(N)"))
            {
                View_cmb_BrakeSelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00004 + "(N)");
                View_cmb_BrakeSelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00005 + "(B)");
            }

            #endregion ブレーキ

            #region エンコーダ

            if (!View_cmb_EncoderSelect_GSSD2.Items.Contains(Properties.Resources.ACTS_CS_00006 + "(B)"))
            {
                View_cmb_EncoderSelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00006 + "(B)");
                View_cmb_EncoderSelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00007 + "(C)");
            }

            #endregion エンコーダ

            #region ケーブル長

            // The cable list has nine entries: one without a suffix number, then four lengths for
            // each of two cable kinds. The selected text is what CreateModelMotCable and
            // CreateModelEncCable later receive.
            if (!View_cmb_CableSelect_GSSD2.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(N00)"))
            {
                View_cmb_CableSelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00008 + "(N00)");
                View_cmb_CableSelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00010 + " 1m(S01)");
                View_cmb_CableSelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00010 + " 3m(S03)");
                View_cmb_CableSelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00010 + " 5m(S05)");
                View_cmb_CableSelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00010 + " 10m(S10)");
                View_cmb_CableSelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00011 + " 1m(R01)");
                View_cmb_CableSelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00011 + " 3m(R03)");
                View_cmb_CableSelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00011 + " 5m(R05)");
                View_cmb_CableSelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00011 + " 10m(R10)");
            }

            #endregion ケーブル長

            #region オプション

            if (!View_cmb_OptionSelect_GSSD2.Items.Contains(Properties.Resources.ACTS_CS_00105))
            {
                View_cmb_OptionSelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00105);
                View_cmb_OptionSelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00106 + "(N)");
            }
            // Restored here, before the accessory list below that depends on it.
            View_cmb_OptionSelect_GSSD2.SelectedItem = this.CmbSelectedItems.Option;

            #endregion オプション

            #region フランジ形状

            if (!View_cmb_FlangeSelect_GSSD2.Items.Contains(Properties.Resources.ACTS_CS_00107))
            {
                View_cmb_FlangeSelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00107);
                View_cmb_FlangeSelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00109 + "(FA)");
            }

            #endregion フランジ形状

            #region アクセサリ

            // The accessory entries depend on the option restored just above, read back as a
            // string and compared with the ACTS_CS_00105 entry.
            if ((string)View_cmb_OptionSelect_GSSD2.SelectedItem == Properties.Resources.ACTS_CS_00105)
            {
                if (!View_cmb_AccessorySelect_GSSD2.Items.Contains(Properties.Resources.ACTS_CS_00108))
                {
                    View_cmb_AccessorySelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00108);
                }

                // On a fresh list, ACTS_CS_00108 is the first entry added, so index 0 selects it.
                // The (I) and (Y) entries are then removed, so the disabled box offers only that
                // one entry.
                View_cmb_AccessorySelect_GSSD2.SelectedIndex = 0;
                View_cmb_AccessorySelect_GSSD2.IsEnabled = false;
                View_cmb_AccessorySelect_GSSD2.Items.Remove(Properties.Resources.ACTS_CS_00110 + "(I)");
                View_cmb_AccessorySelect_GSSD2.Items.Remove(Properties.Resources.ACTS_CS_00111 + "(Y)");
            }
            else
            {
                // Each entry is added only if absent, so going back from the ACTS_CS_00105 option
                // restores the full set of three without duplicates.
                if (!View_cmb_AccessorySelect_GSSD2.Items.Contains(Properties.Resources.ACTS_CS_00108))
                {
                    View_cmb_AccessorySelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00108);
                }

                if (!View_cmb_AccessorySelect_GSSD2.Items.Contains(Properties.Resources.ACTS_CS_00110 + "(I)"))
                {
                    View_cmb_AccessorySelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00110 + "(I)");
                }

                if (!View_cmb_AccessorySelect_GSSD2.Items.Contains(Properties.Resources.ACTS_CS_00111 + "(Y)"))
                {
                    View_cmb_AccessorySelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00111 + "(Y)");
                }

                View_cmb_AccessorySelect_GSSD2.IsEnabled = true;
            }

            #endregion アクセサリ

            #region IF仕様

            // Only the first entry, (NP), keeps the IO cable box enabled. The other four interface
            // entries disable it, both here on load and in the IF handler.
            if (!View_cmb_IFSelect_GSSD2.Items.Contains(Properties.Resources.ACTS_CS_00012 + "(NP)"))
            {
                View_cmb_IFSelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00012 + "(NP)");
                View_cmb_IFSelect_GSSD2.Items.Add("IO-Link(LK)");
                View_cmb_IFSelect_GSSD2.Items.Add("CC-Link(CL)");
                View_cmb_IFSelect_GSSD2.Items.Add("EtherCAT(EC)");
                View_cmb_IFSelect_GSSD2.Items.Add("EtherNet/IP(EN)");
            }

            #endregion IF仕様

            #region DINレール取付

            if (!View_cmb_DinrailSelect_GSSD2.Items.Contains(Properties.Resources.ACTS_CS_00013 + "(A)"))
            {
                View_cmb_DinrailSelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00013 + "(A)");
                View_cmb_DinrailSelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00014 + "(D)");
            }

            #endregion DINレール取付

            #region 中継ケーブル

            // The IO cable lengths are passed as the box text to CreateModelIoCable when the IO
            // cable part number is built.
            if (!View_cmb_IOCableSelect_GSSD2.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(00)"))
            {
                View_cmb_IOCableSelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00008 + "(00)");
                View_cmb_IOCableSelect_GSSD2.Items.Add("2m(02)");
                View_cmb_IOCableSelect_GSSD2.Items.Add("3m(03)");
                View_cmb_IOCableSelect_GSSD2.Items.Add("5m(05)");
                View_cmb_IOCableSelect_GSSD2.Items.Add("10m(10)");
            }

            #endregion 中継ケーブル

            //背景をピンクへ
            Dispatcher.InvokeAsync(() => {

                // Any box still without a selection when the queued check runs is painted pink.
                // Only the matching DropDownClosed handler turns it white again, and only after a
                // choice is made.
                if (View_cmb_BrakeSelect_GSSD2.SelectedItem == null)
                {
                    View_cmb_BrakeSelect_GSSD2.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (View_cmb_EncoderSelect_GSSD2.SelectedItem == null)
                {
                    View_cmb_EncoderSelect_GSSD2.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (View_cmb_CableSelect_GSSD2.SelectedItem == null)
                {
                    View_cmb_CableSelect_GSSD2.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (View_cmb_OptionSelect_GSSD2.SelectedItem == null)
                {
                    View_cmb_OptionSelect_GSSD2.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (View_cmb_FlangeSelect_GSSD2.SelectedItem == null)
                {
                    View_cmb_FlangeSelect_GSSD2.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (View_cmb_AccessorySelect_GSSD2.SelectedItem == null)
                {
                    View_cmb_AccessorySelect_GSSD2.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (View_cmb_IFSelect_GSSD2.SelectedItem == null)
                {
                    View_cmb_IFSelect_GSSD2.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (View_cmb_DinrailSelect_GSSD2.SelectedItem == null)
                {
                    View_cmb_DinrailSelect_GSSD2.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                // The IO cable box is flagged only while enabled. After the code below disables it
                // for a saved interface other than (NP), it stays unpainted.
                if (View_cmb_IOCableSelect_GSSD2.SelectedItem == null && View_cmb_IOCableSelect_GSSD2.IsEnabled)
                {
                    View_cmb_IOCableSelect_GSSD2.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

            });

            // The saved choices are selected once the lists above are filled, and the pink check
            // queued above shows whether each selection took.
            View_cmb_BrakeSelect_GSSD2.SelectedItem = this.CmbSelectedItems.Brake;
            View_cmb_EncoderSelect_GSSD2.SelectedItem = this.CmbSelectedItems.Encoder;
            View_cmb_CableSelect_GSSD2.SelectedItem = this.CmbSelectedItems.Cable;
            View_cmb_FlangeSelect_GSSD2.SelectedItem = this.CmbSelectedItems.Flange;
            // The accessory choice is restored after the option-driven setup above. A saved
            // accessory that is still in the list therefore replaces the index-0 choice made
            // there.
            View_cmb_AccessorySelect_GSSD2.SelectedItem = this.CmbSelectedItems.Accessory;
            View_cmb_IFSelect_GSSD2.SelectedItem = this.CmbSelectedItems.If;
            View_cmb_DinrailSelect_GSSD2.SelectedItem = this.CmbSelectedItems.Dinrail;
            View_cmb_IOCableSelect_GSSD2.SelectedItem = this.CmbSelectedItems.IOCable;

            // A saved interface of null leaves the IO cable box enabled. For example, a saved
            // "CC-Link(CL)" is not null and differs from the (NP) text, so the box is disabled
            // before the pink check runs.
            if (View_cmb_IFSelect_GSSD2.SelectedItem != null && (string)View_cmb_IFSelect_GSSD2.SelectedItem != Properties.Resources.ACTS_CS_00012 + "(NP)")
            {
                View_cmb_IOCableSelect_GSSD2.IsEnabled = false;
            }//IFでNP（無し）以外が保存されていた場合は、IOケーブル入力を無効にする
        }

        /// <summary>
        /// ブレーキ選択の値が空だった時の背景の表示をする処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_BrakeSelect_GSSD2_DropDownClosed(object sender, EventArgs e)
        {
            // Closing the drop-down without a choice leaves the background as it is, so a pink box
            // stays pink.
            if (View_cmb_BrakeSelect_GSSD2.SelectedItem != null)
            {
                View_cmb_BrakeSelect_GSSD2.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// エンコーダ選択の値が空だった時の背景の表示をする処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_EncoderSelect_GSSD2_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_EncoderSelect_GSSD2.SelectedItem != null)
            {
                View_cmb_EncoderSelect_GSSD2.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// ケーブル長選択の値が空だった時の背景の表示をする処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_CableSelect_GSSD2_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_CableSelect_GSSD2.SelectedItem != null)
            {
                // A cable choice also clears the pink and immediately refreshes both cable part
                // numbers shown below the boxes.
                View_cmb_CableSelect_GSSD2.Background = new SolidColorBrush(Colors.White);

                //ケーブル品番の生成
                var sliderSelection = new Slider_Selection();
                // The cast holds because Window_Loaded adds only strings to this list. "GSSD2" and
                // an empty third argument are passed for both the motor and the encoder cable.
                TextBlock_MotCable_GSSD2.Text = sliderSelection.CreateModelMotCable(
                    "GSSD2",
                    (string)View_cmb_CableSelect_GSSD2.SelectedItem, "");
                TextBlock_EncCable_GSSD2.Text = sliderSelection.CreateModelEncCable(
                    "GSSD2",
                    (string)View_cmb_CableSelect_GSSD2.SelectedItem, "");
            }
        }

        /// <summary>
        /// オプション選択の値が空だった時の背景の表示をする処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_OptionSelect_GSSD2_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_OptionSelect_GSSD2.SelectedItem != null)
            {
                View_cmb_OptionSelect_GSSD2.Background = new SolidColorBrush(Colors.White);
            }

            //オプションで先頭の項目が選択されたらアクセサリを操作不能状態にする
            if (View_cmb_OptionSelect_GSSD2.Text == Properties.Resources.ACTS_CS_00105)
            {
                // The accessory is forced to its first entry and set white, so the disabled box is
                // never left pink while the user cannot change it.
                View_cmb_AccessorySelect_GSSD2.SelectedIndex = 0;
                View_cmb_AccessorySelect_GSSD2.Background = new SolidColorBrush(Colors.White);
                View_cmb_AccessorySelect_GSSD2.IsEnabled = false;
            }
            else
            {
                //アクセサリのリセット
                if (!View_cmb_AccessorySelect_GSSD2.Items.Contains(Properties.Resources.ACTS_CS_00108))
                {
                    // Entries are re-added only if missing, so switching back from the
                    // ACTS_CS_00105 option gives the full accessory list again without duplicates.
                    View_cmb_AccessorySelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00108);
                }

                if (!View_cmb_AccessorySelect_GSSD2.Items.Contains(Properties.Resources.ACTS_CS_00110 + "(I)"))
                {
                    View_cmb_AccessorySelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00110 + "(I)");
                }

                if (!View_cmb_AccessorySelect_GSSD2.Items.Contains(Properties.Resources.ACTS_CS_00111 + "(Y)"))
                {
                    View_cmb_AccessorySelect_GSSD2.Items.Add(Properties.Resources.ACTS_CS_00111 + "(Y)");
                }
                View_cmb_AccessorySelect_GSSD2.IsEnabled = true;
            }
        }

        /// <summary>
        /// フランジ形状選択の値が空だった時の背景の表示をする処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_FlangeSelect_GSSD2_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_FlangeSelect_GSSD2.SelectedItem != null)
            {
                View_cmb_FlangeSelect_GSSD2.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// アクセサリ選択の値が空だった時の背景の表示をする処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_AccessorySelect_GSSD2_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_AccessorySelect_GSSD2.SelectedItem != null)
            {
                View_cmb_AccessorySelect_GSSD2.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// IF仕様選択の値が空だった時の背景の表示をする処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_IFSelect_GSSD2_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_IFSelect_GSSD2.SelectedItem != null)
            {
                View_cmb_IFSelect_GSSD2.Background = new SolidColorBrush(Colors.White);
            }

            //IF仕様で(NP)以外が選択されたらIO中継ケーブルを操作不能状態にする
            if (View_cmb_IFSelect_GSSD2.Text == Properties.Resources.ACTS_CS_00012 + "(NP)")
            {
                // With (NP) selected, the IO cable part number is rebuilt from the IO cable box
                // text, whether or not a length has been chosen yet.
                var slider_Selection = new Slider_Selection();
                TextBlock_IoCable_GSSD2.Text = slider_Selection.CreateModelIoCable(View_cmb_IOCableSelect_GSSD2.Text);
                View_cmb_IOCableSelect_GSSD2.IsEnabled = true;
            }
            else
            {
                // Any other interface clears the IO cable selection and shows "-" in both the box
                // and the part number. The OK handler then stores those "-" values as IOCable and
                // IoCableModel. White is used so the disabled box is not flagged.
                View_cmb_IOCableSelect_GSSD2.SelectedIndex = -1;
                View_cmb_IOCableSelect_GSSD2.Text = "-";
                TextBlock_IoCable_GSSD2.Text = "-";
                View_cmb_IOCableSelect_GSSD2.IsEnabled = false;
                View_cmb_IOCableSelect_GSSD2.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// DINレール取付サイズの値が空だった時の背景の表示をする処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_DinrailSelect_GSSD2_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_DinrailSelect_GSSD2.SelectedItem != null)
            {
                View_cmb_DinrailSelect_GSSD2.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// 中継ケーブル対応付属ケーブル長の値が空だった時の背景の表示をする処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_IOCableSelect_GSSD2_DropDownClosed(object sender, EventArgs e)
        {
            //付属ケーブル品番を記載するテキストボックスの内容作成
            if (View_cmb_IOCableSelect_GSSD2.SelectedItem != null)
            {
                // The pink is cleared only on a real choice, but the part number below is rebuilt
                // either way.
                View_cmb_IOCableSelect_GSSD2.Background = new SolidColorBrush(Colors.White);
            }
            // CreateModelIoCable receives the box text, not SelectedItem. After the IF handler has
            // set "-", that is the text it gets.
            var slider_Selection = new Slider_Selection();
            TextBlock_IoCable_GSSD2.Text = slider_Selection.CreateModelIoCable(View_cmb_IOCableSelect_GSSD2.Text);
        }

        #endregion SubWindowイベント

        /// <summary>
        /// [OK]ボタンをクリックしたときに実行される
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BottunSubWindowClose_Click(object sender, RoutedEventArgs e)
        {
            // A choice changed with the keyboard raises no DropDownClosed, so the part numbers are
            // rebuilt here from the current choices.
            View_cmb_CableSelect_GSSD2_DropDownClosed(sender, e);
            // The order matters: the IF handler runs before the IO cable check. For "EtherCAT(EC)"
            // it disables the IO cable box, so the condition below is false and the "-" part
            // number is kept. The cable handler needs no guard because it checks for null itself.
            if (View_cmb_IFSelect_GSSD2.SelectedItem != null)
            {
                View_cmb_IFSelect_GSSD2_DropDownClosed(sender, e);
            }
            if (View_cmb_IOCableSelect_GSSD2.SelectedItem != null && View_cmb_IOCableSelect_GSSD2.IsEnabled)
            {
                View_cmb_IOCableSelect_GSSD2_DropDownClosed(sender, e);
            }
            //値の格納
            this.CmbSelectedItems.Brake = View_cmb_BrakeSelect_GSSD2.Text;
            // Each box's displayed Text is stored rather than SelectedItem. Window_Loaded later
            // uses these strings as SelectedItem values, so they must match list entries to be
            // restored.
            this.CmbSelectedItems.Encoder = View_cmb_EncoderSelect_GSSD2.Text;
            this.CmbSelectedItems.Cable = View_cmb_CableSelect_GSSD2.Text;
            this.CmbSelectedItems.Option = View_cmb_OptionSelect_GSSD2.Text;
            this.CmbSelectedItems.Flange = View_cmb_FlangeSelect_GSSD2.Text;
            this.CmbSelectedItems.Accessory = View_cmb_AccessorySelect_GSSD2.Text;
            this.CmbSelectedItems.If = View_cmb_IFSelect_GSSD2.Text;
            this.CmbSelectedItems.Dinrail = View_cmb_DinrailSelect_GSSD2.Text;
            this.CmbSelectedItems.IOCable = View_cmb_IOCableSelect_GSSD2.Text;

            //値の格納
            this.AttachmentModel.MotCableModel = TextBlock_MotCable_GSSD2.Text;
            // The stored numbers come from the text blocks, so they include any rebuild done by
            // the handler calls above.
            this.AttachmentModel.EncCableModel = TextBlock_EncCable_GSSD2.Text;
            this.AttachmentModel.IoCableModel = TextBlock_IoCable_GSSD2.Text;

            //OKボタンを押下
            DialogResult = true;
            //選択ウインドウを閉じる
            this.Close();
        }
    }
}
