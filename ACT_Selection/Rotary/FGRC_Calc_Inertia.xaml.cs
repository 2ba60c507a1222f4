/*
 * Lets the user work out a load's mass and inertia, or enter an inertia by hand, and hands the
 * chosen values to the rotary selection screen. The window's view model lives in ViewModelHolder
 * and is created only on first use, so entries survive closing and reopening. The load rows sit in
 * the shared Rotary_Inertia_DataStore list, and each row holds both view models. In the view
 * model, IsManual chooses whether SelectedInertia and SelectedMass come from the manual inputs or
 * from the calculated totals. Pressing Back copies those values to the selection view model and
 * then closes the window.
 */
using System.Windows;
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace ACT_Selection.Rotary
{
    /// <summary>
    /// FGRC_Calc_Inertia.xaml の相互作用ロジック
    /// </summary>
    public partial class FGRC_Calc_Inertia : Window, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        // 共通のPropertyChangedイベントの実行
        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            // When name is omitted, CallerMemberName fills it with the name of the calling member.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="rotary_Selection_vm"></param>
        public FGRC_Calc_Inertia(Rotary_Selection_ViewModel rotary_Selection_vm)
        {
            InitializeComponent();

            // The view model is created only when the holder is empty, so a reopened window binds
            // to the same instance and shows the earlier inputs.
            if (ViewModelHolder._calc_Inertia_vm == null)
            {
                ViewModelHolder._calc_Inertia_vm = new FGRC_Calc_Inertia_ViewModel();
            }
            this.DataContext = ViewModelHolder._calc_Inertia_vm;


            // 初回のみリストを作成
            if (Rotary_Inertia_DataStore.Instance.SharedList.Count == 0)
            {
                // The five rows are added only when the shared list is empty. Later windows find
                // Count above zero and reuse the same rows.
                for (int i = 0; i < 5; i++)
                {
                    var newRow = new LoadRow(
                        ViewModelHolder._calc_Inertia_vm,
                        ViewModelHolder._rotary_Selection_vm
                    );
                    Rotary_Inertia_DataStore.Instance.SharedList.Add(newRow);
                }
            }
        }

        /// <summary>
        /// 戻るボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackButton_Click(object sender, RoutedEventArgs e)
        {
            // The results are copied before Close. Only this handler calls SaveAndExit, so closing
            // the window any other way leaves the selection screen's values as they were.
            SaveAndExit();
            Close();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        /// <summary>
        /// 計算結果を選定画面に反映させる
        /// </summary>
        private void SaveAndExit()
        {
            //選定画面に慣性計算結果を表示
            ViewModelHolder._rotary_Selection_vm.IsManual = ViewModelHolder._calc_Inertia_vm.IsManual;
            ViewModelHolder._rotary_Selection_vm.IsAutoCal = ViewModelHolder._calc_Inertia_vm.IsAutoCal;
            ViewModelHolder._rotary_Selection_vm.TotalInertia = ViewModelHolder._calc_Inertia_vm.TotalInertia;
            ViewModelHolder._rotary_Selection_vm.SelectedInertia = ViewModelHolder._calc_Inertia_vm.SelectedInertia;
            ViewModelHolder._rotary_Selection_vm.ManualInertia = ViewModelHolder._calc_Inertia_vm.ManualInertia;
            ViewModelHolder._rotary_Selection_vm.TotalMass = ViewModelHolder._calc_Inertia_vm.TotalMass;
            // ManualMass always returns "-", so "-" is copied here in either mode.
            ViewModelHolder._rotary_Selection_vm.ManualMass = ViewModelHolder._calc_Inertia_vm.ManualMass.ToString();
            ViewModelHolder._rotary_Selection_vm.SelectedMass = ViewModelHolder._calc_Inertia_vm.SelectedMass;
        }
    }

    /// <summary>
    /// Keeps one bool for the mode: IsAutoCal is computed from IsManual, so the two can never both
    /// be true.
    /// </summary>
    public class FGRC_Calc_Inertia_ViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 計算結果から選定画面に反映させるためのビューモデル
        /// </summary>
        /// 

        private double _totalMass;
        private double _totalInertia;
        private bool _isManual;
        private double _manualInertia;
        private double _selectedInertia;
        private string _selectedMass = "0";

        /// <summary>
        /// Both assignments leave IsManual at its default of false, so the setter returns early. No
        /// events fire, SelectedInertia stays 0 and SelectedMass stays "0" until TotalInertia,
        /// ManualInertia or IsManual next changes.
        /// </summary>
        public FGRC_Calc_Inertia_ViewModel()
        {
            IsManual = false;
            IsAutoCal = true;
        }

        public double TotalMass
        {
            get => _totalMass;
            set { _totalMass = value; OnPropertyChanged(nameof(TotalMass)); }
        }

        public double TotalInertia
        {
            get => _totalInertia;
            set { _totalInertia = value; OnPropertyChanged(nameof(TotalInertia)); UpdateSelectedValue(); }
        }

        public bool IsManual
        {
            get => _isManual;
            set
            {
                // An unchanged value returns at once with no events and no recompute. IsAutoCal is
                // also notified because it is derived from this field.
                if (_isManual == value)
                    return;
                _isManual = value;
                OnPropertyChanged(nameof(IsManual));
                OnPropertyChanged(nameof(IsAutoCal));
                UpdateSelectedValue();
            }
        }

        public bool IsAutoCal
        {
            get => !IsManual;      // IsManual の逆
            // Assigning false is ignored, so only setting IsManual to true switches to manual
            // mode.
            set { if (value) IsManual = false; } // true のときのみ自動計算に切り替える
        }

        public double ManualInertia
        {
            get => _manualInertia;
            set { _manualInertia = value; OnPropertyChanged(nameof(ManualInertia)); UpdateSelectedValue(); }
        }

        public string ManualMass
        {
            get => "-"; //ラジオボタン「マニュアル質量選択時」の挙動を決める。
        }

        public double SelectedInertia
        {
            get => _selectedInertia;
            private set { _selectedInertia = value; OnPropertyChanged(nameof(SelectedInertia)); }
        }

        public string SelectedMass
        {
            get => _selectedMass;
            private set { _selectedMass = value; OnPropertyChanged(nameof(SelectedMass)); }
        }

        private void UpdateSelectedValue()
        {
            // For example, with IsManual false, TotalInertia 0.5 and TotalMass 3, the results are
            // 0.5 and "3". With IsManual true and ManualInertia 0.2, they are 0.2 and "-".
            SelectedInertia = IsManual ? ManualInertia : TotalInertia;
            SelectedMass = IsManual ? ManualMass : TotalMass.ToString();
        }

        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
