/*
 * Lets the user pick motor set, brake, encoder, cable and interface options in a dialog, and
 * returns those choices and the matching cable part numbers to the caller. The constructor keeps
 * three data objects from the caller. Window_Loaded fills the combo boxes with fixed entries,
 * restores the earlier choices and then, on a later dispatcher pass, tints any box that still has
 * no selection. Each DropDownClosed handler clears the tint once a choice exists, and the cable
 * handler also rebuilds both cable part numbers. The close button copies the combo texts and part
 * numbers back into the same objects and ends the dialog with a true result.
 */
using ACT_Selection.Properties;
using ACT_Selection.Slider;
using ActLibrary;
using ActLibrary.DetailSelection;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Interop;

using OxyPlot;
namespace ACT_Selection.Guide
{
    /// <summary>
    /// サブウィンドウを簡易選定用に作成
    /// Guide Model Windowを参考
    /// </summary>
    public partial class Guide_LRXG_STG_ModelWindow : Window
    {

        #region 引数処理

        //引数を簡易選定用に変更
        public Guide_LRXG_STG_ModelWindow(SubWinCombDataLRXGSTG cmbSelectedItems,SubWinAttachDataLRXGSTG attachmentModel,SubWinParentDataLRXGSTG parentValue)
        {
            // Handlers are wired up here, so the text blocks below can be assigned before the
            // window has loaded.
            InitializeComponent();

            // These objects are kept as the caller's own instances; the close button writes into
            // CmbSelectedItems and AttachmentModel, which is how the results reach the caller.
            this.CmbSelectedItems=cmbSelectedItems;
            this.AttachmentModel=attachmentModel;
            this.ParentValue = parentValue;

           

            // Shows the part numbers the caller already has; Window_Loaded later replaces an empty
            // one with "-".
            this.TextBlock_PowerCable.Text = AttachmentModel.PowerCableModel;
            this.TextBlock_IoCable.Text = AttachmentModel.IoCableModel;

        }

        #endregion

        public SubWinCombDataLRXGSTG CmbSelectedItems { get; set; }

        public SubWinAttachDataLRXGSTG AttachmentModel { get; set; }

        public SubWinParentDataLRXGSTG ParentValue { get; set; }

