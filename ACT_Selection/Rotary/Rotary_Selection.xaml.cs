/*
 * Runs a WPF rotary actuator selection screen as a series of tabs: a provisional selection built
 * from stroke angle, positioning time and inertia, then condition and load pages, then a detailed
 * result page. The provisional inputs are written into static members of
 * ActLibrary.CalculationForRotary. Its calc fills CalcList, and those rows are copied into a
 * DataTable whose columns are renamed Columns0..n so the per-row detail buttons can bind to them
 * by position. A detail button or the skip button resets and prefills the condition tab. The
 * result button then reads embedded CSV tables, runs CalcChart and CheckCondition, and writes each
 * check into the nine-row dataGrid_Result_Rotary. That table, the chart lists, the bitmaps and the
 * combination-model objects are shared state later read by the comment text, the model-number
 * texts, the extra chart window and the PDF export, so those depend on a result run having
 * happened.
 */
using ACT_Selection.Slider;
using Common;
using ActLibrary;
using ActLibrary.DetailSelection;
using System;                                  // IDisposable, Uri を使うために必要
using System.Collections.Generic;              // List<> を使うために必要
using System.Collections.ObjectModel;         // ObservableCollection<> を使用するために必要
using System.ComponentModel;                   // INotifyPropertyChanged インターフェースに必要
using System.Data;                             // DataTable, DataView を使用するために必要
using System.Diagnostics;                      // プロセス起動に必要
using System.IO;                               // ファイル・ストリーム操作に必要
using System.Linq;                             // Any() メソッドを使用するために必要
using System.Text.RegularExpressions;          // 正規表現を使用するために必要
using System.Windows;                          // 基本的な UI 要素（Window, Dialog）を使用するために必要
using System.Windows.Controls;                 // UI コントロール（Button, TextBox, ComboBox, DataGrid, Image など）を使用するために必要
using System.Windows.Data;                     // Binding を使用するために必要
using System.Windows.Input;                    // キーボード入力（KeyEventArgs, TextCompositionEventArgs）を使用するために必要
using System.Windows.Media;                    // 色・ブラシ（SolidColorBrush, Brushes, Colors, Visual…）を使用するために必要
using System.Windows.Media.Imaging;            // 画像ソース（BitmapImage, RenderTargetBitmap）を使用するために必要
using OxyPlot.Wpf;                             // PlotView（Wpf 用描画コントロール）を使用するために必要

// CalcValueForRotary.CalcList を使用
using static ActLibrary.CalcValueForRotary;

namespace ACT_Selection.Rotary
{
    /// <summary>
    /// Rotary_Selection.xaml の相互作用ロジック
    /// </summary>
    public partial class Rotary_Selection : UserControl, INotifyPropertyChanged
    {

        /// <summary>
        /// The pre_* strings hold each input's text from its last GotFocus, or for the option combo
        /// its last selection, so the LostFocus handlers can restore it or detect a change. They
        /// are static, so every instance of this control shares the same baselines.
        /// </summary>
        private static string pre_motionstroke_textBox = "";
        private static string pre_tacttime_textBox = "";
        private static string pre_option_comboBox = "";

        /// <summary>
        /// Display texts of the checked mounting radio button, controller radio button and option
        /// item, captured by the Checked and SelectionChanged handlers and copied into the summary
        /// fields by the start button. They stay null until the matching event has fired at least
        /// once.
        /// </summary>
        private static string selectedText_CTRL;
        private static string selectedText_POSI;
        private static string selectedText_OPTION;
        /// <summary>
        /// Type string passed to CalculationForRotary.calc each time the provisional list is built.
        /// </summary>
        private static string initialTiype = "Rotary";
        /// <summary>
        /// Becomes true once a provisional list has been shown; from then on the stroke, time and
        /// option handlers paint a changed input red. It is static and nothing in this class sets
        /// it back to false, so the marking stays active for the rest of the session.
        /// </summary>
        private static bool Flag_textcolor = false;

        FGRC_Calc_Inertia fGRC_Calc_Inertia;
        /// <summary>
        /// Supplied by the host through Initialize after construction; Button_WebPage_Click returns
        /// without opening anything while it or its Config is null.
        /// </summary>
        AppEnvironment env;


        public void Initialize(AppEnvironment env)
        {
            this.env = env;
        }


        /// <summary>
        /// Holds the window most recently opened by ShowOtherChart_Gripper_Click; each click
        /// replaces the reference with a new non-modal window.
        /// </summary>
        private OtherChartWindowRotary subWindowInstance;

        /// <summary>
        /// Nine fixed result rows, bound to View_dgrd_result_Rotary in the constructor and
        /// addressed by index everywhere else: 0 inertia, 1 required torque, 2 allowable load, 3
        /// positioning angle, 4 speed, 5 acceleration, 6 deceleration, 7 press speed, 8 press rate.
        /// ResultColumn1 to 3 hold spec, setting and judgement, and the result button resets them
        /// to "-" before each run.
        /// </summary>
        private ObservableCollection<DataGrid_Result> dataGrid_Result_Rotary = new ObservableCollection<DataGrid_Result>
        {
            new DataGrid_Result{ ResultColumn0 = Properties.Resources.ACTS_CS_00345+"[kg･m²]", ResultColumn1 = "", ResultColumn2 = "" ,ResultColumn3 = ""},
            new DataGrid_Result{ ResultColumn0 = Properties.Resources.ACTS_CS_00346+"[Nm]", ResultColumn1 = "", ResultColumn2 = "" ,ResultColumn3 = ""},
            new DataGrid_Result{ ResultColumn0 = Properties.Resources.ACTS_CS_00347, ResultColumn1 = "", ResultColumn2 = "" ,ResultColumn3 = ""},
            new DataGrid_Result{ ResultColumn0 = Properties.Resources.ACTS_CS_00030+"[deg]", ResultColumn1 = "", ResultColumn2 = "" ,ResultColumn3 = ""},
            new DataGrid_Result{ ResultColumn0 = Properties.Resources.ACTS_CS_00031+"[deg/s]", ResultColumn1 = "", ResultColumn2 = "" ,ResultColumn3 = ""},
            new DataGrid_Result{ ResultColumn0 = Properties.Resources.ACTS_CS_00032+"[G]", ResultColumn1 = "", ResultColumn2 = "" ,ResultColumn3 = ""},
            new DataGrid_Result{ ResultColumn0 = Properties.Resources.ACTS_CS_00033+"[G]", ResultColumn1 = "", ResultColumn2 = "" ,ResultColumn3 = ""},
            new DataGrid_Result{ ResultColumn0 = Properties.Resources.ACTS_CS_00034+"[deg/s]", ResultColumn1 = "", ResultColumn2 = "" ,ResultColumn3 = ""},
            new DataGrid_Result{ ResultColumn0 = Properties.Resources.ACTS_CS_00035+"[%]", ResultColumn1 = "", ResultColumn2 = "" ,ResultColumn3 = ""},
        };

        //コンビネーションモデルのクラス
        SubWinCombDataFGRC_ECMGB subWinCombDataFGRC_ECMGB = new SubWinCombDataFGRC_ECMGB();
        /// <summary>
        /// Selections for the model-number dialogs, one set per controller kind: the *_ECMGB set
        /// belongs to the first controller item and the *_ECGB set to the second. After a dialog
        /// closes with OK, its CmbSelectedItems and AttachmentModel replace the comb and attach
        /// fields, while the parent objects stay the instances created here.
        /// </summary>
        SubWinAttachDataFGRC_ECMGB subWinAttachDataFGRC_ECMGB = new SubWinAttachDataFGRC_ECMGB();
        SubWinParentDataFGRC_ECMGB subWinParentDataFGRC_ECMGB = new SubWinParentDataFGRC_ECMGB();
        SubWinCombDataFGRC_ECGB subWinCombDataFGRC_ECGB = new SubWinCombDataFGRC_ECGB();
        SubWinAttachDataFGRC_ECGB subWinAttachDataFGRC_ECGB = new SubWinAttachDataFGRC_ECGB();
        SubWinParentDataFGRC_ECGB subWinParentDataFGRC_ECGB = new SubWinParentDataFGRC_ECGB();
        /// <summary>
        /// Chart data copied from CalcChart during a result run: x_speed and y_payload form the
        /// payload curve, x_time and y_speed the speed profile. CreateComment, CheckItems and the
        /// extra chart window read them later, so they reflect the last run that calculated them.
        /// </summary>
        List<double> x_speed = new List<double>();
        List<double> y_payload = new List<double>();
        List<double> x_time = new List<double>();
        List<double> y_speed = new List<double>();
        /// <summary>
        /// Rows from the embedded InertiaTable.csv and Stroke_Speed.csv of the selected model;
        /// replaced on every result run and left empty when a resource is not found.
        /// </summary>
        List<List<string>> inertiadata = new List<List<string>>();
        List<List<string>> speeddata = new List<List<string>>();
        /// <summary>
        /// Time points of the motion from CalcChart, passed to CheckCondition and exported to the
        /// PDF as the move chart.
        /// </summary>
        List<double> calcChartLifetime = new List<double>();
        /// <summary>
        /// Numbers from the matching Pressure.csv row. Index 0 holds 0 so that indices 1 to 3 line
        /// up with CSV columns 1 to 3; filled by CheckPressRate and handed to CheckCondition.
        /// </summary>
        List<double> pressdata = new List<double>();
        /// <summary>
        /// Offscreen images of the inertia and torque charts for the PDF. They start as 1x1 bitmaps
        /// and are replaced by 600x400 renders, blank when the charts are not drawn, on every
        /// result run.
        /// </summary>
        RenderTargetBitmap RtbitmapInertia = new RenderTargetBitmap(1, 1, 96, 96, PixelFormats.Pbgra32);
        RenderTargetBitmap RtbitmapTorque = new RenderTargetBitmap(1, 1, 96, 96, PixelFormats.Pbgra32);
        /// <summary>
        /// Reset to true at the start of each result run and cleared by the checks: model_flag when
        /// neither CSV has rows, condition_flag when a required input does not parse, and the two
        /// draw flags decide whether real charts or empty PlotViews are shown.
        /// </summary>
        bool model_flag = true;
        bool condition_flag = true;
        bool draw_payloadchart_flag = true;
        bool draw_speedchart_flag = true;

        /// <summary>
        /// Total required torque from CheckCondition, used by the torque chart, the extra chart
        /// window and nothing else here; 0 until CheckItems has run.
        /// </summary>
        double TatalTorqueSet = 0;
        /// <summary>
        /// Set by the last CheckItems run and printed in the PDF with two decimals; StaticLoad and
        /// InertiaToTorque come from CheckCondition, ResiLoad from the total row of the
        /// resistance-load grid.
        /// </summary>
        double StaticLoad;
        double ResiLoad;
        double InertiaToTorque;
        /// <summary>
        /// Maximum press value from column 1 of the matching Pressure.csv row; the press value
        /// shown is the rate in percent times this over 100. It keeps its old value when no row
        /// matches.
        /// </summary>
        double Press_Max = 0;

        /// <summary>
        /// fGRC計算
        /// </summary>
        public Rotary_Selection()
        {
            // Has to run first so the named XAML controls exist before items are added to them
            // below.
            InitializeComponent();


            // The only option item. Index 0 is the selection the start button maps to the standard
            // option code.
            OptionSelect.Items.Add(Properties.Resources.ACTS_CS_00015);
            OptionSelect.SelectedIndex = 0;


            //画面で共有するViewModelを用意する
            if (ViewModelHolder._rotary_Selection_vm == null)
            {
                // One view model kept in the static ViewModelHolder is reused by every instance
                // and handed to the inertia dialogs, so inputs, the resistance-load grid and the
                // selected inertia survive re-creating this control.
                ViewModelHolder._rotary_Selection_vm = new Rotary_Selection_ViewModel();
            }

            // Built once against the shared view model; the work-condition button creates its own
            // dialog instance each time.
            if (fGRC_Calc_Inertia == null)
            {
                fGRC_Calc_Inertia = new FGRC_Calc_Inertia(ViewModelHolder._rotary_Selection_vm);
            }
            // Bindings in the XAML resolve against the shared view model, and CheckItems casts
            // DataContext back to Rotary_Selection_ViewModel, so it has to stay that type.
            this.DataContext = ViewModelHolder._rotary_Selection_vm;


            // The grid shows the same row objects that the checks change in place; the result
            // button calls Items.Refresh after updating them so the new texts and judgement
            // colours appear.
            View_dgrd_result_Rotary.ItemsSource = dataGrid_Result_Rotary;

            //仮選定のDataGridに対してのHeadertext設定
            EnableHeaderFromCaption(ProvisionalSelection_Grid);
        }

        //慣性容量決定 画面へ遷移する処理
        private void WorkConditonButton_Click(object sender, RoutedEventArgs e)
        {
            //慣性容量決定画面に遷移
            FGRC_Calc_Inertia calc_window = new FGRC_Calc_Inertia(ViewModelHolder._rotary_Selection_vm);
            // Owning the dialog to this control's window centres it there, and ShowDialog blocks
            // this handler until the dialog closes. The dialog receives the shared view model, so
            // anything it stores there is visible here afterwards.
            calc_window.Owner = Window.GetWindow(this);
            calc_window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            calc_window.ShowDialog();
        }

        // XAMLとバインディングを宣言するためのイベントハンドラ
        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// When called from a property setter without an argument, CallerMemberName supplies that
        /// property's name.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }


