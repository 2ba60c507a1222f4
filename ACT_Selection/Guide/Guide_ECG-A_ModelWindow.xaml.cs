/*
 * Lets the user pick the model options (motor set, brake, encoder, cable, option, interface, DIN
 * rail and IO cable) from combo boxes, and shows the cable part numbers built from those choices.
 * The constructor keeps the three objects the caller passes in. Window_Loaded fills each combo
 * box's item list if it is not already there, restores the earlier selections from
 * CmbSelectedItems and queues a pass that turns still-unselected boxes pink. Each DropDownClosed
 * handler turns its box white once something is chosen, and the cable, IF and IO cable handlers
 * rebuild part-number text through Slider_Selection. The close button writes the combo texts and
 * part numbers back into the same objects the caller passed in and sets DialogResult to true.
 */
using ActLibrary.DetailSelection;
using ACT_Selection.Slider;
using ACT_Selection.Properties;
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Automation.Peers;
using System.Security.AccessControl;

namespace ACT_Selection.Guide
{
    /// <summary>
    /// Modelwindow.xaml の相互作用ロジック
    /// </summary>
    public partial class Guide_ECG_A_ModelWindow : Window
    {
        /// <summary>
        /// SubWinComb属性
        /// </summary> 
        public SubWinCombDataGuide_ECGA CmbSelectedItems { get; set; }

        /// <summary>
        /// SubWinAttach属性
        /// </summary>
        public SubWinAttachDataGuide_ECGA AttachmentModel { get; set; }

        /// <summary>
        /// MainWindow情報保存
        /// </summary>
        public SubWinParentDataGuide_ECGA ParentValue { get; set; }
        /// <summary>
        /// Model選定画面コンストラクタ
        /// </summary>
        /// <param name="cmbSelectedItems">コンボボックス情報</param>
        /// <param name="attachmentModel">引き出し線モデル情報</param>
        /// <param name="parentValue">メイン画面情報</param>
        public Guide_ECG_A_ModelWindow(SubWinCombDataGuide_ECGA cmbSelectedItems, SubWinAttachDataGuide_ECGA attachmentModel, SubWinParentDataGuide_ECGA parentValue)
        {
            // InitializeComponent must run first, because the named TextBlocks and combo boxes
            // used below are created by it.
            InitializeComponent();
            //コンボボックス
            CmbSelectedItems = cmbSelectedItems;
            //引き出し線モデル
            AttachmentModel = attachmentModel;
            // The part numbers are shown as given; empty values are replaced with "-" later, in
            // Window_Loaded.
            TextBlock_MotCable.Text = AttachmentModel.MotCableModel;
            TextBlock_EncCable.Text = AttachmentModel.EncCableModel;
            TextBlock_IoCable.Text = AttachmentModel.IoCableModel;
            //メイン画面情報
            ParentValue = parentValue;
        }

        /// <summary>
        /// Model選定画面ロード時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //ACT判定
            if (ParentValue.MotSet == Properties.Resources.ACTS_CS_00000)
            {
                // Only when MotSet equals ACTS_CS_00000 does this code add an item to the motor
                // set box; the box is then fixed on that single entry and disabled so it cannot be
                // changed.
                View_cmb_MotSetSelect.Items.Add(Properties.Resources.ACTS_CS_00000 + "(E)");
                View_cmb_MotSetSelect.SelectedIndex = 0;
                View_cmb_MotSetSelect.IsEnabled = false;
            }

            // Each group is checked only by its first item, so the whole group is added together
            // and not added twice if Loaded is raised again.
            if (!View_cmb_BrakeSelect.Items.Contains(Properties.Resources.ACTS_CS_00004 + "(N)"))
            {
                View_cmb_BrakeSelect.Items.Add(Properties.Resources.ACTS_CS_00004 + "(N)");
                View_cmb_BrakeSelect.Items.Add(Properties.Resources.ACTS_CS_00005 + "(B)");
            }

            // The two encoder items are guarded one by one, so either can be added without the
            // other.
            if (!View_cmb_EncoderSelect.Items.Contains(Properties.Resources.ACTS_CS_00006 + "(B)"))
            {
                View_cmb_EncoderSelect.Items.Add(Properties.Resources.ACTS_CS_00006 + "(B)");
            }