        #region ウィンドウロード処理
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            // When the parent's motor setting equals this resource string, it becomes the only
            // option: it is added with an (E) suffix, selected and locked. Otherwise this code
            // adds no motor set item.
            if (ParentValue.MotSet == Properties.Resources.ACTS_CS_00000)
            {
                View_cmb_MotSetSelect.Items.Add(Properties.Resources.ACTS_CS_00000 + "(E)");
                this.View_cmb_MotSetSelect.SelectedIndex = 0;
                this.View_cmb_MotSetSelect.IsEnabled = false;
            }
            //ブレーキ位置コネクタ用コンボボックス初期値投入判定
            if (!this.View_cmb_BrakeSelect.Items.Contains(Properties.Resources.ACTS_CS_00004 + "(N)"))
            {
                // Each Contains check stops an entry from being added twice if the list already
                // holds it or Loaded runs again. The brake box gets two entries and no default, so
                // it starts empty unless a previous choice is restored.
                this.View_cmb_BrakeSelect.Items.Add(Properties.Resources.ACTS_CS_00004 + "(N)");
            }
            if (!this.View_cmb_BrakeSelect.Items.Contains(Properties.Resources.ACTS_CS_00005 + "(B)"))
            {
                this.View_cmb_BrakeSelect.Items.Add(Properties.Resources.ACTS_CS_00005 + "(B)");
            }
            //エンコーダ位置コネクタ用コンボボックス初期値投入判定
            if (!this.View_cmb_EncoderSelect.Items.Contains(Properties.Resources.ACTS_CS_00006 + "(B)"))
            {
                // The encoder box has a single entry, which is preselected and locked; the I/F box
                // below is handled the same way.
                this.View_cmb_EncoderSelect.Items.Add(Properties.Resources.ACTS_CS_00006 + "(B)");
                this.View_cmb_EncoderSelect.SelectedIndex = 0;
                this.View_cmb_EncoderSelect.IsEnabled = false;
            }
            //ケーブル用コンボボックス初期値投入判定
            if (!this.View_cmb_CableSelect.Items.Contains(Properties.Resources.ACTS_CS_00008 + "(00)"))
            {
                // Cable entries carry their length code in parentheses, for example "3m(03)". The
                // chosen string is what the cable handler passes to the part-number builders.
                this.View_cmb_CableSelect.Items.Add(Properties.Resources.ACTS_CS_00008 + "(00)");
            }
            //ケーブル(l=1m)用コンボボックス初期値投入判定
            if (!this.View_cmb_CableSelect.Items.Contains("1m(01)"))
            {
                this.View_cmb_CableSelect.Items.Add("1m(01)");
            }
            //ケーブル(l=3m)用コンボボックス初期値投入判定
            if (!this.View_cmb_CableSelect.Items.Contains("3m(03)"))
            {
                this.View_cmb_CableSelect.Items.Add("3m(03)");
            }
            //ケーブル(l=5m)用コンボボックス初期値投入判定
            if (!this.View_cmb_CableSelect.Items.Contains("5m(05)"))
            {
                this.View_cmb_CableSelect.Items.Add("5m(05)");
            }
            //ケーブル(l=10m)用コンボボックス初期値投入判定
            if (!this.View_cmb_CableSelect.Items.Contains("10m(10)"))
            {
                this.View_cmb_CableSelect.Items.Add("10m(10)");
            }
            //I/Fコネクタ用コンボボックス初期値投入判定
            if (!this.View_cmb_IFSelect.Items.Contains(Properties.Resources.ACTS_CS_00012 + "(NP)"))
            {
                this.View_cmb_IFSelect.Items.Add(Properties.Resources.ACTS_CS_00012 + "(NP)");
                this.View_cmb_IFSelect.SelectedIndex = 0;
                this.View_cmb_IFSelect.IsEnabled = false;
            }
            // An empty part number is shown as "-". This display text is what the close button
            // writes back, so an empty model returns as "-" unless a cable is chosen before
            // closing.
            if (this.AttachmentModel.PowerCableModel == "")
            {
                this.TextBlock_PowerCable.Text = "-";
            }
            if (this.AttachmentModel.IoCableModel == "") 
            {
                this.TextBlock_IoCable.Text = "-";
            }
            //全てのコンボボックスのアイテムの選択チェックを行って、nullを持っていたら、背景色をピンク色にする
            this.Dispatcher.InvokeAsync(() =>
            {
                // Because it is queued with InvokeAsync, this check runs after the rest of
                // Window_Loaded and sees the selections restored below; only boxes that are still
                // empty then are tinted.
                if (this.View_cmb_MotSetSelect.SelectedItem == null)
                {
                    this.View_cmb_MotSetSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));  // ピンク色に設定
                }
                if (this.View_cmb_BrakeSelect.SelectedItem == null)  // ピンク色に設定
                {
                    this.View_cmb_BrakeSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (this.View_cmb_EncoderSelect.SelectedItem == null)  // ピンク色に設定
                {
                    this.View_cmb_EncoderSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (this.View_cmb_CableSelect.SelectedItem == null)  // ピンク色に設定
                {
                    this.View_cmb_CableSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
                if (this.View_cmb_IFSelect.SelectedItem == null)  // ピンク色に設定
                {
                    this.View_cmb_IFSelect.Background = new SolidColorBrush(Color.FromRgb(255, 182, 193));
                }
            });

            // Restore the caller's previous choices, now that the fixed item lists above are
            // filled.
            this.View_cmb_MotSetSelect.SelectedItem = CmbSelectedItems.MotSet;
            // These values come from the Text saved at the previous close, for example "3m(03)"
            // for the cable box.
            this.View_cmb_BrakeSelect.SelectedItem = CmbSelectedItems.Brake;
            this.View_cmb_EncoderSelect.SelectedItem = CmbSelectedItems.Encoder;
            this.View_cmb_CableSelect.SelectedItem = CmbSelectedItems.Cable;
            this.View_cmb_IFSelect.SelectedItem = CmbSelectedItems.If;

        }
        #endregion

