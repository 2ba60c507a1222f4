/*
 * Holds the state shared across the SydaNo control. That is the RowData view model behind each
 * input grid row, the row type for the output grid, and static arrays and values that the
 * calculation, edit handlers and PDF writer all read and write. Edit handlers fill the Set_*
 * arrays for positioning time, the Start button fills the Input_* arrays and Current_Data, and
 * Output_Value keeps the last results for grid colouring and the report. Every per-axis array is
 * sized for 16 axes, matching the 16 rows the constructor creates. The three status flags carry
 * error state from helper methods back to their callers.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using PdfSharp.Drawing;
using Microsoft.Win32;

namespace SydaNo
{
    public partial class SydaNo : UserControl
    {
        // 各列データを保持するクラス
        public class RowData : INotifyPropertyChanged
        {
            // ComboBox の選択値およびアイテムリスト
            private string _selectedViewACTModel;
            /// <summary>
            /// The constructor replaces this with one collection shared by all 16 rows, so a change
            /// to it shows in every row's model list at once.
            /// </summary>
            public ObservableCollection<string> ViewACTModel_ItemsSource { get; set; } = new ObservableCollection<string>();
            private Brush _modelForeground = Brushes.Black;
            public int ViewAxisNumber { get; set; }
            /// <summary>
            /// The Selected*, Previous* and Foreground setters raise PropertyChanged on every
            /// assignment, even with an equal value, while the Is* flags and the View* text setters
            /// raise it only when the value really changes.
            /// </summary>
            public string SelectedViewACTModel
            {
                get => _selectedViewACTModel;
                set
                {
                    _selectedViewACTModel = value;
                    OnPropertyChanged(nameof(SelectedViewACTModel));
                }
            }
            // コントロールの有効性
            private bool _isModelEnabled;
            /// <summary>
            /// Set by the axis-count and model selection handlers; a row beyond the chosen axis
            /// count has this and every other Is* flag false, so the whole row is read-only.
            /// </summary>
            public bool IsModelEnabled
            {
                get => _isModelEnabled;
                set { if (_isModelEnabled != value) { _isModelEnabled = value; OnPropertyChanged(nameof(IsModelEnabled)); } }
            }
            // 表示文字色
            public Brush ModelForeground
            {
                // Turns red when an already calculated axis gets a new value, and back to black
                // for every calculated axis after each Start run, so red marks inputs the current
                // results do not reflect.
                get => _modelForeground;
                set
                {
                    _modelForeground = value;
                    OnPropertyChanged(nameof(ModelForeground));
                }
            }

            private string _selectedViewACTSize;
            /// <summary>
            /// Unlike the model and brake lists, each row keeps its own size list, cleared and
            /// refilled in place by UpdateACTSizeItems from the chosen model, for example 04, 05
            /// and 08 for EJSG.
            /// </summary>
            public ObservableCollection<string> ViewACTSize_ItemsSource { get; set; } = new ObservableCollection<string>();
            private Brush _sizeForeground = Brushes.Black;
            /// <summary>
            /// Last size seen by ViewACTSize_SelectionChanged; a new selection equal to it is
            /// ignored, so picking the same size again neither turns the text red nor disables the
            /// outputs.
            /// </summary>
            private string _previousViewACTSize;

            public string SelectedViewACTSize
            {
                get => _selectedViewACTSize;
                set
                {
                    _selectedViewACTSize = value;
                    OnPropertyChanged(nameof(SelectedViewACTSize));
                }
            }
            public string PreviousViewACTSize
            {
                get => _previousViewACTSize;
                set
                {
                    _previousViewACTSize = value;
                    OnPropertyChanged(nameof(PreviousViewACTSize));
                }
            }
            private bool _isSizeEnabled;
            public bool IsSizeEnabled
            {
                get => _isSizeEnabled;
                set
                {
                    if (_isSizeEnabled != value)
                    {
                        _isSizeEnabled = value;
                        OnPropertyChanged(nameof(IsSizeEnabled));
                    }
                }
            }
            public Brush SizeForeground
            {
                get => _sizeForeground;
                set
                {
                    _sizeForeground = value;
                    OnPropertyChanged(nameof(SizeForeground));
                }
            }

            private string _selectedViewBrk;
            /// <summary>
            /// Shared across rows by the constructor and holding two options; item 0 is forced as
            /// the selection when the chosen model does not allow a brake choice.
            /// </summary>
            public ObservableCollection<string> ViewBrk_ItemsSource { get; set; } = new ObservableCollection<string>();
            private Brush _brkForeground = Brushes.Black;
            /// <summary>
            /// Last brake option seen by ViewBrk_SelectionChanged, used in the same way as the
            /// previous size to ignore a selection that did not change.
            /// </summary>
            private string _previousViewBrk;

            public string SelectedViewBrk
            {
                get => _selectedViewBrk;
                set
                {
                    _selectedViewBrk = value;
                    OnPropertyChanged(nameof(SelectedViewBrk));
                }
            }
            public string PreviousViewBrk
            {
                get => _previousViewBrk;
                set
                {
                    _previousViewBrk = value;
                    OnPropertyChanged(nameof(PreviousViewBrk));
                }
            }
            private bool _isBrkEnabled;
            public bool IsBrkEnabled
            {
                get => _isBrkEnabled;
                set
                {
                    if (_isBrkEnabled != value)
                    {
                        _isBrkEnabled = value;
                        OnPropertyChanged(nameof(IsBrkEnabled));
                    }
                }
            }
            public Brush BrkForeground
            {
                get => _brkForeground;
                set
                {
                    _brkForeground = value;
                    OnPropertyChanged(nameof(BrkForeground));
                }
            }

            private string _viewVel;
            /// <summary>
            /// Kept as text: View_Vel_Check validates it on LostFocus, and
            /// Axis_InputValue_ConvCheck parses it into Input_Vel when Start is pressed.
            /// </summary>
            public string ViewVel
            {
                get => _viewVel;
                set
                {
                    if (_viewVel != value)
                    {
                        _viewVel = value;
                        OnPropertyChanged(nameof(ViewVel));
                    }
                }
            }

            private bool _isVelEnabled;
            public bool IsVelEnabled
            {
                get => _isVelEnabled;
                set { if (_isVelEnabled != value) { _isVelEnabled = value; OnPropertyChanged(nameof(IsVelEnabled)); } }
            }
            private Brush _velForeground = Brushes.Black;
            public Brush VelForeground
            {
                get => _velForeground;
                set
                {
                    _velForeground = value;
                    OnPropertyChanged(nameof(VelForeground));
                }
            }

            /*テキストボックスの入力値（初期値は空）*/
            private string _viewAccDec;
            /// <summary>
            /// One text serves both acceleration and deceleration; IsEnable_Calc_PosTime and the
            /// Start button both copy the same parsed value into the Acc and Dec arrays.
            /// </summary>
            public string ViewAccDec
            {
                get => _viewAccDec;
                set
                {
                    if (_viewAccDec != value)
                    {
                        _viewAccDec = value;
                        OnPropertyChanged(nameof(ViewAccDec));
                    }
                }
            }

            /*入力可否*/
            private bool _isAccDecEnabled;
            public bool IsAccDecEnabled
            {
                get => _isAccDecEnabled;
                set { if (_isAccDecEnabled != value) { _isAccDecEnabled = value; OnPropertyChanged(nameof(IsAccDecEnabled)); } }
            }

            /*入力値の色*/
            private Brush _accDecForeground = Brushes.Black;
            public Brush AccDecForeground
            {
                get => _accDecForeground;
                set
                {
                    _accDecForeground = value;
                    OnPropertyChanged(nameof(AccDecForeground));
                }
            }

            private string _viewOpeStr;
            public string ViewOpeStr
            {
                get => _viewOpeStr;
                set
                {
                    if (_viewOpeStr != value)
                    {
                        _viewOpeStr = value;
                        OnPropertyChanged(nameof(ViewOpeStr));
                    }
                }
            }
            private bool _isOpeStrEnabled;
            public bool IsOpeStrEnabled
            {
                get => _isOpeStrEnabled;
                set { if (_isOpeStrEnabled != value) { _isOpeStrEnabled = value; OnPropertyChanged(nameof(IsOpeStrEnabled)); } }
            }
            private Brush _opeStrForeground = Brushes.Black;
            public Brush OpeStrForeground
            {
                get => _opeStrForeground;
                set
                {
                    _opeStrForeground = value;
                    OnPropertyChanged(nameof(OpeStrForeground));
                }
            }

            private string _viewPosTime;
            /// <summary>
            /// Output only: it has no enabled or colour pair and receives Calc_Positioning_Time's
            /// result with two decimals, for example 0.30 for speed 500, acc/dec 0.5 and stroke
            /// 100.
            /// </summary>
            public string ViewPosTime
            {
                get => _viewPosTime;
                set
                {
                    if (_viewPosTime != value)
                    {
                        _viewPosTime = value;
                        OnPropertyChanged(nameof(ViewPosTime));
                    }
                }
            }
            private string _viewOpeStartTime;
            public string ViewOpeStartTime
            {
                get => _viewOpeStartTime;
                set
                {
                    if (_viewOpeStartTime != value)
                    {
                        _viewOpeStartTime = value;
                        OnPropertyChanged(nameof(ViewOpeStartTime));
                    }
                }
            }
            private bool _isOpeStartTimeEnabled;
            public bool IsOpeStartTimeEnabled
            {
                get => _isOpeStartTimeEnabled;
                set { if (_isOpeStartTimeEnabled != value) { _isOpeStartTimeEnabled = value; OnPropertyChanged(nameof(IsOpeStartTimeEnabled)); } }
            }
            private Brush _opeStartTimeForeground = Brushes.Black;
            public Brush OpeStartTimeForeground
            {
                get => _opeStartTimeForeground;
                set
                {
                    _opeStartTimeForeground = value;
                    OnPropertyChanged(nameof(OpeStartTimeForeground));
                }
            }

            private string _viewWaitTime;
            public string ViewWaitTime
            {
                get => _viewWaitTime;
                set
                {
                    if (_viewWaitTime != value)
                    {
                        _viewWaitTime = value;
                        OnPropertyChanged(nameof(ViewWaitTime));
                    }
                }
            }
            private bool _isWaitTimeEnabled;
            public bool IsWaitTimeEnabled
            {
                get => _isWaitTimeEnabled;
                set { if (_isWaitTimeEnabled != value) { _isWaitTimeEnabled = value; OnPropertyChanged(nameof(IsWaitTimeEnabled)); } }
            }
            private Brush _waitTimeForeground = Brushes.Black;
            public Brush WaitTimeForeground
            {
                get => _waitTimeForeground;
                set
                {
                    _waitTimeForeground = value;
                    OnPropertyChanged(nameof(WaitTimeForeground));
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// Raises PropertyChanged with the given property name so bindings on the grid row
            /// re-read that value; with no handler attached nothing is raised.
            /// </summary>
            protected void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }//行追加用

        /// <summary>
        /// Plain row for the four-line output grid with no change notification; callers build a new
        /// collection and assign it to Output_DataGrid.ItemsSource to show new values.
        /// </summary>
        public class Output_DataGrid_ResultItems
        {
            public Output_DataGrid_ResultItems(string item, string spec_value, string calc_value, string judgement)
            { Item = item; Spec_value = spec_value; Calc_value = calc_value; Judgement = judgement; }
            public string Item { get; set; }
            public string Spec_value { get; set; }
            public string Calc_value { get; set; }
            public string Judgement { get; set; }
        }//OutputDataGrid用

        //位置決め時間計算用の速度、加速度、減速度、稼働距離
        public static int[] Set_int_Vel = new int[16];
        /// <summary>
        /// The Set_* arrays are written per row by IsEnable_Calc_PosTime while the user edits and
        /// read by Calc_Positioning_Time; they are separate from the Input_* arrays that only the
        /// Start button fills.
        /// </summary>
        public static double[] Set_double_Acc = new double[16];  //加速度
        public static double[] Set_double_Dec = new double[16];  //減速度
        public static double[] Set_double_Stroke = new double[16];  //最大動作距離

        //入力された値の格納
        public static int Input_NumberOfAxis = 0; // 軸数
        /// <summary>
        /// The arrays below take their length from Input_ACT_Model, which works because static
        /// initializers run in text order; moving this declaration below them would read a null
        /// array during type initialization.
        /// </summary>
        public static string[] Input_ACT_Model = new string[16];//ACTを格納する配列　
        public static string[] Input_ACT_Size = new string[Input_ACT_Model.Length];//ACTサイズを格納する配列
        public static string[] Input_Brk = new string[Input_ACT_Model.Length];//ブレーキの有無を格納する配列
        public static int[] Input_Vel = new int[Input_ACT_Model.Length]; //速度を格納する配列
        public static double[] Input_Acc = new double[Input_ACT_Model.Length];//加速度を格納する配列
        public static double[] Input_Dec = new double[Input_ACT_Model.Length];//減速度を格納する配列
        public static double[] Input_OpeStr = new double[Input_ACT_Model.Length];//稼働距離を格納する配列
        /// <summary>
        /// Written only by Calc_Positioning_Time, which the speed, acc/dec and stroke LostFocus
        /// handlers call; the Start button does not recompute it, and the PDF input table prints
        /// it.
        /// </summary>
        public static double[] Output_PosTime = new double[Input_ACT_Model.Length];//位置決め時間を格納する配列
        public static double[] Input_OpeStartTime = new double[Input_ACT_Model.Length];//稼働開始時間を格納する配列
        public static double[] Input_WaitTime = new double[Input_ACT_Model.Length];  //待機時間を格納する配列

        /// <summary>
        /// Time columns per axis; the current calculation multiplies every time by 100 before
        /// indexing, so 6000 columns cover 60 s at 0.01 s per column.
        /// </summary>
        const int DataLength = 6000; //仮置きの値
        /// <summary>
        /// Row j holds axis j's current for each time column, written by Calc_Current_Consumption;
        /// only the first Input_NumberOfAxis rows are summed, so leftover rows beyond that count do
        /// not affect results.
        /// </summary>
        public static double[,] Current_Data = new double[16, DataLength];//軸ごと、時刻ごとの電流値を格納した配列
        /// <summary>
        /// Sized from Current_Data's column count, so it must stay declared after it; the Start
        /// button fills each column with the summed axis current plus CU and DU control current.
        /// </summary>
        public static double[] AllAxis_CurrData = new double[Current_Data.GetLength(1)];//全軸の電流値に制御電流(CU分,DU分)を足した電流値を格納する配列。列数は最大動作時間。

        /// <summary>
        /// Holds the results of the last Start run; that method resets every field first, and the
        /// output grid colouring and the PDF result page read them afterwards.
        /// </summary>
        public static class Output_Value
        {
            public static int Number_Of_A_DU = 0;
            public static int Number_Of_B_DU = 0;
            public static int Number_Of_DU = 0;
            public static double AllAxis_Current_Consum = 0.0;
            public static double AllAxis_Max_Pow_Current = 0.0;
            public static double AllAxis_Max_control_Pow_Current = 0.0;
            public static string DU_Judg = "";
            public static string CurrConsum_Judg = "";
        }

        /// <summary>
        /// CU current is added once to the peak, DU current once per required DU: with 3 DUs the
        /// addition is 0.4 + 3 × 0.4 = 1.6 A on top of the summed axis current.
        /// </summary>
        public static double CU_ControlCurr = 0.4;//ユーザー調整可
        public static double DU_ControlCurr = 0.4;

        /// <summary>
        /// One shared copy of the text a box held when it got focus; the LostFocus handlers compare
        /// with it to detect a change and restore it when the new text is invalid.
        /// </summary>
        public static string View_PreText = "";
        /// <summary>
        /// Set true for each axis included in a completed Start run; once set, later edits to that
        /// row turn the edited value red and disable the output buttons until the next run.
        /// </summary>
        public static bool[] CurrCalc_First_Flag = new bool[16];//計算済みの軸

        /// <summary>
        /// Handlers reset the flags they depend on to true, helper methods set one false after
        /// showing a warning, and callers check them right after each call to stop further steps.
        /// </summary>
        public static bool ValidIndex_Flag = true;//共通関数index違い
        public static bool NoZeroDivision_Flag = true;//共通関数0除算
        public static bool NoException_Flag = true;//共通関数例外発生
    }
}
