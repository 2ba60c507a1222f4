/*
 * A WPF dialog where the user picks option codes for a rod actuator and sees the part numbers
 * derived from some of those choices for the motor cable, encoder cable and flange. The
 * constructor receives three objects: the saved combo choices, the attachment part numbers, and
 * values from the parent screen. Window_Loaded fills each combo box, restores the saved choices,
 * disables the CC-Link connector box when the interface is not CC-Link, and marks any box left
 * unselected in pink. Each DropDownClosed handler turns its box white once an item is chosen, and
 * some handlers also recompute part numbers or lock dependent boxes. The close button recomputes
 * the part numbers, copies all texts back into the same objects the constructor received, and
 * closes with DialogResult set to true.
 */
using ACT_Selection.Slider;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using static ACT_Selection.Properties.Resources;
using Microsoft.Win32;
using ActLibrary.DetailSelection;

namespace ACT_Selection.Rod
{
    /// <summary>
    /// EBR_FENLATIA-A_modelwindow.xaml の相互作用ロジック
    /// </summary>
    public partial class EBR_FENLATIA_A_ModelWindow : Window
    {
        /// <summary>
        /// The text of each combo choice, one property per box. Window_Loaded uses it to restore
        /// the selection, and the close button overwrites it with each box's current Text.
        /// </summary>
        public SubWinCombDataEBR_ECMGA CmbSelectedItems { get; set; }
        /// <summary>
        /// Part-number texts for the motor cable, encoder cable and flange. They are shown in the
        /// TextBlocks at construction and replaced on close by whatever those TextBlocks hold then.
        /// </summary>
        public SubWinAttachDataEBR_ECMGA AttachmentModel { get; set; }
        /// <summary>
        /// Supplies the values that shape the lists and part numbers: MotSet picks the motor-set
        /// items, Stroke decides the D item, Size feeds the flange part number and Option feeds the
        /// cable part numbers.
        /// </summary>
        public SubWinParentDataEBR_ECMGA ParentValue { get; set; }

        /// <summary>
        /// Stores the three objects as given, because the close button later writes its results
        /// into these same objects.
        /// </summary>
        public EBR_FENLATIA_A_ModelWindow(SubWinCombDataEBR_ECMGA cmbSelectedItems, SubWinAttachDataEBR_ECMGA attachmentModel, SubWinParentDataEBR_ECMGA parentValue)
        {
            //初期化処理
            InitializeComponent();

            //共通部品の呼び出しなど
            CmbSelectedItems = cmbSelectedItems;
            // AttachmentModel must already be assigned here, because the TextBlocks are filled
            // from it right after.
            AttachmentModel = attachmentModel;
            ParentValue = parentValue;

            // SubWindowAttachmentDataの内容をセットする
            TextBlock_MotCable_Rod.Text = AttachmentModel.MotCableModel;
            // These texts may be empty at this point; Window_Loaded later shows "-" in place of an
            // empty value.
            TextBlock_EncCable_Rod.Text = AttachmentModel.EncCableModel;
            TextBlock_Flange_Rod.Text = AttachmentModel.FlangeModel;
        }