        #region コンボボックスの選択色を解除するイベント

        //モータセットコンボボックスの背景色を解除
        private void View_cmb_MotSetSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            // Closing the list with nothing chosen leaves the pink tint; the background is reset
            // only once a selection exists. The other handlers below follow the same rule.
            if (this.View_cmb_MotSetSelect.SelectedItem != null)
            {
                this.View_cmb_MotSetSelect.Background = new SolidColorBrush(Colors.White);

            }
        }

        //ブレーキ位置コネクタコンボボックスの背景色を解除
        private void View_cmb_BrakeSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            if (this.View_cmb_BrakeSelect.SelectedItem != null)
            {
                this.View_cmb_BrakeSelect.Background = new SolidColorBrush(Colors.White);

            }
        }

        //エンコーダ位置コネクタコンボボックスの背景色を解除
        private void View_cmb_EncoderSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            if (this.View_cmb_EncoderSelect.SelectedItem != null)
            {
                this.View_cmb_EncoderSelect.Background = new SolidColorBrush(Colors.White);

            }
        }

        //ケーブルの背景色を解除
        private void View_cmb_CableSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            if (this.View_cmb_CableSelect.SelectedItem != null)
            {
                this.View_cmb_CableSelect.Background = new SolidColorBrush(Colors.White);
                // Both part numbers are built from the selected cable string, for example
                // "5m(05)". They change only here or through the close button's call to this
                // handler; with no cable chosen, the previous text stays.
                Slider_Selection SS = new Slider_Selection();
                TextBlock_PowerCable.Text = SS.CreateModelPowerCable_LRX((string)this.View_cmb_CableSelect.SelectedItem);
                TextBlock_IoCable.Text = SS.CreateModelIoCable_LRX((string)this.View_cmb_CableSelect.SelectedItem);
            }
        }
        private void View_cmb_IFSelect_DropDownClosed(object sender, System.EventArgs e)
        {
            if (this.View_cmb_IFSelect.SelectedItem != null)
            {
                this.View_cmb_IFSelect.Background = new SolidColorBrush(Colors.White);

            }
        }
        #endregion

        //決定ボタンでメインウィンドウに戻る
        private void BottunSubWindowClose_Click(object sender, RoutedEventArgs e)
        {
            // A choice changed with the keyboard raises no DropDownClosed, so the part numbers are
            // rebuilt here from the current choices.
            this.View_cmb_CableSelect_DropDownClosed(sender, e);
            // Text is stored rather than SelectedItem, so a box with no selection is saved as an
            // empty string.
            CmbSelectedItems.MotSet = this.View_cmb_MotSetSelect.Text;
            CmbSelectedItems.Brake = this.View_cmb_BrakeSelect.Text;
            CmbSelectedItems.Encoder = this.View_cmb_EncoderSelect.Text;
            CmbSelectedItems.Cable = this.View_cmb_CableSelect.Text;
            CmbSelectedItems.If = this.View_cmb_IFSelect.Text;
            // The part numbers are taken from the display text, so a "-" shown for an empty model
            // is written back as "-".
            AttachmentModel.PowerCableModel = TextBlock_PowerCable.Text;
            AttachmentModel.IoCableModel = TextBlock_IoCable.Text;
            // Setting DialogResult is only valid for a window opened with ShowDialog; the true
            // result tells the caller that the choices were confirmed.
            this.DialogResult = true;

            Close();
        }
    }
}
