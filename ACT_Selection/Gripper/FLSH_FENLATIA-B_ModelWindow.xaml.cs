/*
 * Shows a modal options dialog for one gripper model. It restores earlier option choices into
 * combo boxes, limits which options are offered based on the parent's size and one-side stroke and
 * on the cover and finger choices, and writes the choices back when confirmed. CmbSelectedItems
 * supplies the restored texts and receives the final ones, AttachmentModel carries the cable part
 * number, and ParentValue supplies size and stroke. Window_Loaded fills every list and restores
 * selections; each DropDownClosed handler then recomputes the lists that depend on it and clears
 * the red highlight. The cover choice drives the finger list, both drive the cable exit list, and
 * cover plus cable exit give the IP rating text. Items are matched by exact text built from
 * resource strings plus a code in parentheses, so every place that builds a given item must build
 * the same string.
 */
using ACT_Selection.Properties;
using ActLibrary.DetailSelection;
using System;
using System.Windows;
using System.Windows.Media;

namespace ACT_Selection.Gripper
{
    /// <summary>FLSH_FENLATIA-Bの型式ポップアップ</summary>
    public partial class FLSH_FENLATIA_B_ModelWindow : Window
    {
        #region パブリック・プロパティ
        /// <summary>
        /// Holds the stored option texts: Window_Loaded selects items by their exact text, and the
        /// close button overwrites each field with the box's current text.
        /// </summary>
        public SubWinCombDataGripper_ECMGB CmbSelectedItems { get; set; }
        /// <summary>
        /// Source of the cable part number shown on open; receives the number displayed at close.
        /// </summary>
        public SubWinAttachDataGripper_ECMGB AttachmentModel { get; set; }
        /// <summary>
        /// Only read here: the check methods compare Size as a string and StrokeOneSide as a number
        /// to decide which options are offered.
        /// </summary>
        public SubWinParentDataGripper_ECMGB ParentValue { get; set; }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// The dialog writes its results into these three properties only on the confirm path, so
        /// whoever opens it reads the outcome from the objects it passed in.
        /// </summary>
        public FLSH_FENLATIA_B_ModelWindow(
            SubWinCombDataGripper_ECMGB cmbSelectedItems,
            SubWinAttachDataGripper_ECMGB attachmentModel, SubWinParentDataGripper_ECMGB parentValue)
        {
            // Must run first, because it creates the named controls used on the following lines.
            InitializeComponent();

            CmbSelectedItems = cmbSelectedItems;
            AttachmentModel = attachmentModel;
            ParentValue = parentValue;

            // Shows the stored rating until a cover or cable exit handler recomputes it; the lists
            // are still empty, so no selection can be set yet.
            View_Text_Protect.Text = CmbSelectedItems.ProtectStruct;
            // Window_Loaded later replaces an empty model string with "-"; only an exact empty
            // string is replaced.
            TextBlock_Cable.Text = AttachmentModel.CableModel;
        }
        #endregion