        /// <summary>
        /// 画面ロード処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // コンボボックスの内容を変更
            if (!View_cmb_MotSetSelect_Rod.Items.Contains(ACTS_CS_00000 + "(E)") || !View_cmb_MotSetSelect_Rod.Items.Contains(ACTS_CS_00001 + "(R)"))
            {
                // The motor-set list is rebuilt only when either the "(E)" item or the "(R)" item
                // is missing. If the parent's MotSet equals ACTS_CS_00000, the list offers just
                // the "(E)" item, selects it and locks the box, so the user cannot change it.
                if (ParentValue.MotSet == ACTS_CS_00000)
                {
                    View_cmb_MotSetSelect_Rod.Items.Add(ACTS_CS_00000 + "(E)");
                    View_cmb_MotSetSelect_Rod.SelectedIndex = 0;
                    View_cmb_MotSetSelect_Rod.IsEnabled = false;
                }
                else
                {
                    // For any other motor set, R and L are always offered. D is offered only when
                    // CheckMotsetD passes, and it is removed otherwise, so a D item left from an
                    // earlier fill disappears. The Contains checks stop any item from being added
                    // twice.
                    View_cmb_MotSetSelect_Rod.IsEnabled = true;

                    // Traced: a Stroke of "300" adds the D item, while "200" or "abc" fails the
                    // check and takes the else branch, which removes it.
                    if (CheckMotsetD())
                    {
                        //「Rロッド」項目追加
                        if (!View_cmb_MotSetSelect_Rod.Items.Contains(ACTS_CS_00001 + "(R)"))
                        {
                            View_cmb_MotSetSelect_Rod.Items.Add(ACTS_CS_00001 + "(R)");
                        }
                        //「Lロッド」項目追加
                        if (!View_cmb_MotSetSelect_Rod.Items.Contains(ACTS_CS_00002 + "(L)"))
                        {
                            View_cmb_MotSetSelect_Rod.Items.Add(ACTS_CS_00002 + "(L)");
                        }
                        //「Dロッド」項目追加
                        if (!View_cmb_MotSetSelect_Rod.Items.Contains(ACTS_CS_00003 + "(D)"))
                        {
                            View_cmb_MotSetSelect_Rod.Items.Add(ACTS_CS_00003 + "(D)");
                        }
                    }
                    else
                    {
                        //「Rロッド」項目追加
                        if (!View_cmb_MotSetSelect_Rod.Items.Contains(ACTS_CS_00001 + "(R)"))
                        {
                            View_cmb_MotSetSelect_Rod.Items.Add(ACTS_CS_00001 + "(R)");
                        }
                        //「Lロッド」項目追加
                        if (!View_cmb_MotSetSelect_Rod.Items.Contains(ACTS_CS_00002 + "(L)"))
                        {
                            View_cmb_MotSetSelect_Rod.Items.Add(ACTS_CS_00002 + "(L)");
                        }
                        //「Dロッド」項目削除
                        View_cmb_MotSetSelect_Rod.Items.Remove(ACTS_CS_00003 + "(D)");
                    }
                }
            }


          

            // フランジコード(ロッド)
            if (!View_cmb_FlangeSelect_Rod.Items.Contains(ACTS_CS_00103 + "(00)"))
            {
                // Each list below is filled only when its first item is missing, so items are
                // added once per box. The code in parentheses ends each item text, and saved
                // choices are matched against these exact strings.
                View_cmb_FlangeSelect_Rod.Items.Add(ACTS_CS_00103 + "(00)");
                View_cmb_FlangeSelect_Rod.Items.Add(ACTS_CS_00104 + "(FA)");
            }

            // ブレーキ(ロッド)
            if (!View_cmb_BrakeSelect_Rod.Items.Contains(ACTS_CS_00004 + "(N)"))
            {
                // Brake items, N and B; this choice is only stored and restored and feeds no part
                // number here.
                View_cmb_BrakeSelect_Rod.Items.Add(ACTS_CS_00004 + "(N)");
                View_cmb_BrakeSelect_Rod.Items.Add(ACTS_CS_00005 + "(B)");
            }

            // エンコーダ(ロッド)
            if (!View_cmb_EncoderSelect_Rod.Items.Contains(ACTS_CS_00006 + "(B)"))
            {
                // Encoder items, B and C; like the brake, the value is only stored on close.
                View_cmb_EncoderSelect_Rod.Items.Add(ACTS_CS_00006 + "(B)");
                View_cmb_EncoderSelect_Rod.Items.Add(ACTS_CS_00007 + "(C)");
            }

