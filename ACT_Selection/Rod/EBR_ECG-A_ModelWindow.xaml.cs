/*
 * Lets the user pick the detail options of a rod actuator in a dialog, and turns some of those
 * choices into attachment part strings. The constructor receives three objects: the previous combo
 * box texts, the attachment part strings, and read-only values from the calling screen. On load,
 * each combo box is filled with labelled codes, the previous choices are restored and required
 * boxes that are still empty are shaded pink. Each DropDownClosed handler clears that shading and
 * may rebuild a part string, or add and remove items whose availability depends on another choice,
 * the stroke or the size. The close button reruns the part builders, writes the texts back into
 * the first two objects and sets DialogResult to true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ACT_Selection.Properties;
using ACT_Selection.Slider;
using ActLibrary.DetailSelection;

namespace ACT_Selection.Rod
{
    /// <summary>
    /// EBR_ECG-A_ModelWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class EBR_ECG_A_ModelWindow : Window
    {
        // プロパティ
        public SubWinCombDataEBR_ECGA CmbSelectedItems { get; set; }
        /// <summary>
        /// Holds the motor cable, encoder cable, flange and IO cable part strings; the constructor
        /// shows them and the close button overwrites them with whatever the text blocks display.
        /// </summary>
        public SubWinAttachDataEBR_ECGA AttachmentModel { get; set; }
        /// <summary>
        /// Read-only inputs from the caller: MotSet, Option, Size and Stroke decide which items are
        /// offered and feed the part builders.
        /// </summary>
        public SubWinParentDataEBR_ECGA ParentValue { get; set; }


        /// <summary>
        /// コンストラクタ             
        /// </summary>
        public EBR_ECG_A_ModelWindow(SubWinCombDataEBR_ECGA cmbSelectedItems,
            SubWinAttachDataEBR_ECGA attachmentModel, SubWinParentDataEBR_ECGA parentValue)
        {
            // InitializeComponent creates the named controls, so it must run before any of them is
            // touched below.
            InitializeComponent();

            // The close button writes its results into CmbSelectedItems and AttachmentModel, which
            // is how the chosen values reach the caller.
            this.CmbSelectedItems = cmbSelectedItems;
            this.AttachmentModel = attachmentModel;
            this.ParentValue = parentValue;

            // Part strings from the previous session are shown unchanged; empty ones are replaced
            // by "-" in Loaded.
            TextBlock_MotCable_Rod.Text = this.AttachmentModel.MotCableModel;
            TextBlock_EncCable_Rod.Text = this.AttachmentModel.EncCableModel;
            TextBlock_Flange_Rod.Text = this.AttachmentModel.FlangeModel;
            TextBlock_IoCable_Rod.Text = this.AttachmentModel.IoCableModel;
        }

        /// <summary>
        /// initial
        /// </summary>
        private void EBR_ECGAModelWindow_Loaded(object sender, RoutedEventArgs e)
        {
            //初期化
            if (!View_cmb_MotSetSelect_Rod.Items.Contains(Properties.Resources.ACTS_CS_00000 + "(E)") ||
                !View_cmb_MotSetSelect_Rod.Items.Contains(Properties.Resources.ACTS_CS_00001 + "(R)"))
            {
                // Every item is a resource label followed by a code in parentheses, such as label
                // + "(R)". The same strings are later compared with saved texts and with Text, so
                // label and suffix must match exactly everywhere. When the caller's MotSet equals
                // ACTS_CS_00000, only the (E) item is offered, preselected and locked.
                if (this.ParentValue.MotSet == Properties.Resources.ACTS_CS_00000)
                {
                    View_cmb_MotSetSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00000 + "(E)");
                    View_cmb_MotSetSelect_Rod.SelectedIndex = 0;
                    View_cmb_MotSetSelect_Rod.IsEnabled = false;
                }
                else
                {
                    View_cmb_MotSetSelect_Rod.IsEnabled = true;
                    // Direction (D) is offered only when CheckMotsetD passes. For example, stroke
                    // "300" gives R, L and D, while stroke "200" gives R and L and removes any D
                    // left over from an earlier load.
                    if (CheckMotsetD())
                    {
                        // Each Add is guarded by Contains, so running Loaded again on the same
                        // combo box does not duplicate items.
                        if (!View_cmb_MotSetSelect_Rod.Items.Contains(Properties.Resources.ACTS_CS_00001 + "(R)"))
                        {
                            View_cmb_MotSetSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00001 + "(R)");
                        }
                        if (!View_cmb_MotSetSelect_Rod.Items.Contains(Properties.Resources.ACTS_CS_00002 + "(L)"))
                        {
                            View_cmb_MotSetSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00002 + "(L)");
                        }
                        if (!View_cmb_MotSetSelect_Rod.Items.Contains(Properties.Resources.ACTS_CS_00003 + "(D)"))
                        {
                            View_cmb_MotSetSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00003 + "(D)");
                        }
                    }
                    else
                    {
                        if (!View_cmb_MotSetSelect_Rod.Items.Contains(Properties.Resources.ACTS_CS_00001 + "(R)"))
                        {
                            View_cmb_MotSetSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00001 + "(R)");
                        }
                        if (!View_cmb_MotSetSelect_Rod.Items.Contains(Properties.Resources.ACTS_CS_00002 + "(L)"))
                        {
                            View_cmb_MotSetSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00002 + "(L)");
                        }
                        View_cmb_MotSetSelect_Rod.Items.Remove(Properties.Resources.ACTS_CS_00003 + "(D)");
                    }
                }
            }

            // For the remaining boxes the first item acts as a marker: if it is present the whole
            // list is taken as already filled, so all items of a box are added together.
            if (!View_cmb_FlangeSelect_Rod.Items.Contains(Properties.Resources.ACTS_CS_00103 + "(00)"))
            {
                View_cmb_FlangeSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00103 + "(00)"); 
                View_cmb_FlangeSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00104 + "(FA)");
            }

            if (!View_cmb_BrakeSelect_Rod.Items.Contains(Properties.Resources.ACTS_CS_00004 + "(N)"))
            {
                View_cmb_BrakeSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00004 + "(N)");
                View_cmb_BrakeSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00005 + "(B)");
            }

            if (!View_cmb_EncoderSelect_Rod.Items.Contains(Properties.Resources.ACTS_CS_00006 + "(B)"))
            {
                View_cmb_EncoderSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00006 + "(B)");
                View_cmb_EncoderSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00007 + "(C)");
            }

            if (!View_cmb_CableSelect_Rod.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(N00)"))
            {
                View_cmb_CableSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00008 + "(N00)");
                // The cable codes are N00 for none, then an S family and an R family at 1, 3, 5
                // and 10 m. The whole item string, label included, is later passed to
                // CreateModelMotCable and CreateModelEncCable.
                View_cmb_CableSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00010 + " 1m(S01)");
                View_cmb_CableSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00010 + " 3m(S03)");
                View_cmb_CableSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00010 + " 5m(S05)");
                View_cmb_CableSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00010 + " 10m(S10)");
                View_cmb_CableSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00011 + " 1m(R01)");
                View_cmb_CableSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00011 + " 3m(R03)");
                View_cmb_CableSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00011 + " 5m(R05)");
                View_cmb_CableSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00011 + " 10m(R10)");
            }

            // Fitting (C) is offered only when the caller's Option is the P4 label. For any other
            // option the list is cut back to (N) and (N) is selected.
            if (this.ParentValue.Option == Properties.Resources.ACTS_CS_00016 + "(P4)")
            {
                if (!View_cmb_FittingSelect_Rod.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(N)"))
                {
                    View_cmb_FittingSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00008 + "(N)");
                    View_cmb_FittingSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00009 + "(C)");
                }
            }
            else
            {
                if (!View_cmb_FittingSelect_Rod.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(N)"))
                {
                    View_cmb_FittingSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00008 + "(N)");
                }
                View_cmb_FittingSelect_Rod.Items.Remove(Properties.Resources.ACTS_CS_00009 + "(C)");
                View_cmb_FittingSelect_Rod.SelectedIndex = 0;
            }

            if (!View_cmb_IFSelect_Rod.Items.Contains(Properties.Resources.ACTS_CS_00012 + "(NP)"))
            {
                View_cmb_IFSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00012 + "(NP)");
                // The interface names are literal strings, not resources. Only the NP item keeps
                // the IO cable box enabled (see the interface handler).
                View_cmb_IFSelect_Rod.Items.Add("IO-Link(LK)");
                View_cmb_IFSelect_Rod.Items.Add("CC-Link(CL)");
                View_cmb_IFSelect_Rod.Items.Add("EtherCAT(EC)");
                View_cmb_IFSelect_Rod.Items.Add("EtherNet/IP(EN)");
            }

            if (!View_cmb_DinrailSelect_Rod.Items.Contains(Properties.Resources.ACTS_CS_00013 + "(A)"))
            {
                View_cmb_DinrailSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00013 + "(A)");
                View_cmb_DinrailSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00014 + "(D)");
            }

            if (!View_cmb_IOCableSelect_Rod.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(00)"))
            {
                View_cmb_IOCableSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00008 + "(00)");
                View_cmb_IOCableSelect_Rod.Items.Add("2m(02)");
                View_cmb_IOCableSelect_Rod.Items.Add("3m(03)");
                View_cmb_IOCableSelect_Rod.Items.Add("5m(05)");
                View_cmb_IOCableSelect_Rod.Items.Add("10m(10)");
            }

            // An empty part string is displayed as "-". The close button stores the displayed
            // text, so an untouched empty value comes back as "-" unless the matching handler
            // rebuilds it at close.
            if (this.AttachmentModel.MotCableModel == "")
            {
                TextBlock_MotCable_Rod.Text = "-";
            }

            if (this.AttachmentModel.EncCableModel == "")
            {
                TextBlock_EncCable_Rod.Text = "-";
            }

            if (this.AttachmentModel.FlangeModel == "")
            {
                TextBlock_Flange_Rod.Text = "-";
            }

            if (this.AttachmentModel.IoCableModel == "")
            {
                TextBlock_IoCable_Rod.Text = "-";
            }

            #region  必須チェック
            // InvokeAsync queues this check on the dispatcher, so it runs after this handler
            // returns and after the saved selections below are restored. Run synchronously at this
            // point, it would see every box empty and shade all of them. The pink colour
            // (255,182,193) marks a required box that has no choice.
            this.Dispatcher.InvokeAsync(() =>
            {
                if (View_cmb_MotSetSelect_Rod.SelectedItem == null)
                {
                    View_cmb_MotSetSelect_Rod.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                if (View_cmb_FlangeSelect_Rod.SelectedItem == null)
                {
                    View_cmb_FlangeSelect_Rod.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                if (View_cmb_BrakeSelect_Rod.SelectedItem == null)
                {
                    View_cmb_BrakeSelect_Rod.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                if (View_cmb_EncoderSelect_Rod.SelectedItem == null)
                {
                    View_cmb_EncoderSelect_Rod.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                if (View_cmb_CableSelect_Rod.SelectedItem == null)
                {
                    View_cmb_CableSelect_Rod.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                if (View_cmb_FittingSelect_Rod.SelectedItem == null)
                {
                    View_cmb_FittingSelect_Rod.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                if (View_cmb_IFSelect_Rod.SelectedItem == null)
                {
                    View_cmb_IFSelect_Rod.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                if (View_cmb_DinrailSelect_Rod.SelectedItem == null)
                {
                    View_cmb_DinrailSelect_Rod.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }

                // The IO cable box is required only while it is enabled. The saved-interface test
                // below runs before this queued check, so a locked IO cable box is not shaded.
                if (View_cmb_IOCableSelect_Rod.SelectedItem == null && View_cmb_IOCableSelect_Rod.IsEnabled)
                {
                    View_cmb_IOCableSelect_Rod.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                #endregion

            });

            // コンボボックスの選択状態を初期化
            View_cmb_MotSetSelect_Rod.SelectedItem = this.CmbSelectedItems.MotSet;
            // Saved texts are matched against the item strings built above, so a box is restored
            // only when its saved text equals one of its items exactly. On the first open the
            // saved texts are whatever the caller passed in.
            View_cmb_FlangeSelect_Rod.SelectedItem = this.CmbSelectedItems.Flange;
            View_cmb_BrakeSelect_Rod.SelectedItem = this.CmbSelectedItems.Brake;
            View_cmb_EncoderSelect_Rod.SelectedItem = this.CmbSelectedItems.Encoder;
            View_cmb_CableSelect_Rod.SelectedItem = this.CmbSelectedItems.Cable;
            View_cmb_FittingSelect_Rod.SelectedItem = this.CmbSelectedItems.Fitting;
            View_cmb_IFSelect_Rod.SelectedItem = this.CmbSelectedItems.If;
            View_cmb_DinrailSelect_Rod.SelectedItem = this.CmbSelectedItems.Dinrail;
            View_cmb_IOCableSelect_Rod.SelectedItem = this.CmbSelectedItems.IoCable;

            // The cast to string holds because every item added in this window is a string.
            if (View_cmb_IFSelect_Rod.SelectedItem != null && (string)View_cmb_IFSelect_Rod.SelectedItem != Properties.Resources.ACTS_CS_00012 + "(NP)")
            {
                View_cmb_IOCableSelect_Rod.IsEnabled = false;
            }//IFでNP（無し）以外が保存されていた場合は、IOケーブル入力を無効にする
        }

        /// <summary>
        /// モータセット方向選択
        /// </summary>
        private void View_cmb_MotSetSelect_Rod_DropDownClosed(object sender, EventArgs e)
        {
            // Fitting (C) depends on both Option and direction. With P4, choosing R keeps (C) only
            // when CheckMotsetR passes: stroke "50" with Size "04" removes it, while stroke "51"
            // keeps it. Any other direction with P4 re-adds (C); without P4 it is removed.
            if (this.ParentValue.Option == Properties.Resources.ACTS_CS_00016 + "(P4)")
            {
                // Text holds the chosen item's full string once the drop-down closes, so it is
                // compared with label plus suffix.
                if (View_cmb_MotSetSelect_Rod.Text == Properties.Resources.ACTS_CS_00001 + "(R)")
                {
                    if (!CheckMotsetR())
                    {
                        View_cmb_FittingSelect_Rod.Items.Remove(Properties.Resources.ACTS_CS_00009 + "(C)");
                    }
                    else
                    {
                        if (!View_cmb_FittingSelect_Rod.Items.Contains(Properties.Resources.ACTS_CS_00009 + "(C)"))
                        {
                            View_cmb_FittingSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00009 + "(C)");
                        }
                    }
                }
                else
                {
                    if (!View_cmb_FittingSelect_Rod.Items.Contains(Properties.Resources.ACTS_CS_00009 + "(C)"))
                    {
                        View_cmb_FittingSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00009 + "(C)");
                    }
                }
            }
            else
            {
                View_cmb_FittingSelect_Rod.Items.Remove(Properties.Resources.ACTS_CS_00009 + "(C)");
            }

            #region  必須チェック
            // The shading is cleared once a choice exists.
            if (View_cmb_MotSetSelect_Rod.SelectedItem != null)
            {
                View_cmb_MotSetSelect_Rod.Background = new SolidColorBrush(Colors.White);
            }
            #endregion
        }

        /// <summary>
        /// フランジ選択
        /// </summary>
        private void View_cmb_FlangeSelect_Rod_DropDownClosed(object sender, EventArgs e)
        {
            #region  必須チェック
            if (View_cmb_FlangeSelect_Rod.SelectedItem != null)
            {
                View_cmb_FlangeSelect_Rod.Background = new SolidColorBrush(Colors.White);
            }
            #endregion

            // The flange part string is built from the displayed flange text and the caller's
            // Size, using a new Rod_Selection each time.
            Rod_Selection clss = new Rod_Selection();
            // モデルネームフランジの作成
            this.TextBlock_Flange_Rod.Text = clss.CreateModelFlange(View_cmb_FlangeSelect_Rod.Text, this.ParentValue.Size);
        }

        /// <summary>
        /// ブレーキ選択
        /// </summary>
        private void View_cmb_BrakeSelect_Rod_DropDownClosed(object sender, EventArgs e)
        {
            #region  必須チェック
            if (View_cmb_BrakeSelect_Rod.SelectedItem != null)
            {
                View_cmb_BrakeSelect_Rod.Background = new SolidColorBrush(Colors.White);
            }
            #endregion
        }

        /// <summary>
        /// エンコーダー選択
        /// </summary>
        private void View_cmb_EncoderSelect_Rod_DropDownClosed(object sender, EventArgs e)
        {
            #region  必須チェック
            if (View_cmb_EncoderSelect_Rod.SelectedItem != null)
            {
                View_cmb_EncoderSelect_Rod.Background = new SolidColorBrush(Colors.White);
            }
            #endregion
        }

        /// <summary>
        /// ケーブル選択
        /// </summary>
        private void View_cmb_CableSelect_Rod_DropDownClosed(object sender, EventArgs e)
        {
            #region  必須チェック
            if (View_cmb_CableSelect_Rod.SelectedItem != null)
            {
                View_cmb_CableSelect_Rod.Background = new SolidColorBrush(Colors.White);

                // モデルネームケーブルを作成する
                Slider_Selection clss = new Slider_Selection();

                // The motor and encoder cable parts are both rebuilt from the same cable item,
                // with the series prefix "EBR" and the caller's Option. When no cable is selected,
                // both text blocks stay as they were.
                TextBlock_MotCable_Rod.Text = clss.CreateModelMotCable("EBR", (string)View_cmb_CableSelect_Rod.SelectedItem, this.ParentValue.Option);

                TextBlock_EncCable_Rod.Text = clss.CreateModelEncCable("EBR", (string)View_cmb_CableSelect_Rod.SelectedItem, this.ParentValue.Option);
            }
            #endregion
        }

        /// <summary>
        /// フィッティング選択
        /// </summary>
        private void View_cmb_FittingSelect_Rod_DropDownClosed(object sender, EventArgs e)
        {

            // This mirrors the direction handler. Choosing fitting (C) keeps (L) and offers (R)
            // only if CheckMotsetR passes; any other fitting restores both (R) and (L). Direction
            // (D) is not touched here.
            if (View_cmb_FittingSelect_Rod.Text == Properties.Resources.ACTS_CS_00009 + "(C)")
            {
                if (!View_cmb_MotSetSelect_Rod.Items.Contains(Properties.Resources.ACTS_CS_00002 + "(L)"))
                {
                    View_cmb_MotSetSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00002 + "(L)");
                }
                if (!CheckMotsetR())
                {
                    View_cmb_MotSetSelect_Rod.Items.Remove(Properties.Resources.ACTS_CS_00001 + "(R)");
                }
                else
                {
                    if (!View_cmb_MotSetSelect_Rod.Items.Contains(Properties.Resources.ACTS_CS_00001 + "(R)"))
                    {
                        View_cmb_MotSetSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00001 + "(R)");
                    }
                }
            }
            else
            {
                if (!View_cmb_MotSetSelect_Rod.Items.Contains(Properties.Resources.ACTS_CS_00001 + "(R)"))
                {
                    View_cmb_MotSetSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00001 + "(R)");
                }
                if (!View_cmb_MotSetSelect_Rod.Items.Contains(Properties.Resources.ACTS_CS_00002 + "(L)"))
                {
                    View_cmb_MotSetSelect_Rod.Items.Add(Properties.Resources.ACTS_CS_00002 + "(L)");
                }
            }

            #region  必須チェック
            if (View_cmb_FittingSelect_Rod.SelectedItem != null)
            {
                View_cmb_FittingSelect_Rod.Background = new SolidColorBrush(Colors.White);
            }
            #endregion
        }

        /// <summary>
        /// インターフェース選択
        /// </summary>
        private void View_cmb_IFSelect_Rod_DropDownClosed(object sender, EventArgs e)
        {
            #region  必須チェック
            if (View_cmb_IFSelect_Rod.SelectedItem != null)
            {
                View_cmb_IFSelect_Rod.Background = new SolidColorBrush(Colors.White);
            }
            #endregion

            // IOケーブルモデルネームの作成（NP選択時のみ）
            if (View_cmb_IFSelect_Rod.Text == Properties.Resources.ACTS_CS_00012 + "(NP)")
            {
                // Only with NP is an IO cable part built. It uses the IO cable box text, which is
                // empty if no length has been chosen yet, and passes that text as it is.
                Slider_Selection clss = new Slider_Selection();

                TextBlock_IoCable_Rod.Text = clss.CreateModelIoCable(View_cmb_IOCableSelect_Rod.Text);

                View_cmb_IOCableSelect_Rod.IsEnabled = true;
            }
            else
            {
                // With a fieldbus interface, the IO cable choice is cleared, its part is shown as
                // "-", the box is locked and its shading is removed, so it no longer counts as
                // required.
                View_cmb_IOCableSelect_Rod.SelectedIndex = -1;

                TextBlock_IoCable_Rod.Text = "-";

                View_cmb_IOCableSelect_Rod.IsEnabled = false;

                View_cmb_IOCableSelect_Rod.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// ディンレール取付方向選択
        /// </summary>
        private void View_cmb_DinrailSelect_Rod_DropDownClosed(object sender, EventArgs e)
        {
            #region  必須チェック
            if (View_cmb_DinrailSelect_Rod.SelectedItem != null)
            {
                View_cmb_DinrailSelect_Rod.Background = new SolidColorBrush(Colors.White);
            }
            #endregion
        }

        /// <summary>
        /// IOケーブル長さ選択
        /// </summary>
        private void View_cmb_IOCableSelect_Rod_DropDownClosed(object sender, EventArgs e)
        {
            #region  必須チェック
            if (View_cmb_IOCableSelect_Rod.SelectedItem != null)
            {
                View_cmb_IOCableSelect_Rod.Background = new SolidColorBrush(Colors.White);
            }
            #endregion

            // The IO cable part is rebuilt on every close of the drop-down, even when nothing is
            // selected.
            Slider_Selection clss = new Slider_Selection();

            this.TextBlock_IoCable_Rod.Text = clss.CreateModelIoCable(View_cmb_IOCableSelect_Rod.Text);
        }

        /// <summary>
        /// 選択を終了する
        /// </summary>
        private void BottunSubWindowClose_Click(object sender, RoutedEventArgs e)
        {
            // A choice changed with the keyboard raises no DropDownClosed, so the part numbers are
            // rebuilt here from the current choices.
            if (View_cmb_FlangeSelect_Rod.SelectedItem != null)
            {
                // The flange and interface builders run only with a selection, and the cable
                // handler checks for one itself. The IO cable builder runs only while that box is
                // enabled, matching what Loaded treats as required.
                View_cmb_FlangeSelect_Rod_DropDownClosed(sender, e);
            }
            View_cmb_CableSelect_Rod_DropDownClosed(sender, e);
            if (View_cmb_IFSelect_Rod.SelectedItem != null)
            {
                View_cmb_IFSelect_Rod_DropDownClosed(sender, e);
            }
            if (View_cmb_IOCableSelect_Rod.SelectedItem != null && View_cmb_IOCableSelect_Rod.IsEnabled)
            {
                View_cmb_IOCableSelect_Rod_DropDownClosed(sender, e);
            }
            // Texts, not items, are stored. The next Loaded compares them with the item strings to
            // restore each box.
            this.CmbSelectedItems.MotSet = View_cmb_MotSetSelect_Rod.Text;
            this.CmbSelectedItems.Flange = View_cmb_FlangeSelect_Rod.Text;
            this.CmbSelectedItems.Brake = View_cmb_BrakeSelect_Rod.Text;
            this.CmbSelectedItems.Encoder = View_cmb_EncoderSelect_Rod.Text;
            this.CmbSelectedItems.Cable = View_cmb_CableSelect_Rod.Text;
            this.CmbSelectedItems.Fitting = View_cmb_FittingSelect_Rod.Text;
            this.CmbSelectedItems.If = View_cmb_IFSelect_Rod.Text;
            this.CmbSelectedItems.Dinrail = View_cmb_DinrailSelect_Rod.Text;
            this.CmbSelectedItems.IoCable = View_cmb_IOCableSelect_Rod.Text;

            // The stored part strings are whatever the text blocks show, including "-" for a part
            // that was not built.
            this.AttachmentModel.MotCableModel = TextBlock_MotCable_Rod.Text;
            this.AttachmentModel.EncCableModel = TextBlock_EncCable_Rod.Text;
            this.AttachmentModel.FlangeModel = TextBlock_Flange_Rod.Text;
            this.AttachmentModel.IoCableModel = TextBlock_IoCable_Rod.Text;

            // A true DialogResult tells a caller of ShowDialog that the choices were accepted.
            // Assigning it requires the window to have been opened with ShowDialog.
            this.DialogResult = true;

            Close();
        }

        #region メソッド

        /// <summary>
        /// モータセット方向Dチェック
        /// </summary>
        private bool CheckMotsetD()
        {
            // A stroke that fails to parse leaves stroke at 0, which also fails the 250 test. For
            // example, "300" gives true, while "249" or "abc" gives false.
            bool retValue = true;

            int stroke;
            // 入力文字列をint型に変換し、取得
            if (!int.TryParse(this.ParentValue.Stroke, out stroke))
            {
                retValue = false;
            }

            if (stroke < 250)
            {
                retValue = false;
            }
            return retValue;
        }

        /// <summary>
        /// モータセット方向Rチェック
        /// </summary>
        private bool CheckMotsetR()
        {
            // Unlike CheckMotsetD, there is no lower limit here for most sizes; only the
            // short-stroke case below rejects.
            bool retValue = true;

            int stroke;
            // 入力文字列をint型に変換し、取得
            if (!int.TryParse(this.ParentValue.Stroke, out stroke))
            {
                retValue = false;
            }

            // Only sizes "04" and "05" are limited. Stroke "50" with Size "04" gives false, "51"
            // with "04" gives true, and "50" with "06" gives true. An unparsable stroke gives
            // false for any size, because retValue is already false.
            if (stroke <= 50)
            {
                if (this.ParentValue.Size == "04" || this.ParentValue.Size == "05")
                {
                    retValue = false;
                }
            }
            return retValue;
        }

        #endregion
    }
}