        #region ローカルメソッド
        /// <summary>
        /// ローカルメソッド - Window_Loaded
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // 選択可否チェックと、コンボボックスに項目追加
            // サイズ25でストローク11mmの場合、ゴム覆は無し(N)だけ
            if (CheckRubCover())
            {
                // Each add is guarded by Contains, so running the fill again does not duplicate
                // items. When the check passes, all three cover codes (N), (G) and (F) are
                // offered; for example, Size "25" with StrokeOneSide 7 passes.
                if (!View_cmb_RubCoverSelct.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(N)"))
                    View_cmb_RubCoverSelct.Items.Add(Properties.Resources.ACTS_CS_00008 + "(N)");
                if (!View_cmb_RubCoverSelct.Items.Contains(Properties.Resources.ACTS_CS_00301 + "(G)"))
                    View_cmb_RubCoverSelct.Items.Add(Properties.Resources.ACTS_CS_00301 + "(G)");
                if (!View_cmb_RubCoverSelct.Items.Contains(Properties.Resources.ACTS_CS_00302 + "(F)"))
                    View_cmb_RubCoverSelct.Items.Add(Properties.Resources.ACTS_CS_00302 + "(F)");
            }
            else
            {
                // Failing case, for example Size "25" with StrokeOneSide 11: only (N) is kept, and
                // (G) and (F) are taken out if present.
                if (!View_cmb_RubCoverSelct.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(N)"))
                    View_cmb_RubCoverSelct.Items.Add(Properties.Resources.ACTS_CS_00008 + "(N)");
                // An item that is removed is not offered, so a stored value naming it is not
                // restored below and the box stays unselected.
                if (View_cmb_RubCoverSelct.Items.Contains(Properties.Resources.ACTS_CS_00301 + "(G)"))
                    View_cmb_RubCoverSelct.Items.Remove(Properties.Resources.ACTS_CS_00301 + "(G)");
                if (View_cmb_RubCoverSelct.Items.Contains(Properties.Resources.ACTS_CS_00302 + "(F)"))
                    View_cmb_RubCoverSelct.Items.Remove(Properties.Resources.ACTS_CS_00302 + "(F)");
            }
            // The stored selections are set once each list is filled, the cover before the finger
            // list and both before the cable exit list that depend on them. The stored strings
            // must match the generated item texts exactly, including the code in parentheses.
            View_cmb_RubCoverSelct.SelectedItem = CmbSelectedItems.Cover;

            // ゴム覆が蛇腹のとき、フィンガ覆は無しだけ可能
            if (CheckFingerCover())
            {
                // Runs after the cover selection is restored because CheckFingerCover reads it.
                // With no cover chosen the check passes, and all four finger codes (N), (2), (3)
                // and (4) are offered.
                if (!View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00303 + "(N)"))
                    View_cmb_FingerSelect.Items.Add(Properties.Resources.ACTS_CS_00303 + "(N)");
                if (!View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00304 + "(2)"))
                    View_cmb_FingerSelect.Items.Add(Properties.Resources.ACTS_CS_00304 + "(2)");
                if (!View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00305 + "(3)"))
                    View_cmb_FingerSelect.Items.Add(Properties.Resources.ACTS_CS_00305 + "(3)");
                if (!View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00306 + "(4)"))
                    View_cmb_FingerSelect.Items.Add(Properties.Resources.ACTS_CS_00306 + "(4)");
            }
            else
            {
                // Cover (G) or (F) is selected, so the finger options shrink to (N).
                if (!View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00303 + "(N)"))
                    View_cmb_FingerSelect.Items.Add(Properties.Resources.ACTS_CS_00303 + "(N)");
                if (View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00304 + "(2)"))
                    View_cmb_FingerSelect.Items.Remove(Properties.Resources.ACTS_CS_00304 + "(2)");
                if (View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00305 + "(3)"))
                    View_cmb_FingerSelect.Items.Remove(Properties.Resources.ACTS_CS_00305 + "(3)");
                if (View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00306 + "(4)"))
                    View_cmb_FingerSelect.Items.Remove(Properties.Resources.ACTS_CS_00306 + "(4)");
            }
            // Set before the cable exit check, which reads both the cover and the finger
            // selections.
            View_cmb_FingerSelect.SelectedItem = CmbSelectedItems.Finger;

            // ケーブル取出の選択可否チェックと項目追加
            if (CheckCableOutCover())
            {
                // Sizes "16", "20" and "25" at strokes 3, 5 and 7, with cover (N) and finger (N),
                // fail the check. Any other size, stroke or cover choice passes, and all five
                // exits L, R, T, F and S are offered in that order.
                if (!View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)"))
                    View_cmb_CableOutSelect.Items.Add(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)");
                if (!View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)"))
                    View_cmb_CableOutSelect.Items.Add(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)");
                if (!View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)"))
                    View_cmb_CableOutSelect.Items.Add(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)");
                if (!View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)"))
                    View_cmb_CableOutSelect.Items.Add(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)");
                if (!View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327 + "(S)"))
                    View_cmb_CableOutSelect.Items.Add(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327 + "(S)");
            }
            else
            {
                // When the check fails, only L, R and T are removed; F and S are offered in both
                // branches.
                if (View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)"))
                    View_cmb_CableOutSelect.Items.Remove(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)");
                if (View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)"))
                    View_cmb_CableOutSelect.Items.Remove(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)");
                if (View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)"))
                    View_cmb_CableOutSelect.Items.Remove(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)");
                if (!View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)"))
                    View_cmb_CableOutSelect.Items.Add(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)");
                if (!View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327 + "(S)"))
                    View_cmb_CableOutSelect.Items.Add(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327 + "(S)");
            }
            // In the failing case a stored L, R or T exit matches no item, so the box stays empty
            // and is flagged red.
            View_cmb_CableOutSelect.SelectedItem = CmbSelectedItems.CableOut;

            // ケーブル
            if (!View_cmb_CableSelect.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(N00)"))
            {
                // Only the first item is tested, so the nine cable items are added as one block. A
                // stored cable text must match one of them exactly, including a code such as
                // (S03).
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

            // エンドユニット
            if (!View_cmb_EndUnitSelect.Items.Contains(Properties.Resources.ACTS_CS_00020 + "(A)"))
            {
                // Two end unit codes, (A) and (N), added together under the single guard above.
                View_cmb_EndUnitSelect.Items.Add(Properties.Resources.ACTS_CS_00020 + "(A)");
                View_cmb_EndUnitSelect.Items.Add(Properties.Resources.ACTS_CS_00021 + "(N)");
            }

            // IF
            if (!View_cmb_IfSelect.Items.Contains("CC-Link(CL)"))
            {
                // These texts are literals, not resources. The load code and the IF handler
                // compare against the exact "CC-Link(CL)" string, so a change here must be made
                // there too.
                View_cmb_IfSelect.Items.Add("CC-Link(CL)");
                View_cmb_IfSelect.Items.Add("EtherCAT(EC)");
                View_cmb_IfSelect.Items.Add("EtherNet/IP(EN)");
                View_cmb_IfSelect.Items.Add("PROFINET(EP)");
            }

            // コンコネ・ケーブル
            if (!View_cmb_CclkConnectorCableSelect.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(NN)"))
            {
                // Three connector cable codes; the IF handler selects the (NN) item by building
                // the same string again.
                View_cmb_CclkConnectorCableSelect.Items.Add(Properties.Resources.ACTS_CS_00008 + "(NN)");
                View_cmb_CclkConnectorCableSelect.Items.Add(Properties.Resources.ACTS_CS_00022 + "(1N)");
                View_cmb_CclkConnectorCableSelect.Items.Add(Properties.Resources.ACTS_CS_00023 + "(2N)");
            }

            // 軸数
            if (!View_cmb_AxisNumSelect.Items.Contains(Properties.Resources.ACTS_CS_00131 + "(B1)"))
            {
                // Two axis codes, (B1) and (B2), added together under the guard above.
                View_cmb_AxisNumSelect.Items.Add(Properties.Resources.ACTS_CS_00131 + "(B1)");
                View_cmb_AxisNumSelect.Items.Add(Properties.Resources.ACTS_CS_00132 + "(B2)");
            }

            // ケーブル表記変更
            if (AttachmentModel.CableModel == "")
                TextBlock_Cable.Text = "-";

            // 未選択の必須項目は背景を赤系にする
            Dispatcher.InvokeAsync(() =>
            {
                // ゴム覆
                if (View_cmb_RubCoverSelct.SelectedItem == null)
                    View_cmb_RubCoverSelct.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                // フィンガ覆
                if (View_cmb_FingerSelect.SelectedItem == null)
                    View_cmb_FingerSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                // ケーブル取出
                if (View_cmb_CableOutSelect.SelectedItem == null)
                    View_cmb_CableOutSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                // ケーブル
                if (View_cmb_CableSelect.SelectedItem == null)
                    View_cmb_CableSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                // エンドユニット
                if (View_cmb_EndUnitSelect.SelectedItem == null)
                    View_cmb_EndUnitSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                // IF
                if (View_cmb_IfSelect.SelectedItem == null)
                    View_cmb_IfSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                // コンコネ
                if (View_cmb_CclkConnectorCableSelect.SelectedItem == null && View_cmb_CclkConnectorCableSelect.IsEnabled)
                    View_cmb_CclkConnectorCableSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                // 軸数
                if (View_cmb_AxisNumSelect.SelectedItem == null)
                    View_cmb_AxisNumSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
            });

            // These restores run before the highlight callback queued above, because InvokeAsync
            // runs it only after this handler returns. A box is therefore flagged only when its
            // stored text matched no item.
            View_cmb_CableSelect.SelectedItem = CmbSelectedItems.Cable;
            View_cmb_EndUnitSelect.SelectedItem = CmbSelectedItems.EndUnit;
            View_cmb_IfSelect.SelectedItem = CmbSelectedItems.If;
            View_cmb_CclkConnectorCableSelect.SelectedItem = CmbSelectedItems.CclkConnector;
            // The IF check that follows disables this box when a non CC-Link interface was
            // restored. The queued callback skips disabled boxes, so this one then stays
            // unflagged.
            View_cmb_AxisNumSelect.SelectedItem = CmbSelectedItems.AxisNum;

            // IFでCC-Link以外が保存されていた場合は、CC-Linkコネクタ入力を無効にする
            if (View_cmb_IfSelect.SelectedItem != null && (string)View_cmb_IfSelect.SelectedItem != "CC-Link(CL)")
                View_cmb_CclkConnectorCableSelect.IsEnabled = false;
        }
        /// <summary>
        /// ローカルメソッド - View_cmb_RubCoverSelct
        /// </summary>
        private void View_cmb_RubCoverSelct_DropDownClosed(object sender, EventArgs e)
        {
            // ゴム覆が蛇腹のとき、フィンガ覆は無しだけ可能
            if (CheckFingerCover())
            {
                // Items are inserted at fixed indices rather than appended so that restored
                // entries return to their load order. For example, with only (N) left, (2), (3)
                // and (4) go back to indices 1, 2 and 3.
                if (!View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00303 + "(N)"))
                    View_cmb_FingerSelect.Items.Insert(0, Properties.Resources.ACTS_CS_00303 + "(N)");
                if (!View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00304 + "(2)"))
                    View_cmb_FingerSelect.Items.Insert(1, Properties.Resources.ACTS_CS_00304 + "(2)");
                if (!View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00305 + "(3)"))
                    View_cmb_FingerSelect.Items.Insert(2, Properties.Resources.ACTS_CS_00305 + "(3)");
                if (!View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00306 + "(4)"))
                    View_cmb_FingerSelect.Items.Insert(3, Properties.Resources.ACTS_CS_00306 + "(4)");
            }
            else
            {
                // The cover is now (G) or (F), so the finger options shrink to (N).
                if (!View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00303 + "(N)"))
                    View_cmb_FingerSelect.Items.Insert(0, Properties.Resources.ACTS_CS_00303 + "(N)");
                if (View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00304 + "(2)"))
                    View_cmb_FingerSelect.Items.Remove(Properties.Resources.ACTS_CS_00304 + "(2)");
                if (View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00305 + "(3)"))
                    View_cmb_FingerSelect.Items.Remove(Properties.Resources.ACTS_CS_00305 + "(3)");
                if (View_cmb_FingerSelect.Items.Contains(Properties.Resources.ACTS_CS_00306 + "(4)"))
                    View_cmb_FingerSelect.Items.Remove(Properties.Resources.ACTS_CS_00306 + "(4)");
            }

            // ケーブル取出の選択可否チェックと項目追加
            if (CheckCableOutCover())
            {
                // The finger list is updated first because CheckCableOutCover reads the finger
                // selection. Trace with only F and S present: L at 0 gives L,F,S; R at 1 gives
                // L,R,F,S; T at 2 gives L,R,T,F,S; F and S are already there.
                if (!View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)"))
                    View_cmb_CableOutSelect.Items.Insert(0, Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)");
                if (!View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)"))
                    View_cmb_CableOutSelect.Items.Insert(1, Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)");
                if (!View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)"))
                    View_cmb_CableOutSelect.Items.Insert(2, Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)");
                if (!View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)"))
                    View_cmb_CableOutSelect.Items.Insert(3, Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)");
                if (!View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327 + "(S)"))
                    View_cmb_CableOutSelect.Items.Insert(4, Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327 + "(S)");
            }
            else
            {
                // Failing case: L, R and T are removed. F and S are inserted at 0 and 1 only if
                // missing, and after the removal those are the first positions.
                if (View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)"))
                    View_cmb_CableOutSelect.Items.Remove(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)");
                if (View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)"))
                    View_cmb_CableOutSelect.Items.Remove(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)");
                if (View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)"))
                    View_cmb_CableOutSelect.Items.Remove(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)");
                if (!View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)"))
                    View_cmb_CableOutSelect.Items.Insert(0, Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)");
                if (!View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327 + "(S)"))
                    View_cmb_CableOutSelect.Items.Insert(1, Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327 + "(S)");
            }

            // 保護構造の表示
            if (ProtectStructureCheck() == 40)
            {
                // The rating is computed after both list updates so that it sees the current cover
                // and cable exit; 40 and 50 map to the shown texts.
                View_Text_Protect.Text = "IP40";
            }
            else if (ProtectStructureCheck() == 50)
            {
                View_Text_Protect.Text = "IP50";
            }
            else
            {
                // Result 0 occurs while the cover or the cable exit is still unset.
                View_Text_Protect.Text = string.Empty;
            }

            // 選択した部分は背景を白に戻す
            if (View_cmb_RubCoverSelct.SelectedItem != null)
                View_cmb_RubCoverSelct.Background = new SolidColorBrush(Colors.White);
        }
        /// <summary>
        /// ローカルメソッド - View_cmb_FingerSelect
        /// </summary>
        private void View_cmb_FingerSelect_DropDownClosed(object sender, EventArgs e)
        {
            // ケーブル取出の選択可否チェックと項目追加
            if (CheckCableOutCover())
            {
                // The finger choice changes only the cable exit list and not the rating, which
                // depends on cover and cable exit alone. The same insert positions as in the cover
                // handler keep the L, R, T, F, S order.
                if (!View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)"))
                    View_cmb_CableOutSelect.Items.Insert(0, Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)");
                if (!View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)"))
                    View_cmb_CableOutSelect.Items.Insert(1, Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)");
                if (!View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)"))
                    View_cmb_CableOutSelect.Items.Insert(2, Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)");
                if (!View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)"))
                    View_cmb_CableOutSelect.Items.Insert(3, Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)");
                if (!View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327 + "(S)"))
                    View_cmb_CableOutSelect.Items.Insert(4, Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327 + "(S)");
            }
            else
            {
                // Same failing rule as on load: L, R and T are withdrawn, and F and S remain.
                if (View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)"))
                    View_cmb_CableOutSelect.Items.Remove(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)");
                if (View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)"))
                    View_cmb_CableOutSelect.Items.Remove(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)");
                if (View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)"))
                    View_cmb_CableOutSelect.Items.Remove(Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)");
                if (!View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)"))
                    View_cmb_CableOutSelect.Items.Insert(0, Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00312 + "(F)");
                if (!View_cmb_CableOutSelect.Items.Contains(Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327 + "(S)"))
                    View_cmb_CableOutSelect.Items.Insert(1, Properties.Resources.ACTS_CS_00311 + " " + Properties.Resources.ACTS_CS_00327 + "(S)");
            }

            // 選択した部分は背景を白に戻す
            if (View_cmb_FingerSelect.SelectedItem != null)
                View_cmb_FingerSelect.Background = new SolidColorBrush(Colors.White);
        }
        /// <summary>
        /// ローカルメソッド - View_cmb_CableOutSelect
        /// </summary>
        private void View_cmb_CableOutSelect_DropDownClosed(object sender, EventArgs e)
        {
            // 保護構造の表示
            if (ProtectStructureCheck() == 40)
            {
                // Example: cover (G) with exit (L) gives 50 and shows IP50, while cover (G) with
                // exit (S) gives 40 and shows IP40.
                View_Text_Protect.Text = "IP40";
            }
            else if (ProtectStructureCheck() == 50)
            {
                View_Text_Protect.Text = "IP50";
            }
            else
            {
                // Shown empty while the cover box or the exit box has no selection.
                View_Text_Protect.Text = string.Empty;
            }

            // 選択した部分は背景を白に戻す
            if (View_cmb_CableOutSelect.SelectedItem != null)
                View_cmb_CableOutSelect.Background = new SolidColorBrush(Colors.White);
        }
        /// <summary>
        /// ローカルメソッド - View_cmb_CableSelect
        /// </summary>
        private void View_cmb_CableSelect_DropDownClosed(object sender, EventArgs e)
        {
            // 選択した部分は背景を白に戻す
            if (View_cmb_CableSelect.SelectedItem != null)
            {
                // Only reached with a cable chosen, so a box left empty keeps the previous part
                // number text.
                View_cmb_CableSelect.Background = new SolidColorBrush(Colors.White);

                // ケーブル型式を作成
                CreateModel crtModel = new CreateModel();
                // CreateModel builds the part number text from the selected item text, replacing
                // the value that came from AttachmentModel.
                TextBlock_Cable.Text = crtModel.CreateFullmodelRelayCable((string)View_cmb_CableSelect.SelectedItem);
            }
        }
        /// <summary>
        /// ローカルメソッド - View_cmb_EndUnitSelect
        /// </summary>
        private void View_cmb_EndUnitSelect_DropDownClosed(object sender, EventArgs e)
        {
            // 選択した部分は背景を白に戻す
            if (View_cmb_EndUnitSelect.SelectedItem != null)
            {
                // Only clears the highlight; the end unit choice affects no other box.
                View_cmb_EndUnitSelect.Background = new SolidColorBrush(Colors.White);
            }
        }
        /// <summary>
        /// ローカルメソッド - View_cmb_IfSelect
        /// </summary>
        private void View_cmb_IfSelect_DropDownClosed(object sender, EventArgs e)
        {
            // 背景白にする
            if (View_cmb_IfSelect.SelectedItem != null)
                View_cmb_IfSelect.Background = new SolidColorBrush(Colors.White);

            // IFコンバータ
            if (View_cmb_IfSelect.Text == "CC-Link(CL)")
            {
                // Re-enabling keeps whatever connector item was forced earlier, so the user has to
                // change it again.
                View_cmb_CclkConnectorCableSelect.IsEnabled = true;
            }
            else
            {
                // An empty text means no interface is chosen yet, and the connector box is then
                // left as it is.
                if (View_cmb_IfSelect.Text != "")
                {
                    // CC-Link以外のとき、コンバータはないにする
                    View_cmb_CclkConnectorCableSelect.SelectedItem = Properties.Resources.ACTS_CS_00008 + "(NN)";
                    // The (NN) item is selected before disabling, so for any non CC-Link interface
                    // the saved connector text is the (NN) item.
                    View_cmb_CclkConnectorCableSelect.IsEnabled = false;
                    // Cleared because a disabled box cannot be changed by the user and must not
                    // stay flagged.
                    View_cmb_CclkConnectorCableSelect.Background = new SolidColorBrush(Colors.White);
                }
            }
        }
        /// <summary>
        /// ローカルメソッド - View_cmb_CclkConnectorCableSelect
        /// </summary>
        private void View_cmb_CclkConnectorCableSelect_DropDownClosed(object sender, EventArgs e)
        {
            // 背景白にする
            if (View_cmb_CclkConnectorCableSelect.SelectedItem != null)
                View_cmb_CclkConnectorCableSelect.Background = new SolidColorBrush(Colors.White);
        }
        /// <summary>
        /// ローカルメソッド - View_cmb_AxisNumSelect
        /// </summary>
        private void View_cmb_AxisNumSelect_DropDownClosed(object sender, EventArgs e)
        {
            // 背景白にする
            if (View_cmb_AxisNumSelect.SelectedItem != null)
                View_cmb_AxisNumSelect.Background = new SolidColorBrush(Colors.White);
        }
        /// <summary>
        /// ローカルメソッド - BottunSubWindowClose
        /// </summary>
        private void BottunSubWindowClose_Click(object sender, RoutedEventArgs e)
        {
            // A choice changed with the keyboard raises no DropDownClosed, so the part numbers and
            // the protection rating are rebuilt here from the current choices.
            View_cmb_CableSelect_DropDownClosed(sender, e);
            // The cable exit handler is called only when an exit is chosen. Otherwise the rating
            // text stays as it was passed in or as the cover handler last set it.
            if (View_cmb_CableOutSelect.SelectedItem != null)
            {
                View_cmb_CableOutSelect_DropDownClosed(sender, e);
            }
            // For these non-editable boxes, Text is the selected item string, or empty when none
            // is chosen. These strings are what Window_Loaded tries to reselect next time.
            CmbSelectedItems.Cover = View_cmb_RubCoverSelct.Text;
            CmbSelectedItems.Finger = View_cmb_FingerSelect.Text;
            CmbSelectedItems.CableOut = View_cmb_CableOutSelect.Text;
            CmbSelectedItems.Cable = View_cmb_CableSelect.Text;
            // The rating is saved exactly as displayed: "IP40", "IP50" or empty.
            CmbSelectedItems.ProtectStruct = View_Text_Protect.Text;
            CmbSelectedItems.EndUnit = View_cmb_EndUnitSelect.Text;
            CmbSelectedItems.If = View_cmb_IfSelect.Text;
            CmbSelectedItems.CclkConnector = View_cmb_CclkConnectorCableSelect.Text;
            CmbSelectedItems.AxisNum = View_cmb_AxisNumSelect.Text;
            // When no cable was chosen and the model was empty on open, the "-" placeholder shown
            // on load is what gets written back here.
            AttachmentModel.CableModel = TextBlock_Cable.Text;

            // Results are written only on this path. Setting DialogResult needs the window to have
            // been opened with ShowDialog, which then returns true; closing from the title bar
            // returns false and writes nothing.
            DialogResult = true;
            Close();
        }
        #endregion

        #region メソッド
        /// <summary> ゴム覆の入力可否チェック</summary>
        /// <returns>
        /// True：入力可能、False：入力不可能
        /// </returns>
        private bool CheckRubCover()
        {
            bool result = true;

            // Only size "25" with a one-side stroke of 11 limits the cover to (N); every other
            // combination offers all three cover codes.
            if (ParentValue.Size == "25" && ParentValue.StrokeOneSide == 11)
                result = false;

            return result;
        }
        /// <summary> フィンガ覆の入力可否チェック</summary>
        /// <returns>
        /// True：入力可能、False：入力不可能
        /// </returns>
        private bool CheckFingerCover()
        {
            bool result = true;

            // A null selection casts to null and matches neither item, so the finger list stays
            // unrestricted until cover (G) or (F) is picked.
            if ((string)View_cmb_RubCoverSelct.SelectedItem == Properties.Resources.ACTS_CS_00301 + "(G)" ||
                (string)View_cmb_RubCoverSelct.SelectedItem == Properties.Resources.ACTS_CS_00302 + "(F)")
                result = false;

            return result;
        }
        /// <summary> ケーブル取出の入力可否チェック</summary>
        /// <returns>
        /// True：入力可能、False：入力不可能
        /// </returns>
        private bool CheckCableOutCover()
        {
            bool result = true;

            // Any size other than "16", "20" and "25" leaves the result true, so all cable exits
            // are offered.
            switch (ParentValue.Size)
            {
                // Example: size "16", stroke 3, cover (N) and finger (N) give false, and only F
                // and S are offered. Changing the finger to (2) gives true.
                case "16":
                    // ストローク3mm、ゴム覆：N、かつ、フィンガ覆：Nの場合
                    // ケーブル取出が左右不可能（FLSHシリーズのみの仕様規定であるため、ハードコーディングで対応）
                    if (ParentValue.StrokeOneSide == 3 &&
                        ((string)View_cmb_RubCoverSelct.SelectedItem == Properties.Resources.ACTS_CS_00008 + "(N)") &&
                        ((string)View_cmb_FingerSelect.SelectedItem == Properties.Resources.ACTS_CS_00303 + "(N)"))
                        result = false;
                    break;
                // Same rule as for size "16", but at a one-side stroke of 5.
                case "20":
                    // ストローク5mm、ゴム覆：N、かつ、フィンガ覆：Nの場合
                    // ケーブル取出が左右不可能（FLSHシリーズのみの仕様規定であるため、ハードコーディングで対応）
                    if (ParentValue.StrokeOneSide == 5 &&
                        ((string)View_cmb_RubCoverSelct.SelectedItem == Properties.Resources.ACTS_CS_00008 + "(N)") &&
                        ((string)View_cmb_FingerSelect.SelectedItem == Properties.Resources.ACTS_CS_00303 + "(N)"))
                        result = false;
                    break;
                // Same rule at a one-side stroke of 7. Size "25" at stroke 11 never meets it,
                // because that case is already limited to cover (N) by CheckRubCover.
                case "25":
                    // ストローク7mm、ゴム覆：N、かつ、フィンガ覆：Nの場合
                    // ケーブル取出が左右不可能（FLSHシリーズのみの仕様規定であるため、ハードコーディングで対応）
                    if (ParentValue.StrokeOneSide == 7 &&
                        ((string)View_cmb_RubCoverSelct.SelectedItem == Properties.Resources.ACTS_CS_00008 + "(N)") &&
                        ((string)View_cmb_FingerSelect.SelectedItem == Properties.Resources.ACTS_CS_00303 + "(N)"))
                        result = false;
                    break;
            }

            return result;
        }
        /// <summary> 保護構造の表示 </summary>
        /// <returns>
        /// 40：保護構造「40」、50：保護構造「50」、0：保護構造なし
        /// </returns>
        private int ProtectStructureCheck()
        {
            // The rating stays 0 unless raised below. The IP40 test uses SelectedItem, while the
            // IP50 test compares Text.
            int result = 0;

            // IP40
            if (View_cmb_RubCoverSelct.SelectedItem != null &&
                View_cmb_CableOutSelect.SelectedItem != null)
                result = 40;

            // IP50
            if (View_cmb_RubCoverSelct.Text == Properties.Resources.ACTS_CS_00301 + "(G)" ||
                View_cmb_RubCoverSelct.Text == Properties.Resources.ACTS_CS_00302 + "(F)")
            {
                // The (F) suffix is both a cover code and a cable exit code, and the resource
                // prefix tells them apart. Cover (G) or (F) with exit L, R or T upgrades the
                // rating to 50; exits F and S keep it at 40.
                if (View_cmb_CableOutSelect.Text == Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00309 + "(L)" ||
                    View_cmb_CableOutSelect.Text == Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00308 + "(R)" ||
                    View_cmb_CableOutSelect.Text == Properties.Resources.ACTS_CS_00307 + " " + Properties.Resources.ACTS_CS_00310 + "(T)")
                {
                    result = 50;
                }
            }

            // Returns 0, 40 or 50, which callers show as empty, "IP40" or "IP50".
            return result;
        }
        #endregion
    }
}
