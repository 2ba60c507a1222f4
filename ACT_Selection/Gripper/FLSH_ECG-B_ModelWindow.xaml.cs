/*
 * Runs a modal option window: the constructor takes three objects from the caller, Window_Loaded
 * fills seven combo boxes and restores each saved choice, and the DropDownClosed handlers keep
 * dependent lists and read-only texts in step as the user picks. The lists form a chain: the
 * parent size and stroke decide the cover list, the chosen cover decides the finger list, and
 * size, stroke, cover and finger together decide the cable-out list. The cover and cable-out
 * choices decide the IP40/IP50 rating text. Empty boxes get a tinted background that turns white
 * once a choice is made. The close button reruns the handlers, copies every box's Text and both
 * part-number texts back into the caller's objects, and sets DialogResult to true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls.Primitives;
using ActLibrary.DetailSelection;
using System.Windows;
using System.Windows.Media;
using ACT_Selection.Properties;

namespace ACT_Selection.Gripper
{
    /// <summary>
    /// FLSH_ECG-B_ModelWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class FLSH_ECG_B_ModelWindow : Window
    {
        /// <summary>
        /// 親ウィンドウで選択されていた厚さが形式に含まれている物を取得する
        /// </summary>
        public SubWinCombDataGripper_ECGB CmbSelectedItems { get; set; }

        /// <summary>
        /// システム機器の取得したデータを格納
        /// </summary>
        public SubWinAttachDataGripper_ECGB AttachmentModel { get; set; }

        /// <summary>
        /// 親ウィンドウからSize,ストロークの値を取得する
        /// </summary>
        public SubWinParentDataGripper_ECGB ParentValue { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cmbSelectedItems">選択された値</param>
        /// <param name="attachmentModel">アタッチメントの値</param>
        /// <param name="parentValue">形式に使われているサイズとストロークの値</param>
        public FLSH_ECG_B_ModelWindow(SubWinCombDataGripper_ECGB cmbSelectedItems, SubWinAttachDataGripper_ECGB attachmentModel, SubWinParentDataGripper_ECGB parentValue)
        {
            // InitializeComponent must run first so the named controls exist before the texts
            // below are set.
            InitializeComponent();
            // The three objects are kept as given; BottunSubWindowClose_Click writes its results
            // into these same instances, and that is how the caller receives them.
            CmbSelectedItems = cmbSelectedItems;
            AttachmentModel = attachmentModel;
            ParentValue = parentValue;
            // The rating text and both part-number texts show what the previous close stored until
            // a handler recomputes them; empty part numbers are replaced by "-" later in
            // Window_Loaded.
            this.View_Text_Protect.Text = CmbSelectedItems.ProtectStruct;
            this.TextBlock_RelayCable.Text = AttachmentModel.CableModel;
            this.TextBlock_IoCable.Text = AttachmentModel.IoCableModel;

        } //サブウィンドウ起動時の初期値の設定

        /// <summary>
        /// サブウインドウ起動時にコンボボックスの中身を作成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // CheckRubCover reads only ParentValue, so the cover list is settled here for the life
            // of the window, and no handler rebuilds it.
            if (CheckRubCover() == true)
            {
                // Each item is added only when absent and is inserted at a fixed index, so the
                // list keeps the order N, G, F however often this runs; for example, from a list
                // holding only the N item, G goes in at 1 and F at 2.
                if (!(this.View_cmb_RubCoverSelct.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(N)")))
                {
                    this.View_cmb_RubCoverSelct.Items.Insert(0, Properties.Resources.ACTS_CS_00008 + "(N)");
                }
                if (!(this.View_cmb_RubCoverSelct.Items.Contains(Properties.Resources.ACTS_CS_00301 + "(G)")))
                {
                    this.View_cmb_RubCoverSelct.Items.Insert(1, Properties.Resources.ACTS_CS_00301 + "(G)");
                }
                if (!(this.View_cmb_RubCoverSelct.Items.Contains(Properties.Resources.ACTS_CS_00302 + "(F)")))
                {
                    this.View_cmb_RubCoverSelct.Items.Insert(2, Properties.Resources.ACTS_CS_00302 + "(F)");
                }

            } //指カバーが適応サイズならコンボボックスの値を追加する
            else
            {
                // Only the N item is kept here; for example, with Size "25" and StrokeOneSide 11
                // CheckRubCover is false and the G and F items are removed.
                if (!(this.View_cmb_RubCoverSelct.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(N)")))
                {
                    this.View_cmb_RubCoverSelct.Items.Insert(0, Properties.Resources.ACTS_CS_00008 + "(N)");
                }
                if (this.View_cmb_RubCoverSelct.Items.Contains(Properties.Resources.ACTS_CS_00301 + "(G)"))
                {
                    this.View_cmb_RubCoverSelct.Items.Remove(Properties.Resources.ACTS_CS_00301 + "(G)");
                }
                if (this.View_cmb_RubCoverSelct.Items.Contains(Properties.Resources.ACTS_CS_00302 + "(F)"))
                {
                    this.View_cmb_RubCoverSelct.Items.Remove(Properties.Resources.ACTS_CS_00302 + "(F)");
                }
            } //指カバーが適応外のサイズなら追加したコンボボックスの値を削除する
            // Each saved value comes back as the display text stored by
            // BottunSubWindowClose_Click, so it has to equal an item string exactly, suffix code
            // included. Each is restored once its list is built.
            this.View_cmb_RubCoverSelct.SelectedItem = CmbSelectedItems.Cover;

            // The finger list depends on the cover already selected. This reads the cover restored
            // just above, so this block has to run after the cover list has been built.
            if (CheckFingerCover() == true)
            {
                // Inserting at indices 0 to 3 rebuilds the order N, 2, 3, 4; starting from a list
                // holding only N, item 2 goes in at 1, item 3 at 2 and item 4 at 3.
                if (!(this.View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00303 + "(N)")))
                {
                    this.View_cmb_FingerSelect.Items.Insert(0, Properties.Resources.ACTS_CS_00303 + "(N)");
                }
                if (!(this.View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00304 + "(2)")))
                {
                    this.View_cmb_FingerSelect.Items.Insert(1, Properties.Resources.ACTS_CS_00304 + "(2)");
                }
                if (!(this.View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00305 + "(3)")))
                {
                    this.View_cmb_FingerSelect.Items.Insert(2, Properties.Resources.ACTS_CS_00305 + "(3)");
                }
                if (!(this.View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00306 + "(4)")))
                {
                    this.View_cmb_FingerSelect.Items.Insert(3, Properties.Resources.ACTS_CS_00306 + "(4)");
                }
            }// 指カバーが適応サイズならコンボボックスに値を追加する
            else
            {
                // The N finger item is kept in both branches, so the finger box always has at
                // least one choice.
                if (!(this.View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00303 + "(N)")))
                {
                    this.View_cmb_FingerSelect.Items.Insert(0, Properties.Resources.ACTS_CS_00303 + "(N)");
                }
                if (this.View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00304 + "(2)"))
                {
                    this.View_cmb_FingerSelect.Items.Remove(Properties.Resources.ACTS_CS_00304 + "(2)");
                }
                if (this.View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00305 + "(3)"))
                {
                    this.View_cmb_FingerSelect.Items.Remove(Properties.Resources.ACTS_CS_00305 + "(3)");
                }
                if (this.View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00306 + "(4)"))
                {
                    this.View_cmb_FingerSelect.Items.Remove(Properties.Resources.ACTS_CS_00306 + "(4)");
                }
            } // 指カバーが適応外のサイズならコンボボックスに追加した値を削除する
            // The finger choice is restored after its list is built and before the cable-out
            // check, because CheckCableOutCover reads this selection.
            this.View_cmb_FingerSelect.SelectedItem = CmbSelectedItems.Finger;
            // CheckCableOutCover reads the parent size and stroke plus the cover and finger
            // choices restored above; for example, Size "16", StrokeOneSide 3, cover N and finger
            // N give false, which leaves only the F and S items.
            if (CheckCableOutCover() == true)
            {
                // From a list holding only F and S, L goes in at 0, R at 1 and T at 2; F and S are
                // already present, so the order L, R, T, F, S is rebuilt.
                if (!(this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)")))
                {
                    this.View_cmb_CableOutSelect.Items.Insert(0, Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)");
                }
                if (!(this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)")))
                {
                    this.View_cmb_CableOutSelect.Items.Insert(1, Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)");
                }
                if (!(this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)")))
                {
                    this.View_cmb_CableOutSelect.Items.Insert(2, Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)");
                }
                if (!(this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)")))
                {
                    this.View_cmb_CableOutSelect.Items.Insert(3, Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)");
                }
                if (!(this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327+ "(S)")))
                {
                    this.View_cmb_CableOutSelect.Items.Insert(4, Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327 + "(S)");
                }
            }
            else
            {
                // The F and S items are offered in every case; only L, R and T depend on the
                // check.
                if (this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)"))
                {
                    this.View_cmb_CableOutSelect.Items.Remove(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)");
                }
                if (this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)"))
                {
                    this.View_cmb_CableOutSelect.Items.Remove(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)");
                }
                if (this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)"))
                {
                    this.View_cmb_CableOutSelect.Items.Remove(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)");
                }
                // F and S are inserted at 0 and 1 when absent, as on a first load, so they lead
                // the list once L, R and T are gone.
                if (!(this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)")))
                {
                    this.View_cmb_CableOutSelect.Items.Insert(0, Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)");
                }
                if (!(this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327 + "(S)")))
                {
                    this.View_cmb_CableOutSelect.Items.Insert(1, Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327 + "(S)");
                }
            }
            // No rating is computed at load; View_Text_Protect keeps the saved text set in the
            // constructor.
            this.View_cmb_CableOutSelect.SelectedItem = CmbSelectedItems.CableOut;

            // These four lists do not depend on other choices. Each is filled as a block the first
            // time, guarded by its first item, so a repeated Loaded event does not add duplicates.
            if (!(this.View_cmb_CableSelect.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(N00)")))
            {
                this.View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00008 + "(N00)");
                this.View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 1m(S01)");
                this.View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 3m(S03)");
                this.View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 5m(S05)");
                this.View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00010 + " 10m(S10)");
                this.View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 1m(R01)");
                this.View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 3m(R03)");
                this.View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 5m(R05)");
                this.View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00011 + " 10m(R10)");
            } //RELAYケーブルのコンボボックスの値を追加する

            if (!(this.View_cmb_IFSelect.Items.Contains(Properties.Resources.ACTS_CS_00012 + "(NP)")))
            {
                this.View_cmb_IFSelect.Items.Add(Properties.Resources.ACTS_CS_00012 + "(NP)");
                // These four interface names are literal text and do not come from
                // Properties.Resources; the stored If string has to match one of them exactly to
                // be restored.
                this.View_cmb_IFSelect.Items.Add("IO-Link(LK)");
                this.View_cmb_IFSelect.Items.Add("CC-Link(CL)");
                this.View_cmb_IFSelect.Items.Add("EtherCAT(EC)");
                this.View_cmb_IFSelect.Items.Add("EtherNet/IP(EN)");
            } //IFのコンボボックスの値を追加する

            if (!(this.View_cmb_DinrailSelect.Items.Contains(Properties.Resources.ACTS_CS_00013 + "(A)")))
            {
                this.View_cmb_DinrailSelect.Items.Add(Properties.Resources.ACTS_CS_00013 + "(A)");
                this.View_cmb_DinrailSelect.Items.Add(Properties.Resources.ACTS_CS_00014 + "(D)");

            } //DINレールのコンボボックスの値を追加する

            if (!(this.View_cmb_IOCableSelect.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(00)")))
            {
                // The stored IoCable text is matched against these strings, and the box's Text is
                // what CreateModelIoCable receives in the handlers.
                this.View_cmb_IOCableSelect.Items.Add(Properties.Resources.ACTS_CS_00008 + "(00)");
                this.View_cmb_IOCableSelect.Items.Add("2m(02)");
                this.View_cmb_IOCableSelect.Items.Add("3m(03)");
                this.View_cmb_IOCableSelect.Items.Add("5m(05)");
                this.View_cmb_IOCableSelect.Items.Add("10m(10)");
            }//IOケーブルのコンボボックスの値を追加する

            // The constructor copied CableModel into the text block; an empty value is shown as
            // "-" instead, and because the close button copies the text block back, that "-" then
            // becomes the stored CableModel.
            if (AttachmentModel.CableModel == "")
            {
                this.TextBlock_RelayCable.Text = "-";
            }//サブウィンドウを再度開いた時値が残っていなかったらここが実行される

            // The same rule applies to the IO cable part number.
            if (AttachmentModel.IoCableModel == "")
            {
                this.TextBlock_IoCable.Text = "-";
            }//サブウィンドウを再度開いた時値が残っていなかったらここが実行される

            // InvokeAsync queues this check to run after Window_Loaded returns, so it sees the
            // four selections restored below and the IO cable box disabled by the final step. Run
            // inline at this point, it would tint those four boxes even when their saved values
            // are valid.
            Dispatcher.InvokeAsync(() =>
            {
                if (this.View_cmb_RubCoverSelct.SelectedItem == null)
                {
                    // Each empty box is tinted; the matching DropDownClosed handler sets it back
                    // to white once an item is chosen.
                    this.View_cmb_RubCoverSelct.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));

                }
                if (this.View_cmb_FingerSelect.SelectedItem == null)
                {
                    this.View_cmb_FingerSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (this.View_cmb_CableOutSelect.SelectedItem == null)
                {
                    this.View_cmb_CableOutSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (this.View_cmb_CableSelect.SelectedItem == null)
                {
                    this.View_cmb_CableSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (this.View_cmb_IFSelect.SelectedItem == null)
                {
                    this.View_cmb_IFSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));

                }
                if (this.View_cmb_DinrailSelect.SelectedItem == null)
                {
                    this.View_cmb_DinrailSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                // A disabled IO cable box, which happens when a non-NP interface was saved, is
                // left untinted because no choice is expected there.
                if (this.View_cmb_IOCableSelect.SelectedItem == null && this.View_cmb_IOCableSelect.IsEnabled)
                {
                    this.View_cmb_IOCableSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
            });

            // These restores do not depend on other lists, so they can follow the queued check,
            // which runs only after them.
            this.View_cmb_CableSelect.SelectedItem = CmbSelectedItems.Cable;
            this.View_cmb_IFSelect.SelectedItem = CmbSelectedItems.If;
            this.View_cmb_DinrailSelect.SelectedItem = CmbSelectedItems.Dinrail;
            this.View_cmb_IOCableSelect.SelectedItem = CmbSelectedItems.IoCable;

            // Every IF item is a string, so the cast holds; a null selection, as on a first
            // opening, leaves the IO cable box enabled.
            if (this.View_cmb_IFSelect.SelectedItem != null && (string)this.View_cmb_IFSelect.SelectedItem != Properties.Resources.ACTS_CS_00012 + "(NP)")
            {
                this.View_cmb_IOCableSelect.IsEnabled = false;
            }//IFでNP（無し）以外が保存されていた場合は、IOケーブル入力を無効にする
        }
        /// <summary>
        /// 指カバー選択時に指出力コードのコンボボックスの値を増やす
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_RubCoverSelct_DropDownClosed(object sender, EventArgs e)
        {
            // The finger list is updated first, then the cable-out list, then the rating, because
            // each step reads the result of the one before. This handler runs each time the
            // drop-down closes, even if the choice did not change.
            if (CheckFingerCover() == true)
            {
                // This uses the same fixed-index scheme as Window_Loaded, rebuilding N, 2, 3, 4 at
                // indices 0 to 3.
                if (!this.View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00303 + "(N)"))
                {
                    this.View_cmb_FingerSelect.Items.Insert(0, Properties.Resources.ACTS_CS_00303 + "(N)");
                }
                if (!this.View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00304 + "(2)"))
                {
                    this.View_cmb_FingerSelect.Items.Insert(1, Properties.Resources.ACTS_CS_00304 + "(2)");
                }
                if (!(this.View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00305 + "(3)")))
                {
                    this.View_cmb_FingerSelect.Items.Insert(2, Properties.Resources.ACTS_CS_00305 + "(3)");
                }
                if (!(this.View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00306 + "(4)")))
                {
                    this.View_cmb_FingerSelect.Items.Insert(3, Properties.Resources.ACTS_CS_00306 + "(4)");
                }
            }
            else
            {
                // Choosing the G or F cover strips the 2, 3 and 4 finger items. The cover is then
                // not the N item, so the cable-out check below returns true.
                if (!(this.View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00303 + "(N)")))
                {
                    this.View_cmb_FingerSelect.Items.Insert(0, Properties.Resources.ACTS_CS_00303 + "(N)");
                }
                if (this.View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00304 + "(2)"))
                {
                    this.View_cmb_FingerSelect.Items.Remove(Properties.Resources.ACTS_CS_00304 + "(2)");
                }
                if (this.View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00305 + "(3)"))
                {
                    this.View_cmb_FingerSelect.Items.Remove(Properties.Resources.ACTS_CS_00305 + "(3)");
                }
                if (this.View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00306 + "(4)"))
                {
                    this.View_cmb_FingerSelect.Items.Remove(Properties.Resources.ACTS_CS_00306 + "(4)");
                }
            } //指カバーの値によって値を増減する

            // The cable-out list is rechecked because it depends on the cover as well as the
            // finger; for example, with Size "25" and StrokeOneSide 7, switching the cover from N
            // to G makes the check true and restores L, R and T.
            if (CheckCableOutCover() == true)
            {
                if (!(this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)")))
                {
                    this.View_cmb_CableOutSelect.Items.Insert(0, Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)");
                }
                if (!(this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)")))
                {
                    this.View_cmb_CableOutSelect.Items.Insert(1, Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)");
                }
                if (!(this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)")))
                {
                    this.View_cmb_CableOutSelect.Items.Insert(2, Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)");
                }
                if (!(this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)")))
                {
                    this.View_cmb_CableOutSelect.Items.Insert(3, Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)");
                }
                if (!(this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327 + "(S)")))
                {
                    this.View_cmb_CableOutSelect.Items.Insert(4, Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327 + "(S)");
                }
            }
            else
            {
                // If L, R or T is selected when it is removed, the cable-out box is left with no
                // selection, and the rating below then falls to 0 and an empty text.
                if (this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)"))
                {
                    this.View_cmb_CableOutSelect.Items.Remove(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)");
                }
                if (this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)"))
                {
                    this.View_cmb_CableOutSelect.Items.Remove(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)");
                }
                if (this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)"))
                {
                    this.View_cmb_CableOutSelect.Items.Remove(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)");
                }
                if (!(this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)")))
                {
                    this.View_cmb_CableOutSelect.Items.Insert(0, Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)");
                }
                if (!(this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327 + "(S)")))
                {
                    this.View_cmb_CableOutSelect.Items.Insert(1, Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327 + "(S)");
                }
            }

            // ProtectStructureCheck reads only the current selections, so both calls agree. For
            // example, cover G with cable-out R gives 50 and "IP50", and cover N with cable-out F
            // gives 40 and "IP40".
            if (ProtectStructureCheck() == 40)
            {
                this.View_Text_Protect.Text = "IP40";
            }
            else if (ProtectStructureCheck() == 50)
            {
                this.View_Text_Protect.Text = "IP50";
            }
            else
            {
                // A result of 0 means the cover box or the cable-out box is empty, so the rating
                // text is cleared.
                this.View_Text_Protect.Text = string.Empty;
            } //保護構造レベル計算

            if (this.View_cmb_RubCoverSelct.SelectedItem != null)
            {
                this.View_cmb_RubCoverSelct.Background = new SolidColorBrush(Colors.White);
            }//選択時に背景を白にする
        }
        /// <summary>
        /// 指出力コード選択時に指出力フォームのコンボボックスの値を増やす
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_FingerSelect_DropDownClosed(object sender, EventArgs e)
        {
            // Only the cable-out list depends on the finger choice, so the cover list and the
            // rating are left alone. For example, with Size "20", StrokeOneSide 5 and the N cover,
            // picking the N finger item removes L, R and T, and picking item 2 brings them back.
            if (CheckCableOutCover() == true)
            {
                // This uses the same fixed-index scheme as Window_Loaded, rebuilding L, R, T, F,
                // S.
                if (!(this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)")))
                {
                    this.View_cmb_CableOutSelect.Items.Insert(0, Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)");
                }
                if (!(this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)")))
                {
                    this.View_cmb_CableOutSelect.Items.Insert(1, Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)");
                }
                if (!(this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)")))
                {
                    this.View_cmb_CableOutSelect.Items.Insert(2, Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)");
                }
                if (!(this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)")))
                {
                    this.View_cmb_CableOutSelect.Items.Insert(3, Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)");
                }
                if (!(this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327 + "(S)")))
                {
                    this.View_cmb_CableOutSelect.Items.Insert(4, Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327 + "(S)");
                }
            }
            else
            {
                if (this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)"))
                {
                    this.View_cmb_CableOutSelect.Items.Remove(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)");
                }
                if (this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)"))
                {
                    this.View_cmb_CableOutSelect.Items.Remove(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)");
                }
                if (this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)"))
                {
                    this.View_cmb_CableOutSelect.Items.Remove(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)");
                }
                if (!(this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)")))
                {
                    this.View_cmb_CableOutSelect.Items.Insert(0, Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)");
                }
                if (!(this.View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327 + "(S)")))
                {
                    this.View_cmb_CableOutSelect.Items.Insert(1, Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327 + "(S)");
                }
            }

            if (this.View_cmb_FingerSelect.SelectedItem != null)
            {
                this.View_cmb_FingerSelect.Background = new SolidColorBrush(Colors.White);
            }//選択時に背景を白にする
        }
        /// <summary>
        /// 指フォーム選択時の保護構造レベルの表記が変わる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_CableOutSelect_DropDownClosed(object sender, EventArgs e)
        {
            // Only the cover and cable-out choices feed the rating, so it is recomputed when
            // either drop-down closes and again on close; the finger choice does not change it.
            if (ProtectStructureCheck() == 40)
            {
                this.View_Text_Protect.Text = "IP40";
            }
            else if (ProtectStructureCheck() == 50)
            {
                this.View_Text_Protect.Text = "IP50";
            }
            else
            {
                this.View_Text_Protect.Text = string.Empty;
            } //指形式で保護構造レベルのIpを変更するメソッドを呼び出す

            if (this.View_cmb_CableOutSelect.SelectedItem != null)
            {
                this.View_cmb_CableOutSelect.Background = new SolidColorBrush(Colors.White);
            }//選択時に背景を白にする
        }
        /// <summary>
        /// ケーブル選択時RELAYケーブルテキストボックスにモデルを表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_CableSelect_DropDownClosed(object sender, EventArgs e)
        {
            // With nothing selected, the relay cable text keeps its previous value, which is "-"
            // when no model was stored.
            if (this.View_cmb_CableSelect.SelectedItem != null)
            {
                this.View_cmb_CableSelect.Background = new SolidColorBrush(Colors.White);//選択時に背景を白にする

                //CreateModelの関数を呼び出してモデルの値の表記を変更する
                CreateModel CRmodelcs = new CreateModel();
                // The selected item's full display text, suffix code included, is passed to
                // CreateFullmodelRelayCable, and its return value becomes the part number copied
                // back on close.
                this.TextBlock_RelayCable.Text = CRmodelcs.CreateFullmodelRelayCable((string)this.View_cmb_CableSelect.SelectedItem);
            }
        }
        /// <summary>
        /// IF選択時にIOケーブルを無効にする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_IFSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (this.View_cmb_IFSelect.SelectedItem != null)
            {
                this.View_cmb_IFSelect.Background = new SolidColorBrush(Colors.White); //選択時に背景を白にする
            }

            // Text is compared rather than SelectedItem; for this list it is the selected item's
            // string, or empty when nothing is chosen, and an empty Text falls into the else
            // branch.
            if (View_cmb_IFSelect.Text == Properties.Resources.ACTS_CS_00012 + "(NP)")
            {
                this.View_cmb_IOCableSelect.IsEnabled = true;
                // Choosing NP re-enables the IO cable box and rebuilds its part number from the
                // box's current Text, which is empty if an earlier non-NP choice cleared it.
                ACT_Selection.Slider.Slider_Selection s_sc = new ACT_Selection.Slider.Slider_Selection();
                this.TextBlock_IoCable.Text = s_sc.CreateModelIoCable(View_cmb_IOCableSelect.Text); //IFでNP（無し）が選択された時に、IOケーブルのモデルを作成する
            }
            else
            {
                // Clearing the index makes the stored IoCable text empty on close. A reopened
                // window then restores no IO cable and disables the box again through the saved IF
                // value.
                this.View_cmb_IOCableSelect.SelectedIndex = -1;
                this.TextBlock_IoCable.Text = "-";
                this.View_cmb_IOCableSelect.IsEnabled = false;
                // The background is reset to white so that a disabled box shows no tint.
                this.View_cmb_IOCableSelect.Background = new SolidColorBrush(Colors.White);
            }//IFでNP（無し）以外が選択された場合は、IOケーブル入力を無効にする
        }
        /// <summary>
        /// DINレール選択時に背景色を白にする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_DinrailSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (this.View_cmb_DinrailSelect.SelectedItem != null)
            {
                this.View_cmb_DinrailSelect.Background = new SolidColorBrush(Colors.White);//選択時に背景を白にする
            }
        }
        /// <summary>
        /// IOケーブル選択時IOケーブルテキストボックスにモデルを表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_IOCableSelect_DropDownClosed(object sender, EventArgs e)
        {
            if (this.View_cmb_IOCableSelect.SelectedItem != null)
            {
                this.View_cmb_IOCableSelect.Background = new SolidColorBrush(Colors.White);//選択時に背景を白にする
            }
            

            // The part number is rebuilt on every close of the drop-down, even with nothing
            // selected, from the box's current Text.
            ACT_Selection.Slider.Slider_Selection s_sc = new ACT_Selection.Slider.Slider_Selection();
            this.TextBlock_IoCable.Text = s_sc.CreateModelIoCable(View_cmb_IOCableSelect.Text); //ケーブルを選択した時値を持たせて関数に送る
        }
        /// <summary>
        /// サブウィンドウを閉じるボタンクリック時に選択項目と商品コード値を格納する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BottunSubWindowClose_Click(object sender, RoutedEventArgs e)
        {
            // A choice changed with the keyboard raises no DropDownClosed, so the part numbers and
            // the protection rating are rebuilt here from the current choices.
            View_cmb_CableSelect_DropDownClosed(sender, e);
            // The CableSelect handler checks for an empty selection itself, but the others are
            // guarded here. Called with nothing selected, the IF handler would take its non-NP
            // branch and would clear and disable the IO cable box.
            if (this.View_cmb_CableOutSelect.SelectedItem != null)
            {
                View_cmb_CableOutSelect_DropDownClosed(sender, e);
            }
            if (this.View_cmb_IFSelect.SelectedItem != null)
            {
                View_cmb_IFSelect_DropDownClosed(sender, e);
            }
            // The IO cable handler is skipped when the box is disabled, so the "-" set by the IF
            // handler stays as the IO part number.
            if (this.View_cmb_IOCableSelect.SelectedItem != null && this.View_cmb_IOCableSelect.IsEnabled)
            {
                View_cmb_IOCableSelect_DropDownClosed(sender, e);
            }
            //親へ選択中のコンボボックスの項目を代入
            this.CmbSelectedItems.Cover = View_cmb_RubCoverSelct.Text;
            // The Text values are stored, and these strings are what Window_Loaded later assigns
            // back as SelectedItem.
            this.CmbSelectedItems.Finger = View_cmb_FingerSelect.Text;
            this.CmbSelectedItems.CableOut = View_cmb_CableOutSelect.Text;
            this.CmbSelectedItems.Cable = View_cmb_CableSelect.Text;
            // The rating text stored here is what the constructor shows on the next opening, until
            // a cover or cable-out change recomputes it.
            this.CmbSelectedItems.ProtectStruct = View_Text_Protect.Text;
            this.CmbSelectedItems.If = View_cmb_IFSelect.Text;
            this.CmbSelectedItems.Dinrail = View_cmb_DinrailSelect.Text;
            this.CmbSelectedItems.IoCable = View_cmb_IOCableSelect.Text;

            //親へサブウインドウの商品コード値を代入
            this.AttachmentModel.CableModel = TextBlock_RelayCable.Text;
            // Both part numbers are copied from the text blocks as shown, so a "-" placeholder is
            // stored as it is.
            this.AttachmentModel.IoCableModel = TextBlock_IoCable.Text;

            // Values are written back only on this path; closing the window any other way leaves
            // the caller's objects unchanged and DialogResult not set to true.
            base.DialogResult = true;

            base.Close();
        }
        #region substancial method
        /// <summary>
        /// 親ウィンドウで選択されたサイズとストロークのデータが指カバーの適応サイズかを確認する
        /// </summary>
        /// <returns></returns>
        private bool CheckRubCover()
        {
            // True means the G and F covers are offered. Only the pair Size "25" with
            // StrokeOneSide 11 gives false; any other size or stroke gives true.
            bool ret = true;

            if (this.ParentValue.Size == "25" && this.ParentValue.StrokeOneSide == 11)
            {
                ret = false;
            }


            return ret;
        }
        /// <summary>
        /// サブウィンドウで選択された指カバーが指出力コードに適応するかを確認する
        /// </summary>
        /// <returns></returns>
        private bool CheckFingerCover()
        {
            // True means the 2, 3 and 4 finger items are offered. It is false only when the G or F
            // cover is selected, and true with the N cover or with nothing selected, since a null
            // selection equals neither string.
            bool ret = true;
            
            if ((string)this.View_cmb_RubCoverSelct.SelectedItem == Properties.Resources.ACTS_CS_00301+"(G)" ||
                (string)this.View_cmb_RubCoverSelct.SelectedItem == Properties.Resources.ACTS_CS_00302 + "(F)")
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// 親ウィンドウで選択されたサイズとストロークと、指カバー、指出力コードが適応サイズか確認する
        /// </summary>
        /// <returns></returns>
        private bool CheckCableOutCover()
        {
            // True means L, R and T are offered. For each handled size, one stroke together with
            // the N cover and the N finger item gives false: "16" with 3, "20" with 5 and "25"
            // with 7. Any other size string falls through the switch and gives true.
            bool ret = true;
            switch (this.ParentValue.Size)
            {
                case "16":
                    // All three conditions must hold; for example, Size "16" with StrokeOneSide 3
                    // and finger item 2 selected still gives true.
                    if (this.ParentValue.StrokeOneSide == 3
                       && (string)this.View_cmb_RubCoverSelct.SelectedItem == Properties.Resources.ACTS_CS_00008 + "(N)"
                       && (string)this.View_cmb_FingerSelect.SelectedItem ==  Properties.Resources.ACTS_CS_00303+"(N)")
                    {
                        ret = false;
                    }
                    break;
                case "20":
                    if (this.ParentValue.StrokeOneSide == 5
                       && (string)this.View_cmb_RubCoverSelct.SelectedItem == Properties.Resources.ACTS_CS_00008 + "(N)"
                       && (string)this.View_cmb_FingerSelect.SelectedItem == Properties.Resources.ACTS_CS_00303 + "(N)")
                    {
                        ret = false;
                    }
                    break;
                case "25":
                    if (this.ParentValue.StrokeOneSide == 7 &&
                        (string)this.View_cmb_RubCoverSelct.SelectedItem == Properties.Resources.ACTS_CS_00008 + "(N)" &&
                        (string)this.View_cmb_FingerSelect.SelectedItem == Properties.Resources.ACTS_CS_00303 + "(N)")
                    {
                        ret = false;
                    }
                    break;
            }
            return ret;
        }
        /// <summary>
        /// サブウィンドウで選択された指カバー、指出力フォームの保護構造レベルを確認する
        /// </summary>
        /// <returns></returns>
        private int ProtectStructureCheck()
        {
            // The result starts at 0, so an empty cover box or cable-out box gives 0 and an empty
            // rating text.
            int ret = 0;
            //コンボボックスが何か選択されているか？
            if (this.View_cmb_RubCoverSelct.SelectedItem != null && this.View_cmb_CableOutSelect.SelectedItem != null)
            {
                // Any pair of selections gives 40 unless the rule below raises it.
                ret = 40;//何か選択されていたら変数に値を入れる
            }

            //コンボボックスで「指カバー」と「指型」がいかなる条件なら変数に値を入れるか
            if (this.View_cmb_RubCoverSelct.Text == Properties.Resources.ACTS_CS_00301+"(G)" ||
                this.View_cmb_RubCoverSelct.Text == Properties.Resources.ACTS_CS_00302 + "(F)")
            {
                // A result of 50 needs the G or F cover together with L, R or T; for example, G
                // with T gives 50, while G with F or S stays at 40.
                if (this.View_cmb_CableOutSelect.Text == Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)" ||
                    this.View_cmb_CableOutSelect.Text == Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)" ||
                    this.View_cmb_CableOutSelect.Text == Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)")
                {
                    ret = 50;
                }
            }

            return ret;
        }
        #endregion
    }
}