            if (!View_cmb_EncoderSelect.Items.Contains(Properties.Resources.ACTS_CS_00007 + "(C)"))
            {
                View_cmb_EncoderSelect.Items.Add(Properties.Resources.ACTS_CS_00007 + "(C)");
            }

            // Each cable entry ends with a code in parentheses, such as " 3m(S03)"; the chosen
            // entry's whole string is later passed to CreateModelMotCable and CreateModelEncCable.
            if (!View_cmb_CableSelect.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(N00)"))
            {
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00008 + "(N00)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 1m(S01)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 3m(S03)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 5m(S05)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 10m(S10)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 1m(R01)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 3m(R03)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 5m(R05)");
                View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 10m(R10)");
            }

            // For GSTG and LRXG-STG the option box is emptied, disabled and left white; the queued
            // check below tests the same two names, so this box never turns pink for them.
            if (ParentValue.Act == "GSTG" || ParentValue.Act == "LRXG-STG")
            {
                View_cmb_OptionSelect.Items.Clear();
                View_cmb_OptionSelect.SelectedIndex = -1;
                View_cmb_OptionSelect.IsEnabled = false;
                View_cmb_OptionSelect.Background = new SolidColorBrush(Colors.White);
            }
            else if (!View_cmb_OptionSelect.Items.Contains(Properties.Resources.ACTS_CS_00152))
            {
                View_cmb_OptionSelect.Items.Add(Properties.Resources.ACTS_CS_00152);
                View_cmb_OptionSelect.Items.Add(Properties.Resources.ACTS_CS_00153);
            }

            // The "(NP)" entry built here is the exact string compared against when restoring and
            // in View_cmb_IFSelect_DropDownClosed, so all three must stay identical.
            if (!View_cmb_IFSelect.Items.Contains(Properties.Resources.ACTS_CS_00012 + "(NP)"))
            {
                View_cmb_IFSelect.Items.Add(Properties.Resources.ACTS_CS_00012 + "(NP)");
                View_cmb_IFSelect.Items.Add("IO-Link(LK)");
                View_cmb_IFSelect.Items.Add("CC-Link(CL)");
                View_cmb_IFSelect.Items.Add("EtherCAT(EC)");
                View_cmb_IFSelect.Items.Add("EtherNet/IP(EN)");
            }

            if (!View_cmb_DinrailSelect.Items.Contains(Properties.Resources.ACTS_CS_00013 + "(A)"))
            {
                View_cmb_DinrailSelect.Items.Add(Properties.Resources.ACTS_CS_00013 + "(A)");
                View_cmb_DinrailSelect.Items.Add(Properties.Resources.ACTS_CS_00014 + "(D)");
            }