            //ケーブル
            if (!View_cmb_CableSelect_Rod.Items.Contains(ACTS_CS_00008 + "(N00)"))
            {
                // Nine cable items: N00, plus S and R types at 1, 3, 5 and 10 m. The whole
                // selected string, for example the " 3m(R03)" item, is passed to Slider_Selection
                // to build the cable part numbers.
                View_cmb_CableSelect_Rod.Items.Add(ACTS_CS_00008 + "(N00)");
                View_cmb_CableSelect_Rod.Items.Add(ACTS_CS_00010 + " 1m(S01)");
                View_cmb_CableSelect_Rod.Items.Add(ACTS_CS_00010 + " 3m(S03)");
                View_cmb_CableSelect_Rod.Items.Add(ACTS_CS_00010 + " 5m(S05)");
                View_cmb_CableSelect_Rod.Items.Add(ACTS_CS_00010 + " 10m(S10)");
                View_cmb_CableSelect_Rod.Items.Add(ACTS_CS_00011 + " 1m(R01)");
                View_cmb_CableSelect_Rod.Items.Add(ACTS_CS_00011 + " 3m(R03)");
                View_cmb_CableSelect_Rod.Items.Add(ACTS_CS_00011 + " 5m(R05)");
                View_cmb_CableSelect_Rod.Items.Add(ACTS_CS_00011 + " 10m(R10)");
            }

            // エンドユニット(ロッド)
            if (!View_cmb_EndUnitSelect_Rod.Items.Contains(ACTS_CS_00020 + "(A)"))
            {
                View_cmb_EndUnitSelect_Rod.Items.Add(ACTS_CS_00020 + "(A)");
                View_cmb_EndUnitSelect_Rod.Items.Add(ACTS_CS_00021 + "(N)");
            }

            // INF(ロッド)
            if (!View_cmb_IfSelect_Rod.Items.Contains("CC-Link(CL)"))
            {
                // The interface texts are literals, and both Window_Loaded and
                // View_cmb_IfSelect_Rod_DropDownClosed compare against "CC-Link(CL)", so that text
                // must stay exactly as written.
                View_cmb_IfSelect_Rod.Items.Add("CC-Link(CL)");
                View_cmb_IfSelect_Rod.Items.Add("EtherCAT(EC)");
                View_cmb_IfSelect_Rod.Items.Add("EtherNet/IP(EN)");
                View_cmb_IfSelect_Rod.Items.Add("PROFINET(EP)");
            }

            // CCリンクコネクタ&ケーブル(ロッド)
            if (!View_cmb_CclkConnectorCableSelect_Rod.Items.Contains(ACTS_CS_00008 + "(NN)"))
            {
                // The "(NN)" item is the value forced onto this box whenever a non-CC-Link
                // interface is chosen.
                View_cmb_CclkConnectorCableSelect_Rod.Items.Add(ACTS_CS_00008 + "(NN)");
                View_cmb_CclkConnectorCableSelect_Rod.Items.Add(ACTS_CS_00022 + "(1N)");
                View_cmb_CclkConnectorCableSelect_Rod.Items.Add(ACTS_CS_00023 + "(2N)");
            }

            // 軸本数(ロッド)
            if (!View_cmb_AxisNumSelect_Rod.Items.Contains(ACTS_CS_00024 + "(A1)"))
            {
                // Axis-count items, A1 and A2; the value is only stored on close.
                View_cmb_AxisNumSelect_Rod.Items.Add(ACTS_CS_00024 + "(A1)");
                View_cmb_AxisNumSelect_Rod.Items.Add(ACTS_CS_00025 + "(A2)");
            }

            // SubWindowAttachmentDataの内容をセットする(初回起動時)
            if (AttachmentModel.MotCableModel == "")
            {
                // Only the shown text changes to "-", not AttachmentModel. Unless a handler
                // recomputes the part number before closing, the close button copies this "-" back
                // into AttachmentModel.
                TextBlock_MotCable_Rod.Text = "-";
            }
            if (AttachmentModel.EncCableModel == "")
            {
                TextBlock_EncCable_Rod.Text = "-";
            }
            if (AttachmentModel.FlangeModel == "")
            {
                TextBlock_Flange_Rod.Text = "-";
            }

