/*
 * Computes rotary load inertia from a grid of load rows, or accepts it typed in directly. The grid
 * binds to one process-wide list held by Rotary_Inertia_DataStore. Each LoadRow setter clamps and
 * rounds its input, recomputes that row's mass and inertia, and then re-sums every row in the
 * shared list into the window view model and, when present, the parent selection view model. Radio
 * buttons switch between grid entry and direct entry. Text typed into the grid is limited to
 * digits with at most two decimals.
 */
using System;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ACT_Selection.Rotary
{
    public partial class Rotary_Calc_Inertia_UC : UserControl
    {

        /// <summary>
        /// Returns the singleton's list rather than a per-control collection, so the grid shows the
        /// same rows that CalculateGrandTotal sums.
        /// </summary>
        public ObservableCollection<LoadRow> RotaryInertiaDataGrid { get { return Rotary_Inertia_DataStore.Instance.SharedList; } }

        public Rotary_Calc_Inertia_UC()
        {
            InitializeComponent();
        }


        /// <summary>
        /// データグリッド行番号の自動採番
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoadDataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // A row that already carries a header keeps it, so the number is assigned only when
            // the header is still empty.
            if (e.Row.Header != null)
            {
                return;
            }
            // 行番号を採番して Header にセット
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        private void Rotary_Material_Changed(object sender, SelectionChangedEventArgs e)
        {
            // 文字列変化
            // 材質変更
            var comboBox = sender as ComboBox;
            if (comboBox != null)
            {
                // The combo box's DataContext is the LoadRow it edits; setting Density there also
                // recomputes the row and the totals through the Density setter.
                var row = comboBox.DataContext as LoadRow;

                if (row == null || comboBox.SelectedItem == null)
                {
                    return;
                }
                var selected = comboBox.SelectedItem?.ToString() ?? "";
                //材質比較
                if (selected == Properties.Resources.ACTS_CS_00200)
                {
                    // 材質「鉄」 
                    row.Density = "7.85";
                }
                else if (selected == Properties.Resources.ACTS_CS_00201)
                {
                    // 材質「アルミ」 
                    row.Density = "2.70";
                }
            }
        }

        /// <summary>
        /// An empty box is accepted silently. Non-numeric or negative text turns red and raises a
        /// warning, and the typed text is left in place.
        /// </summary>
        private void TextBoxRotaryInertia_LostFocus(object sender, RoutedEventArgs e)
        {
            //慣性モーメント入力
            if (!double.TryParse(TextBoxRotaryInertia.Text, out var val))
            {
                if (TextBoxRotaryInertia.Text != "")
                {
                    //数値以外の文字入力されています。 
                    TextBoxRotaryInertia.Foreground = new SolidColorBrush(Colors.Red);
                    MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            else
            {
                if (val < 0)
                {
                    //入力エラー
                    //慣性モーメントには０以上の値を入力してください。 
                    TextBoxRotaryInertia.Foreground = new SolidColorBrush(Colors.Red);
                    MessageBox.Show(Properties.Resources.ACTS_CS_00148, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        private void InertiaWindowLoaded(object sender, RoutedEventArgs e)
        {
            //初期値
            InertiaRb();
        }

        private void RotaryInertiaRb_Checked(object sender, RoutedEventArgs e)
        {
            // Checked can fire while the XAML is still loading; this guard skips that call, and
            // InertiaWindowLoaded applies the initial state instead.
            if (!IsLoaded)
            {
                return;
            }
            InertiaRb();
        }

        /// <summary>
        /// Combination enables the grid and shows the result and image, while Direct enables the
        /// text box instead. The image is collapsed and frees its space, but the result is only
        /// hidden and keeps its space. If neither button is checked, nothing changes.
        /// </summary>
        private void InertiaRb()
        {
            if (RotaryInertiaRb_Combination.IsChecked == true)
            {
                TextBoxRotaryInertia.IsEnabled = false;
                WorkCondition_DataGrid.IsEnabled = true;
                InertiaResult.Visibility = System.Windows.Visibility.Visible;
                SelectedImage.Visibility = System.Windows.Visibility.Visible;

            }
            else if (RotaryInertiaRb_Direct.IsChecked == true)
            {
                TextBoxRotaryInertia.IsEnabled = true;
                WorkCondition_DataGrid.IsEnabled = false;
                InertiaResult.Visibility = System.Windows.Visibility.Hidden;
                SelectedImage.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        #region 半角数字入力

        private void WorkCondition_DataGrid_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var tb = e.OriginalSource as TextBox;
            if (tb == null)
                return;

            // Builds the text as it would read after the keystroke replaces the selection. For
            // example, "12.3" plus "4" gives "12.34" and is accepted, but a further "5" gives
            // "12.345" and is blocked. A minus sign never matches.
            var preview = tb.Text.Remove(tb.SelectionStart, tb.SelectionLength)
                                 .Insert(tb.SelectionStart, e.Text);

            if (!Regex.IsMatch(preview, @"^[0-9]*(\.[0-9]{0,2})?$"))
                e.Handled = true;
        }
        #endregion
    }

    /// <summary>
    /// 形状毎の項目Enable
    /// </summary>
    public class LoadRow : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Optional; when null, totals are written only to the window view model.
        /// </summary>
        private Rotary_Selection_ViewModel _parentVal = null;

        /// <summary>
        /// When null, CalculateGrandTotal returns at once and no totals are published.
        /// </summary>
        private readonly FGRC_Calc_Inertia_ViewModel _windowVm;

        private string _imagePath;

        public string ImagePath
        {
            get => _imagePath;
            set { _imagePath = value; OnPropertyChanged(nameof(ImagePath)); }
        }

        // 密度
        public string Density
        {
            get => _density;

            set
            {
                // Parsable input is clamped to 0..99.99 and rounded to two places, away from zero.
                // For example, "123" is stored as "99.99", and "2.70" is stored as "2.7" because
                // ToString drops trailing zeros.
                if (double.TryParse(value, out double parsedValue))
                {
                    if (parsedValue < 0)
                    {
                        parsedValue = 0;
                    }
                    if (parsedValue > 99.99)
                    {
                        parsedValue = 99.99;
                    }


                    // 小数第2位で四捨五入し、小数点以下の表示桁数を調整
                    parsedValue = Math.Round(parsedValue, 2, MidpointRounding.AwayFromZero);

                    _density = parsedValue.ToString();
                }
                else if (string.IsNullOrEmpty(value))
                {
                    // Empty or null input becomes "0.00", so InertiaCalculate can still parse the
                    // density and returns a zero mass.
                    _density = "0.00";
                }
                else
                {
                    // Other unparsable text is ignored: the old density stays, and no notification
                    // or recalculation happens.
                    return; // 処理を終了
                }
                OnPropertyChanged(nameof(Density));
                //計算
                InertiaCalculate();
                CalculateGrandTotal();
            }
        }

        // 材質
        public string Material
        {
            get => _material;
            set
            {
                // Density is reset only when the material actually changes, so reselecting the
                // same material keeps a hand-edited density; notification and recalculation still
                // run every time.
                if (_material != value)
                {
                    _material = value;
                    // UpdateDensityByMaterialは材質変更時のみ呼び出す
                    UpdateDensityByMaterial();
                }
                OnPropertyChanged(nameof(Material));
                //計算
                InertiaCalculate();
                CalculateGrandTotal();

            }
        }

        private string _shapeId = "Cylinder";

        /// <summary>
        /// 選択形状
        /// ※コードビハインドからは、呼ばない！
        /// </summary>
        public string ShapeId
        {
            get => _shapeId;
            set
            {
                _shapeId = value;
                OnPropertyChanged(nameof(ShapeId));

                // Judge_L2_ReadOnly is true only for Prism. Judge_L3_ReadOnly is true for Cylinder
                // and Prism, so Sphere gets both flags false.
                Judge_L2_ReadOnly = value == "Prism";
                Judge_L3_ReadOnly = (value == "Cylinder" || value == "Prism"); // Prism でも L3 使用

                if (value == "Cylinder")
                {
                    Judge_Posture_ReadOnly = true;
                }
                else
                {
                    // Assigning PostureId runs its own setter, which updates the image and
                    // recalculates before this setter does so again.
                    PostureId = "Vertical"; // デフォルト値
                    Judge_Posture_ReadOnly = false;
                }

                Rotary_UpdateImage();
                //計算
                InertiaCalculate();
                CalculateGrandTotal();
            }
        }

        private string _solidHollowId = "Solid";

        // 中実中空
        public string SolidHollowId
        {
            get => _solidHollowId;
            set
            {
                _solidHollowId = value;
                OnPropertyChanged(nameof(SolidHollowId));

                Rotary_UpdateImage();
                //計算
                InertiaCalculate();
                CalculateGrandTotal();
            }
        }


        private string _postureId = "Vertical";

        /// <summary>
        /// 形状姿勢
        /// </summary>
        public string PostureId
        {
            get => _postureId;
            set
            {
                _postureId = value;
                OnPropertyChanged(nameof(PostureId));

                Rotary_UpdateImage();
                //計算
                InertiaCalculate();
                CalculateGrandTotal();
            }
        }

        private string _density = "7.85";


        private string _material = Properties.Resources.ACTS_CS_00200;


        /// <summary>
        /// Null and negative values become 0 and values above 9999 become 9999. A quantity of 0
        /// makes this row's mass and inertia zero.
        /// </summary>
        private int? _quantity = 1;

        public int? Quantity
        {
            get => _quantity;
            set
            {
                // 入力値を直接_quantityに設定しない
                int newValue = value ?? 0; // nullの場合は0を設定
                if (newValue == 0)
                {
                    newValue = 0;
                }
                if (newValue < 0)
                {
                    newValue = 0; // 最小値制限
                }
                if (newValue > 9999)
                {
                    newValue = 9999;
                }

                _quantity = newValue;

                OnPropertyChanged(nameof(Quantity));
                //計算
                InertiaCalculate();
                CalculateGrandTotal();
            }
        }

        private double? _offset = 0;

        /// <summary>
        /// The distance of the row's centre from the rotation axis, in mm. It is clamped to
        /// 0..9999.99, rounded to two places, and added through the parallel-axis term in
        /// InertiaCalculate.
        /// </summary>
        public double? Offset
        {
            get => _offset;
            set
            {
      
                // 入力値を直接_offsetに設定しない
                double newValue = value ?? 0; // nullの場合は0を設定
                if (newValue == 0)
                {
                    newValue = 0;
                }
                if (newValue < 0)
                {
                    newValue = 0; // 最小値制限
                }
                if (newValue > 9999.99)
                {
                    newValue = 9999.99;
                }

                // 小数第2位で四捨五入し、小数点以下の表示桁数を調整
                newValue = Math.Round(newValue, 2, MidpointRounding.AwayFromZero);


                _offset = newValue;

                OnPropertyChanged(nameof(Offset));
                //計算
                InertiaCalculate();
                CalculateGrandTotal();
            }
        }

        private double? _l1 = 0;

        /// <summary>
        /// 長手寸法L1
        /// </summary>
        public double? L1
        {
            get => _l1;
            set
            {
                // 入力値を直接_l1に設定しない
                double newValue = value ?? 0; // nullの場合は0を設定
                if (newValue < 0)
                {
                    newValue = 0; // 最小値制限
                }
                if (newValue > 9999.99)
                {
                    newValue = 9999.99;
                }

                // 小数第2位で四捨五入し、小数点以下の表示桁数を調整
                newValue = Math.Round(newValue, 2, MidpointRounding.AwayFromZero);

                _l1 = newValue;

                OnPropertyChanged(nameof(L1));
                //計算
                InertiaCalculate();
                CalculateGrandTotal();
            }

        }

        private double? _l2 = 0;

        /// <summary>
        /// 長手寸法L2
        /// </summary>
        public double? L2
        {
            get => _l2;
            set
            {
                // 入力値を直接_l2に設定しない
                double newValue = value ?? 0; // nullの場合は0を設定
                if (newValue < 0)
                {
                    newValue = 0; // 最小値制限
                }
                if (newValue > 9999.99)
                {
                    newValue = 9999.99;
                }

                // 小数第2位で四捨五入し、小数点以下の表示桁数を調整
                newValue = Math.Round(newValue, 2, MidpointRounding.AwayFromZero);

                _l2 = newValue;

                OnPropertyChanged(nameof(L2));
                //計算
                InertiaCalculate();
                CalculateGrandTotal();
            }

        }

        private double? _l3 = 0;

        /// <summary>
        /// 長手寸法L3
        /// </summary>
        public double? L3
        {
            get => _l3;
            set
            {
                // 入力値を直接_l3に設定しない
                double newValue = value ?? 0; // nullの場合は0を設定
                if (newValue < 0)
                {
                    newValue = 0; // 最小値制限
                }
                if (newValue > 9999.99)
                {
                    newValue = 9999.99;
                }

                // 小数第2位で四捨五入し、小数点以下の表示桁数を調整
                newValue = Math.Round(newValue, 2, MidpointRounding.AwayFromZero);

                _l3 = newValue;

                OnPropertyChanged(nameof(L3));
                //計算
                InertiaCalculate();
                CalculateGrandTotal();
            }

        }

        /// <summary>
        /// Written only by InertiaCalculate; its setter only notifies and does not trigger a
        /// recalculation, and the same holds for Inertia.
        /// </summary>
        private double _mass = 0;

        /// <summary>
        /// 質量
        /// </summary>
        public double Mass
        {
            get { return _mass; }
            set
            {
                _mass = value;
                OnPropertyChanged(nameof(Mass));
            }
        }

        private double _inertia = 0;

        /// <summary>
        /// 慣性モーメント
        /// </summary>
        public double Inertia
        {
            get { return _inertia; }
            set
            {
                _inertia = value;
                OnPropertyChanged(nameof(Inertia));
            }
        }

        private bool _judge_L2_ReadOnly;
        public bool Judge_L2_ReadOnly
        {
            get { return _judge_L2_ReadOnly; }
            set { _judge_L2_ReadOnly = value; OnPropertyChanged(nameof(Judge_L2_ReadOnly)); }
        }

        private bool _judge_L3_ReadOnly;
        public bool Judge_L3_ReadOnly
        {
            get { return _judge_L3_ReadOnly; }
            set { _judge_L3_ReadOnly = value; OnPropertyChanged(nameof(Judge_L3_ReadOnly)); }
        }

        private bool _judge_Posture_ReadOnly;
        public bool Judge_Posture_ReadOnly
        {
            get { return _judge_Posture_ReadOnly; }
            set { _judge_Posture_ReadOnly = value; OnPropertyChanged(nameof(Judge_Posture_ReadOnly)); }
        }

        public LoadRow(FGRC_Calc_Inertia_ViewModel windowVm, Rotary_Selection_ViewModel parentVal)
        {
            //初期値
            ShapeId = "Cylinder";
            // CalculateGrandTotal does nothing during construction because _windowVm is still null
            // when the ShapeId setter runs above.
            Rotary_UpdateImage();

            _windowVm = windowVm;
            _parentVal = parentVal;
        }

        /// <summary>
        /// 選択された形状名を連携
        /// </summary>
        private void Rotary_UpdateImage()
        {
            // Any empty id clears the image.
            if (string.IsNullOrEmpty(ShapeId) || string.IsNullOrEmpty(SolidHollowId) || string.IsNullOrEmpty(PostureId))
            {
                ImagePath = null; // 画像が表示されないように
                return;
            }

            // pack:// リソースパスを組み立てる
            ImagePath = $"pack://application:,,,/ActLibrary;component/images/{ShapeId}_{SolidHollowId}_{PostureId}.png";
        }

        /// <summary>
        /// Computes this row's mass (kg) and inertia (kg·m²) in SI units: dimensions in mm are
        /// multiplied by 0.001, and density is multiplied by 1000, so 7.85 becomes 7850. For
        /// example, a vertical Cylinder with L1 = 100, L3 = 100 and density 7.85 has r = 0.05 m, m
        /// = π·0.05²·0.1·7850 ≈ 6.1654 kg and I = 0.5·m·r² ≈ 0.007707. A shape id outside the three
        /// handled ones leaves both values at 0.
        /// </summary>
        private void InertiaCalculate()
        {

            // Returns without touching Mass or Inertia, so the previous results stay displayed.
            if (!double.TryParse(Density, out double density))
            {
                return;
            }

            if (L1 ==null || Quantity == null)
            {
                return;
            }

            //初期化
            double mass = 0;
            double inertia = 0;
            double secondMomentOfArea_Z = 0;
            double sectiobArea = 0;

            // mm → メートル[m] に変換
            double l1 = (double)L1 * 0.001;  // mm → m
            double l2 = (double)L2 * 0.001;
            double l3 = (double)L3 * 0.001;
            double offset = (double)Offset * 0.001;

            // 半径 r [m]
            double radius = l1 / 2.0;


            //入力条件：形状円柱を計算する
            if (ShapeId == "Cylinder")
            {
                // π * r² * l3 * 密度[kg/mm³] * 1000（kg/m³換算）
                mass = Math.Pow(radius, 2) * Math.PI * (double)l3 * (double)density * 1000 * 1;

                // 円柱の慣性モーメント
                //入力条件：姿勢タテ
                if (PostureId == "Vertical")
                {                  
                    // Vertical: I = ½·m·r², about the cylinder's own axis.
                    secondMomentOfArea_Z = 0.5 * mass;
                    sectiobArea = (Math.Pow(radius, 2) * secondMomentOfArea_Z);
                }
                //入力条件：姿勢ヨコ
                else
                {
                    // Horizontal: I = m·(r²/4 + L3²/12). With the example above this gives
                    // 6.1654·(0.000625 + 0.000833) ≈ 0.008991.
                    secondMomentOfArea_Z = mass * ((Math.Pow(radius, 2) / 4) + (Math.Pow((double)l3, 2) / 12));
                    sectiobArea = secondMomentOfArea_Z;
                }
            }
            //入力条件：形状角柱を計算する
            else if (ShapeId == "Prism")
            {
                mass = l1 * (double)l2 * (double)l3 * ((double)density * 1000);

                // Prism: I = m/12·(L1² + L2²).
                secondMomentOfArea_Z = ((double)(1.0 / 12.0) * mass);
                sectiobArea = secondMomentOfArea_Z * (Math.Pow(l1, 2) + (Math.Pow((Double)l2, 2)));
            }
            //入力条件：形状球を計算する
            else if (ShapeId == "Sphere")
            {
                mass = ((4.0 / 3.0) * (Math.PI) * (Math.Pow(radius, 3)) * (double)((double)density * 1000));

                // Sphere: I = 2/5·m·r², where the radius is half of L1.
                secondMomentOfArea_Z = (2.0 / 5.0) * mass;

                sectiobArea = secondMomentOfArea_Z * Math.Pow(radius, 2);
            }

            //共通計算：半径の平行移動
            var res = sectiobArea + (double)(mass * (Math.Pow((double)offset, 2)));


            //入力条件：中実中空を計算する
            if (SolidHollowId == "Hollow")
            {
                //中実/中空
                mass = -(mass * (int)Quantity);
                //中実/中空
                inertia = -(res * (int)Quantity);
            }
            //入力条件：中実
            else
            {
                // Quantity multiplies the single-piece result; for example, 3 pieces triple both
                // values.
                mass = mass * (int)Quantity;
                inertia = res * (int)Quantity;
            }


            //入力条件：成果物
            Mass = Math.Round((double)mass, 4);
            Inertia = Math.Round((double)inertia, 6);
        }

        // プロパティ変更通知
        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Every caller here passes nameof explicitly, so the CallerMemberName default is not
        /// relied on.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Assigning Density runs its setter, which already recalculates, so a material change
        /// recalculates here and again in the Material setter.
        /// </summary>
        private void UpdateDensityByMaterial()
        {
            // "材質の選択によって密度を自動選択"する場合はこうする書き方
            if (_material == Properties.Resources.ACTS_CS_00200) // 鉄
            {
                Density = "7.85";
            }
            else if (_material == Properties.Resources.ACTS_CS_00201) // アルミ
            {
                Density = "2.70";
            }
            else if (_material == Properties.Resources.ACTS_CS_00202) // 材質等を直接入力
            {
                // Clears the density; the Density setter turns "" into "0.00", giving zero mass
                // until a density is entered.
                Density = "";
            }
            // それ以外ならユーザー入力を許可
        }


        /// <summary>
        /// Sums Mass and Inertia over every row in the shared list, including the negative hollow
        /// rows, so totals reflect all rows and not just this one. An empty list gives totals of 0.
        /// The totals are rounded to 3 and 6 decimals.
        /// </summary>
        public void CalculateGrandTotal()
        {
            if (_windowVm == null)
            {
                return;
            }

            // 合計質量
            // -------------------------
            double maxMass = 0;

            for (int i = 0; i < Rotary_Inertia_DataStore.Instance.SharedList.Count; i++)
            {
                // 質量
                maxMass = maxMass + Rotary_Inertia_DataStore.Instance.SharedList[i].Mass;

            }


            // 合計慣性モーメント
            // -------------------------
            double maxSum = 0;

            for (int i = 0; i < Rotary_Inertia_DataStore.Instance.SharedList.Count; i++)
            {
                // 慣性モーメント
                maxSum = maxSum + Rotary_Inertia_DataStore.Instance.SharedList[i].Inertia;

            }

            _windowVm.TotalMass = Math.Round(maxMass, 3);
            _windowVm.TotalInertia = Math.Round(maxSum, 6);

            //back
            if(_parentVal != null)
            {
                _parentVal.TotalMass = _windowVm.TotalMass;
                _parentVal.TotalInertia = _windowVm.TotalInertia;
                // The selected values are copied unchanged from the window view model, since this
                // method does not compute them.
                _parentVal.SelectedInertia = _windowVm.SelectedInertia;
                _parentVal.SelectedMass = _windowVm.SelectedMass;

            }
        }

    }

    /// <summary>
    /// グリッドのデータ保存用
    /// </summary>
    class Rotary_Inertia_DataStore
    {
        /// <summary>
        /// A single static instance with a private constructor, so the list outlives any one
        /// control and is shared by all rows.
        /// </summary>
        public ObservableCollection<LoadRow> SharedList { get; } = new ObservableCollection<LoadRow>();
        private Rotary_Inertia_DataStore() { }
        public static Rotary_Inertia_DataStore Instance { get; } = new Rotary_Inertia_DataStore();
    }
}