            if (!View_cmb_IOCableSelect.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(00)"))
            {
                View_cmb_IOCableSelect.Items.Add(Properties.Resources.ACTS_CS_00008 + "(00)");
                View_cmb_IOCableSelect.Items.Add("2m(02)");
                View_cmb_IOCableSelect.Items.Add("3m(03)");
                View_cmb_IOCableSelect.Items.Add("5m(05)");
                View_cmb_IOCableSelect.Items.Add("10m(10)");
            }

            // Only an empty string is replaced; because the TextBlock text is copied back on
            // close, an empty part number that was passed in comes back as "-".
            if (AttachmentModel.MotCableModel == "")
            {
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

            // Queued on the dispatcher so the checks run only after this handler returns, once the
            // selections set in it have been applied to the combo boxes.
            this.Dispatcher.InvokeAsync(() =>
            {//未選択の場合ピンク
                // Each box whose restored SelectedItem is still null, for example because the
                // stored string matched no item, gets the pink background RGB(255, 182, 193).
                if (View_cmb_MotSetSelect.SelectedItem == null)
                {
                    View_cmb_MotSetSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                if (View_cmb_BrakeSelect.SelectedItem == null)
                {
                    View_cmb_BrakeSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                if (View_cmb_EncoderSelect.SelectedItem == null)
                {
                    View_cmb_EncoderSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                if (View_cmb_CableSelect.SelectedItem == null)
                {
                    View_cmb_CableSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                // The option box's colour here depends only on Act, not on whether an option is
                // selected.
                if (ParentValue.Act != "GSTG" && ParentValue.Act != "LRXG-STG")
                {
                    View_cmb_OptionSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                if (View_cmb_IFSelect.SelectedItem == null)
                {
                    View_cmb_IFSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                if (View_cmb_DinrailSelect.SelectedItem == null)
                {
                    View_cmb_DinrailSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                // By the time this queued work runs, the IF check at the end of Window_Loaded may
                // already have disabled the IO cable box, and a disabled box stays white.
                if (View_cmb_IOCableSelect.SelectedItem == null && View_cmb_IOCableSelect.IsEnabled)
                {
                    View_cmb_IOCableSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
            });

            // Each stored string is restored as SelectedItem; a string that matches no item, such
            // as the empty string, leaves the box with nothing selected.
            View_cmb_MotSetSelect.SelectedItem = CmbSelectedItems.MotSet;
            View_cmb_BrakeSelect.SelectedItem = CmbSelectedItems.Brake;
            View_cmb_EncoderSelect.SelectedItem = CmbSelectedItems.Encoder;
            View_cmb_CableSelect.SelectedItem = CmbSelectedItems.Cable;
            View_cmb_OptionSelect.SelectedItem = CmbSelectedItems.Option;
            View_cmb_IFSelect.SelectedItem = CmbSelectedItems.If;
            View_cmb_DinrailSelect.SelectedItem = CmbSelectedItems.Dinrail;
            View_cmb_IOCableSelect.SelectedItem = CmbSelectedItems.IoCable;

            // The cast is valid because every IF item added above is a string.
            if (View_cmb_IFSelect.SelectedItem != null && (string)View_cmb_IFSelect.SelectedItem != Properties.Resources.ACTS_CS_00012 + "(NP)")
            {
                View_cmb_IOCableSelect.IsEnabled = false;
            }//IFでNP（無し）以外が保存されていた場合は、IOケーブル入力を無効にする
        }

        /// <summary>
        /// モータ/エンコーダセーブル線選択処理
        /// </summary>
        /// <param name="sender">コンボボックス</param>
        /// <param name="e">イベント情報</param>
        private void View_cmb_MotSetSelect_DropDownClosed(object sender, EventArgs e)
        {
            // These handlers only ever clear the pink; closing a drop-down with nothing chosen
            // leaves the colour as it was.
            if (View_cmb_MotSetSelect.SelectedItem != null)
            {
                View_cmb_MotSetSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// ブレーキサーボ用選択処理
        /// </summary>
        /// <param name="sender">コンボボックス</param>
        /// <param name="e">イベント情報</param>
        private void View_cmb_BrakeSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_BrakeSelect.SelectedItem != null)
            {
                View_cmb_BrakeSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// エンコーダセーブル線選択処理
        /// </summary>
        /// <param name="sender">コンボボックス</param>
        /// <param name="e">イベント情報</param>
        private void View_cmb_EncoderSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_EncoderSelect.SelectedItem != null)
            {
                View_cmb_EncoderSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// フラットケーブル選択処理
        /// </summary>
        /// <param name="sender">コンボボックス</param>
        /// <param name="e">イベント情報</param>
        private void View_cmb_CableSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_CableSelect.SelectedItem != null)
            {
                View_cmb_CableSelect.Background = new SolidColorBrush(Colors.White);
                // The cable entry's string is the only value passed to both part-number builders;
                // the first and third arguments are empty strings.
                Slider_Selection sliderSelection = new Slider_Selection();

                //モータケーブル形名
                TextBlock_MotCable.Text = sliderSelection.CreateModelMotCable("", View_cmb_CableSelect.SelectedItem as string, "");
                //エンコーダケーブル形名
                TextBlock_EncCable.Text = sliderSelection.CreateModelEncCable("", View_cmb_CableSelect.SelectedItem as string, "");
            }
        }

        /// <summary>
        /// オプション選択処理
        /// </summary>
        /// <param name="sender">コンボボックス</param>
        /// <param name="e">イベント情報</param>
        private void View_cmb_OptionSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_OptionSelect.SelectedItem != null)
            {
                View_cmb_OptionSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// IF選択処理
        /// </summary>
        /// <param name="sender">コンボボックス</param>
        /// <param name="e">イベント情報</param>
        private void View_cmb_IFSelect_DropDownClosed(object sender, EventArgs e)
        {
            // The IO cable box depends on this choice, so its state is updated here along with the
            // colour.
            if (View_cmb_IFSelect.SelectedItem != null)
            {
                View_cmb_IFSelect.Background = new SolidColorBrush(Colors.White);
            }


            // The comparison uses Text rather than SelectedItem; with nothing selected, Text does
            // not match "(NP)" and the else branch runs.
            if (View_cmb_IFSelect.Text == Properties.Resources.ACTS_CS_00012 + "(NP)")
            {
                // With "(NP)" the IO cable box is re-enabled and its part number is rebuilt from
                // whatever the IO box currently shows.
                View_cmb_IOCableSelect.IsEnabled = true;
                Slider_Selection sliderSelection = new Slider_Selection();
                //IOケーブル形名
                TextBlock_IoCable.Text = sliderSelection.CreateModelIoCable(View_cmb_IOCableSelect.Text);
            }
            else
            {
                // Clearing the selection empties the IO box's Text, so on close
                // CmbSelectedItems.IoCable is saved as empty and the part number as "-".
                View_cmb_IOCableSelect.SelectedIndex = -1;
                TextBlock_IoCable.Text = "-";
                View_cmb_IOCableSelect.IsEnabled = false;
                View_cmb_IOCableSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// DINレール選択処理
        /// </summary>
        /// <param name="sender">コンボボックス</param>
        /// <param name="e">イベント情報</param>
        private void View_cmb_DinrailSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_DinrailSelect.SelectedItem != null)
            {
                View_cmb_DinrailSelect.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// IOケーブル選択処理
        /// </summary>
        /// <param name="sender">コンボボックス</param>
        /// <param name="e">イベント情報</param>
        private void View_cmb_IOCableSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (View_cmb_IOCableSelect.SelectedItem != null)
            {
                View_cmb_IOCableSelect.Background = new SolidColorBrush(Colors.White);
            }

            // The part number is rebuilt even when nothing is selected, in which case the IO box's
            // empty Text is passed in.
            Slider_Selection sliderSelection = new Slider_Selection();
            //IOケーブル形名
            TextBlock_IoCable.Text = sliderSelection.CreateModelIoCable(View_cmb_IOCableSelect.Text);
        }

        /// <summary>
        /// ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BottunSubWindowClose_Click(object sender, RoutedEventArgs e)
        {
            // A choice changed with the keyboard raises no DropDownClosed, so the part numbers are
            // rebuilt here from the current choices.
            View_cmb_CableSelect_DropDownClosed(sender, e);
            // The IF handler runs only when an interface is chosen; otherwise its else branch
            // would clear and disable the IO cable box even though the user picked no interface.
            if (View_cmb_IFSelect.SelectedItem != null)
            {
                View_cmb_IFSelect_DropDownClosed(sender, e);
            }
            // Skipped when the box is disabled, so the "-" set by the IF handler for a non-"(NP)"
            // interface is not overwritten.
            if (View_cmb_IOCableSelect.SelectedItem != null && View_cmb_IOCableSelect.IsEnabled)
            {
                View_cmb_IOCableSelect_DropDownClosed(sender, e);
            }
            // The displayed Text equals the chosen item's string, so the next Window_Loaded can
            // restore it as SelectedItem; a box with no choice saves an empty string.
            CmbSelectedItems.MotSet = View_cmb_MotSetSelect.Text;
            CmbSelectedItems.Brake = View_cmb_BrakeSelect.Text;
            CmbSelectedItems.Encoder = View_cmb_EncoderSelect.Text;
            CmbSelectedItems.Cable = View_cmb_CableSelect.Text;
            CmbSelectedItems.Option = View_cmb_OptionSelect.Text;
            CmbSelectedItems.If = View_cmb_IFSelect.Text;
            CmbSelectedItems.Dinrail = View_cmb_DinrailSelect.Text;
            CmbSelectedItems.IoCable = View_cmb_IOCableSelect.Text;

            // These copy the displayed texts, so a "-" shown for a missing part number is what the
            // caller receives.
            AttachmentModel.MotCableModel = TextBlock_MotCable.Text;
            AttachmentModel.EncCableModel = TextBlock_EncCable.Text;
            AttachmentModel.IoCableModel = TextBlock_IoCable.Text;

            // Setting DialogResult requires the window to have been opened with ShowDialog, which
            // then returns true; Close ends the window after the results are saved.
            DialogResult = true;
            Close();
        }
    }
}