            // ComboBoxの初期状態が選択されていない場合、背景色をピンクにする
            Dispatcher.InvokeAsync(() =>
            {
                // The lambda is queued on the dispatcher and runs after Window_Loaded returns. By
                // then the saved selections below have been applied and the connector box may have
                // been disabled, so only boxes still empty after restoring turn pink
                // (255,182,193).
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
                if (View_cmb_EndUnitSelect_Rod.SelectedItem == null)
                {
                    View_cmb_EndUnitSelect_Rod.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (View_cmb_IfSelect_Rod.SelectedItem == null)
                {
                    View_cmb_IfSelect_Rod.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                // The connector box is flagged only while enabled, so a box locked because the
                // interface is not CC-Link is never marked as missing input.
                if (View_cmb_CclkConnectorCableSelect_Rod.SelectedItem == null && View_cmb_CclkConnectorCableSelect_Rod.IsEnabled)
                {
                    View_cmb_CclkConnectorCableSelect_Rod.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (View_cmb_AxisNumSelect_Rod.SelectedItem == null)
                {
                    View_cmb_AxisNumSelect_Rod.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
            });

            // SubWindowCombDataの内容をセットする
            View_cmb_MotSetSelect_Rod.SelectedItem = CmbSelectedItems.MotSet;
            View_cmb_FlangeSelect_Rod.SelectedItem = CmbSelectedItems.Flange;
            View_cmb_BrakeSelect_Rod.SelectedItem = CmbSelectedItems.Brake;
            View_cmb_EncoderSelect_Rod.SelectedItem = CmbSelectedItems.Encoder;
            View_cmb_CableSelect_Rod.SelectedItem = CmbSelectedItems.Cable;
            View_cmb_EndUnitSelect_Rod.SelectedItem = CmbSelectedItems.EndUnit;
            View_cmb_IfSelect_Rod.SelectedItem = CmbSelectedItems.If;
            View_cmb_CclkConnectorCableSelect_Rod.SelectedItem = CmbSelectedItems.CclkConnector;
            View_cmb_AxisNumSelect_Rod.SelectedItem = CmbSelectedItems.AxisNum;

            // IFでCC-Link以外が保存されていた場合は、CC-Linkコネクタ入力を無効にする
            if (View_cmb_IfSelect_Rod.SelectedItem != null && (string)View_cmb_IfSelect_Rod.SelectedItem != "CC-Link(CL)")
            {
                // A saved non-CC-Link interface locks the connector box. When the interface is
                // null, the box stays enabled and can be flagged pink.
                View_cmb_CclkConnectorCableSelect_Rod.IsEnabled = false;
            }
        }

        /// <summary>
        /// モータセットコンボボックス（ロッド）のドロップダウンが閉じられたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_MotSetSelect_Rod_DropDownClosed(object sender, EventArgs e)
        {
            // コンボボックスで選択がされたら、背景色を白に戻す
            if (View_cmb_MotSetSelect_Rod.SelectedItem != null)
            {
                // Closing the drop-down without a choice keeps the pink background; white is set
                // only once an item is selected.
                View_cmb_MotSetSelect_Rod.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
        }

        /// <summary>
        /// フランジコードコンボボックス（ロッド）のドロップダウンが閉じられたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_FlangeSelect_Rod_DropDownClosed(object sender, EventArgs e)
        {
            // コンボボックスで選択がされたら、背景色を白に戻す
            if (View_cmb_FlangeSelect_Rod.SelectedItem != null)
            {
                // The same white reset used by every handler; unlike the other boxes, this handler
                // goes on to rebuild the flange part number.
                View_cmb_FlangeSelect_Rod.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }

            // This part runs whether or not an item is selected, so the flange part number is
            // rebuilt from the combo's current Text, even when that Text is empty, together with
            // ParentValue.Size.
            Rod_Selection rod_Selection = new Rod_Selection();

            //フランジコードから形式を手配する
            string flangeModel = rod_Selection.CreateModelFlange(View_cmb_FlangeSelect_Rod.Text, ParentValue.Size);
            // Overwrites the text shown since construction; the close button copies this value
            // into AttachmentModel.FlangeModel.
            TextBlock_Flange_Rod.Text = flangeModel;

        }

        /// <summary>
        ///  ブレーキコンボボックス（ロッド）のドロップダウンが閉じられたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_BrakeSelect_Rod_DropDownClosed(object sender, EventArgs e)
        {
            // コンボボックスで選択がされたら、背景色を白に戻す
            if (View_cmb_BrakeSelect_Rod.SelectedItem != null)
            {
                View_cmb_BrakeSelect_Rod.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
        }

        /// <summary>
        ///  エンコーダコンボボックス（ロッド）のドロップダウンが閉じられたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_EncoderSelect_Rod_DropDownClosed(object sender, EventArgs e)
        {
            // コンボボックスで選択がされたら、背景色を白に戻す
            if (View_cmb_EncoderSelect_Rod.SelectedItem != null)
            {
                View_cmb_EncoderSelect_Rod.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
        }

        /// <summary>
        /// ケーブルコンボボックス（ロッド）のドロップダウンが閉じられたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_CableSelect_Rod_DropDownClosed(object sender, EventArgs e)
        {
            // コンボボックスで選択がされたら、背景色を白に戻す
            if (View_cmb_CableSelect_Rod.SelectedItem != null)
            {
                View_cmb_CableSelect_Rod.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                // Cable part numbers are rebuilt only when a cable item is selected; with no
                // selection, both TextBlocks keep their previous text.
                Slider_Selection slider_Selection = new Slider_Selection();

                //ケーブルコードからケーブル形式を手配する(強制用)
                TextBlock_MotCable_Rod.Text = slider_Selection.CreateModelMotCable("EBR", View_cmb_CableSelect_Rod.SelectedItem.ToString(), ParentValue.Option);

                //ケーブルコードからエンコダケーブル形式を手配する(強制用)
                TextBlock_EncCable_Rod.Text = slider_Selection.CreateModelEncCable("EBR", View_cmb_CableSelect_Rod.SelectedItem.ToString(), ParentValue.Option);
            }
        }

        /// <summary>
        /// エンドユニットコンボボックス（ロッド）のドロップダウンが閉じられたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_EndUnitSelect_Rod_DropDownClosed(object sender, EventArgs e)
        {
            // コンボボックスで選択がされたら、背景色を白に戻す
            if (View_cmb_EndUnitSelect_Rod.SelectedItem != null)
            {
                View_cmb_EndUnitSelect_Rod.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
        }

        /// <summary>
        /// INFコンボボックス（ロッド）のドロップダウンが閉じられたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_IfSelect_Rod_DropDownClosed(object sender, EventArgs e)
        {
            // コンボボックスで選択がされたら、背景色を白に戻す
            if (View_cmb_IfSelect_Rod.SelectedItem != null)
            {
                View_cmb_IfSelect_Rod.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }

            //CC-Linkの場合、CCリンクコネクタ&ケーブルは入力可とする
            if (View_cmb_IfSelect_Rod.Text == "CC-Link(CL)")
            {
                // CC-Link re-enables the connector box but leaves its current choice, possibly the
                // forced "(NN)", for the user to change.
                View_cmb_CclkConnectorCableSelect_Rod.IsEnabled = true;
            }
            else if (View_cmb_IfSelect_Rod.Text != "")
            {
                // Any other interface forces the "(NN)" item, locks the box and turns it white so
                // it is not left pink. When the interface Text is empty, nothing is chosen and the
                // connector box is left as it was.
                View_cmb_CclkConnectorCableSelect_Rod.SelectedItem = (ACTS_CS_00008 + "(NN)");
                View_cmb_CclkConnectorCableSelect_Rod.IsEnabled = false;

                //コンボボックスを白くする
                View_cmb_CclkConnectorCableSelect_Rod.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }

        }

        /// <summary>
        /// CCリンクコネクタ&ケーブルコンボボックスのドロップダウンが閉じられたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_CclkConnectorCableSelect_Rod_DropDownClosed(object sender, EventArgs e)
        {
            // コンボボックスで選択がされたら、背景色を白に戻す
            if (View_cmb_CclkConnectorCableSelect_Rod.SelectedItem != null)
            {
                // White only on an actual selection, matching the other boxes.
                View_cmb_CclkConnectorCableSelect_Rod.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
        }

        /// <summary>
        ///  軸本数コンボボックスのドロップダウンが閉じられたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_cmb_AxisNumSelect_Rod_DropDownClosed(object sender, EventArgs e)
        {
            // コンボボックスで選択がされたら、背景色を白に戻す
            if (View_cmb_AxisNumSelect_Rod.SelectedItem != null)
            {
                // White only on an actual selection, matching the other boxes.
                View_cmb_AxisNumSelect_Rod.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
        }

        /// <summary>
        /// 戻るボタンの押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BottunSubWindowClose_Click(object sender, RoutedEventArgs e)
        {
            // A choice changed with the keyboard raises no DropDownClosed, so the part numbers are
            // rebuilt here from the current choices.
            if (View_cmb_FlangeSelect_Rod.SelectedItem != null)
            {
                // The handlers are called directly with the button's arguments, which they do not
                // read. The flange handler is called only when a flange is selected, while the
                // cable handler checks for a selection itself.
                View_cmb_FlangeSelect_Rod_DropDownClosed(sender, e);
            }
            // After this call, both cable TextBlocks reflect the current cable choice before they
            // are copied out below.
            View_cmb_CableSelect_Rod_DropDownClosed(sender, e);
            // SubWindowCombDataの内容をセットする
            CmbSelectedItems.MotSet = View_cmb_MotSetSelect_Rod.Text;
            CmbSelectedItems.Flange = View_cmb_FlangeSelect_Rod.Text;
            CmbSelectedItems.Brake = View_cmb_BrakeSelect_Rod.Text;
            CmbSelectedItems.Encoder = View_cmb_EncoderSelect_Rod.Text;
            CmbSelectedItems.Cable = View_cmb_CableSelect_Rod.Text;
            CmbSelectedItems.EndUnit = View_cmb_EndUnitSelect_Rod.Text;
            CmbSelectedItems.If = View_cmb_IfSelect_Rod.Text;
            CmbSelectedItems.CclkConnector = View_cmb_CclkConnectorCableSelect_Rod.Text;
            CmbSelectedItems.AxisNum = View_cmb_AxisNumSelect_Rod.Text;

            // SubWindowAttachmentDataの内容をセットする
            AttachmentModel.MotCableModel = TextBlock_MotCable_Rod.Text;
            AttachmentModel.EncCableModel = TextBlock_EncCable_Rod.Text;
            AttachmentModel.FlangeModel = TextBlock_Flange_Rod.Text;

            //終了
            DialogResult = true;
            this.Close();
        }

        /// <summary>
        ///  モータセットが「D」ロッドを手配可能か判定いたします。
        /// </summary>
        private bool CheckMotsetD()
        {

           // Starts as true and is cleared by either failed check below.
           bool flag = true;

           //ストロークが数値変換できない場合
           if (!int.TryParse(ParentValue.Stroke, out int actselectValue))
           {
           // When parsing fails, actselectValue is 0, so the next check also fails. For example,
           // an empty Stroke ends as false.
           flag = false;
           }

            //250mm以下はDロッドはないので、表示させない
           if (actselectValue < 250)
           {
           // Traced: "249" gives false, while "250" and "300" keep true, because only values below
           // 250 are rejected.
           flag = false;
           }

            // True only when Stroke is an integer of at least 250; Window_Loaded uses it to decide
            // whether the D item is offered.
            return flag;
        }

    }
}