        //■選定開始ボタン
        private void CalcStart_Button_Click(object sender, RoutedEventArgs e)
        {
            //テキストボックスのエラー色表示を初期化
            Rotary_MotionStroke_Text.Foreground = new SolidColorBrush(Colors.Black);
            // Clears red text left by the LostFocus and option handlers after an earlier list, so
            // each run starts with all provisional inputs black.
            Rotary_TactTime_Text.Foreground = new SolidColorBrush(Colors.Black);
            OptionSelect.Foreground = new SolidColorBrush(Colors.Black);
            Rotary_TotalMass.Foreground = new SolidColorBrush(Colors.Black);
            Rotary_TotalInertia.Foreground = new SolidColorBrush(Colors.Black);

            //取付姿勢・コントローラ・オプションの設定値
            int horizontal = 1;
            // Codes written into CalculationForRotary: horizontal and wall both give 1, the two
            // controllers give 1 and 2, the standard option gives 1. If neither button of a pair
            // is checked, the static value from the previous run stays in place.
            int wall = 1;
            int fenlatia = 1;
            int ecg = 2;
            int standardOption = 1;

            //テキストボックスを数値化して確認する
            int cheack_textintnum;
            // The stroke and time checks below share one pattern: blank text warns, text that
            // parses neither as int nor as double errors, and a value equal to zero errors. Every
            // failure returns before the matching static input is overwritten.
            double cheack_doublenum;

            //入力値から仮選定をする場合のエラー処理
            if (string.IsNullOrWhiteSpace(Rotary_MotionStroke_Text.Text))
            {
                //位置決め角度
                MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            //Int
            else if (int.TryParse(Rotary_MotionStroke_Text.Text, out cheack_textintnum))
            {
                // Only zero is rejected; the sign is not checked, so a negative whole number
                // passes this branch.
                if (cheack_textintnum == 0)
                {
                    //位置決め角度
                    MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }

            //double
            else if (double.TryParse(Rotary_MotionStroke_Text.Text, out cheack_doublenum))
            {
                // Reached for decimals such as "0.5" or exponent forms such as "1e2" that
                // int.TryParse refuses but double.TryParse accepts; "0.0" is caught here as zero.
                if (cheack_doublenum == 0)
                {
                    //位置決め角度
                    MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

            }
            else
            {
                //位置決め角度
                MessageBox.Show(Properties.Resources.ACTS_CS_00045, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            ActLibrary.CalculationForRotary.Stroke = Convert.ToDouble(Rotary_MotionStroke_Text.Text);
            InputPosissioningStroke_Text.Text = Rotary_MotionStroke_Text.Text;



            //入力値から仮選定をする場合のエラー処理
            if (string.IsNullOrWhiteSpace(Rotary_TactTime_Text.Text))
            {
                //Time for Positioning[s]
                MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            //Int
            else if (int.TryParse(Rotary_TactTime_Text.Text, out cheack_textintnum))
            {
                if (cheack_textintnum == 0)
                {
                    //Time for Positioning[s]
                    MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }

            //double
            else if (double.TryParse(Rotary_TactTime_Text.Text, out cheack_doublenum))
            {
                if (cheack_doublenum == 0)
                {
                    //Time for Positioning[s]
                    MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
            else
            {
                //Time for Positioning[s]
                MessageBox.Show(Properties.Resources.ACTS_CS_00045, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Positioning time follows the same rules as the stroke, and the library's
            // Time_Position is only overwritten once the text has passed them.
            ActLibrary.CalculationForRotary.Time_Position = Convert.ToDouble(Rotary_TactTime_Text.Text);
            InputTime_Text.Text = Rotary_TactTime_Text.Text;



            // 入力値から仮選定をする場合のエラー処理
            if (string.IsNullOrWhiteSpace(Rotary_TotalMass.Text))
            {
                //ペイロード[kg]
                MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            //Int
            else if (int.TryParse(Rotary_TotalMass.Text, out cheack_textintnum))
            {
            }
            //double
            else if (double.TryParse(Rotary_TotalMass.Text, out cheack_doublenum))
            {
            }


             InputMass_Text.Text = Rotary_TotalMass.Text;


            // 入力値から仮選定をする場合のエラー処理
            if (string.IsNullOrWhiteSpace(Rotary_TotalInertia.Text))
            {
                //Inertia of moving part(Load)[kg･m²]
                MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            //Int
            else if (int.TryParse(Rotary_TotalInertia.Text, out cheack_textintnum))
            {
            }
            //double
            else if (double.TryParse(Rotary_TotalInertia.Text, out cheack_doublenum))
            {
            }
            else
            {
                //Inertia of moving part(Load)[kg･m²]
                MessageBox.Show(Properties.Resources.ACTS_CS_00045, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Inertia has to parse as a number before it is stored, but zero is accepted here,
            // unlike stroke and time.
            ActLibrary.CalculationForRotary.IInertia = Convert.ToDouble(Rotary_TotalInertia.Text);
            InputInertia_Text.Text = Rotary_TotalInertia.Text;

            //取付姿勢の設定
            if (Rotary_RButton_Horizontal.IsChecked == true)
            {
                ActLibrary.CalculationForRotary.IDirection = horizontal;
            }
            else if (Rotary_RButton_Wall.IsChecked == true)
            {
                ActLibrary.CalculationForRotary.IDirection = wall;
            }
            // The summary fields show the text captured from the radio buttons and option combo by
            // the change handlers, not the numeric codes sent to the library.
            InputMountingPosission_Text.Text = selectedText_POSI;



            if (Rotary_RButton_FENLATIA.IsChecked == true)
            {
                ActLibrary.CalculationForRotary.IController = fenlatia;
            }
            else if (Rotary_RButton_ECG.IsChecked == true)
            {
                ActLibrary.CalculationForRotary.IController = ecg;
            }
            InputController_Text.Text = selectedText_CTRL;

            // 仮変数格納に入れる値
            if (OptionSelect.SelectedIndex == 0)
            {
                ActLibrary.CalculationForRotary.IOption = standardOption;
            }
            InputOption_Text.Text = selectedText_OPTION;



            // buttonColumn is created on every run but only added to the grid when no detail
            // column is present after the new items source is set.
            DataTable calcResultDataTable = new DataTable();
            DataGridTemplateColumn buttonColumn = new DataGridTemplateColumn();



            //計算用クラスの初期化
            ActLibrary.CalculationForRotary.initialize_datatable();

            //前回追加した詳細選定ボタンの列を削除する
            var column = ProvisionalSelection_Grid.Columns
                .FirstOrDefault(c => c.Header.ToString() == Properties.Resources.ACTS_CS_00047);
            // The detail column from the previous run is found by its header text, so the header
            // resource has to be identical between runs for this removal to work.
            if (column != null)
            {
                ProvisionalSelection_Grid.Columns.Remove(column);
            }


            //選定計算結果をCalcListへ格納
            ActLibrary.CalculationForRotary.calc(initialTiype);
            //列の見出しをセット
                calcResultDataTable.Columns.Add(Properties.Resources.ACTS_CS_00048); //No
                // Nine headers in this order. CalcList rows are copied into them by position;
                // after renaming, the button triggers read Columns7 and Columns8, and
                // DynamicDetailButton_Click reads Columns1, Columns3 and Columns4.
                calcResultDataTable.Columns.Add(Properties.Resources.ACTS_CS_00049); //Mounting Posission
                calcResultDataTable.Columns.Add(Properties.Resources.ACTS_CS_00052+"[s]"); //Time for Positioning
                calcResultDataTable.Columns.Add(Properties.Resources.ACTS_CS_00053+"[G]"); //Acceleration Rate
                calcResultDataTable.Columns.Add(Properties.Resources.ACTS_CS_00031+"[mm/s]"); //Positioning Velocity
                calcResultDataTable.Columns.Add(Properties.Resources.ACTS_CS_00028+"[kg]"); //payload[kg]
                calcResultDataTable.Columns.Add("必要トルク[Nm]"); //motor_T;
                calcResultDataTable.Columns.Add(Properties.Resources.ACTS_CS_00160);
                calcResultDataTable.Columns.Add(Properties.Resources.ACTS_CS_00161);

            //CalcListに格納された値をDataTableにコピーする
            try
                {
                    // Each CalcList row is a List<object> copied cell by cell. A row longer than
                    // nine values makes dataRow[i] throw IndexOutOfRangeException, which is
                    // reported and stops the copying with the earlier rows kept; a shorter row
                    // leaves its remaining cells empty.
                    foreach (List<object> row in CalcList)
                    {
                        DataRow dataRow = calcResultDataTable.NewRow();
                        for (int i = 0; i < row.Count; i++)
                        {
                            dataRow[i] = row[i];
                        }
                        calcResultDataTable.Rows.Add(dataRow);
                    }
                }
                catch (IndexOutOfRangeException ex)
                {
                    MessageBox.Show(Properties.Resources.ACTS_CS_00055 + " " + ex.Message, Properties.Resources.ACTS_CS_00056, MessageBoxButton.OK, MessageBoxImage.Error);
                }


            //列名をCaptionに退避して列名を置き換える
            ProvisionalSelection_Grid.DataContext = StoreColumnNameToCaption(calcResultDataTable);
            //仮選定の一覧表示をする
            ProvisionalSelection_Grid.ItemsSource = calcResultDataTable.DefaultView;

            //詳細選定ボタンの列が残っている場合は中断
            if (ProvisionalSelection_Grid.Columns.Any(c => c.Header.ToString() == Properties.Resources.ACTS_CS_00047))
            {
                // After renaming, setting ItemsSource regenerates the grid columns through the
                // AutoGeneratingColumn handler, which takes each header from the Caption, so the
                // ColumnsN names never appear. If a detail column is still present at this point,
                // the run stops before a second one is added.
                MessageBox.Show(Properties.Resources.ACTS_CS_00057, Properties.Resources.ACTS_CS_00058, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

                // 詳細選定ボタンの列定義
                buttonColumn.Header = Properties.Resources.ACTS_CS_00047; // 列ヘッダーのテキスト

                // ボタンのテンプレートを作成
                buttonColumn.CellTemplate = CreateButtonCellTemplate(); 

                // Added after ItemsSource is set, so the template column sits after the generated
                // columns and each of its buttons gets the row's DataRowView as DataContext.
                ProvisionalSelection_Grid.Columns.Add(buttonColumn);

                // From here on, edits to stroke, time and option are marked red until the start
                // button runs again.
                Flag_textcolor = true;

            #region 【仮選定の計算結果なし判定】

                // Checked after the grid is built, so an empty result still shows a table with
                // headers before the message appears.
                if (ActLibrary.CalcValueForRotary.CalcList.Count == 0)
                {
                    MessageBox.Show(Properties.Resources.ACTS_CS_00059);
                }
                #endregion
        }


        /// <summary>
        /// Builds the detail-button cell template in code with FrameworkElementFactory. Each
        /// button's DataContext is the row's DataRowView, so the data triggers bind to the renamed
        /// Columns7 and Columns8 of that row. When both equal ACTS_CS_00062 the button takes
        /// blueBrush; when either equals ACTS_CS_00063 it takes redBrush; any other combination
        /// keeps the black default from the style.
        /// </summary>
        private DataTemplate CreateButtonCellTemplate()
        {
            //テンプレートは指定している
            DataTemplate dataTemplate = new DataTemplate();


            // ボタンを作成
            FrameworkElementFactory buttonFactory = new FrameworkElementFactory(typeof(Button));
            // The content binds to a fixed resource string, not to row data, so every row's button
            // shows the same label.
            buttonFactory.SetBinding(ContentControl.ContentProperty, new Binding
            {
                //ボタンの名前指定
                Source = Properties.Resources.ACTS_CS_00061
            });


            // The click handler reads button.DataContext rather than this parameter.
            buttonFactory.SetBinding(Button.CommandParameterProperty, new Binding()); // Rowソースとしてバインディングを使用
            buttonFactory.SetValue(Button.MarginProperty, new Thickness(1)); // ボタンの間隔を広げる
            buttonFactory.SetValue(FrameworkElement.HeightProperty, 30.0);  // ボタンの高さを指定
            buttonFactory.SetValue(Button.MinWidthProperty, 85.0);  // ボタンの幅を指定


            // 初期スタイル設定
            buttonFactory.SetValue(Button.BorderBrushProperty, new SolidColorBrush(Colors.Black)); // 初期の枠線色
            buttonFactory.SetValue(Button.ForegroundProperty, new SolidColorBrush(Colors.White)); // 初期の文字色
            buttonFactory.SetValue(Button.FontSizeProperty, (Double)13); //フォントサイズを指定


            // スタイルを作成
            Style buttonStyle = new Style(typeof(Button));

            // デフォルトスタイルを設定
            buttonStyle.Setters.Add(new Setter(Button.BackgroundProperty, Brushes.Black));

            // カラーコードからブラシを作成
            var blueBrush = (SolidColorBrush)new BrushConverter().ConvertFromString("#FF009B64");
            var redBrush = (SolidColorBrush)new BrushConverter().ConvertFromString("#FFFF0000");

            //▽DataTableの計算結果(Columns7,Columns8)が両方OKの時のみ指定色をセット
            var multitrigger = new MultiDataTrigger();
            // Background is set only through the style, not with SetValue, because a local value
            // on the button would take precedence over the style triggers and the colours below
            // would never show.
            multitrigger.Conditions.Add(new Condition { Binding = new Binding("Columns7"), Value = Properties.Resources.ACTS_CS_00062 });
            multitrigger.Conditions.Add(new Condition { Binding = new Binding("Columns8"), Value = Properties.Resources.ACTS_CS_00062 });
                multitrigger.Setters.Add(new Setter(Button.BackgroundProperty, blueBrush));
            buttonStyle.Triggers.Add(multitrigger);
            //▽DataTableの計算結果(Columns7)が「NG」の時は指定色でレッドをセット
            var trigger = new DataTrigger
            {
               
                Binding = new Binding("Columns7"),
                Value = Properties.Resources.ACTS_CS_00063
            };
            trigger.Setters.Add(new Setter(Button.BackgroundProperty, redBrush));
            buttonStyle.Triggers.Add(trigger);

            //▽DataTableの計算結果(Columns8)が「NG」の時は指定色でレッドをセット
            var trigger1 = new DataTrigger
             {

                 Binding = new Binding("Columns8"),
                 Value = Properties.Resources.ACTS_CS_00063
             };
            trigger1.Setters.Add(new Setter(Button.BackgroundProperty, redBrush));
            buttonStyle.Triggers.Add(trigger1);

            //ボタンのスタイル
            buttonFactory.SetValue(Button.StyleProperty, buttonStyle);

            //ボタンのクリックハンドラ
            buttonFactory.AddHandler(Button.ClickEvent, new RoutedEventHandler(DynamicDetailButton_Click));
           
            //ボタンのデータテンプレート
            dataTemplate.VisualTree = buttonFactory;

            return dataTemplate;
        }

        //仮選定の一覧表示テーブルの見出しをCaptionから設定する
        private void EnableHeaderFromCaption(DataGrid dataGrid)
        {
            // Registered once from the constructor and runs for every generated column on each
            // ItemsSource change. It acts only when the source is a DataView containing the
            // column, and then uses that column's Caption, which StoreColumnNameToCaption filled
            // with the original header text.
            dataGrid.AutoGeneratingColumn += (s, e) =>
            {
                var column = e.Column as DataGridBoundColumn;
                if (column == null) return;


                var gridElem = s as DataGrid;
                if (gridElem == null) return;

                var dataView = gridElem.ItemsSource as DataView;
                if (dataView == null ) return;

                var propName = e.PropertyName;
                if (!dataView.Table.Columns.Contains(propName))
                    return;

                // Underscores are doubled because WPF treats a single underscore in header content
                // as an access-key marker; a header "A_B" would otherwise display as "AB".
                string displayName = dataView.Table.Columns[propName].Caption ?? string.Empty;

                // ヘッダーは生の文字列を直接セットする 
                column.Header = displayName.Replace("_", "__");
            };
        }


        /// <summary>
        /// Moves each column name into its Caption and renames the column to "Columns" plus its
        /// index, so headers "No" and "x[s]" become Columns0 and Columns1 with their text kept as
        /// captions. The fixed names let the triggers and the detail button bind by position
        /// regardless of the localised header text. The table is changed in place and returned, and
        /// ToArray only forces the lazy Select to run.
        /// </summary>
        private DataTable StoreColumnNameToCaption(DataTable dt)
        {
            Enumerable.Range(0, dt.Columns.Count)
                      .Select(i =>
                      {
                          dt.Columns[i].Caption = dt.Columns[i].ColumnName;
                          dt.Columns[i].ColumnName = "Columns" + i;
                          return i;
                      })
                      .ToArray();

            return dt;
        }

        /// <summary>
        /// Copies each Caption back into ColumnName on the same table instance and returns it.
        /// </summary>
        private DataTable RestoreColumnNameToCaption(DataTable dt)
        {
            Enumerable.Range(0, dt.Columns.Count)
                      .Select(i =>
                      {
                          dt.Columns[i].ColumnName = dt.Columns[i].Caption;
                          return i;
                      })
                      .ToArray();

            return dt;
        }

        private void Rotary_MotionStrokeTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // sender を TextBox 型にキャストして、null のチェックをする
            if (sender is TextBox textBox)
            {
                // フォーカスが当たったときのテキストボックスの値を控えておく
                pre_motionstroke_textBox = textBox.Text;
            }
        }

        /// <summary>
        /// Rejects an edit by restoring the focus-time text: empty text gives an error, non-numeric
        /// text or zero a warning. A valid changed value turns red only after a list has been
        /// shown, for example "90" edited to "120"; typing the focus-time value back does not turn
        /// it black, since only the start button resets the colour.
        /// </summary>
        private void Rotary_MotionStrokeTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // sender を TextBox 型にキャストして、null のチェックをする
            if (sender is TextBox textBox)
            {
                string text = textBox.Text;

                if (string.IsNullOrEmpty(text))
                {
                    // 入力ミス、テキストボックスに値が無い場合は一つ前の値に戻す
                    textBox.Text = pre_motionstroke_textBox;
                    MessageBox.Show(Properties.Resources.ACTS_CS_00065, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                double num;
                if (!double.TryParse(text, out num))
                {
                    // 入力ミス、テキストボックスに数値では無い値が入っていた場合は一つ前の値に戻す
                    textBox.Text = pre_motionstroke_textBox;
                    MessageBox.Show(Properties.Resources.ACTS_CS_00066, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // Zero is compared after parsing, so "0.0" and "-0" are rejected as well; negative
                // values are accepted.
                if (num == 0)
                {
                    // 入力ミス、0が入力された場合は一つ前の値に戻す
                    textBox.Text = pre_motionstroke_textBox;
                    MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }


                // 値が変更されている場合は、テキストボックスの色を赤に変更

                if (text != pre_motionstroke_textBox && Flag_textcolor == true)
                {
                    textBox.Foreground = Brushes.Red;
                };
            }
          
        }


        // テキストボックスにフォーカスが当たった時
        private void Rotary_TactTimeTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // sender を TextBox 型にキャストして、null のチェックをする
            if (sender is TextBox textBox)
            {
                // フォーカスが当たったときのテキストボックスの値を控えておく
                pre_tacttime_textBox = textBox.Text;
            }
        }

        // テキストボックスからフォーカスが外れた時
        private void Rotary_TactTimeTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // sender を TextBox 型にキャストして、null のチェックをする
            if (sender is TextBox textBox)
            {
                // Same rules as the stroke handler, with pre_tacttime_textBox as the baseline that
                // is restored on a rejected edit.
                string text = textBox.Text;

                if (string.IsNullOrEmpty(text))
                {
                    // 入力ミス、テキストボックスに値が無い場合は一つ前の値に戻す
                    textBox.Text = pre_tacttime_textBox;
                    MessageBox.Show(Properties.Resources.ACTS_CS_00065, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                double num;
                if (!double.TryParse(text, out num))
                {
                    // 入力ミス、テキストボックスに数値では無い値が入っていた場合は一つ前の値に戻す
                    textBox.Text = pre_tacttime_textBox;
                    MessageBox.Show(Properties.Resources.ACTS_CS_00066, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                if (num == 0)
                {
                    // 入力ミス、0が入力された場合は一つ前の値に戻す
                    textBox.Text = pre_tacttime_textBox;
                    MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                // 値が変更されている場合は、テキストボックスの色を赤に変更
                if (text != pre_tacttime_textBox && Flag_textcolor == true)
                {
                    textBox.Foreground = Brushes.Red;
                };
            }

        }

        // mounting_postionの選択肢が切り替えられた時
        private void Rotary_RButton_Posissionig_Checked(object sender, RoutedEventArgs e)
        {
            // Stores the Content text of whichever mounting button raised Checked; the numeric
            // code is taken separately from IsChecked when the start button runs.
            if (sender is RadioButton radioButton)
            {
                selectedText_POSI = radioButton.Content.ToString();
            }
        }

        // Controllerの選択肢が切り替えられた時
        private void Rotary_RButton_Controller_Checked(object sender, RoutedEventArgs e)
        {

            // Same pattern for the controller pair, feeding selectedText_CTRL.
            if (sender is RadioButton radioButton)
            {
                selectedText_CTRL = radioButton.Content.ToString();
            }
        }

        // Optionの選択肢が切り替えられた時
        private void OptionSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem is either a ComboBoxItem, whose Content is used, or a plain string like
            // the item added in the constructor, which is used through ToString. The previous
            // value is updated on every change, so red marks a change from the last selection
            // rather than from the value used in the last run.
            if (sender is ComboBox comboBox && comboBox.SelectedItem != null)
            {
                // 現在選択されているアイテムを確認
                if (comboBox.SelectedItem is ComboBoxItem selectedComboBoxItem)
                {
                    selectedText_OPTION = selectedComboBoxItem.Content.ToString();
                }
                else
                {
                    selectedText_OPTION = comboBox.SelectedItem.ToString();
                }

                // 新しい値が取得できている場合
                if (selectedText_OPTION != null)
                {
                    //前回の値と違う場合に、色を変更
                    if (selectedText_OPTION.ToString() != pre_option_comboBox && Flag_textcolor == true)
                    {
                        comboBox.Foreground = Brushes.Red;
                    }

                    // 今回の値を控えておく
                    pre_option_comboBox = selectedText_OPTION;
                }
            }
        }

        // 入力された文字が数値か判定
        private void Rotary_TotalMass_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // 大きすぎる数字が入力されると、エラーが出るため(OverflowException)、入力に制限をかける

            var textBox = sender as TextBox;
            // Builds the text as it would be after this keystroke by replacing the selection with
            // the typed characters, so typing over a selection or in the middle is judged on the
            // whole result. With "12.34" and "5" typed at the end, "12.345" matches; one more
            // digit gives "12.3455", which fails and is blocked. Digits before the dot are
            // unlimited, and signs or separators other than one dot never match.
            string newValue = textBox.Text.Remove(textBox.SelectionStart, textBox.SelectionLength)
                       .Insert(textBox.SelectionStart, e.Text);

            // 小数点以下3桁を許可する正規表現
            var regex = new Regex(@"^[0-9]*\.?[0-9]{0,3}$");

            // Handled set to true swallows the keystroke, leaving the text unchanged.
            e.Handled = !regex.IsMatch(newValue);

        }

        //スペースキーの入力を無効化
        private void Rotary_TotalMass_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space is blocked in the key handler because a TextBox does not report it through
            // PreviewTextInput.
            if (e.Key == System.Windows.Input.Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Applies the same pattern to the pasted string alone, not to the text that would result,
        /// and cancels any paste that carries no plain string data.
        /// </summary>
        private void Rotary_TotalMass_Pasting(object sender, DataObjectPastingEventArgs e)
        {

            //貼り付けの時の処理
            if (e.DataObject.GetDataPresent(typeof(String)))
            {

                // ペーストされた文字列を取得
                String pasteText = (String)e.DataObject.GetData(typeof(String));

                // 小数点以下3桁を許可する正規表現を定義
                var regex = new Regex(@"^[0-9]*\.?[0-9]{0,3}$");

                //貼り付けデータが正規表現に合わない場合は貼り付けを禁止
                if (!regex.IsMatch(pasteText))
                {
                    //取り消し
                    e.CancelCommand();
                }
            }
            else
            {
                //取り消し
                e.CancelCommand();
            }
        }

        //詳細選定ボタンイベント処理（仮選定から条件入力へ）
        private void DynamicDetailButton_Click(object sender, RoutedEventArgs e)
        {

             // Prefills the condition tab from the clicked row: resets everything through
             // InitCondition, locks the single model, maps the row's Columns1 text "10", "30" or
             // "50" to size indices 0 to 2, takes posture and controller from the provisional
             // radio buttons, the angle from the provisional stroke, velocity from Columns4 and
             // both acceleration and deceleration from Columns3. Any other size text leaves the
             // size unselected. The colour reset and tab switch at the end run even when the
             // sender carries no row.
             Button button = sender as Button;

            if (button != null)
            {
                // 行の DataContext を取得
                var loadRow = button.DataContext as System.Data.DataRowView;
                if (loadRow != null)
                {
                    InitCondition();

                    View_cmb_RotaryCondition_Model.Items.Clear();
                    View_cmb_RotaryCondition_Model.Items.Add("FGRC");
                    // Selecting the model fires View_cmb_RotaryCondition_Model_SelectionChanged,
                    // which rebuilds the size list (10, 30, 50) and the controller list (FENLATIA,
                    // ECG). The size and controller indices set below only take effect because
                    // that has already run.
                    View_cmb_RotaryCondition_Model.SelectedIndex = 0;
                    // Disabled so the model taken from the row cannot be changed on the condition
                    // page.
                    View_cmb_RotaryCondition_Model.IsEnabled = false;

                    string work;
                    work = loadRow["Columns1"].ToString() ?? "10";
                    switch (work)
                    {
                        case "10":
                            View_cmb_RotaryCondition_Size.SelectedIndex = 0;
                            break;
                        case "30":
                            View_cmb_RotaryCondition_Size.SelectedIndex = 1;
                            break;
                        case "50":
                            View_cmb_RotaryCondition_Size.SelectedIndex = 2;
                            break;
                    }

                    // Motor set, lead, stroke and option each get one fixed item and are disabled;
                    // the stroke is fixed at 360, and CreateCsvPath and CheckItems read these
                    // selections and texts.
                    View_cmb_RotaryCondition_MotSet.Items.Clear();
                    View_cmb_RotaryCondition_MotSet.Items.Add("-");
                    View_cmb_RotaryCondition_MotSet.SelectedIndex = 0;
                    View_cmb_RotaryCondition_MotSet.IsEnabled = false;

                    View_cmb_RotaryConditions_Lead.Items.Clear();
                    View_cmb_RotaryConditions_Lead.Items.Add("-");
                    View_cmb_RotaryConditions_Lead.SelectedIndex = 0;
                    View_cmb_RotaryConditions_Lead.IsEnabled = false;

                    View_cmb_RotaryCondition_Stroke.Items.Clear();
                    View_cmb_RotaryCondition_Stroke.Items.Add("360");
                    View_cmb_RotaryCondition_Stroke.SelectedIndex = 0;
                    View_cmb_RotaryCondition_Stroke.IsEnabled = false;

                    View_cmb_RotaryConditions_Option.Items.Clear();
                    View_cmb_RotaryConditions_Option.Items.Add(Properties.Resources.ACTS_CS_00015);
                    View_cmb_RotaryConditions_Option.SelectedIndex = 0;
                    View_cmb_RotaryConditions_Option.IsEnabled = false;




                    View_cmb_RotaryConditions_Posture.Items.Clear();
                    // Posture items are re-added here and selected only when one of the
                    // provisional mounting buttons is checked; the controller items were already
                    // rebuilt by the model handler when the model was selected.
                    View_cmb_RotaryConditions_Posture.Items.Add(Properties.Resources.ACTS_CS_00068);
                    View_cmb_RotaryConditions_Posture.Items.Add(Properties.Resources.ACTS_CS_00069);
                    if (Rotary_RButton_Horizontal.IsChecked == true)
                    {
                        View_cmb_RotaryConditions_Posture.SelectedIndex = 0;
                    }
                    else if (Rotary_RButton_Wall.IsChecked == true)
                    {
                        View_cmb_RotaryConditions_Posture.SelectedIndex = 1;
                    }

                    if (Rotary_RButton_FENLATIA.IsChecked == true)
                    {
                        View_cmb_RotaryConditions_Ctrl.SelectedIndex = 0;
                    }
                    else if (Rotary_RButton_ECG.IsChecked == true)
                    {
                        View_cmb_RotaryConditions_Ctrl.SelectedIndex = 1;
                    }

                    View_cmb_RotaryCondition_OpeMethod.Items.Clear();
                    View_cmb_RotaryCondition_OpeMethod.Items.Add(Properties.Resources.ACTS_CS_00040);
                    View_cmb_RotaryCondition_OpeMethod.Items.Add(Properties.Resources.ACTS_CS_00041);
                    // Index 0 is the first operation method. CrateSpeedChart and CheckItems treat
                    // ACTS_CS_00041 as the pressing method that needs the press distance and press
                    // speed inputs.
                    View_cmb_RotaryCondition_OpeMethod.SelectedIndex = 0;

                    View_text_RotaryCondition_Position.Text = Rotary_MotionStroke_Text.Text;

                    string moto;
                    moto = loadRow["Columns4"].ToString() ?? "";
                    View_text_RotaryCondition_Velocity.Text = moto;

                    string moto2;
                    moto2 = loadRow["Columns3"].ToString() ?? "";
                    View_text_RotaryConditions_Acc.Text = moto2;
                    // Deceleration is seeded with the same row value as acceleration.
                    View_text_RotaryConditions_Decc.Text = moto2;
                }
            }
            // Clears red marks that an earlier result run left on the condition inputs.
            TextColorInit();


            // Tab indices used by the navigation handlers: 0 provisional list, 1 conditions, 2
            // load conditions, 3 results.
            SelectionState_TabControl.SelectedIndex = 1;
        }
        //仮選定スキップボタン
        private void SkipTempSlect_Button_Click(object sender, RoutedEventArgs e)
        {
            // Same reset and fixed entries as the detail button, but nothing comes from a
            // provisional row: size, posture, controller and operation method stay unselected
            // after InitCondition, and the re-added posture and method items are not selected
            // either.
            TextColorInit();
            InitCondition();

            View_cmb_RotaryCondition_Model.Items.Clear();
            View_cmb_RotaryCondition_Model.Items.Add("FGRC");
            // The model is selected while no size is chosen, so the model handler enables only the
            // size box and disables the load group boxes until a size is picked.
            View_cmb_RotaryCondition_Model.SelectedIndex = 0;
            View_cmb_RotaryCondition_Model.IsEnabled = false;

            View_cmb_RotaryCondition_MotSet.Items.Clear();
            View_cmb_RotaryCondition_MotSet.Items.Add("-");
            View_cmb_RotaryCondition_MotSet.SelectedIndex = 0;
            View_cmb_RotaryCondition_MotSet.IsEnabled = false;

            View_cmb_RotaryConditions_Lead.Items.Clear();
            View_cmb_RotaryConditions_Lead.Items.Add("-");
            View_cmb_RotaryConditions_Lead.SelectedIndex = 0;
            View_cmb_RotaryConditions_Lead.IsEnabled = false;

            View_cmb_RotaryCondition_Stroke.Items.Clear();
            View_cmb_RotaryCondition_Stroke.Items.Add("360");
            View_cmb_RotaryCondition_Stroke.SelectedIndex = 0;
            View_cmb_RotaryCondition_Stroke.IsEnabled = false;

            View_cmb_RotaryConditions_Option.Items.Clear();
            View_cmb_RotaryConditions_Option.Items.Add(Properties.Resources.ACTS_CS_00015);
            View_cmb_RotaryConditions_Option.SelectedIndex = 0;
            View_cmb_RotaryConditions_Option.IsEnabled = false;

            View_cmb_RotaryConditions_Posture.Items.Clear();
            View_cmb_RotaryConditions_Posture.Items.Add(Properties.Resources.ACTS_CS_00068);
            View_cmb_RotaryConditions_Posture.Items.Add(Properties.Resources.ACTS_CS_00069);

            View_cmb_RotaryCondition_OpeMethod.Items.Clear();
            View_cmb_RotaryCondition_OpeMethod.Items.Add(Properties.Resources.ACTS_CS_00040);
            View_cmb_RotaryCondition_OpeMethod.Items.Add(Properties.Resources.ACTS_CS_00041);

            SelectionState_TabControl.SelectedIndex = 1;
        }

        //テキストボックスの色初期化
        private void TextColorInit()
        {
            // Resets only the condition-page inputs to black; the load-page inputs are recoloured
            // by CheckItems during each result run.
            View_text_RotaryCondition_Position.Foreground = new SolidColorBrush(Colors.Black);
            View_text_RotaryCondition_Velocity.Foreground = new SolidColorBrush(Colors.Black);
            View_text_RotaryConditions_Acc.Foreground = new SolidColorBrush(Colors.Black);
            View_text_RotaryConditions_Decc.Foreground = new SolidColorBrush(Colors.Black);
            View_text_RotaryCondition_PressDist.Foreground = new SolidColorBrush(Colors.Black);
            View_text_RotaryCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Black);
            View_text_RotaryCondition_PressRate.Foreground = new SolidColorBrush(Colors.Black);
            View_text_RotaryCondition_PressForce.Foreground = new SolidColorBrush(Colors.Black);
        }

        //ここで全ての条件を初期化
        private void InitCondition()
        {
            // Deselects every condition combo and empties every input and comment box so values
            // from an earlier row or run cannot carry into the new one.
            View_cmb_RotaryCondition_Model.SelectedIndex = -1;
            View_cmb_RotaryCondition_Size.SelectedIndex = -1;
            View_cmb_RotaryCondition_MotSet.SelectedIndex = -1;
            View_cmb_RotaryConditions_Lead.SelectedIndex = -1;
            View_cmb_RotaryCondition_Stroke.SelectedIndex = -1;
            View_cmb_RotaryConditions_Option.SelectedIndex = -1;
            View_cmb_RotaryConditions_Posture.SelectedIndex = -1;
            View_cmb_RotaryConditions_Ctrl.SelectedIndex = -1;
            View_cmb_RotaryCondition_OpeMethod.SelectedIndex = -1;
            View_text_RotaryCondition_Position.Text = string.Empty;
            View_text_RotaryCondition_Velocity.Text = string.Empty;
            View_text_RotaryConditions_Acc.Text = string.Empty;
            View_text_RotaryConditions_Decc.Text = string.Empty;
            View_text_RotaryCondition_PressDist.Text = string.Empty;
            View_text_RotaryCondition_PressSpeed.Text = string.Empty;
            View_text_RotaryCondition_PressRate.Text = string.Empty;
            View_text_RotaryCondition_PressForce.Text = string.Empty;
            TextBlock_Condition_Comment.Text = string.Empty;
            TextBlock_result_Comment.Text = string.Empty;

            View_text_ThrustLoad.Text = string.Empty;
            View_text_RadialLoad.Text = string.Empty;
            View_text_MomentLoad.Text = string.Empty;
            View_text_RotaryCondition_ReqPower.Text = string.Empty;
            View_text_RotaryCondition_DistSiteOfAct.Text = string.Empty;

            //抵抗負荷のDataGridを初期化
            if (ViewModelHolder._rotary_Selection_vm != null)
            {
                // Also resets the resistance-load rows in the shared view model, whose total row
                // CheckItems reads later.
                ViewModelHolder._rotary_Selection_vm.InitializeResiLoadDataGrid();
            }
        }

        //モデルが選択された時の処理
        private void View_cmb_RotaryCondition_Model_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Rebuilds the size and controller lists and loads the static-load and allowable-load
            // images. What gets enabled depends on the size selection at entry: with none, only
            // the size box; otherwise the model-dependent boxes and all load group boxes. Clearing
            // the size items also drops any size selection.
            object model = View_cmb_RotaryCondition_Model.SelectedItem;

            object Size = View_cmb_RotaryCondition_Size.SelectedItem;
            string work = String.Empty;
            if (Size == null)
            {
                EnableModelCondition(0);
                View_cmb_RotaryCondition_Size.IsEnabled = true;
                MoveGroupbox.IsEnabled = false;
                AllowableLoadGroupbox.IsEnabled = false;
                StaticLoadGroupbox.IsEnabled = false;
                ResistLoadGroupbox.IsEnabled = false;
                InertialLoadGroupbox.IsEnabled = false;
            }
            else
            {
                EnableModelCondition(1);
                MoveGroupbox.IsEnabled = true;
                AllowableLoadGroupbox.IsEnabled = true;
                StaticLoadGroupbox.IsEnabled = true;
                ResistLoadGroupbox.IsEnabled = true;
                InertialLoadGroupbox.IsEnabled = true;
            }

            View_cmb_RotaryCondition_Size.Items.Clear();
            View_cmb_RotaryCondition_Size.Items.Add("10");
            View_cmb_RotaryCondition_Size.Items.Add("30");
            View_cmb_RotaryCondition_Size.Items.Add("50");

            View_cmb_RotaryConditions_Ctrl.Items.Clear();
            View_cmb_RotaryConditions_Ctrl.Items.Add("FENLATIA");
            View_cmb_RotaryConditions_Ctrl.Items.Add("ECG");

            //静的負荷図
            if ((string)model == "FGRC")
            {
                work = @"ActLibrary.images.FGRC_StatLoadImage.png";
            }
            else
            {
                work = @"ActLibrary.images.FGRC_StatLoadImage.png";
            }
            CreateImage(RotaryStaticLoadImage, work);


            //許容負荷図
            if ((string)model == "FGRC")
            {
                work = @"ActLibrary.images.FGRC_ThrustImage.png";
            }
            CreateImage(RotaryAllowableImage, work);
        }

        //モデルの条件選択ボックスの選択可不可を制御
        private void EnableModelCondition(int enable)
        {
            // Value 1 enables size, stroke, posture and controller; any other value disables those
            // plus motor set, lead and option. Motor set, lead and option are never enabled here,
            // so they keep the disabled state the callers give them.
            if (enable == 1)
            {
                View_cmb_RotaryCondition_Size.IsEnabled = true;
                View_cmb_RotaryCondition_Stroke.IsEnabled = true;
                View_cmb_RotaryConditions_Posture.IsEnabled = true;
                View_cmb_RotaryConditions_Ctrl.IsEnabled = true;
            }
            else
            {
                View_cmb_RotaryCondition_Size.IsEnabled = false;
                View_cmb_RotaryCondition_MotSet.IsEnabled = false;
                View_cmb_RotaryConditions_Lead.IsEnabled = false;
                View_cmb_RotaryCondition_Stroke.IsEnabled = false;
                View_cmb_RotaryConditions_Option.IsEnabled = false;
                View_cmb_RotaryConditions_Posture.IsEnabled = false;
                View_cmb_RotaryConditions_Ctrl.IsEnabled = false;
            }
    }

        private void View_cmb_RotaryCondition_Size_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Mirrors the model handler: with no model selected it enables only the model box,
            // otherwise it enables the model-dependent boxes and every load group box.
            object model = View_cmb_RotaryCondition_Model.SelectedItem;
            object Size = View_cmb_RotaryCondition_Size.SelectedItem;
            if (model == null)
            {
                EnableModelCondition(0);
                View_cmb_RotaryCondition_Model.IsEnabled = true;
                MoveGroupbox.IsEnabled = false;
                AllowableLoadGroupbox.IsEnabled = false;
                StaticLoadGroupbox.IsEnabled = false;
                ResistLoadGroupbox.IsEnabled = false;
                InertialLoadGroupbox.IsEnabled = false;
            }
            else
            {
                EnableModelCondition(1);
                MoveGroupbox.IsEnabled = true;
                AllowableLoadGroupbox.IsEnabled = true;
                StaticLoadGroupbox.IsEnabled = true;
                ResistLoadGroupbox.IsEnabled = true;
                InertialLoadGroupbox.IsEnabled = true;
            }
        }

        //位置
        private void View_text_RotaryCondition_Position_LostFocus(object sender, RoutedEventArgs e)
        {
            // The lost-focus checks only warn and paint red; they never restore or change the
            // text, and an empty box passes silently. Position, acceleration, deceleration, press
            // distance and the load inputs use JudgePositiveNum, while velocity, press speed and
            // press rate use JudgeInteger.
            JudgePositiveNum(View_text_RotaryCondition_Position);
        }

        //速度
        private void View_text_RotaryCondition_Velocity_LostFocus(object sender, RoutedEventArgs e)
        {
            JudgeInteger(View_text_RotaryCondition_Velocity);
        }
        //加速度
        private void View_text_RotaryConditions_Acc_LostFocus(object sender, RoutedEventArgs e)
        {
            JudgePositiveNum(View_text_RotaryConditions_Acc);
        }
        //減速度
        private void View_text_RotaryConditions_Decc_LostFocus(object sender, RoutedEventArgs e)
        {
            JudgePositiveNum(View_text_RotaryConditions_Decc);
        }
        //押付方向距離
        private void View_text_RotaryCondition_PressDist_LostFocus(object sender, RoutedEventArgs e)
        {
            JudgePositiveNum(View_text_RotaryCondition_PressDist);
        }
        //押付速度
        private void View_text_RotaryCondition_PressSpeed_LostFocus(object sender, RoutedEventArgs e)
        {
            JudgeInteger(View_text_RotaryCondition_PressSpeed);
        }

        //トルク率
        private void View_text_RotaryCondition_PressRate_LostFocus(object sender, RoutedEventArgs e)
        {

            // The range check runs when the box is empty or holds a non-negative integer; an empty
            // box therefore reaches CheckPressRate, where the parse fails and the warning is
            // shown.
            if (JudgeInteger(View_text_RotaryCondition_PressRate) == true)
            {
                CheckPressRate();
            }
        }

        //押付力チェック
        private void CheckPressRate()
        {
            //押付力
            double press = 0;
            // Looks up the first Pressure.csv row whose first cell is model, "-" and size, for
            // example size 30 of a model named X gives "X-30". Columns 1 to 3 become
            // pressdata[1..3]: the maximum press value, then the lower and upper rate limits. A
            // rate inside the limits yields b * Press_Max / 100, so Press_Max 20 and rate 50 give
            // "(=10.00[Nm])", and row 8 gets the ACTS_CS_00062 judgement.
            double MinPress = 0;
            double MaxPress = 0;

            //シート内のDataを一括処理
            List<List<string>> PressData = new List<List<string>>();
            // The resource name is built from the model text, e.g. model X gives
            // "ActLibrary.Pressure.X.Pressure.csv"; a null result is tolerated below and leaves n
            // at -1.
            PressData = CsvReaderBasic.ReadCsv("ActLibrary.Pressure." + View_cmb_RotaryCondition_Model.Text + ".Pressure.csv");

            //検索条件
            string SerchName = View_cmb_RotaryCondition_Model.Text + "-" + View_cmb_RotaryCondition_Size.Text;
            int n = -1;

            if (PressData != null)
            {
                for (int i = 0; i < PressData.Count; i++)
                {
                    if (PressData[i][0] == SerchName)
                    {
                        n = i;
                        break;
                    }
                }
            }
            if (n >= 0)
            {
                //PressureフォルダCsvのデータを切り出して配列pressdataに格納する
                //[最大押付力][最大推奨トルク率][最小押付トルク率]
                pressdata.Clear();
                pressdata.Add(0);
                for (int i = 1; i < PressData[n].Count; i++)
                {
                    // float.Parse uses the current culture and throws on an empty or non-numeric
                    // cell.
                    pressdata.Add(float.Parse(PressData[n][i]));
                }

                Press_Max = pressdata[1];
                MinPress = pressdata[2];
                MaxPress = pressdata[3];
            }
            else
            {
                // With no matching row the limits stay 0 and Press_Max keeps its previous value,
                // so only a rate of exactly 0 passes the range test below.
                MessageBox.Show(Properties.Resources.ACTS_CS_00074, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            //PressRateの値が最小値と最大値の間か判定
            float b;
            if ((float.TryParse(View_text_RotaryCondition_PressRate.Text, out b)))
            {
                if ((MinPress <= b) && (b <= MaxPress))
                {
                    press = b * Press_Max / 100;
                    View_text_RotaryCondition_PressForce.Text = "(=" + press.ToString("F2") + "[Nm])";
                    View_text_RotaryCondition_PressRate.Foreground = new SolidColorBrush(Colors.Black);
                    dataGrid_Result_Rotary[8].ResultColumn3 = Properties.Resources.ACTS_CS_00062;
                }
                else
                {
                    View_text_RotaryCondition_PressRate.Foreground = new SolidColorBrush(Colors.Red);
                    View_text_RotaryCondition_PressForce.Text = "";
                    dataGrid_Result_Rotary[8].ResultColumn3 = Properties.Resources.ACTS_CS_00063;
                }

                //ダイアログ用処理
                dataGrid_Result_Rotary[8].ResultColumn1 = Convert.ToInt32(MinPress).ToString() + "～" + Convert.ToInt32(MaxPress).ToString();
                dataGrid_Result_Rotary[8].ResultColumn2 = View_text_RotaryCondition_PressRate.Text;
            }
            else
            {
                View_text_RotaryCondition_PressRate.Foreground = new SolidColorBrush(Colors.Red);
                MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        //仮選定画面に戻る
        private void BottunTempSelectBack_Click(object sender, RoutedEventArgs e)
        {
            // Going back to the provisional list keeps everything entered on the condition page.
            SelectionState_TabControl.SelectedIndex = 0;
        }

        //負荷条件画面への遷移
        private void BottunDetailSelect1_Click(object sender, RoutedEventArgs e)
        {
                // Moves to the load-condition page without validating the condition inputs.
                SelectionState_TabControl.SelectedIndex = 2;
        }

        //条件入力画面へ戻る
        private void BottunDetailSelect1Back_Click(object sender, RoutedEventArgs e)
        {
            SelectionState_TabControl.SelectedIndex = 1;
        }

        //条件選択の計算
        private void BottunDetailSelectRes_Click(object sender, RoutedEventArgs e)
        {
            // Runs the detailed check in a fixed order: reset flags and result rows, load both
            // model CSVs, check acceleration and deceleration and build the payload curve, check
            // the motion inputs and build the speed profile, run CheckItems only if all of that
            // succeeded, then refresh the grid, draw charts, write comments, rebuild model numbers
            // and show tab 3. Later steps read fields set by earlier ones, and the tab switch
            // happens even when checks fail.
            string path_inertia;
            string path_speed;
            bool result = true;

            CalcChart calcChart = new CalcChart();


            //Textboxの色を初期化
            TextColorInit();

            //それぞれのフラグを立てる
            model_flag = true;
            condition_flag = true;
            draw_payloadchart_flag = true;
            draw_speedchart_flag = true;

            //チェック結果の初期化
            for (int n = 0; n < dataGrid_Result_Rotary.Count; n++)
            {
                // Rows whose check does not run this time show "-" instead of stale results; the
                // PDF export reads these same values.
                dataGrid_Result_Rotary[n].ResultColumn1 = "-";
                dataGrid_Result_Rotary[n].ResultColumn2 = "-";
                dataGrid_Result_Rotary[n].ResultColumn3 = "-";
            }

            //Csvファイル読み込み前にクリアしておく
            if (inertiadata != null)
            {
                inertiadata.Clear();
            }
            if (speeddata != null)
            {
                speeddata.Clear();
            }

            //選択されたモデルに従ってPathを生成してCSVからデータを読み込みリストへ格納
            path_inertia = CreateCsvPath(0);
            path_speed = CreateCsvPath(1);

            // A missing resource becomes an empty list so the Count checks below work. The model
            // counts as unavailable only when both lists are empty, which clears result,
            // model_flag and both draw flags.
            inertiadata = CsvReaderBasic.ReadCsv(path_inertia) ?? new List<List<string>>();
            speeddata = CsvReaderBasic.ReadCsv(path_speed) ?? new List<List<string>>();

            //モデルデータが存在するか判別する
            if (inertiadata.Count != 0 || speeddata.Count != 0) 
            {
                result = true;
            }
            else
            {
                result = false;
                model_flag = false;
                draw_payloadchart_flag = false;
                draw_speedchart_flag = false;
            }

            //加速度、減速度と速度グラフの条件を判定
            result = CrateInertiaChart(result, calcChart);
            // Each helper returns the running result combined with its own checks. The speed
            // helper computes a profile even when result is already false, while the inertia
            // helper skips its calculation in that case.
            result = CrateSpeedChart(result, calcChart);
            if (result == true)
            {
                //全てのアイテムを比較処理
                CheckItems();
            }

            //Resultテーブルを更新する処理
            View_dgrd_result_Rotary.Items.Refresh();

            //グラフ作成処理
            DrawSpeedGraph(calcChart);
            // Drawing follows CheckItems because CheckItems can change draw_speedchart_flag and
            // sets TatalTorqueSet, which the torque chart uses.
            DrawInertiaTorqueGraph(calcChart);

            //Comment作成処理
            CreateComment();

            //型式選択ウインドウの初期化
            CreateFullModel();

            //タブを【詳細選定】ページへ遷移
            SelectionState_TabControl.SelectedIndex = 3;
        }

        //CSVファイルを選択する
        private string CreateCsvPath(int flag)
        {
            // Builds an embedded resource name. For example, controller FENLATIA, model FGRC, size 30
            // and stroke 360 give
            // "ActLibrary.Horizontal.FENLATIA.FGRC._30._360.標準_G.InertiaTable.csv". The posture choice
            // never changes the path, and both option branches append the same segment. A flag
            // other than 0 or 1 leaves the name ending in a dot.
            string basePath = "ActLibrary.";
            //水平ならば
            basePath += "Horizontal.";

            //ECMGかECGかで分岐
            basePath += (string)View_cmb_RotaryConditions_Ctrl.SelectedItem + ".";
            //モデル
            basePath += (string)View_cmb_RotaryCondition_Model.SelectedItem + ".";
            //サイズ
            basePath += "_" + (string)View_cmb_RotaryCondition_Size.SelectedItem + ".";
            //移動量
            basePath += "_" + (string)View_cmb_RotaryCondition_Stroke.SelectedItem + ".";
            //オプション
            if (View_cmb_RotaryConditions_Option.Text == Properties.Resources.ACTS_CS_00015)
            {
                basePath += "標準_G.";
            }
            else
            {
                basePath += "標準_G.";
            }

            //Flagで読みこむファイルを選択
            if (flag == 0)
            {
                basePath += "InertiaTable.csv";
            }
            else if (flag == 1)
            {
                basePath += "Stroke_Speed.csv";
            }

            return basePath;
        }

        //加速度と減速度の条件判定
        private bool CrateInertiaChart(bool result, CalcChart calcChart)
        {
            //加速度
            double Acc;
            // Acceleration and deceleration are parsed here and again in CrateSpeedChart; a
            // failure marks the box red and clears condition_flag and both draw flags.
            if (!double.TryParse(View_text_RotaryConditions_Acc.Text, out Acc))
            {
                View_text_RotaryConditions_Acc.Foreground = new SolidColorBrush(Colors.Red);
                result = false;
                condition_flag = false;
                draw_payloadchart_flag = false;
                draw_speedchart_flag = false;
            }

            //減速度
            double Dec;
            if (!double.TryParse(View_text_RotaryConditions_Decc.Text, out Dec))
            {
                View_text_RotaryConditions_Decc.Foreground = new SolidColorBrush(Colors.Red);
                result = false;
                condition_flag = false;
                draw_payloadchart_flag = false;
                draw_speedchart_flag = false;
            }

            if (result == true)
            {
                //加速度、減速度のペイロードチャート
                CalcChartArgumentValue calcChartArgumentValue = new CalcChartArgumentValue()
                {
                    Payloaddata = inertiadata,
                    Acc = Acc,
                    AccMin = 0.1,
                    Dec = Dec,
                    DecMin = 0.1
                };

                // Calculated only when every earlier step succeeded, with 0.1 as the minimum for
                // both acceleration and deceleration. Rows 5 and 6 take the spec, setting and
                // judgement texts from CalcChart, and the curve points replace x_speed and
                // y_payload.
                result = calcChart.CalcInertiaChart(calcChartArgumentValue);

                //ダイアログ用処理
                dataGrid_Result_Rotary[5].ResultColumn1 = calcChart.CheckResultAccSpec;
                dataGrid_Result_Rotary[5].ResultColumn2 = calcChart.CheckResultAccSet;
                dataGrid_Result_Rotary[5].ResultColumn3 = calcChart.CheckResultAccJudge;
                dataGrid_Result_Rotary[6].ResultColumn1 = calcChart.CheckResultDecSpec;
                dataGrid_Result_Rotary[6].ResultColumn2 = calcChart.CheckResultDecSet;
                dataGrid_Result_Rotary[6].ResultColumn3 = calcChart.CheckResultDecJudge;

                //ペイロードチャートの目線
                x_speed = calcChart.x_speed;
                y_payload = calcChart.y_payload;
            }

            // These checks run even when the calculation above was skipped, reading the judgement
            // properties of the CalcChart as it stands; anything other than ACTS_CS_00062 paints
            // the box red and stops both charts.
            if (calcChart.CheckResultAccJudge == Properties.Resources.ACTS_CS_00062)
            {
                View_text_RotaryConditions_Acc.Foreground = new SolidColorBrush(Colors.Black);
            }
            else
            {
                View_text_RotaryConditions_Acc.Foreground = new SolidColorBrush(Colors.Red);
                draw_payloadchart_flag = false;
                draw_speedchart_flag = false;
            }

            if (calcChart.CheckResultDecJudge == Properties.Resources.ACTS_CS_00062)
            {
                View_text_RotaryConditions_Decc.Foreground = new SolidColorBrush(Colors.Black);
            }
            else
            {
                View_text_RotaryConditions_Decc.Foreground = new SolidColorBrush(Colors.Red);
                draw_payloadchart_flag = false;
                draw_speedchart_flag = false;
            }

            return result;
        }

        //速度グラフの条件判定
        private bool CrateSpeedChart(bool result, CalcChart calcChart)
        {
            //位置
            double Position;
            // Each required value that fails to parse is painted red and clears condition_flag and
            // the speed-chart flag; the payload chart flag is left as it is.
            if (!double.TryParse(View_text_RotaryCondition_Position.Text, out Position))
            {
                View_text_RotaryCondition_Position.Foreground = new SolidColorBrush(Colors.Red);
                result = false;
                condition_flag = false;
                draw_speedchart_flag = false;
            }

            //速度
            double Velocity;
            if (!double.TryParse(View_text_RotaryCondition_Velocity.Text, out Velocity))
            {
                View_text_RotaryCondition_Velocity.Foreground = new SolidColorBrush(Colors.Red);
                result = false;
                condition_flag = false;
                draw_speedchart_flag = false;
            }

            //加速度
            double Acc;
            if (!double.TryParse(View_text_RotaryConditions_Acc.Text, out Acc))
            {
                View_text_RotaryConditions_Acc.Foreground = new SolidColorBrush(Colors.Red);
                result = false;
                condition_flag = false;
                draw_speedchart_flag = false;
            }

            //減速度
            double Dec;
            if (!double.TryParse(View_text_RotaryConditions_Decc.Text, out Dec))
            {
                View_text_RotaryConditions_Decc.Foreground = new SolidColorBrush(Colors.Red);
                result = false;
                condition_flag = false;
                draw_speedchart_flag = false;
            }

            double PressDistance;
            double PressSpeed;
            // Press distance and press speed are required only when the operation method is
            // ACTS_CS_00041; for any other method both are 0.
            if (View_cmb_RotaryCondition_OpeMethod.Text == Properties.Resources.ACTS_CS_00041)
            {
                //押付方向距離
                if (!double.TryParse(View_text_RotaryCondition_PressDist.Text, out PressDistance))
                {
                    View_text_RotaryCondition_PressDist.Foreground = new SolidColorBrush(Colors.Red);
                    result = false;
                    condition_flag = false;
                    draw_speedchart_flag = false;
                }

                //押付け方向速度
                if (!double.TryParse(View_text_RotaryCondition_PressSpeed.Text, out PressSpeed))
                {
                    View_text_RotaryCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Red);
                    result = false;
                    condition_flag = false;
                    draw_speedchart_flag = false;
                }
            }
            else
            {
                PressDistance = 0;
                PressSpeed = 0;
            }

            //速度グラフの目線
            CalcChartArgumentValue calcChartArgumentValue = new CalcChartArgumentValue()
            {
                MoveMethod = View_cmb_RotaryCondition_OpeMethod.Text.ToString(),
                Position = Position,
                Velocity = Velocity,
                Acc = Acc,
                Dec = Dec,
                PressVelocity = PressSpeed,
                PressDistance = PressDistance,
            };

            //リスト形式で計算結果値を取得する
            calcChart.CalcSpeedChart(calcChartArgumentValue);

            //速度グラフの目線
            x_time = calcChart.x_time;
            // The profile is computed even after a failed parse, with each unparsed value passed
            // as 0 because TryParse sets it so; its time axis, speeds and time list replace the
            // previous fields.
            y_speed = calcChart.y_speed;
            calcChartLifetime = calcChart.CalcChartLifeTime;

            return result;
        }

        //速度グラフの描画
        private void DrawSpeedGraph(CalcChart calcChart)
        {
            // Each call replaces the chart grid's child; the text is updated only when a chart is
            // drawn.
            GridSpeedChart.Children.Clear();
            // The label shows the last x_time value with two decimals, so 0.4567 becomes
            // "0.46[s]". This relies on x_time holding at least one point whenever the flag is
            // true.
            if (draw_speedchart_flag == true)
            {
                //速度グラフを作成
                calcChart.CreateSpeedChartRotary(x_time, y_speed);

                //UI作成
                GridSpeedChart.Children.Add(calcChart.ChartPlotView);

                //x座標の最大値を取得
                string MaxLifeTime = x_time[x_time.Count - 1].ToString("F2");
                Text_PosiTime.Text = Properties.Resources.ACTS_CS_00052 + " = " + MaxLifeTime.ToString() + "[s]";
            }
            else
            {
                //条件が足りない時には空のPlotViewを生成する
                OxyPlot.Wpf.PlotView dummyPlotview = new OxyPlot.Wpf.PlotView();
                GridSpeedChart.Children.Add(dummyPlotview);
            }

            //グラフを再描画
            if (calcChart.ChartPlotModel != null)
            {
                // InvalidatePlot(true) tells OxyPlot to refresh the model's data before redrawing.
                calcChart.ChartPlotModel.InvalidatePlot(true);
            }
        }

        //慣性グラフとトルク確認グラフの描画、PDF用の画像作成
        private void DrawInertiaTorqueGraph(CalcChart calcChart)
        {
            //ダミーウィンドウのサイズを決める
            int dummyWidth = 600;
            // Two PlotViews are built from the same data because a WPF element can have only one
            // parent: one goes into the on-screen grid, the other into a 600x400 Border that is
            // never placed in a window. That border is painted through a VisualBrush into a
            // DrawingVisual for the PDF image.
            int dummyHeight = 400;
            //仮想的にエクスポートするための入れ物
            DrawingVisual visual1 = new DrawingVisual();
            DrawingVisual visual2 = new DrawingVisual();

            GridVeloMomentChart.Children.Clear();
            if (draw_payloadchart_flag == true)
            {

                //画面表示用の慣性グラフ
                PlotView CalcPlotview = calcChart.CreateInertiaChart(x_speed, y_payload, ViewModelHolder._rotary_Selection_vm.SelectedInertia, View_text_RotaryCondition_Velocity.Text);


                //PDF用の慣性グラフ
                PlotView PdfPlotview = calcChart.CreateInertiaChart(x_speed, y_payload, ViewModelHolder._rotary_Selection_vm.SelectedInertia, View_text_RotaryCondition_Velocity.Text);

                //画面に表示
                GridVeloMomentChart.Children.Add(CalcPlotview);

                Border dummyBorder;
                dummyBorder = new Border//ダミーウィンドウに初期化処理を施しインスタンス化
                {
                    Width = dummyWidth,
                    Height = dummyHeight,
                    Child = PdfPlotview,
                    CacheMode = new BitmapCache()
                };

                // The detached border gets no layout pass on its own; without Measure and Arrange
                // it would have zero size and render nothing.
                dummyBorder.Measure(new Size(dummyWidth, dummyHeight));
                dummyBorder.Arrange(new Rect(new Point(), new Size(dummyWidth, dummyHeight)));

                //using →暗黙的にDispose()（リソース解放）が呼び出される
                using (DrawingContext dc = visual1.RenderOpen())
                {
                    VisualBrush vb;
                    vb = new VisualBrush(dummyBorder);

                    // どの矩形範囲にどの色で画像を描くかを指定する
                    dc.DrawRectangle(vb, null, new Rect(new Point(), new Size(dummyWidth, dummyHeight)));
                }



                //アクチュエータトルク確認グラフ
                calcChart.CreateOutPutTorqueChart(x_speed, y_payload, TatalTorqueSet, View_text_RotaryCondition_Velocity.Text);                       

                PlotView CalcPlotview2 = calcChart.CreateOutPutTorqueChart(x_speed, y_payload, TatalTorqueSet, View_text_RotaryCondition_Velocity.Text);

                Border dumBody;
                dumBody = new Border//ダミーウィンドウに初期化処理を施しインスタンス化
                {
                    Width = dummyWidth,
                    Height = dummyHeight,
                    Child = CalcPlotview2,
                    CacheMode = new BitmapCache()
                };

                dumBody.Measure(new Size(dummyWidth, dummyHeight));
                dumBody.Arrange(new Rect(new Point(), new Size(dummyWidth, dummyHeight)));

                //using →暗黙的にDispose()（リソース解放）が呼び出される
                using (DrawingContext dc = visual2.RenderOpen())
                {
                    VisualBrush vb;
                    vb = new VisualBrush(dumBody);

                    // どの矩形範囲にどの色で画像を描くかを指定する
                    dc.DrawRectangle(vb, null, new Rect(new Point(), new Size(dummyWidth, dummyHeight)));
                }
       
                //描画優先度で画像化する
                Dispatcher.Invoke(() =>
                {
                    // Both DrawingVisuals are rasterised at 600x400 and 96 DPI inside a dispatcher
                    // call at Render priority, and the results replace the bitmaps that
                    // CreatePdf_Click exports.
                    RenderTargetBitmap rtb;

                    //ダミーウィンドウに合わせて、エクスポート用元枠の作成
                    rtb = new RenderTargetBitmap(dummyWidth, dummyHeight, 96, 96, PixelFormats.Pbgra32);
                    rtb.Render(visual1);

                    RtbitmapInertia = rtb;


      
                    RenderTargetBitmap rtb0;

                    //ダミーウィンドウに合わせて、エクスポート用元枠の作成
                    rtb0 = new RenderTargetBitmap(dummyWidth, dummyHeight, 96, 96, PixelFormats.Pbgra32);
                    rtb0.Render(visual2);

                    RtbitmapTorque = rtb0;
                },System.Windows.Threading.DispatcherPriority.Render);

            }
            else
            {
                //条件が足りない時には空のPlotViewを生成する
                PlotView dummyPlotview = new PlotView();
                
                GridVeloMomentChart.Children.Add(dummyPlotview);


                // Without charts the PDF still receives 600x400 bitmaps, left blank.
                RtbitmapInertia = new RenderTargetBitmap(dummyWidth, dummyHeight, 96, 96, PixelFormats.Pbgra32);
                RtbitmapTorque = new RenderTargetBitmap(dummyWidth, dummyHeight, 96, 96, PixelFormats.Pbgra32);
            }
        }

        //詳細選定表示ボタンを押した時にコメントを出す
        private void CreateComment()
        {
            // Writes one message per result row judged ACTS_CS_00063, in row order, then notes for
            // a missing model and for unparsed inputs, and shows the same text in both comment
            // blocks. Most messages insert the row's spec text with ACTS_CS_00124 removed.
            TextBlock_Condition_Comment.Text = string.Empty;
            TextBlock_result_Comment.Text = string.Empty;

            if (dataGrid_Result_Rotary[0].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                string work;
                work = dataGrid_Result_Rotary[0].ResultColumn1 ?? "";
                work = work.Replace(Properties.Resources.ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00348 + "\n\u3000" + string.Format(Properties.Resources.ACTS_CS_00349, work) + "\n";
            }

            if (dataGrid_Result_Rotary[1].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                string work;
                work = dataGrid_Result_Rotary[1].ResultColumn1 ?? "";
                work = work.Replace(Properties.Resources.ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00350 + "\n\u3000" + Properties.Resources.ACTS_CS_00351 + "\n";
            }

            if (dataGrid_Result_Rotary[2].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                string work;
                work = dataGrid_Result_Rotary[2].ResultColumn1 ?? "";
                work = work.Replace(Properties.Resources.ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00352 + "\n\u3000" + Properties.Resources.ACTS_CS_00353 + "\n";
            }

            if (dataGrid_Result_Rotary[3].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                //文字列から「0～」を除去
                string work;
                work = dataGrid_Result_Rotary[3].ResultColumn1 ?? "";
                // Drops a leading "0～" and the ACTS_CS_00124 suffix, so "0～270" or "359.9 or less" is shown as the bare limit.
                work = work.Replace("0～", "").Replace(Properties.Resources.ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00079 + "\n\u3000" + string.Format(Properties.Resources.ACTS_CS_00080, work) + "\n";
            }

            if (dataGrid_Result_Rotary[4].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                double a;
                double b;
                // The speed message quotes the largest x_speed value and x_speed[1], so the curve
                // needs at least two points whenever this row is judged ACTS_CS_00063.
                a = x_speed.Max();
                b = x_speed[1];
                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00081 + "\n\u3000" + string.Format(Properties.Resources.ACTS_CS_00360, b.ToString(), a.ToString()) + "\n";
            }

            if (dataGrid_Result_Rotary[5].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                string work;
                work = dataGrid_Result_Rotary[5].ResultColumn1 ?? "";
                work = work.Replace(Properties.Resources.ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00083 + "\n\u3000" + string.Format(Properties.Resources.ACTS_CS_00084, work) + "\n";
            }

            if (dataGrid_Result_Rotary[6].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                string work;
                work = dataGrid_Result_Rotary[6].ResultColumn1 ?? "";
                work = work.Replace(Properties.Resources.ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00085 + "\n\u3000" + string.Format(Properties.Resources.ACTS_CS_00084, work) + "\n";
            }

            if (dataGrid_Result_Rotary[7].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                string work;
                work = dataGrid_Result_Rotary[7].ResultColumn1?? "";
                work = work.Replace(Properties.Resources.ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00087 + "\n\u3000" + string.Format(Properties.Resources.ACTS_CS_00361, work) + "\n";
            }

            if (dataGrid_Result_Rotary[8].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                string work;
                work = dataGrid_Result_Rotary[8].ResultColumn1 ?? "";
                work = work.Replace(Properties.Resources.ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00089 + "\n\u3000" + string.Format(Properties.Resources.ACTS_CS_00139, work) + "\n";
            }

            if (model_flag == false)
            {
                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00097 + "\n";
            }

            if (condition_flag == false)
            {
                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00098;
            }
            TextBlock_result_Comment.Text = TextBlock_Condition_Comment.Text;
        }

        //型式表示を作成する
        private void CreateFullModel()
        {
            // Rebuilds the model-number texts from the combination data of the selected controller
            // kind. The actuator number uses the second kind's cable when the second controller
            // item is selected and the first kind's otherwise. Only the first kind fills the
            // second controller text; only the second fills the accessory and IO cable texts; with
            // no controller selected only the actuator number is set.
            Slider_Selection sliderSelection = new Slider_Selection();
            CreateModel creatModel = new CreateModel();
            Text_SelectActModel.Text = string.Empty;//アクチュエータ型式
            Text_SelectCtrlModel_1.Text = string.Empty;
            Text_SelectCtrlModel_2.Text = string.Empty;
            Text_Attachment2.Text = string.Empty;//付属品簡易型式
            Text_SelectIoCableModel.Text = string.Empty;//IOケーブル型式
            Text_SelectActModel.Text = CreateModelFGRC((string)View_cmb_RotaryConditions_Ctrl.SelectedItem == "ECG" ? subWinCombDataFGRC_ECGB.Cable : subWinCombDataFGRC_ECMGB.Cable);

            if ((string)View_cmb_RotaryConditions_Ctrl.SelectedItem == "FENLATIA")
            {
                Text_SelectCtrlModel_1.Text = sliderSelection.CreateModelFENLATIA_CModel(subWinCombDataFGRC_ECMGB.EndUnit, subWinCombDataFGRC_ECMGB.If, subWinCombDataFGRC_ECMGB.CclkConnector);
                Text_SelectCtrlModel_2.Text = sliderSelection.CreateModelFENLATIA_DModel("B", subWinCombDataFGRC_ECMGB.AxisNum);


                Text_SelectRelayCableModel.Text = creatModel.CreateFullmodelRelayCable(subWinCombDataFGRC_ECMGB.Cable);

            }
            else if ((string)View_cmb_RotaryConditions_Ctrl.SelectedItem == "ECG")
            {
                Text_SelectCtrlModel_1.Text = sliderSelection.CreateModelECG("B", subWinCombDataFGRC_ECGB.If, subWinCombDataFGRC_ECGB.Dinrail, subWinCombDataFGRC_ECGB.IoCable);
                Text_SelectCtrlModel_2.Text = "";
                Text_SelectRelayCableModel.Text = creatModel.CreateFullmodelRelayCable(subWinCombDataFGRC_ECGB.Cable);
                Text_Attachment2.Text = Properties.Resources.ACTS_CS_00123;//付属品簡易型式
                Text_SelectIoCableModel.Text = sliderSelection.CreateModelIoCable(subWinCombDataFGRC_ECGB.IoCable);//IOケーブル型式
            }
        }

        //フルモデル
        private string CreateModelFGRC(string cable)
        {
            // Joins a fixed prefix, the size and a fixed middle part, then three cable characters
            // ending one before the last: a cable "AB-030X" of length 7 gives Substring(3, 3) =
            // "030". A null, empty or four-character-or-shorter cable adds "*" instead.
            string ChosedModelNumber;
            ChosedModelNumber = "FGRC-";
            ChosedModelNumber += (string)View_cmb_RotaryCondition_Size.SelectedItem;
            ChosedModelNumber += "G360NCN-F";
            //ケーブル型式の末尾から長さ部分を取り出す
            if (cable != "" && cable != null && cable.Length > 4)
            {
                ChosedModelNumber += cable.Substring(cable.Length - 4, 3);
            }
            else
            {
                ChosedModelNumber += "*";
            }
            
            return ChosedModelNumber;
        }

        
        
        //各項目の判定
        private void CheckItems()
        {
            // ストロークの数値チェック
            double ConvertStroke;
            if (!double.TryParse(View_cmb_RotaryCondition_Stroke.Text, out ConvertStroke))
            {
                ConvertStroke = 0;
                draw_speedchart_flag = false;
            }
            else
            {
                ConvertStroke = 359.9;
            }

            //位置の数値チェック
            double ConvertPosition;
            if (!double.TryParse(View_text_RotaryCondition_Position.Text, out ConvertPosition))
            {
                ConvertPosition = 0;
                draw_speedchart_flag = false;
            }

            //速度の数値チェック
            double ConvertVelocity;
            if (!double.TryParse(View_text_RotaryCondition_Velocity.Text, out ConvertVelocity))
            {
                ConvertVelocity = 0;
                draw_payloadchart_flag = false;
                draw_speedchart_flag = false;
            }

            //加速度の数値チェック
            double ConvertAcc;
            if (!double.TryParse(View_text_RotaryConditions_Acc.Text, out ConvertAcc))
            {
                ConvertAcc = 0.1;
                draw_payloadchart_flag = false;
                draw_speedchart_flag = false;
            }

            //減速度の数値チェック
            double ConvertDecc;
            if (!double.TryParse(View_text_RotaryConditions_Decc.Text, out ConvertDecc))
            {
                ConvertDecc = 0.1;
                draw_payloadchart_flag = false;
                draw_speedchart_flag = false;
            }

            double ConvertPressDistance;//押付方向距離
            double ConvertPressSpeed;//押付速度

            if (View_cmb_RotaryCondition_OpeMethod.Text == Properties.Resources.ACTS_CS_00041)
            {
                //押付方向距離
                if (!double.TryParse(View_text_RotaryCondition_PressDist.Text, out ConvertPressDistance))
                {
                    ConvertPressDistance = 0;
                    draw_speedchart_flag = false;
                }

                //押付け方向速度
                if (!double.TryParse(View_text_RotaryCondition_PressSpeed.Text, out ConvertPressSpeed))
                {
                    ConvertPressSpeed = 0;
                    draw_speedchart_flag = false;
                }
            }
            else
            {
                ConvertPressDistance = 0;
                ConvertPressSpeed = 0;
            }

            //判定用のデータ

            CheckCondition.CheckConditionArgumentValue checkConditionArgumentValue = new CheckCondition.CheckConditionArgumentValue()
            {
                CalcChartLifetime = calcChartLifetime,
                Act = View_cmb_RotaryCondition_Model.Text.ToString(),
                Size = View_cmb_RotaryCondition_Size.Text.ToString(),
                Stroke = ConvertStroke,
                MoveMethod = View_cmb_RotaryCondition_OpeMethod.Text.ToString(),
                Position = ConvertPosition,
                Velocity = ConvertVelocity,
                Acc = ConvertAcc,
                Decc = ConvertDecc,
                PressDistance = ConvertPressDistance,
                PressSpeed = ConvertPressSpeed,
                X_speed = x_speed,
                Y_payload = y_payload,
                Speeddata = speeddata,
            };


            //許容負荷 -推力-
            double Thrust;
            // Load inputs that are empty or do not parse count as 0 instead of failing the run.
            if (!double.TryParse(View_text_ThrustLoad.Text, out Thrust))
            {
                Thrust = 0;
            }

            //許容負荷 -ラジアル-
            double Radial;
            if (!double.TryParse(View_text_RadialLoad.Text, out Radial))
            {
                Radial = 0;
            }

            //許容負荷 -モーメント-
            double Moment;
            if (!double.TryParse(View_text_MomentLoad.Text, out Moment))
            {
                Moment = 0;
            }

            //必要トルク
            double ReqTorque;
            if (!double.TryParse(View_text_RotaryCondition_ReqPower.Text, out ReqTorque))
            {
                ReqTorque = 0;
            }

            //作用点距離
            double DistToAct;
            if (!double.TryParse(View_text_RotaryCondition_DistSiteOfAct.Text, out DistToAct))
            {
                DistToAct = 0;
            }

            double totalResiLoad = 0;

            // DataContext の ResiLoadDataGrid から合計行（インデックス3）を取得
            var vm = DataContext as Rotary_Selection_ViewModel;
            // The resistance-load total is the fourth item of the view model's grid when that item
            // is a TotalRow, and 0 otherwise; the cast assumes DataContext is still the view model
            // set in the constructor.
            if (vm.ResiLoadDataGrid.Cast<object>().ElementAtOrDefault(3) is TotalRow totalRow)
            {
                totalResiLoad = (double)totalRow.Total;
            }
            // Kept for the PDF, which prints it with two decimals.
            ResiLoad = totalResiLoad;

            var arg = new CheckCondition.CheckConditionArgumentValueRotary
            {
                Thrust = Thrust,
                Radial = Radial,
                Moment = Moment,
                ReqTorque = ReqTorque,
                DistToAct = DistToAct,
                TotalResiLoad = totalResiLoad,
                TotalInertia = ViewModelHolder._rotary_Selection_vm.SelectedInertia,
                Pressdata = pressdata,
            };

            // Each CheckCondition call fills spec, setting and judgement properties that are
            // copied into one result row straight after it. The calls fill rows 0, 1, 2, 3, 4 and
            // 7, then row 8; rows 5 and 6 were already filled by CrateInertiaChart.
            CheckCondition checkCondition = new CheckCondition();

            //慣性判定
            bool tantoryoku = checkCondition.CheckInertia(checkConditionArgumentValue, arg);
            dataGrid_Result_Rotary[0].ResultColumn1 = checkCondition.CheckResultInertiaSpec;
            dataGrid_Result_Rotary[0].ResultColumn2 = checkCondition.CheckResultInertiaSet;
            dataGrid_Result_Rotary[0].ResultColumn3 = checkCondition.CheckResultInertiaJudge;
            // The inertia result sets the total-inertia colour in the view model, and a failed
            // torque check below forces it red as well.
            if (tantoryoku == true)
            {
                ViewModelHolder._rotary_Selection_vm.TotalInertiaForeground = Brushes.Black;
            }
            else
            {
                ViewModelHolder._rotary_Selection_vm.TotalInertiaForeground = Brushes.Red;
            }



            //必要トルクの判定
            bool RequireTorque = checkCondition.CheckReqTorque(checkConditionArgumentValue, arg);
            dataGrid_Result_Rotary[1].ResultColumn1 = checkCondition.CheckResultReqTorqueSpec;
            dataGrid_Result_Rotary[1].ResultColumn2 = checkCondition.CheckResultReqTorqueSet;
            dataGrid_Result_Rotary[1].ResultColumn3 = checkCondition.CheckResultReqTorqueJudge;
            // Stored for the torque chart, the extra chart window and the PDF.
            TatalTorqueSet = checkCondition.TatalReqTorque;

            StaticLoad = checkCondition.StatLoad;
            InertiaToTorque = checkCondition.InertiaTorque;

            if (RequireTorque == true)
            {
                View_text_RotaryCondition_ReqPower.Foreground = new SolidColorBrush(Colors.Black);
                View_text_RotaryCondition_DistSiteOfAct.Foreground = new SolidColorBrush(Colors.Black);
                // Column 3 of row 3 is the total cell of the resistance-load grid. GetCellContent
                // returns null when that row has no generated container, and then no colour is
                // set.
                var cell = View_dgrd_ResiLoad.Columns[3].GetCellContent(View_dgrd_ResiLoad.Items[3]) as TextBlock;
                if (cell != null)
                    cell.Foreground = new SolidColorBrush(Colors.Black);

            }
            else
            {
                View_text_RotaryCondition_ReqPower.Foreground = new SolidColorBrush(Colors.Red);
                View_text_RotaryCondition_DistSiteOfAct.Foreground = new SolidColorBrush(Colors.Red);
                var cell = View_dgrd_ResiLoad.Columns[3].GetCellContent(View_dgrd_ResiLoad.Items[3]);
                if (cell is TextBlock tb) tb.Foreground = new SolidColorBrush(Colors.Red);
                else if (cell is TextBox t) t.Foreground = new SolidColorBrush(Colors.Red);
                ViewModelHolder._rotary_Selection_vm.TotalInertiaForeground = Brushes.Red;
            }

            //許容負荷確認
            bool cheakallow = checkCondition.CheckAllowLoad(checkConditionArgumentValue, arg);
            dataGrid_Result_Rotary[2].ResultColumn1 = checkCondition.CheckResultMomentSpec;
            dataGrid_Result_Rotary[2].ResultColumn2 = checkCondition.CheckResultMomentSet;
            dataGrid_Result_Rotary[2].ResultColumn3 = checkCondition.CheckResultMomentJudge;

            if (cheakallow == true)
            {
                View_text_ThrustLoad.Foreground = new SolidColorBrush(Colors.Black);
                View_text_RadialLoad.Foreground = new SolidColorBrush(Colors.Black);
                View_text_MomentLoad.Foreground = new SolidColorBrush(Colors.Black);
            }
            else
            {
                View_text_ThrustLoad.Foreground = new SolidColorBrush(Colors.Red);
                View_text_RadialLoad.Foreground = new SolidColorBrush(Colors.Red);
                View_text_MomentLoad.Foreground = new SolidColorBrush(Colors.Red);
            }

            //距離確認
            bool cheakdist = checkCondition.CheckDistance(checkConditionArgumentValue);
            dataGrid_Result_Rotary[3].ResultColumn1 = checkCondition.CheckResultDistSpec;
            dataGrid_Result_Rotary[3].ResultColumn2 = checkCondition.CheckResultDistSet;
            dataGrid_Result_Rotary[3].ResultColumn3 = checkCondition.CheckResultDistJudge;

            if (cheakdist == true)
            {
                View_text_RotaryCondition_Position.Foreground = new SolidColorBrush(Colors.Black);
            }
            else
            {
                // With the first operation method only the position box is marked; otherwise the
                // press distance box is marked too.
                if (View_cmb_RotaryCondition_OpeMethod.Text == Properties.Resources.ACTS_CS_00040)
                {
                    View_text_RotaryCondition_Position.Foreground = new SolidColorBrush(Colors.Red);
                }
                else
                {
                    View_text_RotaryCondition_Position.Foreground = new SolidColorBrush(Colors.Red);
                    View_text_RotaryCondition_PressDist.Foreground = new SolidColorBrush(Colors.Red);
                }
            }

            //FGRCは360に固定
            checkConditionArgumentValue.Stroke = 360;

            //FGRCの場合
            bool cheaksp = checkCondition.CheckSpeedFGRC(checkConditionArgumentValue);
            dataGrid_Result_Rotary[4].ResultColumn1 = checkCondition.CheckResultSpeedSpec;
            dataGrid_Result_Rotary[4].ResultColumn2 = checkCondition.CheckResultSpeedSet;
            dataGrid_Result_Rotary[4].ResultColumn3 = checkCondition.CheckResultSpeedJudge;
            if (cheaksp == true)
            {
                View_text_RotaryCondition_Velocity.Foreground = new SolidColorBrush(Colors.Black);

            }
            else
            {
                View_text_RotaryCondition_Velocity.Foreground = new SolidColorBrush(Colors.Red);
            }

            //押付け速度判定
            bool CheckSpSpeed = checkCondition.CheckPressSpeedRotary(checkConditionArgumentValue, arg);
            dataGrid_Result_Rotary[7].ResultColumn1 = checkCondition.CheckResultPressSpeedSpec;
            dataGrid_Result_Rotary[7].ResultColumn2 = checkCondition.CheckResultPressSpeedSet;
            dataGrid_Result_Rotary[7].ResultColumn3 = checkCondition.CheckResultPressSpeedJudge;
            if (CheckSpSpeed == true)
            {
                View_text_RotaryCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Black);
            }
            else
            {
                View_text_RotaryCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Red);
            }

            //押し付け　ON/OFF確認
            if (View_cmb_RotaryCondition_OpeMethod.Text == Properties.Resources.ACTS_CS_00040)
            {
                // The first operation method resets the press-rate row to "-"; any other method
                // reruns CheckPressRate, which fills the row and reloads pressdata.
                dataGrid_Result_Rotary[8].ResultColumn1 = "-";
                dataGrid_Result_Rotary[8].ResultColumn2 = "-";
                dataGrid_Result_Rotary[8].ResultColumn3 = "-";
            }
            else
            {
                CheckPressRate();
            }

            //グラフの描画フラグ
            draw_speedchart_flag = checkCondition.DrawSpeedChartFlag;
        }

        //負荷条件画面へ戻る
        private void BottunConditionBack_Click(object sender, RoutedEventArgs e)
        {
            SelectionState_TabControl.SelectedIndex = 2;
        }

        //許容負荷　-推力[N]-
        private void View_text_ThrustLoad_LostFocus(object sender, RoutedEventArgs e)
        {
            JudgePositiveNum(View_text_ThrustLoad);
        }
        //推力の許容荷重図表示
        private void View_text_ThrustLoad_GotFocus(object sender, RoutedEventArgs e)
        {
            // Focusing a load box swaps the allowable-load image to the matching diagram, using
            // the default resource name when the model does not match.
            string work;
            work = @"ActLibrary.images.FGRC_ThrustImage.png";

            //イメージ素材を選ぶ
            if ((string)View_cmb_RotaryCondition_Model.SelectedItem == "FGRC")
            {
                work = @"ActLibrary.images.FGRC_ThrustImage.png";
            }
            //写真セット
            CreateImage(RotaryAllowableImage, work);
        }

        //許容負荷　-ラジアル[N]-
        private void View_text_RadialLoad_LostFocus(object sender, RoutedEventArgs e)
        {
            JudgePositiveNum(View_text_RadialLoad);
        }

        //ラジアル荷重の許容荷重図表示
        private void View_text_RadialLoad_GotFocus(object sender, RoutedEventArgs e)
        {
            string work = string.Empty;

            if ((string)View_cmb_RotaryCondition_Model.SelectedItem == "FGRC")
            {
                work = @"ActLibrary.images.FGRC_RadialImage.png";
            }
            CreateImage(RotaryAllowableImage, work);
        }

        // -曲げモーメント[N･m]-
        private void View_text_MomentLoad_LostFocus(object sender, RoutedEventArgs e)
        {
            JudgePositiveNum(View_text_MomentLoad);
        }

        private void View_text_MomentLoad_GotFocus(object sender, RoutedEventArgs e)
        {
            string work;
            work = @"ActLibrary.images.FGRC_MomentImage.png";

            //イメージ素材を選ぶ
            if ((string)View_cmb_RotaryCondition_Model.SelectedItem == "FGRC")
            {
                work = @"ActLibrary.images.FGRC_MomentImage.png";
            }
            //写真セット
            CreateImage(RotaryAllowableImage, work);
        }

        /// <summary>
        /// Loads a PNG embedded in the assembly that contains Calculation. CacheOption OnLoad
        /// decodes the whole image during EndInit, which is needed because the stream is disposed
        /// when the using block ends. When the resource is not found the stream is null and the
        /// image keeps its previous source.
        /// </summary>
        private void CreateImage(Image image, string path)
        {
            //画像取り出し
            using (Stream st = typeof(Calculation).Assembly.GetManifestResourceStream(path))
            {
                if (st != null)
                {
                    //ビットマップ変換
                    BitmapImage myBitmapImage = new BitmapImage();
                    myBitmapImage.BeginInit();
                    myBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    myBitmapImage.StreamSource = st;
                    myBitmapImage.EndInit();
                    image.Source = myBitmapImage;
                }
            }
        }
        
        //-必要トルク[N･m]-
        private void View_text_RotaryCondition_ReqPower_LostFocus(object sender, RoutedEventArgs e)
        {
            JudgePositiveNum(View_text_RotaryCondition_ReqPower);
        }

        //作用点距離
        private void View_text_RotaryCondition_DistSiteOfAct_LostFocus(object sender, RoutedEventArgs e)
        {
            JudgePositiveNum(View_text_RotaryCondition_DistSiteOfAct);
        }

        //抵抗負荷の行番号を設定
        private void View_dgrd_ResiLoad_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Row numbers are 1-based from the row's current position and are set again each time
            // a row container is loaded.
            if (e.Row.Item is DataGrid_ResiLoad dataGrid_ResiLoad)
            {
                dataGrid_ResiLoad.RowNo = e.Row.GetIndex() + 1;
            }
        }

        //合計行と合計列は編集不可
        private void View_dgrd_ResiLoad_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Row index 3 is the total row and display column 3 the total column; either condition
            // alone cancels the edit, so users cannot type into any total cell.
            if (e.Row.GetIndex() == 3)
            {
                e.Cancel = true;
            }
            if (e.Column.DisplayIndex == 3)
            {
                e.Cancel = true;
            }
        }

        //フルモデルを選ぶボタン
        private void BottunSelectFullModel_Click(object sender, RoutedEventArgs e)
        {
            // Opens the model dialog for the selected controller kind with the current selection
            // objects. Only when ShowDialog returns true are the combination and attachment
            // selections replaced and the model texts rebuilt; with no controller selected nothing
            // opens.
            Slider_Selection sliderSelection = new Slider_Selection();
            CreateModel createModel = new CreateModel();
            if ((string)View_cmb_RotaryConditions_Ctrl.SelectedItem == "FENLATIA")
            {
                FGRC_FENLATIA_B_ModelWindow fGRC_FENLATIA_B_ModelWindow = new FGRC_FENLATIA_B_ModelWindow(subWinCombDataFGRC_ECMGB, subWinAttachDataFGRC_ECMGB, subWinParentDataFGRC_ECMGB);

                //起動する画面の位置調整
                fGRC_FENLATIA_B_ModelWindow.Owner = Window.GetWindow(this);
                fGRC_FENLATIA_B_ModelWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                if (fGRC_FENLATIA_B_ModelWindow.ShowDialog() == true)
                {
                    //サブウィンドウで選択した値を格納

                    subWinCombDataFGRC_ECMGB = fGRC_FENLATIA_B_ModelWindow.CmbSelectedItems;
                    subWinAttachDataFGRC_ECMGB = fGRC_FENLATIA_B_ModelWindow.AttachmentModel;
                    CreateFullModel();
                }
            }
            else if ((string)View_cmb_RotaryConditions_Ctrl.SelectedItem == "ECG")
            {
                FGRC_ECG_B_ModelWindow fGRC_ECG_B_ModelWindow = new FGRC_ECG_B_ModelWindow(subWinCombDataFGRC_ECGB, subWinAttachDataFGRC_ECGB, subWinParentDataFGRC_ECGB);
                //起動する画面の位置調整
                fGRC_ECG_B_ModelWindow.Owner = Window.GetWindow(this);
                fGRC_ECG_B_ModelWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                if (fGRC_ECG_B_ModelWindow.ShowDialog() == true)
                {
                    //サブウィンドウで選択した値を格納

                    subWinCombDataFGRC_ECGB = fGRC_ECG_B_ModelWindow.CmbSelectedItems;
                    subWinAttachDataFGRC_ECGB = fGRC_ECG_B_ModelWindow.AttachmentModel;
                    CreateFullModel();
                }
            }
        }

        private void View_dgrd_result_Rotary_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // InvokeAsync defers the cell lookup until after the row's cells exist, since
            // GetCellContent can return null during LoadingRow. ACTS_CS_00062 colours the
            // judgement blue, ACTS_CS_00063 red, and any other value keeps the cell's current
            // colour. Rows load again when containers are regenerated, such as after
            // Items.Refresh.
            var row = e.Row;
            var item = row.Item as DataGrid_Result; // 強い型にキャスト

            Dispatcher.InvokeAsync(() =>
            {
                // 3列目(判定欄)のセルを取得
                var cell = View_dgrd_result_Rotary.Columns[3].GetCellContent(row) as TextBlock;
                if (cell != null)
                {
                    if (item.ResultColumn3 == Properties.Resources.ACTS_CS_00062)
                        cell.Foreground = new SolidColorBrush(Colors.Blue);
                    else if (item.ResultColumn3 == Properties.Resources.ACTS_CS_00063)
                        cell.Foreground = new SolidColorBrush(Colors.Red);
                }
            });
        }


        private void ShowOtherChart_Gripper_Click(object sender, RoutedEventArgs e)
        {
            // Hands the current payload curve, total torque, velocity text and payload draw flag
            // to a new non-modal window on each click, so several windows can be open at once.
            OtherChartRotary otherChart = new OtherChartRotary();
            otherChart.X_Speed = x_speed;
            otherChart.Y_Inertia = y_payload;
            otherChart.TatalTorqueSet = TatalTorqueSet;
            otherChart.Velo = View_text_RotaryCondition_Velocity.Text;
            otherChart.DrawFlag = draw_payloadchart_flag;

            subWindowInstance = new OtherChartWindowRotary(otherChart);

            subWindowInstance.Owner = Window.GetWindow(this);
            subWindowInstance.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            subWindowInstance.Show();
        }

        //数値入力補助
        private bool JudgeInteger(TextBox tb)
        {
            // Returns true for an empty box or text that parses as uint: "12" passes, "-3" and
            // "1.5" parse as double but fail uint and get the integer warning, and "abc" gets the
            // numeric warning. It never restores the text and never sets the colour back to black.
            bool result = false;
            double doubleTester;

            if (!double.TryParse(tb.Text, out doubleTester))
            {
                //空欄時を例外扱いにする
                if (tb.Text != "")
                {
                    tb.Foreground = new SolidColorBrush(Colors.Red);
                    MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    result = true;
                }
            }
            else
            {
                uint uintTester;
                if (!uint.TryParse(tb.Text, out uintTester))
                {
                    tb.Foreground = new SolidColorBrush(Colors.Red);
                    MessageBox.Show(Properties.Resources.ACTS_CS_00073, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }

        //数値入力補助
        private void JudgePositiveNum(TextBox tb)
        {
            // Warns on non-numeric text and on values below zero, while empty text and zero pass.
            // Unlike JudgeInteger it returns nothing, so callers cannot act on the outcome.
            double doubleTester;
            if (!double.TryParse(tb.Text, out doubleTester))
            {
                //空欄時を例外扱いにする
                if (tb.Text != "")
                {
                    tb.Foreground = new SolidColorBrush(Colors.Red);
                    MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            else
            {
                if (doubleTester < 0)
                {
                    tb.Foreground = new SolidColorBrush(Colors.Red);
                    MessageBox.Show(Properties.Resources.ACTS_CS_00148, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        //PDFデータを作成するボタン
        private void CreatePdf_Click(object sender, RoutedEventArgs e)
        {
            // Gathers the result table, condition inputs, model numbers, inertia rows and chart
            // bitmaps from the last result run into a PdfData and passes it to CreatePdf. Null
            // result cells become "-" in the judgement, spec and setting lists, which follow the
            // order of the nine result rows.
            string motEncoder = Properties.Resources.ACTS_CS_00007;//モータエンコーダ
            string cable = "-";//ケーブル
            string move = "-";//ストローク
            string modelFENLATIA_C = "-";
            string modelFENLATIA_D = "-";

            //判定結果のリスト
            List<string> judge = new List<string>();

            //仕様のリスト
            List<string> spec = new List<string>();

            //設定のリスト
            List<string> Set = new List<string>();

            //判定結果の表の値をリストへ格納
            for (int n = 0; n < dataGrid_Result_Rotary.Count; n++)
            {
                //JPDF　：　判定
                judge.Add(dataGrid_Result_Rotary[n].ResultColumn3 ?? "-");
                //JPDF　：　仕様
                spec.Add(dataGrid_Result_Rotary[n].ResultColumn1 ?? "-");
                //JPDF　：　設定
                Set.Add(dataGrid_Result_Rotary[n].ResultColumn2 ?? "-");
            }


            CheckText(View_text_ThrustLoad.Text, "0");
            CheckText(View_text_RadialLoad.Text, "0");
            CheckText(View_text_MomentLoad.Text, "0");
            CheckText(View_text_RotaryCondition_ReqPower.Text, "0");
            CheckText(View_text_RotaryCondition_DistSiteOfAct.Text, "0");

            // Cable and controller texts are taken only for the known model; for any other model
            // the cable, stroke and controller fields stay "-", and the second controller kind
            // never has a second controller text.
            if ((string)View_cmb_RotaryCondition_Model.SelectedItem == "FGRC")
            {
                //コンボ選択の値をStringに変換
                switch ((string)View_cmb_RotaryConditions_Ctrl.SelectedItem)
                {
                    case "FENLATIA":
                        cable = CheckText(subWinCombDataFGRC_ECMGB.Cable, "-");
                        modelFENLATIA_C = CheckText(Text_SelectCtrlModel_1.Text, "-");
                        modelFENLATIA_D = CheckText(Text_SelectCtrlModel_2.Text, "-");
                        break;

                    case "ECG":
                        cable = CheckText(subWinCombDataFGRC_ECGB.Cable, "-");
                        modelFENLATIA_C = CheckText(Text_SelectCtrlModel_1.Text, "-");
                        modelFENLATIA_D = "-";
                        break;
                }
                move = "360";
            }

            //慣性計算の表データの入れ物
            ObservableCollection<LoadRowAL> inertiaData = new ObservableCollection<LoadRowAL>();

            inertiaData.Clear();


            //共有リストのデータをPDF用のデータへ移す
            foreach (LoadRow row in Rotary_Inertia_DataStore.Instance.SharedList)
            {
                // Each shared inertia row is copied field by field into a LoadRowAL, with missing
                // quantity, offset and L1 to L3 written as 0.
                inertiaData.Add(new LoadRowAL
                {
                    // LoadRowの値をLoadRowALに格納する
                    DensityAL = row.Density,
                    MaterialAL = row.Material,
                    ShapeIdAL = row.ShapeId,
                    SolidHollowIdAL = row.SolidHollowId,
                    PostureIdAL = row.PostureId,
                    QuantityAL = row.Quantity ?? 0,
                    OffsetAL = row.Offset ?? 0,
                    L1AL = row.L1 ?? 0,
                    L2AL = row.L2 ?? 0,
                    L3AL = row.L3 ?? 0,
                    MassAL = row.Mass,
                    InertiaAL = row.Inertia
                });
            }

            CreatePdf createPdf = new CreatePdf();
            // StatLoad, ResiLoad and InertiaTorque come from the last CheckItems run and print as
            // 0.00 if it has not run; the chart bitmaps are 1x1 until a result run replaces them.
            PdfData pdfData = new PdfData()
            {
                ActType = Properties.Resources.ACTS_CS_00354,
                ActSeries = View_cmb_RotaryCondition_Model.Text,
                ActSize = View_cmb_RotaryCondition_Size.Text,
                Stroke = move,
                PressForceSet = View_text_RotaryCondition_PressForce.Text,

                Encoder = motEncoder,
                Cable = cable,
                Posture = View_cmb_RotaryConditions_Posture.Text,

                ActModel = Text_SelectActModel.Text,
                CtrlModel1 = modelFENLATIA_C,
                CtrlModel2 = modelFENLATIA_D,
                
                Acc = View_text_RotaryConditions_Acc.Text,
                Dec = View_text_RotaryConditions_Decc.Text,
                OpeMethod = View_cmb_RotaryCondition_OpeMethod.Text,

                Judge = judge,//判定
                Spec = spec,//仕様
                Set = Set,//設定

                MoveChart = calcChartLifetime,
                ResiLoadDG = ViewModelHolder._rotary_Selection_vm.ResiLoadDataGrid,
                InetiaDG = inertiaData,
                //許容荷重
                ThrustLoad = View_text_ThrustLoad.Text,
                RadialLoad = View_text_RadialLoad.Text,
                MomentLoad = View_text_MomentLoad.Text,
                //静的負荷等
                StatLoad = StaticLoad.ToString("F2"),
                ResiLoad = ResiLoad.ToString("F2"),
                NecForce = View_text_RotaryCondition_ReqPower.Text,
                DistAct = View_text_RotaryCondition_DistSiteOfAct.Text,

                //ペイロードチャート
                RtbInertiaFGRC = RtbitmapInertia,
                //アクチュエータトルク確認図
                RtbTorqueFGRC = RtbitmapTorque,
                //アクチュエータトルク
                InertiaTorque = InertiaToTorque.ToString("F2"),
            };
            //PDF作成
            createPdf.CreatePdfStart(pdfData);
        }

        //ウェブページへ飛ぶ
        private void Button_WebPage_Click(object sender, RoutedEventArgs e)
        {
            //言語の初期化
            string Url = "https://www.vendor.example/en/";

            //モデルに応じて生成URLを変更する
            string model;
            // The page depends on env.Config.Language and the model text; languages other than
            // "ja" and "zh-Hans" use the default branch. UseShellExecute has to be true so that
            // Process.Start opens the address with the system's default handler instead of
            // treating it as an executable.
            model = View_cmb_RotaryCondition_Model.Text;

            if (env == null || env.Config == null)
            {
                return;
            }

            switch (env.Config.Language)
            {
                case "ja":
                    if (model == "FGRC")
                    {
                        Url = "https://www.vendor.example/jp/product/FGRC";
                    }                   
                    break;

                case "zh-Hans":
                    if (model == "FGRC")
                    {
                        Url = "https://www.vendor.example/sc/product/FGRC";
                    }
                    break;

                default:
                    if (model == "FGRC")
                    {
                        Url = "https://www.vendor.example/en/product/FGRC";
                    }
                    break;
            }

            //WebPage起動
            Process.Start(new ProcessStartInfo
            {
                FileName = Url,
                UseShellExecute = true
            });
        }

        //値が入力されているかどうかだけ確認する、入っていたら値を返す
        private string CheckText(string text, string whenEmpty)
        {
            // Only the exact empty string is replaced; null and whitespace-only text are returned
            // unchanged.
            string work;

            //引数に値が入っていない時
            if (text == "")
            {
                work = whenEmpty;
            }
            else
            {
                work = text;
            }
            return work;
        }

    }
}
