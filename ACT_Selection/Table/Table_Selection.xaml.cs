/*
 * Drives a three-tab selection screen for a table actuator. The first tab validates stroke,
 * optional motion stroke, tact time, payload, mounting, controller and option. It writes them into
 * the static ActLibrary.CalculationForTable and lists the candidate rows of
 * CalcValueForTable.CalcList in ProvisionalSelection_Grid, each row with its own button. That
 * button copies the row's size, lead, speed and acceleration into the detail tab, whose combo
 * boxes rebuild one another's item lists, briefly detaching handlers to avoid re-entry. The
 * detail-judgement button reads catalog CSVs named after those selections, runs CalcChart and
 * CheckCondition, fills a ten-row result grid, draws speed and payload charts and shows the third
 * tab. Model strings, a PDF and a catalog page are then built from the detail combos and the data
 * returned by the model windows, which is mostly cleared whenever the first tab is shown again.
 */
using ActLibrary;
using ActLibrary.DetailSelection;
using OxyPlot.Wpf;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ACT_Selection.Table
{
    /// <summary>
    /// Table_Selection.xaml の相互作用ロジック
    /// </summary>
    public partial class Table_Selection : UserControl
    {
        /// <summary>
        /// Size text copied from column Columns1 of the candidate row whose button was clicked;
        /// like the other static fields here, it is shared by every instance of this control rather
        /// than held per screen.
        /// </summary>
        private static string _size;
        /// <summary>
        /// Lead text from Columns2 of the candidate row, such as "02" or "08"; it only decides
        /// which lead combo index is selected.
        /// </summary>
        private static string _lead;
        /// <summary>
        /// Acceleration text from Columns4, written into both the acceleration and the deceleration
        /// box, so a candidate always starts with equal values for the two.
        /// </summary>
        private static string _accdec;
        /// <summary>
        /// Speed text from Columns5 of the candidate row, copied unchanged into the velocity box.
        /// </summary>
        private static string _speed;
        /// <summary>
        /// Payload parsed from the first tab's payload box; text that does not parse becomes 0.0
        /// before it is placed in the first payload cell.
        /// </summary>
        private static double _payload;
        /// <summary>
        /// Positioning stroke: the combo stroke when the motion-stroke box is unchecked, otherwise
        /// the typed motion stroke text.
        /// </summary>
        private static string _positioning;
        /// <summary>
        /// Content of the last checked controller radio button. Both option-list rules compare it
        /// with a resource text plus "(ECG)" or "(FENLATIA)", so the Content set in the constructor
        /// must keep exactly that form.
        /// </summary>
        private string selectedText_CTRL;
        /// <summary>
        /// Content of the last checked mounting radio button, shown in the input summary after a
        /// calculation.
        /// </summary>
        private string selectedText_POSI;
        /// <summary>
        /// Text of the current OptionSelect item, copied to the summary; it keeps its old value
        /// while the list is empty during a rebuild.
        /// </summary>
        private string selectedText_OPTION;
        /// <summary>
        /// Text of the current first-tab stroke item, compared with pre_stroke_textBox to mark a
        /// changed stroke.
        /// </summary>
        private string selectedText_Stroke;
        /// <summary>
        /// Type key handed to CalculationForTable.calc on every provisional calculation.
        /// </summary>
        private static readonly string initialTiype = "Table";
        /// <summary>
        /// Previous stroke text. It is overwritten on each selection, so a change is judged against
        /// the last pick, not against the stroke of the last calculation.
        /// </summary>
        private string pre_stroke_textBox = "";
        /// <summary>
        /// Text the motion-stroke box held when it got focus; like the two fields below it is
        /// static, and it is put back into the box when the new text is empty, non-numeric or zero.
        /// </summary>
        private static string pre_motionstroke_textBox = "";
        private static string pre_tacttime_textBox = "";
        private static string pre_payload_textBox = "";
        /// <summary>
        /// Previous option text, used like pre_stroke_textBox to turn the option combo red.
        /// </summary>
        private string pre_option_comboBox = "";
        /// <summary>
        /// False until the first calculation has built its button column. From then on, changing
        /// stroke, motion stroke, tact time, payload or option paints that input red to show it
        /// differs from the listed results, and CalcStart paints them black again. Nothing in this
        /// code sets it back to false.
        /// </summary>
        private static bool Flag_textcolor = false;
        /// <summary>
        /// 0 only during the first stroke SelectionChanged, which the constructor raises; that call
        /// keeps opSelectIndex at 0 and sets Flag to 1, so later calls carry the current option
        /// index over a list rebuild.
        /// </summary>
        private int Flag;
        /// <summary>
        /// Stays 0 until FENLATIA has been checked once; the controller handler skips its list
        /// rebuild while it is 0.
        /// </summary>
        private int OpFlag;
        /// <summary>
        /// Maximum press value from the pressure CSV row (pressdata[1]). It keeps the last value
        /// found when a lookup fails and is written to the PDF as the press-force spec.
        /// </summary>
        private float Press_Max;
        /// <summary>
        /// Stroke text from the first tab at the last calculation. The candidate button reuses it
        /// for the detail stroke and, with motion stroke off, for the positioning stroke, so
        /// CalcStart must have set it before any candidate button exists.
        /// </summary>
        private static string? selectedStrokeItem = null;
        /// <summary>
        /// Payload value computed by CheckCondition.CheckPayload and marked on the payload chart;
        /// it keeps the previous run's value when CheckItems does not run.
        /// </summary>
        private double PayloadSet;
        /// <summary>
        /// Application environment from Initialize; the web-page button does nothing while it or
        /// its Config is null.
        /// </summary>
        private Common.AppEnvironment? env;
        /// <summary>
        /// The host must call this before the catalog web-page button can open a page.
        /// </summary>
        public void Initialize(Common.AppEnvironment env)
        {
            this.env = env;
        }

        /// <summary>
        /// Ten result rows whose positions are fixed by CheckItems: 0 payload, 1 distance, 2 speed,
        /// 3 acceleration, 4 deceleration, 5 press speed, 6 press rate, 7 A/B/C length, 8 moment, 9
        /// guide lifetime. ResultColumn1 holds the spec, ResultColumn2 the set value and
        /// ResultColumn3 the judge text, which CreateComment, the row colouring and the PDF all
        /// read by these indexes.
        /// </summary>
        private ObservableCollection<DataGrid_Result> dataGrid_Result_Table = new()
        {
            new DataGrid_Result { ResultColumn0 = Properties.Resources.ACTS_CS_00028 + "[kg]", ResultColumn1 = "", ResultColumn2 = "", ResultColumn3 = "" },
            new DataGrid_Result { ResultColumn0 = Properties.Resources.ACTS_CS_00030 + "[mm]", ResultColumn1 = "", ResultColumn2 = "", ResultColumn3 = "" },
            new DataGrid_Result { ResultColumn0 = Properties.Resources.ACTS_CS_00031 + "[mm/s]", ResultColumn1 = "", ResultColumn2 = "", ResultColumn3 = "" },
            new DataGrid_Result { ResultColumn0 = Properties.Resources.ACTS_CS_00032 + "[G]", ResultColumn1 = "", ResultColumn2 = "", ResultColumn3 = "" },
            new DataGrid_Result { ResultColumn0 = Properties.Resources.ACTS_CS_00033 + "[G]", ResultColumn1 = "", ResultColumn2 = "", ResultColumn3 = "" },
            new DataGrid_Result { ResultColumn0 = Properties.Resources.ACTS_CS_00034 + "[mm/s]", ResultColumn1 = "", ResultColumn2 = "", ResultColumn3 = "" },
            new DataGrid_Result { ResultColumn0 = Properties.Resources.ACTS_CS_00035 + "[%]", ResultColumn1 = "", ResultColumn2 = "", ResultColumn3 = "" },
            new DataGrid_Result { ResultColumn0 = Properties.Resources.ACTS_CS_00036 + "[mm]", ResultColumn1 = "", ResultColumn2 = "", ResultColumn3 = "" },
            new DataGrid_Result { ResultColumn0 = Properties.Resources.ACTS_CS_00133, ResultColumn1 = "", ResultColumn2 = "", ResultColumn3 = "" },
            new DataGrid_Result { ResultColumn0 = Properties.Resources.ACTS_CS_00037 + "[km]", ResultColumn1 = "", ResultColumn2 = "", ResultColumn3 = "" }
        };

        /// <summary>
        /// Payload conditions: row 0 holds masses in Column2 to Column6 and rows 1 to 3 hold the A,
        /// B and C distances for each mass. TextColorInit and CheckItems colour exactly columns 2
        /// to 6 of rows 0 to 3, and CellEditEnding validates by row index, so this layout must not
        /// change.
        /// </summary>
        private ObservableCollection<DataGrid_Payload> dataGrid_Payloads_Table = new()
        {
            new DataGrid_Payload { Column0 = Properties.Resources.ACTS_CS_00026 + "[kg]", Column1 = "", Column2 = null, Column3 = null, Column4 = null, Column5 = null, Column6 = null },
            new DataGrid_Payload { Column0 = Properties.Resources.ACTS_CS_00027 + "[mm]", Column1 = "A", Column2 = null, Column3 = null, Column4 = null, Column5 = null, Column6 = null },
            new DataGrid_Payload { Column0 = "", Column1 = "B", Column2 = null, Column3 = null, Column4 = null, Column5 = null, Column6 = null },
            new DataGrid_Payload { Column0 = "", Column1 = "C", Column2 = null, Column3 = null, Column4 = null, Column5 = null, Column6 = null }
        };

        /// <summary>
        /// Chart series filled from CalcChart.CalcSpeedChart during the detail judgement;
        /// CheckItems passes x_speed and y_payload to CheckCondition, and CreateComment reads
        /// x_speed for its speed message.
        /// </summary>
        private List<double> x_speed = new();
        private List<double> y_payload = new();
        private List<double> x_time = new();
        private List<double> y_speed = new();
        /// <summary>
        /// Rows read from the PayloadTable and Stroke_Speed CSVs for the current detail selections;
        /// both lists are replaced on every detail judgement.
        /// </summary>
        private List<List<string>> payloaddata = new();
        private List<List<string>> speeddata = new();
        /// <summary>
        /// Lifetime data from CalcChart, used by CheckCondition and written into the PDF as the
        /// move chart.
        /// </summary>
        private List<double> calcChartLifetime = new();
        /// <summary>
        /// Pressure CSV row as integers with a 0 placeholder at index 0, so pressdata[1], [2] and
        /// [3] line up with the CSV columns that follow the model name.
        /// </summary>
        private List<int> pressdata = new();
        /// <summary>
        /// Data exchanged with the model windows: the FENLATIA window gets the three ECMGA objects
        /// and the ECG window the three ECGA objects. On OK the combination and attachment objects
        /// are replaced by the window's results.
        /// </summary>
        private SubWinCombDataFLCR_ECMGA subWinCombDataFLCR_ECMGA = new();
        private SubWinAttachDataFLCR_ECMGA subWinAttachDataFLCR_ECMGA = new();
        private SubWinParentDataFLCR_ECMGA subWinParentDataFLCR_ECMGA = new();
        private SubWinCombDataFLCR_ECGA subWinCombDataFLCR_ECGA = new();
        private SubWinAttachDataFLCR_ECGA subWinAttachDataFLCR_ECGA = new();
        private SubWinParentDataFLCR_ECGA subWinParentDataFLCR_ECGA = new();
        /// <summary>
        /// Outcome flags reset at the start of each detail judgement. model_flag goes false when a
        /// catalog CSV is missing and condition_flag when an input cannot be parsed, and
        /// CreateComment adds a message for each; the two draw flags decide between real charts and
        /// empty PlotViews.
        /// </summary>
        private bool model_flag = true;
        private bool condition_flag = true;
        private bool draw_payloadchart_flag = true;
        private bool draw_speedloadchart_flag = true;

        /// <summary>
        /// Order matters here: radio-button Content is set before FENLATIA is checked, and the
        /// stroke combo gets its items before its SelectedIndex is set, because the handlers these
        /// assignments raise read that Content and that item.
        /// </summary>
        public Table_Selection()
        {
            InitializeComponent();
            Table_RButton_FENLATIA.Content = Properties.Resources.ACTS_CS_00185 + "(FENLATIA)";
            Table_RButton_ECG.Content = Properties.Resources.ACTS_CS_00120 + "(ECG)";
            // Checking FENLATIA raises the controller Checked handler while OpFlag is 0, so that
            // first call only records selectedText_CTRL and sets OpFlag to 1.
            Table_RButton_FENLATIA.IsChecked = true;
            EnableHeaderFromCaption(ProvisionalSelection_Grid);

            // First-tab strokes; they must stay integer strings because CalcStart uses
            // int.TryParse and Convert.ToInt16 on them and the option rules use Convert.ToUInt16.
            Table_Stroke_Combo.Items.Add("50");
            Table_Stroke_Combo.Items.Add("75");
            Table_Stroke_Combo.Items.Add("100");
            Table_Stroke_Combo.Items.Add("125");
            Table_Stroke_Combo.Items.Add("150");
            Table_Stroke_Combo.Items.Add("200");
            // The option list starts with the standard item only; the ECG rules add P4 later for
            // strokes of 100 or less.
            OptionSelect.Items.Add(Properties.Resources.ACTS_CS_00015);
            Table_Stroke_Combo.Foreground = new SolidColorBrush(Colors.Black);
            Table_MotionStroke_Text.Foreground = new SolidColorBrush(Colors.Black);
            Table_TactTime_Text.Foreground = new SolidColorBrush(Colors.Black);
            Table_PayLoad_Text.Foreground = new SolidColorBrush(Colors.Black);
            OptionSelect.Foreground = new SolidColorBrush(Colors.Black);

            // The detail model combo holds one fixed item and is disabled, so the model part of
            // every CSV path and model string is that item.
            View_cmb_TableCondition_Model.Items.Add("FLCR");
            View_cmb_TableCondition_Model.SelectedIndex = 0;
            View_cmb_TableCondition_Model.IsEnabled = false;

            // Size order 16, 20, 25 must match the index switch in the candidate button handler
            // and the list SkipTempSlect rebuilds.
            View_cmb_TableCondition_Size.Items.Add("16");
            View_cmb_TableCondition_Size.Items.Add("20");
            View_cmb_TableCondition_Size.Items.Add("25");

            // Selecting option 0 stores pre_option_comboBox; Flag_textcolor is still false, so
            // nothing turns red.
            OptionSelect.SelectedIndex = 0;
            Table_MotionStroke_CheckBox.IsChecked = false;
            // Raises the first stroke SelectionChanged while Flag is 0; selectedText_CTRL already
            // holds the FENLATIA Content, so the option list is left as it is.
            Table_Stroke_Combo.SelectedIndex = 0;
            // The motion-stroke text and slider stay disabled until the check box is ticked.
            Table_MotionStroke_Text.IsEnabled = false;
            Table_MotionStroke_Slider.IsEnabled = false;
            // Both grids bind to the collections above; the code below changes the row objects in
            // place instead of replacing these collections.
            View_dgrd_result_Table.ItemsSource = dataGrid_Result_Table;
            View_dgrd_Condition_Payload.ItemsSource = dataGrid_Payloads_Table;

            // Right after Clear the Contains test is always false, so both operation methods are
            // added: index 0 is ACTS_CS_00040 (positioning) and index 1 is ACTS_CS_00041
            // (pressing), the order the candidate button relies on when it selects index 0.
            View_cmb_TableCondition_OpeMethod.Items.Clear();
            if (!View_cmb_TableCondition_OpeMethod.Items.Contains(Properties.Resources.ACTS_CS_00040))
            {
                View_cmb_TableCondition_OpeMethod.Items.Add(Properties.Resources.ACTS_CS_00040);
                View_cmb_TableCondition_OpeMethod.Items.Add(Properties.Resources.ACTS_CS_00041);
            }
        }

        /// <summary>
        /// [計算開始] ボタンクリックイベント
        /// </summary>
        private void CalcStart_Button_Click(object sender, RoutedEventArgs e)
        {
            // A new calculation makes every first-tab input current again, so the red "changed"
            // marks are cleared first.
            Table_Stroke_Combo.Foreground = new SolidColorBrush(Colors.Black);
            Table_MotionStroke_Text.Foreground = new SolidColorBrush(Colors.Black);
            Table_TactTime_Text.Foreground = new SolidColorBrush(Colors.Black);
            Table_PayLoad_Text.Foreground = new SolidColorBrush(Colors.Black);
            OptionSelect.Foreground = new SolidColorBrush(Colors.Black);

            // Codes passed to CalculationForTable: horizontal and wall share 1 and vertical is 2;
            // standard and P4 share 1 and the other option slots share 2.
            int iDirection_Horizontalrizontal = 1;
            int iDirection_Wall = 1;
            int iDirection_Vertical = 2;
            int iController_FENLATIA = 1;
            int iController_ECG = 2;
            int iOption_Standard = 1;
            int iOption_P4 = 1;
            int iOption_N0A = 2;
            int iOption_N0B = 2;
            int iOption_N0C = 2;

            //ストローク
            object selectedItem = Table_Stroke_Combo.SelectedItem;
            // With the motion-stroke box unchecked, the combo stroke serves as both StrokeForData
            // and the moving Stroke. With it checked, the combo still gives StrokeForData while
            // the typed motion stroke becomes Stroke. Each failed check shows a message and leaves
            // before anything is calculated.
            if (Table_MotionStroke_CheckBox.IsChecked == false)
            {
                if (selectedItem != null)
                {
                    selectedStrokeItem = selectedItem.ToString();
                    // Combo items are integer strings, so the error branch only runs if an item
                    // cannot be parsed.
                    if (int.TryParse(selectedStrokeItem, out int num))
                    {
                        // Convert.ToInt16 holds every listed stroke; the largest is 200.
                        ActLibrary.CalculationForTable.StrokeForData = Convert.ToInt16(selectedStrokeItem);
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.ACTS_CS_00045, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // The same combo text becomes the moving stroke, and the positioning-stroke
                // summary is cleared because none was typed.
                ActLibrary.CalculationForTable.Stroke = Convert.ToInt16(selectedStrokeItem);
                InputStroke_Text.Text = selectedStrokeItem;
                InputPosissioningStroke_Text.Text = "";
            }
            else
            {
                // An empty motion stroke is refused before the combo is checked, with the same
                // warning as a missing stroke.
                if (string.IsNullOrWhiteSpace(Table_MotionStroke_Text.Text))
                {
                    MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                if (selectedItem != null)
                {
                    selectedStrokeItem = selectedItem.ToString();
                    if (int.TryParse(selectedStrokeItem, out int num))
                    {
                        ActLibrary.CalculationForTable.StrokeForData = Convert.ToInt16(selectedStrokeItem);
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.ACTS_CS_00045, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // Integer text is tried first, then decimal text. Only zero and values above the
                // combo stroke are refused: with stroke 100, "120" is rejected while "75" and
                // "75.5" pass.
                if (int.TryParse(Table_MotionStroke_Text.Text, out int i))
                {
                    if (i == 0)
                    {
                        MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    if (i > Convert.ToInt16(selectedStrokeItem))
                    {
                        MessageBox.Show(Properties.Resources.ACTS_CS_00046, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }
                else if (double.TryParse(Table_MotionStroke_Text.Text, out double dMotionStroke))
                {
                    if (dMotionStroke == 0)
                    {
                        MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    if (dMotionStroke > Convert.ToDouble(selectedStrokeItem))
                    {
                        MessageBox.Show(Properties.Resources.ACTS_CS_00046, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.ACTS_CS_00045, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                // Any text reaching this point parsed as a number, so the conversion succeeds; the
                // summary shows the combo stroke and the typed motion stroke side by side.
                ActLibrary.CalculationForTable.Stroke = Convert.ToDouble(Table_MotionStroke_Text.Text);
                InputStroke_Text.Text = selectedStrokeItem;
                InputPosissioningStroke_Text.Text = Table_MotionStroke_Text.Text;
            }

            //タクトタイム
            if (string.IsNullOrWhiteSpace(Table_TactTime_Text.Text))
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (int.TryParse(Table_TactTime_Text.Text, out int time))
            {
                if (time == 0)
                {
                    MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
            else if (double.TryParse(Table_TactTime_Text.Text, out double dTime))
            {
                if (dTime == 0)
                {
                    MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00045, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Stored as a double whether it was typed as an integer or a decimal.
            ActLibrary.CalculationForTable.Time_Position = Convert.ToDouble(Table_TactTime_Text.Text);
            InputTime_Text.Text = Table_TactTime_Text.Text;

            //搬送質量
            if (string.IsNullOrWhiteSpace(Table_PayLoad_Text.Text))
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // The integer test short-circuits, so the decimal test runs only for text that is not
            // an integer.
            if (!int.TryParse(Table_PayLoad_Text.Text, out int load) && !double.TryParse(Table_PayLoad_Text.Text, out double dLoad))
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00045, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            ActLibrary.CalculationForTable.PayLoad = Convert.ToDouble(Table_PayLoad_Text.Text);
            InputPayLoad_Text.Text = Table_PayLoad_Text.Text;

            //取付け姿勢
            if (Table_RButton_Horizontal.IsChecked == true)
            {
                ActLibrary.CalculationForTable.IDirection = iDirection_Horizontalrizontal;
            }
            else if (Table_RButton_Wall.IsChecked == true)
            {
                ActLibrary.CalculationForTable.IDirection = iDirection_Wall;
            }
            else if (Table_RButton_Vertical.IsChecked == true)
            {
                ActLibrary.CalculationForTable.IDirection = iDirection_Vertical;
            }
            // The summary uses the text saved by the Checked handler, that is, the last mounting
            // button checked.
            InputMountingPosission_Text.Text = selectedText_POSI;

            //コントローラ
            if (Table_RButton_FENLATIA.IsChecked == true)
            {
                ActLibrary.CalculationForTable.IController = iController_FENLATIA;
            }
            else if (Table_RButton_ECG.IsChecked == true)
            {
                ActLibrary.CalculationForTable.IController = iController_ECG;
            }
            InputController_Text.Text = selectedText_CTRL;

            //オプション
            if (OptionSelect.SelectedIndex == 0)
            {
                ActLibrary.CalculationForTable.IOption = iOption_Standard;
            }
            else if (OptionSelect.SelectedIndex == 1)
            {
                ActLibrary.CalculationForTable.IOption = iOption_P4;
            }
            else if (OptionSelect.SelectedIndex == 2)
            {
                ActLibrary.CalculationForTable.IOption = iOption_N0A;
            }
            else if (OptionSelect.SelectedIndex == 3)
            {
                ActLibrary.CalculationForTable.IOption = iOption_N0B;
            }
            else if (OptionSelect.SelectedIndex == 4)
            {
                ActLibrary.CalculationForTable.IOption = iOption_N0C;
            }
            InputOption_Text.Text = selectedText_OPTION;

            // dt collects the candidate rows; column becomes the per-row button column added after
            // binding.
            var dt = new DataTable();
            DataGridTemplateColumn column = new DataGridTemplateColumn();

            // Resets the library's result store before calc fills CalcValueForTable.CalcList
            // again.
            ActLibrary.CalculationForTable.initialize_datatable();

            //詳細ボタン列削除
            var detailButtonColumn = ProvisionalSelection_Grid.Columns.FirstOrDefault(c => c.Header.ToString() == Properties.Resources.ACTS_CS_00047);
            if (detailButtonColumn != null)
            {
                ProvisionalSelection_Grid.Columns.Remove(detailButtonColumn);
            }

            // calc reads the static inputs set above and fills CalcValueForTable.CalcList with one
            // list of strings per candidate.
            ActLibrary.CalculationForTable.calc(initialTiype);

            //DataGridの作成
            dt.Columns.Add(Properties.Resources.ACTS_CS_00048);
            dt.Columns.Add(Properties.Resources.ACTS_CS_00049);
            dt.Columns.Add(Properties.Resources.ACTS_CS_00051 + "[mm]");
            dt.Columns.Add(Properties.Resources.ACTS_CS_00052 + "[s]");
            dt.Columns.Add(Properties.Resources.ACTS_CS_00053 + "[G]");
            dt.Columns.Add(Properties.Resources.ACTS_CS_00031 + "[mm/s]");
            dt.Columns.Add(Properties.Resources.ACTS_CS_00028 + "[kg]");
            dt.Columns.Add(Properties.Resources.ACTS_CS_00054);

            // Values are copied by position. A candidate list longer than the eight columns makes
            // the DataRow indexer throw IndexOutOfRangeException; the rows added before it stay,
            // and after the message the binding below still runs.
            try
            {
                foreach (var rowData in ActLibrary.CalcValueForTable.CalcList)
                {
                    var dataRow = dt.NewRow();
                    for (int i = 0; i < rowData.Count; i++)
                    {
                        dataRow[i] = rowData[i];
                    }
                    dt.Rows.Add(dataRow);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                string addMessage = Properties.Resources.ACTS_CS_00055;

                MessageBox.Show(
                    $"{addMessage} {ex.Message}",
                    Properties.Resources.ACTS_CS_00056,
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }

            int iRows = dt.Rows.Count;
            int iColumns = dt.Columns.Count;

            // binding the result
            ProvisionalSelection_Grid.DataContext = StoreColumnNameToCaption(dt);
            ProvisionalSelection_Grid.ItemsSource = dt.DefaultView;

            // If a button column is present after binding, a message is shown and no second one is
            // added; Flag_textcolor is then left unchanged.
            if (ProvisionalSelection_Grid.Columns.Any(c =>
                    c.Header.ToString() == Properties.Resources.ACTS_CS_00047))
            {
                MessageBox.Show(
                    Properties.Resources.ACTS_CS_00057,
                    Properties.Resources.ACTS_CS_00058,
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
                return;
            }

            // DataGrid 作成
            column.Header = Properties.Resources.ACTS_CS_00047;
            column.CellTemplate = CreateButtonCellTemplate();
            ProvisionalSelection_Grid.Columns.Add(column);

            // From here on, edits to first-tab inputs are shown in red until the next calculation.
            Flag_textcolor = true;

            //CalcList の中に格納している count が 0 の場合選定不適合メッセージ
            if (ActLibrary.CalcValueForTable.CalcList.Count == 0)
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00059);
            }
        }

        /// <summary>
        /// Builds the button cell for each candidate row. A DataTrigger pair on Columns7 switches
        /// the background when that cell equals the ACTS_CS_00062 or the ACTS_CS_00063 text; any
        /// other value keeps the black default. The click handler then reads the row through the
        /// button's DataContext.
        /// </summary>
        private DataTemplate CreateButtonCellTemplate()
        {
            // create a data template for the tentative result DataGrid
            DataTemplate cellTemplate = new DataTemplate();

            FrameworkElementFactory dataButtonFactory = new FrameworkElementFactory(typeof(Button));
            // A Binding with an explicit Source shows the same resource text on every row.
            dataButtonFactory.SetBinding(ContentControl.ContentProperty, new System.Windows.Data.Binding { Source = Properties.Resources.ACTS_CS_00061 });
            // A Binding without a path passes the row's DataContext itself, the DataRowView, as
            // CommandParameter.
            dataButtonFactory.SetBinding(ButtonBase.CommandParameterProperty, new System.Windows.Data.Binding());
            dataButtonFactory.SetValue(FrameworkElement.MarginProperty, new Thickness(1));
            dataButtonFactory.SetValue(FrameworkElement.HeightProperty, 30d);
            dataButtonFactory.SetValue(FrameworkElement.MinWidthProperty, 85d);
            dataButtonFactory.SetValue(Control.BorderBrushProperty, new SolidColorBrush(Colors.Black));
            dataButtonFactory.SetValue(Control.ForegroundProperty, new SolidColorBrush(Colors.White));
            dataButtonFactory.SetValue(Control.FontSizeProperty, 13d);

            Style dataButtonStyle = new Style(typeof(System.Windows.Controls.Button));
            // Default background used when neither trigger matches.
            dataButtonStyle.Setters.Add(new Setter(BackgroundProperty, Brushes.Black));

            var data0Trigger = new DataTrigger
            {
                Binding = new System.Windows.Data.Binding("Columns7"),
                Value = Properties.Resources.ACTS_CS_00062
            };
            data0Trigger.Setters.Add(new Setter(BackgroundProperty, new BrushConverter().ConvertFromString("#FF009B64") as SolidColorBrush));
            dataButtonStyle.Triggers.Add(data0Trigger);

            var data1Trigger = new DataTrigger
            {
                Binding = new System.Windows.Data.Binding("Columns7"),
                Value = Properties.Resources.ACTS_CS_00063
            };
            data1Trigger.Setters.Add(new Setter(BackgroundProperty, new BrushConverter().ConvertFromString("#FFFF0000") as SolidColorBrush));
            dataButtonStyle.Triggers.Add(data1Trigger);

            dataButtonFactory.SetValue(FrameworkElement.StyleProperty, dataButtonStyle);
            // Added to the factory so every generated button raises DynamicDetailButton_Click.
            dataButtonFactory.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(DynamicDetailButton_Click));

            cellTemplate.VisualTree = dataButtonFactory;

            return cellTemplate;
        }

        /// <summary>
        /// [詳細条件へ] ボタンクリック時での動作
        /// </summary>
        private void DynamicDetailButton_Click(object sender, RoutedEventArgs e)
        {
            // Only a button whose DataContext is a DataRowView (one candidate row) fills the
            // detail tab; otherwise the handler only resets colours and switches tab.
            if (sender is Button btn)
            {
                if (btn.DataContext is DataRowView rowview)
                {
                    // Every detail input is cleared first so nothing from an earlier candidate or
                    // manual entry survives; the combo resets raise their own SelectionChanged
                    // handlers, which only ever enable the group boxes.
                    View_cmb_TableConditions_Lead.SelectedIndex = -1;
                    View_cmb_TableCondition_Stroke.SelectedIndex = -1;
                    View_cmb_TableConditions_Option.SelectedIndex = -1;
                    View_cmb_TableConditions_Posture.SelectedIndex = -1;
                    View_cmb_TableConditions_Ctrl.SelectedIndex = -1;
                    View_cmb_TableCondition_OpeMethod.SelectedIndex = -1;
                    View_text_TableCondition_Position.Text = string.Empty;
                    View_text_TableCondition_Velocity.Text = string.Empty;
                    View_text_TableConditions_Acc.Text = string.Empty;
                    View_text_TableConditions_Decc.Text = string.Empty;
                    View_text_TableCondition_PressDist.Text = string.Empty;
                    View_text_TableCondition_PressSpeed.Text = string.Empty;
                    View_text_TableCondition_PressRate.Text = string.Empty;
                    View_text_TableCondition_PressForce.Text = string.Empty;
                    // Mass and distance cells of all payload rows are cleared; only the first mass
                    // is refilled below.
                    for (int i = 0; i < dataGrid_Payloads_Table.Count; i++)
                    {
                        dataGrid_Payloads_Table[i].Column2 = null;
                        dataGrid_Payloads_Table[i].Column3 = null;
                        dataGrid_Payloads_Table[i].Column4 = null;
                        dataGrid_Payloads_Table[i].Column5 = null;
                        dataGrid_Payloads_Table[i].Column6 = null;
                    }

                    View_cmb_TableCondition_Model.SelectedIndex = 0; //FLCR固定
                    //サイズ
                    _size = rowview["Columns1"].ToString();
                    // Selecting a size runs the Size handler, which refills the lead, stroke,
                    // option, posture and controller lists, so this must come before those combos
                    // are set below. An unknown size falls back to index 0.
                    switch (_size)
                    {
                        case "16":
                            View_cmb_TableCondition_Size.SelectedIndex = 0;
                            break;
                        case "20":
                            View_cmb_TableCondition_Size.SelectedIndex = 1;
                            break;
                        case "25":
                            View_cmb_TableCondition_Size.SelectedIndex = 2;
                            break;
                        default:
                            View_cmb_TableCondition_Size.SelectedIndex = 0;
                            break;
                    }

                    // The Size handler has just added the motor-set item, so index 0 exists.
                    View_cmb_TableCondition_MotSet.SelectedIndex = 0; //標準固定

                    //リード
                    _lead = rowview["Columns2"].ToString();
                    // Candidate leads are two-digit text. "02" maps to index 0 and "06" or "08" to
                    // index 1, which the Size handler fills with "8" for sizes 16 and 20 and "6"
                    // for size 25; for example size 25 with lead "06" selects "6".
                    switch (_lead)
                    {
                        case "02":
                            View_cmb_TableConditions_Lead.SelectedIndex = 0;
                            break;
                        case "06":
                        case "08":
                            View_cmb_TableConditions_Lead.SelectedIndex = 1;
                            break;
                        default:
                            View_cmb_TableConditions_Lead.SelectedIndex = 0;
                            break;
                    }

                    //ストローク
                    View_cmb_TableCondition_Stroke.Text = selectedStrokeItem;

                    //オプション
                    View_cmb_TableConditions_Option.SelectedIndex = OptionSelect.SelectedIndex;

                    //取付け姿勢
                    if (Table_RButton_Horizontal.IsChecked == true)
                    {
                        View_cmb_TableConditions_Posture.SelectedIndex = 0;
                    }
                    else if (Table_RButton_Wall.IsChecked == true)
                    {
                        View_cmb_TableConditions_Posture.SelectedIndex = 1;
                    }
                    else if (Table_RButton_Vertical.IsChecked == true)
                    {
                        View_cmb_TableConditions_Posture.SelectedIndex = 2;
                    }
                    //コントローラ
                    if (Table_RButton_FENLATIA.IsChecked == true)
                    {
                        View_cmb_TableConditions_Ctrl.SelectedIndex = 0;
                    }
                    else if (Table_RButton_ECG.IsChecked == true)
                    {
                        View_cmb_TableConditions_Ctrl.SelectedIndex = 1;
                    }

                    // The operation list is rebuilt so index 0 is positioning whenever the user
                    // comes from a candidate.
                    View_cmb_TableCondition_OpeMethod.Items.Clear();
                    View_cmb_TableCondition_OpeMethod.Items.Add(Properties.Resources.ACTS_CS_00040);
                    View_cmb_TableCondition_OpeMethod.Items.Add(Properties.Resources.ACTS_CS_00041);
                    View_cmb_TableCondition_OpeMethod.SelectedIndex = 0; //仮選定から進む場合、位置決めに設定

                    //位置決めストローク
                    if (Table_MotionStroke_CheckBox.IsChecked == false)
                    {
                        _positioning = selectedStrokeItem;
                    }
                    else
                    {
                        _positioning = Table_MotionStroke_Text.Text;
                    }
                    View_text_TableCondition_Position.Text = _positioning;
                    //速度
                    _speed = rowview["Columns5"].ToString();
                    View_text_TableCondition_Velocity.Text = _speed;
                    //加速度&減速度
                    _accdec = rowview["Columns4"].ToString();
                    View_text_TableConditions_Acc.Text = _accdec;
                    View_text_TableConditions_Decc.Text = _accdec;
                    //搬送質量
                    if (!double.TryParse(Table_PayLoad_Text.Text, out _payload))
                    {
                        _payload = 0.0;
                    }
                    dataGrid_Payloads_Table[0].Column2 = _payload;
                }
            }
            // Colours are reset before switching to the detail tab; payload cells that are not
            // generated yet return null from GetCellContent and are skipped.
            TextColorInit();

            SelectionState_TabControl.SelectedIndex = 1;
        }

        /// <summary>
        /// モデル条件セットのストローク画面操作
        /// </summary>
        private void Table_Stroke_Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // opSelectIndex stays 0 on the very first call so the constructor's default survives;
            // later calls keep the current option, or 0 when none is selected.
            int opSelectIndex = 0;

            if (Flag == 1)
            {
                opSelectIndex = OptionSelect.SelectedIndex == -1 ? 0 : OptionSelect.SelectedIndex;
            }
            else
            {
                Flag = 1;
            }

            // ECG rule: strokes of 100 or less allow standard and P4, longer strokes only
            // standard. For example, with P4 selected, moving from 100 to 150 rebuilds the list
            // with standard only and selects it.
            if (selectedText_CTRL == Properties.Resources.ACTS_CS_00120 + "(ECG)")
            {
                // Reads the combo's own SelectedItem, which must be an integer string.
                if (Convert.ToUInt16(Table_Stroke_Combo.SelectedItem.ToString()) <= 100)
                {
                    // The list is rebuilt and the previous choice (0 standard, 1 P4) selected
                    // again; Clear leaves OptionSelect without a selection, which its handler
                    // ignores.
                    if (opSelectIndex == 0)
                    {
                        OptionSelect.Items.Clear();
                        OptionSelect.Items.Add(Properties.Resources.ACTS_CS_00015);
                        OptionSelect.Items.Add(Properties.Resources.ACTS_CS_00016 + "(P4)");
                        OptionSelect.SelectedIndex = 0;
                    }
                    else if (opSelectIndex == 1)
                    {
                        OptionSelect.Items.Clear();
                        OptionSelect.Items.Add(Properties.Resources.ACTS_CS_00015);
                        OptionSelect.Items.Add(Properties.Resources.ACTS_CS_00016 + "(P4)");
                        OptionSelect.SelectedIndex = 1;
                    }
                }
                else
                {
                    OptionSelect.Items.Clear();
                    OptionSelect.Items.Add(Properties.Resources.ACTS_CS_00015);
                    OptionSelect.SelectedIndex = 0;
                }
            }

            // Items added in code are strings; the ComboBoxItem branch covers items declared as
            // ComboBoxItem.
            if (sender is ComboBox comboBox && comboBox.SelectedItem != null)
            {
                if (comboBox.SelectedItem is ComboBoxItem selectedItem)
                {
                    selectedText_Stroke = selectedItem.Content.ToString();
                }
                else
                {
                    selectedText_Stroke = comboBox.SelectedItem.ToString();
                }

                if (selectedText_Stroke != null)
                {
                    // After the first calculation any change from the previous pick turns the
                    // combo red. Picking 75 after a calculation at 50 turns it red, and going back
                    // to 50 keeps it red because pre_stroke_textBox now holds 75; only CalcStart
                    // turns it black again.
                    if (selectedText_Stroke.ToString() != pre_stroke_textBox && Flag_textcolor)
                    {
                        comboBox.Foreground = Brushes.Red;
                    }
                    pre_stroke_textBox = selectedText_Stroke;
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00065, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// リニアフォーカス操作
        /// </summary>
        private void Table_MotionStrokeTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (sender is not TextBox textbox)
            {
                return;
            }
            // Remembers the text at focus so LostFocus can put it back.
            pre_motionstroke_textBox = textbox.Text;
        }

        /// <summary>
        /// リニアロストフォーカス操作
        /// </summary>
        private void Table_MotionStrokeTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (sender is not TextBox textbox)
            {
                return;
            }
            // Empty, non-numeric and zero text are each replaced by the text held at focus, with a
            // message. For example, focus on "10", type "abc" and leave: the box shows "10" again.
            string num = textbox.Text;
            if (string.IsNullOrEmpty(num))
            {
                textbox.Text = pre_motionstroke_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00065, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (!double.TryParse(num, out double _))
            {
                textbox.Text = pre_motionstroke_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00066, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (double.TryParse(num, out double d))
            {
                if (d == 0)
                {
                    textbox.Text = pre_motionstroke_textBox;
                    MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }
            // The comparison is with the text at focus, so leaving a value unchanged does not mark
            // it; a different valid value turns red once a calculation exists.
            if (num != pre_motionstroke_textBox)
            {
                if (Flag_textcolor)
                {
                    textbox.Foreground = Brushes.Red;
                }
            }
        }

        /// <summary>
        /// タクトタイムフォーカス操作
        /// </summary>
        private void Table_TactTimeTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (sender is not TextBox textbox)
            {
                return;
            }
            // Remembers the tact time at focus for the LostFocus checks.
            pre_tacttime_textBox = textbox.Text;
        }

        /// <summary>
        /// タクトタイムロストフォーカス操作
        /// </summary>
        private void Table_TactTimeTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (sender is not TextBox textbox)
            {
                return;
            }
            // Same rules as the motion stroke: empty, non-numeric or zero text is replaced by the
            // value held at focus.
            string num = textbox.Text;
            if (string.IsNullOrEmpty(num))
            {
                textbox.Text = pre_tacttime_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00065, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (!double.TryParse(num, out double _))
            {
                textbox.Text = pre_tacttime_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00066, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (double.TryParse(num, out double d))
            {
                if (d == 0)
                {
                    textbox.Text = pre_tacttime_textBox;
                    MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }
            if (num != pre_tacttime_textBox)
            {
                if (Flag_textcolor)
                {
                    textbox.Foreground = Brushes.Red;
                }
            }
        }

        /// <summary>
        /// ペイロードフォーカス操作
        /// </summary>
        private void Table_PayLoadTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (sender is not TextBox textbox)
            {
                return;
            }
            // Remembers the payload at focus for the LostFocus checks.
            pre_payload_textBox = textbox.Text;
        }

        /// <summary>
        /// ペイロードロストフォーカス操作
        /// </summary>
        private void Table_PayLoadTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (sender is not TextBox textbox)
            {
                return;
            }
            // Payload applies only the empty and non-numeric rules, so "0" is kept and, after a
            // calculation, marked red if it differs from the text at focus.
            string num = textbox.Text;
            if (string.IsNullOrEmpty(num))
            {
                textbox.Text = pre_payload_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00065, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (!double.TryParse(num, out double _))
            {
                textbox.Text = pre_payload_textBox;
                MessageBox.Show(Properties.Resources.ACTS_CS_00066, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (num != pre_payload_textBox)
            {
                if (Flag_textcolor)
                {
                    textbox.Foreground = Brushes.Red;
                }
            }
        }

        /// <summary>
        /// 取付け姿勢選択エリア
        /// </summary>
        private void Table_RButton_Posissionig_Checked(object sender, RoutedEventArgs e)
        {
            if (sender is RadioButton radioButton)
            {
                // Stores the Content of whichever mounting button was checked; CalcStart copies it
                // to the summary.
                selectedText_POSI = radioButton.Content.ToString();
            }
        }

        /// <summary>
        /// コントローラ選択エリア
        /// </summary>
        private void Table_RButton_Controller_Checked(object sender, RoutedEventArgs e)
        {
            if (sender is RadioButton radioButton)
            {
                // The Content is kept so CalcStart can show it and both option rules can compare
                // it.
                selectedText_CTRL = radioButton.Content.ToString();
            }

            // OpFlag stays 0 until FENLATIA has been checked once. The constructor's IsChecked on FENLATIA
            // triggers the first call, and that first call must not touch the option list.
            int opSelectIndex = 0;

            if (OpFlag == 1)
            {
                opSelectIndex = OptionSelect.SelectedIndex == -1 ? 0 : OptionSelect.SelectedIndex;
            }

            // The resource text plus "(FENLATIA)" must equal the radio button Content exactly.
            // Otherwise neither branch matches.
            if (selectedText_CTRL == Properties.Resources.ACTS_CS_00185 + "(FENLATIA)")
            {
                // Every later FENLATIA check resets the option list to standard only, dropping a
                // selected P4.
                if (OpFlag == 1)
                {
                    OptionSelect.Items.Clear();
                    OptionSelect.Items.Add(Properties.Resources.ACTS_CS_00015);
                    OptionSelect.SelectedIndex = 0;
                }
                OpFlag = 1;
            }

            // Same ECG rule as the stroke handler, with the current option index carried over when
            // it is 0 or 1.
            if (selectedText_CTRL == Properties.Resources.ACTS_CS_00120 + "(ECG)")
            {
                // The stroke combo has had a selection since the constructor, so ECG can only be
                // clicked once an item is selected.
                if (Convert.ToUInt16(Table_Stroke_Combo.SelectedItem.ToString()) <= 100)
                {
                    if (opSelectIndex == 0)
                    {
                        OptionSelect.Items.Clear();
                        OptionSelect.Items.Add(Properties.Resources.ACTS_CS_00015);
                        OptionSelect.Items.Add(Properties.Resources.ACTS_CS_00016 + "(P4)");
                        OptionSelect.SelectedIndex = 0;
                    }
                    else if (opSelectIndex == 1)
                    {
                        OptionSelect.Items.Clear();
                        OptionSelect.Items.Add(Properties.Resources.ACTS_CS_00015);
                        OptionSelect.Items.Add(Properties.Resources.ACTS_CS_00016 + "(P4)");
                        OptionSelect.SelectedIndex = 1;
                    }
                }
                else
                {
                    OptionSelect.Items.Clear();
                    OptionSelect.Items.Add(Properties.Resources.ACTS_CS_00015);
                    OptionSelect.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// オプション選択エリア
        /// </summary>
        private void OptionSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem is null while the list is being cleared and rebuilt; that case is
            // skipped so no empty text is recorded.
            if (sender is ComboBox comboBox && comboBox.SelectedItem != null)
            {
                if (comboBox.SelectedItem is ComboBoxItem selectedItem)
                {
                    selectedText_OPTION = selectedItem.Content.ToString();
                }
                else
                {
                    selectedText_OPTION = comboBox.SelectedItem.ToString();
                }

                if (selectedText_OPTION != null)
                {
                    // Once a calculation exists, an option different from the previous one turns
                    // the combo red.
                    if (selectedText_OPTION.ToString() != pre_option_comboBox)
                    {
                        if (Flag_textcolor)
                        {
                            comboBox.Foreground = Brushes.Red;
                        }
                    }
                    pre_option_comboBox = selectedText_OPTION;
                }
            }
        }

        private void Stroke_Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

        }

        /// <summary>
        /// [ ] チェックボタンアクティブ部分
        /// </summary>
        private void Table_MotionStroke_CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // The check box state also decides which stroke path CalcStart takes, so enabling the
            // inputs here and reading IsChecked there must stay in step.
            if (Table_MotionStroke_CheckBox.IsChecked == true)
            {
                //ストローク入力欄使用可能
                Table_MotionStroke_Text.IsEnabled = true;
                Table_MotionStroke_Slider.IsEnabled = true;
            }
            else
            {
                //ストローク入力欄使用不可能
                Table_MotionStroke_Text.IsEnabled = false;
                Table_MotionStroke_Slider.IsEnabled = false;
            }
        }

        private void MotionStroke_Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

        }

        private void TactTime_Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

        }

        private void PayLoad_Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

        }

        /// <summary>
        /// DataGridでのColumnの見出しをCaption設定で表示。
        /// DataGridのAutoGeneratingColumnイベントに登録することにより、
        /// 該当列のHeaderをSender、
        /// (GenerateColumnsした際に、該当ヘッダのDataTable.Columns.Captionで書き換える、
        /// 作成していればなにもしない。)
        /// </summary>
        /// <param name="dataGrid"></param>
        private void EnableHeaderFromCaption(DataGrid dataGrid)
        {
            dataGrid.AutoGeneratingColumn += (s, e) =>
            {
                // Senderもしくは下記の条件をパスできない場合は何もしない。
                if (e.Column is not DataGridBoundColumn c)
                {
                    return;
                }
                if (s is not DataGrid d)
                {
                    return;
                }
                if (d.ItemsSource is not DataView dv)
                {
                    return;
                }

                // PropertyName is the renamed ColumnsN name; the Caption holds the text the column
                // had before renaming.
                string pn = e.PropertyName;
                // 文字列pnを持つColumnsがないならば何もしない。
                if (!dv.Table.Columns.Contains(pn))
                {
                    return;
                }
                DataColumn col = dv.Table.Columns[pn];
                string cap = col.Caption ?? string.Empty;
                // WPF reads a single underscore in header text as an access-key marker and hides
                // it, so each one is doubled: "a_b" becomes "a__b" and displays as "a_b".
                c.Header = cap.Replace("_", "__");
            };
        }

        private DataTable StoreColumnNameToCaption(DataTable dt)
        {
            // Moves each column name into its Caption and renames the column ColumnsN by position,
            // so bindings can use plain names such as "Columns7" instead of header texts with
            // brackets, which a binding path would read as indexers. ToArray forces the lazy
            // Select to run; without it no column is renamed. A third column named "Time[s]" ends
            // with Caption "Time[s]" and name "Columns2".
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

        private DataTable RestoreColumnNameToCaption(DataTable dt)
        {
            // Reverses the rename by copying each Caption back into ColumnName; ToArray again
            // forces the lazy Select to run.
            Enumerable.Range(0, dt.Columns.Count)
            .Select(i =>
            {
                dt.Columns[i].ColumnName = dt.Columns[i].Caption;
                return i;
            })
            .ToArray();
            return dt;
        }

        /// <summary>
        /// [仮選定条件へ進む]ボタンクリック時
        /// </summary>
        private void SkipTempSlect_Button_Click(object sender, RoutedEventArgs e)
        {
            // Enters the detail tab without a candidate: the model, size and motor-set lists are
            // rebuilt and every detail input is cleared, as the candidate button does.
            SelectionState_TabControl.SelectedIndex = 1;

            TextColorInit();

            //モデル条件
            View_cmb_TableCondition_Model.Items.Clear();
            View_cmb_TableCondition_Model.Items.Add("FLCR");
            View_cmb_TableCondition_Model.SelectedIndex = 0;
            View_cmb_TableCondition_Model.IsEnabled = false;

            // Clearing the size items leaves Size without a selection, so the user must pick one
            // before the dependent lists are filled.
            View_cmb_TableCondition_Size.Items.Clear();
            View_cmb_TableCondition_Size.Items.Add("16");
            View_cmb_TableCondition_Size.Items.Add("20");
            View_cmb_TableCondition_Size.Items.Add("25");

            View_cmb_TableCondition_MotSet.Items.Clear();
            View_cmb_TableCondition_MotSet.Items.Add(Properties.Resources.ACTS_CS_00000);
            View_cmb_TableCondition_MotSet.SelectedIndex = 0;
            View_cmb_TableCondition_MotSet.IsEnabled = false;

            View_cmb_TableConditions_Lead.SelectedIndex = -1;
            View_cmb_TableCondition_Stroke.SelectedIndex = -1;
            View_cmb_TableConditions_Option.SelectedIndex = -1;
            View_cmb_TableConditions_Posture.SelectedIndex = -1;
            View_cmb_TableConditions_Ctrl.SelectedIndex = -1;
            View_cmb_TableCondition_OpeMethod.SelectedIndex = -1;
            View_text_TableCondition_Position.Text = string.Empty;
            View_text_TableCondition_Velocity.Text = string.Empty;
            View_text_TableConditions_Acc.Text = string.Empty;
            View_text_TableConditions_Decc.Text = string.Empty;
            View_text_TableCondition_PressDist.Text = string.Empty;
            View_text_TableCondition_PressSpeed.Text = string.Empty;
            View_text_TableCondition_PressRate.Text = string.Empty;
            View_text_TableCondition_PressForce.Text = string.Empty;
            for (int i = 0; i < dataGrid_Payloads_Table.Count; i++)
            {
                dataGrid_Payloads_Table[i].Column2 = null;
                dataGrid_Payloads_Table[i].Column3 = null;
                dataGrid_Payloads_Table[i].Column4 = null;
                dataGrid_Payloads_Table[i].Column5 = null;
                dataGrid_Payloads_Table[i].Column6 = null;
            }

            // With both model and size texts present all combos and both group boxes are enabled;
            // otherwise only Size is enabled, and choosing a size runs the Size handler, which
            // enables the rest.
            if (View_cmb_TableCondition_Model.Text != "" && View_cmb_TableCondition_Size.Text != "")
            {
                EnableModelCondition(1);
                MoveGroupbox.IsEnabled = true;
                PayloadGroupbox.IsEnabled = true;
            }
            else
            {
                EnableModelCondition(0);
                View_cmb_TableCondition_Size.IsEnabled = true;
                MoveGroupbox.IsEnabled = false;
                PayloadGroupbox.IsEnabled = false;
            }
        }

        /// <summary>
        /// [戻る]ボタンクリック時
        /// </summary>
        private void BottunTempSelectBack_Click(object sender, RoutedEventArgs e)
        {
            SelectionState_TabControl.SelectedIndex = 0;
        }

        private void View_cmb_TableCondition_Size_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Every size change enables the condition combos and refills the dependent lists. The
            // lead list is replaced outright, the stroke list is adjusted item by item so a
            // selection can survive, and the option, posture and controller lists are filled only
            // when empty so their selections survive size changes.
            EnableModelCondition(1);
            // Adds a motor-set item on every call, then selects index 0.
            View_cmb_TableCondition_MotSet.Items.Add(Properties.Resources.ACTS_CS_00000);
            View_cmb_TableCondition_MotSet.SelectedIndex = 0;
            View_cmb_TableCondition_MotSet.IsEnabled = false;

            //リード仕様
            if ((string)View_cmb_TableCondition_Size.SelectedItem == "16")
            {
                View_cmb_TableConditions_Lead.Items.Clear();
                View_cmb_TableConditions_Lead.Items.Add("2");
                View_cmb_TableConditions_Lead.Items.Add("8");
            }
            else if ((string)View_cmb_TableCondition_Size.SelectedItem == "20")
            {
                View_cmb_TableConditions_Lead.Items.Clear();
                View_cmb_TableConditions_Lead.Items.Add("2");
                View_cmb_TableConditions_Lead.Items.Add("8");
            }
            else if ((string)View_cmb_TableCondition_Size.SelectedItem == "25")
            {
                View_cmb_TableConditions_Lead.Items.Clear();
                View_cmb_TableConditions_Lead.Items.Add("2");
                View_cmb_TableConditions_Lead.Items.Add("6");
            }

            // Size 16 has strokes up to 150 and removes "200"; sizes 20 and 25 add "200". Missing
            // items are appended at the end, so after 16 then 25 the list reads 50, 75, 100, 125,
            // 150, 200.
            if ((string)View_cmb_TableCondition_Size.SelectedItem == "16")
            {
                if (!View_cmb_TableCondition_Stroke.Items.Contains("50"))
                {
                    View_cmb_TableCondition_Stroke.Items.Add("50");
                }
                if (!View_cmb_TableCondition_Stroke.Items.Contains("75"))
                {
                    View_cmb_TableCondition_Stroke.Items.Add("75");
                }
                if (!View_cmb_TableCondition_Stroke.Items.Contains("100"))
                {
                    View_cmb_TableCondition_Stroke.Items.Add("100");
                }
                if (!View_cmb_TableCondition_Stroke.Items.Contains("125"))
                {
                    View_cmb_TableCondition_Stroke.Items.Add("125");
                }
                if (!View_cmb_TableCondition_Stroke.Items.Contains("150"))
                {
                    View_cmb_TableCondition_Stroke.Items.Add("150");
                }
                if (View_cmb_TableCondition_Stroke.Items.Contains("200"))
                {
                    View_cmb_TableCondition_Stroke.Items.Remove("200");
                }
            }
            else if ((string)View_cmb_TableCondition_Size.SelectedItem == "20")
            {
                if (!View_cmb_TableCondition_Stroke.Items.Contains("50"))
                {
                    View_cmb_TableCondition_Stroke.Items.Add("50");
                }
                if (!View_cmb_TableCondition_Stroke.Items.Contains("75"))
                {
                    View_cmb_TableCondition_Stroke.Items.Add("75");
                }
                if (!View_cmb_TableCondition_Stroke.Items.Contains("100"))
                {
                    View_cmb_TableCondition_Stroke.Items.Add("100");
                }
                if (!View_cmb_TableCondition_Stroke.Items.Contains("125"))
                {
                    View_cmb_TableCondition_Stroke.Items.Add("125");
                }
                if (!View_cmb_TableCondition_Stroke.Items.Contains("150"))
                {
                    View_cmb_TableCondition_Stroke.Items.Add("150");
                }
                if (!View_cmb_TableCondition_Stroke.Items.Contains("200"))
                {
                    View_cmb_TableCondition_Stroke.Items.Add("200");
                }
            }
            else if ((string)View_cmb_TableCondition_Size.SelectedItem == "25")
            {
                if (!View_cmb_TableCondition_Stroke.Items.Contains("50"))
                {
                    View_cmb_TableCondition_Stroke.Items.Add("50");
                }
                if (!View_cmb_TableCondition_Stroke.Items.Contains("75"))
                {
                    View_cmb_TableCondition_Stroke.Items.Add("75");
                }
                if (!View_cmb_TableCondition_Stroke.Items.Contains("100"))
                {
                    View_cmb_TableCondition_Stroke.Items.Add("100");
                }
                if (!View_cmb_TableCondition_Stroke.Items.Contains("125"))
                {
                    View_cmb_TableCondition_Stroke.Items.Add("125");
                }
                if (!View_cmb_TableCondition_Stroke.Items.Contains("150"))
                {
                    View_cmb_TableCondition_Stroke.Items.Add("150");
                }
                if (!View_cmb_TableCondition_Stroke.Items.Contains("200"))
                {
                    View_cmb_TableCondition_Stroke.Items.Add("200");
                }
            }

            // Option, posture and controller lists are built once and then left alone.
            if (View_cmb_TableConditions_Option.Items.Count <= 0)
            {
                View_cmb_TableConditions_Option.Items.Add(Properties.Resources.ACTS_CS_00015);
                View_cmb_TableConditions_Option.Items.Add(Properties.Resources.ACTS_CS_00016 + "(P4)");
            }
            if (View_cmb_TableConditions_Posture.Items.Count <= 0)
            {
                View_cmb_TableConditions_Posture.Items.Add(Properties.Resources.ACTS_CS_00068);
                View_cmb_TableConditions_Posture.Items.Add(Properties.Resources.ACTS_CS_00069);
                View_cmb_TableConditions_Posture.Items.Add(Properties.Resources.ACTS_CS_00070);
            }
            if (View_cmb_TableConditions_Ctrl.Items.Count <= 0)
            {
                View_cmb_TableConditions_Ctrl.Items.Add("FENLATIA");
                View_cmb_TableConditions_Ctrl.Items.Add("ECG");
            }
            // Both operation methods are ensured without duplicates.
            if (!View_cmb_TableCondition_OpeMethod.Items.Contains(Properties.Resources.ACTS_CS_00040))
            {
                View_cmb_TableCondition_OpeMethod.Items.Add(Properties.Resources.ACTS_CS_00040);
            }
            if (!View_cmb_TableCondition_OpeMethod.Items.Contains(Properties.Resources.ACTS_CS_00041))
            {
                View_cmb_TableCondition_OpeMethod.Items.Add(Properties.Resources.ACTS_CS_00041);
            }

            // Enables the movement and payload group boxes once all seven condition combos have a
            // selection.
            CheckConditionCompleted();
        }

        private void View_cmb_TableCondition_Lead_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A lead change only re-evaluates whether the conditions are complete.
            CheckConditionCompleted();
        }

        private void View_cmb_TableCondition_Stroke_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The option index is read before the list is cleared, since Clear resets it.
            int index = View_cmb_TableConditions_Option.SelectedIndex;
            // Strokes of 100 or less get standard and P4 with the earlier index restored; longer
            // strokes, or a missing or non-numeric stroke, get standard only. P4 with stroke 75
            // stays P4, and stroke 150 falls back to standard.
            if (int.TryParse((string)View_cmb_TableCondition_Stroke.SelectedItem, out int strokeNum))
            {
                if (strokeNum <= 100)
                {
                    // The option handler is detached only around Clear so the emptied list does
                    // not run the option rules; it is attached again before the SelectedIndex
                    // assignment, which therefore does run them.
                    View_cmb_TableConditions_Option.SelectionChanged -= View_cmb_TableCondition_Option_SelectionChanged;
                    View_cmb_TableConditions_Option.Items.Clear();
                    View_cmb_TableConditions_Option.SelectionChanged += View_cmb_TableCondition_Option_SelectionChanged;
                    View_cmb_TableConditions_Option.Items.Add(Properties.Resources.ACTS_CS_00015);
                    View_cmb_TableConditions_Option.Items.Add(Properties.Resources.ACTS_CS_00016 + "(P4)");
                    View_cmb_TableConditions_Option.SelectedIndex = index;
                }
                else if (strokeNum > 100)
                {
                    View_cmb_TableConditions_Option.SelectionChanged -= View_cmb_TableCondition_Option_SelectionChanged;
                    View_cmb_TableConditions_Option.Items.Clear();
                    View_cmb_TableConditions_Option.SelectionChanged += View_cmb_TableCondition_Option_SelectionChanged;
                    View_cmb_TableConditions_Option.Items.Add(Properties.Resources.ACTS_CS_00015);
                    View_cmb_TableConditions_Option.SelectedIndex = 0;
                }
            }
            else
            {
                View_cmb_TableConditions_Option.SelectionChanged -= View_cmb_TableCondition_Option_SelectionChanged;
                View_cmb_TableConditions_Option.Items.Clear();
                View_cmb_TableConditions_Option.SelectionChanged += View_cmb_TableCondition_Option_SelectionChanged;
                View_cmb_TableConditions_Option.Items.Add(Properties.Resources.ACTS_CS_00015);
                View_cmb_TableConditions_Option.SelectedIndex = 0;
            }
            CheckConditionCompleted();
        }

        /// <summary>
        /// オプション選択情報の更新
        /// </summary>
        private void View_cmb_TableCondition_Option_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Keeps controllers and strokes consistent with the option: standard restores FENLATIA
            // and the long strokes, P4 removes both.
            int nowStrokeSelectNum = View_cmb_TableCondition_Stroke.SelectedIndex;

            // Standard re-inserts FENLATIA at the front so index 0 is FENLATIA again, adds ECG if
            // missing, and when "125" is absent puts back the long strokes of the current size:
            // 125 and 150 for size 16, plus 200 for sizes 20 and 25.
            if ((string)View_cmb_TableConditions_Option.SelectedItem == Properties.Resources.ACTS_CS_00015)
            {
                if (!View_cmb_TableConditions_Ctrl.Items.Contains("FENLATIA"))
                {
                    View_cmb_TableConditions_Ctrl.Items.Insert(0, "FENLATIA");
                }
                if (!View_cmb_TableConditions_Ctrl.Items.Contains("ECG"))
                {
                    View_cmb_TableConditions_Ctrl.Items.Add("ECG");
                }
                if (!View_cmb_TableCondition_Stroke.Items.Contains("125"))
                {
                    if ((string)View_cmb_TableCondition_Size.SelectedItem == "16")
                    {
                        View_cmb_TableCondition_Stroke.Items.Add("125");
                        View_cmb_TableCondition_Stroke.Items.Add("150");
                    }
                    else if ((string)View_cmb_TableCondition_Size.SelectedItem == "20")
                    {
                        View_cmb_TableCondition_Stroke.Items.Add("125");
                        View_cmb_TableCondition_Stroke.Items.Add("150");
                        View_cmb_TableCondition_Stroke.Items.Add("200");
                    }
                    else if ((string)View_cmb_TableCondition_Size.SelectedItem == "25")
                    {
                        View_cmb_TableCondition_Stroke.Items.Add("125");
                        View_cmb_TableCondition_Stroke.Items.Add("150");
                        View_cmb_TableCondition_Stroke.Items.Add("200");
                    }
                }
            }
            else if ((string)View_cmb_TableConditions_Option.SelectedItem == Properties.Resources.ACTS_CS_00016 + "(P4)")
            {
                if (View_cmb_TableConditions_Ctrl.Items.Contains("FENLATIA"))
                {
                    // The Ctrl handler is detached so that removing FENLATIA does not run the option
                    // logic in the middle of this change. Selecting index 0 afterwards does run it
                    // with ECG.
                    View_cmb_TableConditions_Ctrl.SelectionChanged -= View_cmb_TableCondition_Ctrl_SelectionChanged;
                    View_cmb_TableConditions_Ctrl.Items.Remove("FENLATIA");
                    View_cmb_TableConditions_Ctrl.SelectionChanged += View_cmb_TableCondition_Ctrl_SelectionChanged;
                    View_cmb_TableConditions_Ctrl.SelectedIndex = 0;
                }
                // P4 keeps only strokes of 100 or less, so size 20 is left with 50, 75 and 100.
                // The stroke handler is detached while items are removed, because removing the
                // selected stroke would otherwise rebuild the option list in the middle of this
                // handler.
                View_cmb_TableCondition_Stroke.SelectionChanged -= View_cmb_TableCondition_Stroke_SelectionChanged;
                if (View_cmb_TableCondition_Stroke.Items.Contains("125"))
                {
                    View_cmb_TableCondition_Stroke.Items.Remove("125");
                }
                if (View_cmb_TableCondition_Stroke.Items.Contains("150"))
                {
                    View_cmb_TableCondition_Stroke.Items.Remove("150");
                }
                if (View_cmb_TableCondition_Stroke.Items.Contains("200"))
                {
                    View_cmb_TableCondition_Stroke.Items.Remove("200");
                }
                View_cmb_TableCondition_Stroke.SelectionChanged += View_cmb_TableCondition_Stroke_SelectionChanged;
            }
            CheckConditionCompleted();
        }

        /// <summary>
        /// 姿勢選択情報の更新
        /// </summary>
        private void View_cmb_TableCondition_Posture_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string imagePath;
            // The posture index is cast to Posture.ePosture; -1 and any unmatched value fall
            // through to the horizontal image.
            Posture.ePosture selectedPosture = (Posture.ePosture)View_cmb_TableConditions_Posture.SelectedIndex;
            switch (selectedPosture)
            {
                case Posture.ePosture.Horizontally:
                    imagePath = "ActLibrary.images.Horizontally_FLCR.png";
                    break;
                case Posture.ePosture.Vertically:
                    imagePath = "ActLibrary.images.Vertically_FLCR.png";
                    break;
                case Posture.ePosture.Wallmounted:
                    imagePath = "ActLibrary.images.Wall-mounted_FLCR.png";
                    break;
                default:
                    imagePath = "ActLibrary.images.Horizontally_FLCR.png";
                    break;
            }

            using Stream? stream = typeof(Calculation).Assembly.GetManifestResourceStream(imagePath);

            // The image is read from a resource in the assembly that holds Calculation; a missing
            // resource leaves the previous image. OnLoad reads the whole image during EndInit, so
            // the stream can be disposed by the using declaration when the method ends.
            if (stream != null)
            {
                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.StreamSource = stream;
                bitmapImage.EndInit();
                PostureImage.Source = bitmapImage;
            }
            // A posture change also re-evaluates whether the conditions are complete.
            CheckConditionCompleted();
        }

        /// <summary>
        /// コントローラ選択情報の更新
        /// </summary>
        private void View_cmb_TableCondition_Ctrl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // FENLATIA has no P4 option, so that entry is removed. Choosing ECG adds it back.
            if ((string)View_cmb_TableConditions_Ctrl.SelectedItem == "FENLATIA")
            {
                if (View_cmb_TableConditions_Option.Items.Contains(Properties.Resources.ACTS_CS_00016 + "(P4)"))
                {
                    // The option handler is detached while P4 is removed so it does not run on the
                    // changed selection.
                    View_cmb_TableConditions_Option.SelectionChanged -= View_cmb_TableCondition_Option_SelectionChanged;
                    View_cmb_TableConditions_Option.Items.Remove(Properties.Resources.ACTS_CS_00016 + "(P4)");
                    View_cmb_TableConditions_Option.SelectionChanged += View_cmb_TableCondition_Option_SelectionChanged;
                }
            }
            else if ((string)View_cmb_TableConditions_Ctrl.SelectedItem == "ECG")
            {
                if (!View_cmb_TableConditions_Option.Items.Contains(Properties.Resources.ACTS_CS_00016 + "(P4)"))
                {
                    // Adding P4 back leaves the current option selection as it is.
                    View_cmb_TableConditions_Option.Items.Add(Properties.Resources.ACTS_CS_00016 + "(P4)");
                }
            }
            CheckConditionCompleted();
        }

        /// <summary>
        /// 位置決めストローク入力チェック
        /// </summary>
        private void View_text_TableCondition_Position_LostFocus(object sender, RoutedEventArgs e)
        {
            // Only colours the box and shows a message; the text is kept. Empty text stays black
            // without a message, non-numeric or negative text turns red, and zero is accepted. The
            // detail judgement parses the text again.
            double value;
            if (!double.TryParse(View_text_TableCondition_Position.Text, out value))
            {
                if (View_text_TableCondition_Position.Text != "")
                {
                    View_text_TableCondition_Position.Foreground = new SolidColorBrush(Colors.Red);
                    MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    View_text_TableCondition_Position.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
            else
            {
                if (value < 0)
                {
                    View_text_TableCondition_Position.Foreground = new SolidColorBrush(Colors.Red);
                    MessageBox.Show(Properties.Resources.ACTS_CS_00148, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    View_text_TableCondition_Position.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
        }

        /// <summary>
        /// 速度入力チェック
        /// </summary>
        private void View_text_TableCondition_Velocity_LostFocus(object sender, RoutedEventArgs e)
        {
            // Velocity must be a whole non-negative number: "12.5" parses as a double but fails
            // the uint test, so it turns red with the ACTS_CS_00073 message, and "-3" fails the
            // same way.
            double value;
            if (!double.TryParse(View_text_TableCondition_Velocity.Text, out value))
            {
                if (View_text_TableCondition_Velocity.Text != "")
                {
                    View_text_TableCondition_Velocity.Foreground = new SolidColorBrush(Colors.Red);
                    MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    View_text_TableCondition_Velocity.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
            else
            {
                if (!uint.TryParse(View_text_TableCondition_Velocity.Text, out uint _))
                {
                    View_text_TableCondition_Velocity.Foreground = new SolidColorBrush(Colors.Red);
                    MessageBox.Show(Properties.Resources.ACTS_CS_00073, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    View_text_TableCondition_Velocity.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
        }

        /// <summary>
        /// 加速度入力チェック
        /// </summary>
        private void View_text_TableConditions_Acc_LostFocus(object sender, RoutedEventArgs e)
        {
            // Acceleration may be any non-negative decimal, such as "0.3"; only negative or
            // non-numeric text turns red.
            double value;
            if (!double.TryParse(View_text_TableConditions_Acc.Text, out value))
            {
                if (View_text_TableConditions_Acc.Text != "")
                {
                    View_text_TableConditions_Acc.Foreground = new SolidColorBrush(Colors.Red);
                    MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    View_text_TableConditions_Acc.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
            else
            {
                if (value < 0)
                {
                    View_text_TableConditions_Acc.Foreground = new SolidColorBrush(Colors.Red);
                    MessageBox.Show(Properties.Resources.ACTS_CS_00148, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    View_text_TableConditions_Acc.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
        }

        /// <summary>
        /// 減速度入力チェック
        /// </summary>
        private void View_text_TableConditions_Decc_LostFocus(object sender, RoutedEventArgs e)
        {
            // Deceleration follows the same rules as acceleration.
            double value;
            if (!double.TryParse(View_text_TableConditions_Decc.Text, out value))
            {
                if (View_text_TableConditions_Decc.Text != "")
                {
                    View_text_TableConditions_Decc.Foreground = new SolidColorBrush(Colors.Red);
                    MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    View_text_TableConditions_Decc.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
            else
            {
                if (value < 0)
                {
                    View_text_TableConditions_Decc.Foreground = new SolidColorBrush(Colors.Red);
                    MessageBox.Show(Properties.Resources.ACTS_CS_00148, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    View_text_TableConditions_Decc.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
        }

        /// <summary>
        /// 押当て距離入力チェック
        /// </summary>
        private void View_text_TableCondition_PressDist_LostFocus(object sender, RoutedEventArgs e)
        {
            // Any number is accepted here, negative included; only non-numeric text turns red.
            double value;
            if (!double.TryParse(View_text_TableCondition_PressDist.Text, out value))
            {
                if (View_text_TableCondition_PressDist.Text != "")
                {
                    View_text_TableCondition_PressDist.Foreground = new SolidColorBrush(Colors.Red);
                    MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    View_text_TableCondition_PressDist.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
            else
            {
                View_text_TableCondition_PressDist.Foreground = new SolidColorBrush(Colors.Black);
            }
        }

        /// <summary>
        /// 押当て速度入力チェック
        /// </summary>
        private void View_text_TableCondition_PressSpeed_LostFocus(object sender, RoutedEventArgs e)
        {
            // Press speed must be a whole non-negative number, like the velocity.
            double value;
            if (!double.TryParse(View_text_TableCondition_PressSpeed.Text, out value))
            {
                if (View_text_TableCondition_PressSpeed.Text != "")
                {
                    View_text_TableCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Red);
                    MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    View_text_TableCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
            else
            {
                if (!uint.TryParse(View_text_TableCondition_PressSpeed.Text, out uint _))
                {
                    View_text_TableCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Red);
                    MessageBox.Show(Properties.Resources.ACTS_CS_00073, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    View_text_TableCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
        }

        /// <summary>
        /// 押当て力入力チェック
        /// </summary>
        private void View_text_TableCondition_PressRate_LostFocus(object sender, RoutedEventArgs e)
        {
            // Press rate must be a whole non-negative number; only then is it judged against the
            // model's pressure range in CheckPressRate.
            double value;
            if (!double.TryParse(View_text_TableCondition_PressRate.Text, out value))
            {
                if (View_text_TableCondition_PressRate.Text != "")
                {
                    View_text_TableCondition_PressRate.Foreground = new SolidColorBrush(Colors.Red);
                    MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    View_text_TableCondition_PressRate.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
            else
            {
                if (!uint.TryParse(View_text_TableCondition_PressRate.Text, out uint _))
                {
                    View_text_TableCondition_PressRate.Foreground = new SolidColorBrush(Colors.Red);
                    MessageBox.Show(Properties.Resources.ACTS_CS_00073, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    View_text_TableCondition_PressRate.Foreground = new SolidColorBrush(Colors.Black);
                    CheckPressRate();
                }
            }
        }

        /// <summary>
        /// Looks up the pressure row for the current detail model and judges the typed rate. The
        /// resource name is built from the model combo text, and the row is found by comparing its
        /// first cell with the key from CreateModelPressure_FLCR.
        /// </summary>
        private void CheckPressRate()
        {
            float Press_Rate = 0;
            float Press_Range_Min = 0;
            float Press_Range_Max = 0;
            string Model;

            List<List<string>>? data = ActLibrary.CsvReaderBasic.ReadCsv("ActLibrary.Pressure." + View_cmb_TableCondition_Model.Text + ".Pressure.csv");

            Model = CreateModelPressure_FLCR();

            int target_num = -1;
            if (data != null)
            {
                for (int i = 0; i < data.Count; i++)
                {
                    // The first matching row wins.
                    if (data[i][0] == Model)
                    {
                        target_num = i;
                        break;
                    }
                }
            }
            if (target_num != -1)
            {
                // pressdata is refreshed only when a row is found; index 0 is a placeholder so the
                // CSV's value columns land at 1, 2 and 3. int.Parse expects every remaining cell
                // to be an integer.
                pressdata.Clear();
                pressdata.Add(0);
                for (int i = 1; i < data[target_num].Count(); i++)
                {
                    pressdata.Add(int.Parse(data[target_num][i]));
                }

                // Column 1 is the maximum force, columns 2 and 3 the permitted rate range.
                Press_Max = pressdata[1];
                Press_Range_Min = pressdata[2];
                Press_Range_Max = pressdata[3];
            }
            else
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00074, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            // When the CSV or its row cannot be read, Press_Range_Min and Press_Range_Max both stay 0, so
            // only a rate of 0 passes.
            if (float.TryParse(View_text_TableCondition_PressRate.Text, out float num))
            {
                // Inclusive range check. With a maximum of 200 and a range of 30 to 70, a rate of
                // 50 gives 50 * 200 / 100 = 100 and the text "(=100[N])", while 80 is out of
                // range, clears the force text and writes the ACTS_CS_00063 judge.
                if (Press_Range_Min <= num && num <= Press_Range_Max)
                {
                    Press_Rate = num * Press_Max / 100;
                    View_text_TableCondition_PressForce.Text = "(=" + Press_Rate.ToString() + "[N])";
                    View_text_TableCondition_PressRate.Foreground = new SolidColorBrush(Colors.Black);
                    dataGrid_Result_Table[6].ResultColumn3 = Properties.Resources.ACTS_CS_00062;
                }
                else
                {
                    View_text_TableCondition_PressRate.Foreground = new SolidColorBrush(Colors.Red);
                    View_text_TableCondition_PressForce.Text = "";
                    dataGrid_Result_Table[6].ResultColumn3 = Properties.Resources.ACTS_CS_00063;
                }
                // The spec column shows the range as whole numbers, e.g. "30～70", and the set
                // column the typed rate.
                dataGrid_Result_Table[6].ResultColumn1 = Convert.ToInt32(Press_Range_Min).ToString() + "～" + Convert.ToInt32(Press_Range_Max).ToString();
                dataGrid_Result_Table[6].ResultColumn2 = View_text_TableCondition_PressRate.Text;
            }
            else
            {
                View_text_TableCondition_PressRate.Foreground = new SolidColorBrush(Colors.Red);
                MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Builds the key of the pressure CSV row: "FLCR-" + size + "G" + lead padded to two
        /// digits, so size 20 with lead "8" gives "FLCR-20G08". A lead text of any length other
        /// than one adds nothing after the "G".
        /// </summary>
        private string CreateModelPressure_FLCR()
        {
            string model = "FLCR-";
            model += View_cmb_TableCondition_Size.Text;
            model += "G";
            if (View_cmb_TableConditions_Lead.Text.Length == 1)
            {
                model += "0" + View_cmb_TableConditions_Lead.Text;
            }
            return model;
        }

        /// <summary>
        /// 1 enables the seven condition combos; any other value disables them.
        /// </summary>
        private void EnableModelCondition(int enable)
        {
            if (enable == 1)
            {
                View_cmb_TableCondition_Size.IsEnabled = true;
                View_cmb_TableConditions_Posture.IsEnabled = true;
                View_cmb_TableConditions_Lead.IsEnabled = true;
                View_cmb_TableCondition_Stroke.IsEnabled = true;
                View_cmb_TableCondition_MotSet.IsEnabled = true;
                View_cmb_TableConditions_Ctrl.IsEnabled = true;
                View_cmb_TableConditions_Option.IsEnabled = true;
            }
            else
            {
                View_cmb_TableCondition_Size.IsEnabled = false;
                View_cmb_TableConditions_Posture.IsEnabled = false;
                View_cmb_TableConditions_Lead.IsEnabled = false;
                View_cmb_TableCondition_Stroke.IsEnabled = false;
                View_cmb_TableCondition_MotSet.IsEnabled = false;
                View_cmb_TableConditions_Ctrl.IsEnabled = false;
                View_cmb_TableConditions_Option.IsEnabled = false;
            }
        }

        /// <summary>
        /// All seven combos must have a selection before the movement and payload group boxes are
        /// enabled; this method never disables them, so clearing a combo later leaves the boxes
        /// enabled.
        /// </summary>
        private void CheckConditionCompleted()
        {
            bool flag = true;

            if (View_cmb_TableCondition_Size.SelectedItem == null)
            {
                flag = false;
            }
            if (View_cmb_TableCondition_MotSet.SelectedItem == null)
            {
                flag = false;
            }
            if (View_cmb_TableConditions_Lead.SelectedItem == null)
            {
                flag = false;
            }
            if (View_cmb_TableCondition_Stroke.SelectedItem == null)
            {
                flag = false;
            }
            if (View_cmb_TableConditions_Option.SelectedItem == null)
            {
                flag = false;
            }
            if (View_cmb_TableConditions_Posture.SelectedItem == null)
            {
                flag = false;
            }
            if (View_cmb_TableConditions_Ctrl.SelectedItem == null)
            {
                flag = false;
            }

            if (flag)
            {
                MoveGroupbox.IsEnabled = true;
                PayloadGroupbox.IsEnabled = true;
            }
        }

        /// <summary>
        /// 詳細判定ボタンクリック時
        /// </summary>
        private void BottunDetailJudgement_Table_Click(object sender, RoutedEventArgs e)
        {
            // Runs the detail check in stages that each depend on the last: load the catalog CSVs,
            // judge acceleration and deceleration against the payload table, compute the speed
            // profile, then run CheckItems. A failed stage skips the rest, leaving their rows at
            // "-" and their charts empty.
            bool result_flag;
            double moving_distance;
            double moving_speed;
            double moving_acc;
            double moving_decc;
            double press_speed;
            double press_distance;
            string readfile;
            string readfile_Stroke_Speed;

            // One CalcChart serves both charts; ChartPlotView and ChartPlotModel refer to
            // whichever chart was created last.
            var calc_chart = new CalcChart();

            TextColorInit();
            result_flag = true;
            model_flag = true;
            condition_flag = true;
            draw_payloadchart_flag = true;
            draw_speedloadchart_flag = true;

            // Every result cell starts as "-", so rows of skipped stages show "-".
            for (int i = 0; i < dataGrid_Result_Table.Count; i++)
            {
                dataGrid_Result_Table[i].ResultColumn1 = "-";
                dataGrid_Result_Table[i].ResultColumn2 = "-";
                dataGrid_Result_Table[i].ResultColumn3 = "-";
            }

            if (payloaddata != null)
            {
                payloaddata.Clear();
            }
            if (speeddata != null)
            {
                speeddata.Clear();
            }
            // Both CSV names share the prefix from CreateCsvPathFLCR; a missing resource yields an
            // empty list, which sets model_flag false and skips every calculation stage.
            readfile = CreateCsvPathFLCR() + "PayloadTable.csv";
            readfile_Stroke_Speed = CreateCsvPathFLCR() + "Stroke_Speed.csv";

            payloaddata = ActLibrary.CsvReaderBasic.ReadCsv(readfile) ?? new List<List<string>>();
            speeddata = ActLibrary.CsvReaderBasic.ReadCsv(readfile_Stroke_Speed) ?? new List<List<string>>();

            if (payloaddata.Count != 0 && speeddata.Count != 0)
            {
                result_flag = true;
            }
            else
            {
                result_flag = false;
                model_flag = false;
                draw_payloadchart_flag = false;
                draw_speedloadchart_flag = false;
            }

            // Acceleration and deceleration are judged against the payload table first, each with
            // a floor of 0.1; a value that fails to parse turns its box red and stops the later
            // stages.
            if (result_flag == true)
            {
                if (!double.TryParse(View_text_TableConditions_Acc.Text, out moving_acc))
                {
                    View_text_TableConditions_Acc.Foreground = new SolidColorBrush(Colors.Red);
                    result_flag = false;
                    condition_flag = false;
                    draw_payloadchart_flag = false;
                    draw_speedloadchart_flag = false;
                }
                if (!double.TryParse(View_text_TableConditions_Decc.Text, out moving_decc))
                {
                    View_text_TableConditions_Decc.Foreground = new SolidColorBrush(Colors.Red);
                    result_flag = false;
                    condition_flag = false;
                    draw_payloadchart_flag = false;
                    draw_speedloadchart_flag = false;
                }
                if (result_flag == true)
                {
                    var calcChartArgumentValue = new CalcChartArgumentValue
                    {
                        Payloaddata = payloaddata,
                        Acc = moving_acc,
                        AccMin = 0.1,
                        Dec = moving_decc,
                        DecMin = 0.1
                    };
                    // CalcPayloadChart's return replaces result_flag, and its spec, set and judge
                    // texts fill rows 3 and 4.
                    result_flag = calc_chart.CalcPayloadChart(calcChartArgumentValue);
                    dataGrid_Result_Table[3].ResultColumn1 = calc_chart.CheckResultAccSpec;
                    dataGrid_Result_Table[3].ResultColumn2 = calc_chart.CheckResultAccSet;
                    dataGrid_Result_Table[3].ResultColumn3 = calc_chart.CheckResultAccJudge;
                    dataGrid_Result_Table[4].ResultColumn1 = calc_chart.CheckResultDecSpec;
                    dataGrid_Result_Table[4].ResultColumn2 = calc_chart.CheckResultDecSet;
                    dataGrid_Result_Table[4].ResultColumn3 = calc_chart.CheckResultDecJudge;
                    // A judge other than ACTS_CS_00062 turns the box red and suppresses both
                    // charts, while result_flag still comes from the call's return value alone.
                    if (calc_chart.CheckResultAccJudge == Properties.Resources.ACTS_CS_00062)
                    {
                        View_text_TableConditions_Acc.Foreground = new SolidColorBrush(Colors.Black);
                    }
                    else
                    {
                        View_text_TableConditions_Acc.Foreground = new SolidColorBrush(Colors.Red);
                        draw_payloadchart_flag = false;
                        draw_speedloadchart_flag = false;
                    }
                    if (calc_chart.CheckResultDecJudge == Properties.Resources.ACTS_CS_00062)
                    {
                        View_text_TableConditions_Decc.Foreground = new SolidColorBrush(Colors.Black);
                    }
                    else
                    {
                        View_text_TableConditions_Decc.Foreground = new SolidColorBrush(Colors.Red);
                        draw_payloadchart_flag = false;
                        draw_speedloadchart_flag = false;
                    }
                }
            }

            // Movement inputs are parsed again; pressing also needs press distance and press
            // speed, while positioning passes 0 for both.
            if (result_flag == true)
            {
                if (!double.TryParse(View_text_TableCondition_Position.Text, out moving_distance))
                {
                    View_text_TableCondition_Position.Foreground = new SolidColorBrush(Colors.Red);
                    result_flag = false;
                    condition_flag = false;
                    draw_speedloadchart_flag = false;
                }
                if (!double.TryParse(View_text_TableCondition_Velocity.Text, out moving_speed))
                {
                    View_text_TableCondition_Velocity.Foreground = new SolidColorBrush(Colors.Red);
                    result_flag = false;
                    condition_flag = false;
                    draw_speedloadchart_flag = false;
                }
                if (!double.TryParse(View_text_TableConditions_Acc.Text, out moving_acc))
                {
                    View_text_TableConditions_Acc.Foreground = new SolidColorBrush(Colors.Red);
                    result_flag = false;
                    condition_flag = false;
                    draw_speedloadchart_flag = false;
                }
                if (!double.TryParse(View_text_TableConditions_Decc.Text, out moving_decc))
                {
                    View_text_TableConditions_Decc.Foreground = new SolidColorBrush(Colors.Red);
                    result_flag = false;
                    condition_flag = false;
                    draw_speedloadchart_flag = false;
                }

                if (View_cmb_TableCondition_OpeMethod.Text == Properties.Resources.ACTS_CS_00041) //押付け動作
                {
                    if (!double.TryParse(View_text_TableCondition_PressDist.Text, out press_distance))
                    {
                        View_text_TableCondition_PressDist.Foreground = new SolidColorBrush(Colors.Red);
                        result_flag = false;
                        condition_flag = false;
                        draw_speedloadchart_flag = false;
                    }
                    if (!double.TryParse(View_text_TableCondition_PressSpeed.Text, out press_speed))
                    {
                        View_text_TableCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Red);
                        result_flag = false;
                        condition_flag = false;
                        draw_speedloadchart_flag = false;
                    }
                }
                else
                {
                    press_distance = 0;
                    press_speed = 0;
                }

                // CalcSpeedChart runs even if a parse here failed, with 0 for the failing value;
                // that chart is then not drawn because draw_speedloadchart_flag is already false.
                var calcChartArgumentValue = new CalcChartArgumentValue
                {
                    MoveMethod = View_cmb_TableCondition_OpeMethod.Text,
                    Position = moving_distance,
                    Velocity = moving_speed,
                    Acc = moving_acc,
                    Dec = moving_decc,
                    PressVelocity = press_speed,
                    PressDistance = press_distance
                };
                calc_chart.CalcSpeedChart(calcChartArgumentValue);
                // The series are copied into fields because CheckItems and CreateComment read
                // them.
                x_speed = calc_chart.x_speed;
                y_payload = calc_chart.y_payload;
                x_time = calc_chart.x_time;
                y_speed = calc_chart.y_speed;
                calcChartLifetime = calc_chart.CalcChartLifeTime;
            }

            // CheckItems runs only if every earlier stage succeeded; it writes rows 0 to 2 and 5
            // to 9 and can clear the draw flags.
            if (result_flag == true)
            {
                result_flag = CheckItems();
            }

            // The row objects were changed in place, so the grid is refreshed to show the new
            // texts.
            View_dgrd_result_Table.Items.Refresh();
            GridSpeedChart.Children.Clear();
            // The positioning time is the last x_time point with two decimals, so 1.234 becomes
            // "1.23". When the chart is not drawn, an empty PlotView fills the area instead.
            if (draw_speedloadchart_flag == true)
            {
                calc_chart.CreateSpeedChart(x_time, y_speed);
                GridSpeedChart.Children.Add(calc_chart.ChartPlotView);
                string textblock = x_time[x_time.Count - 1].ToString("F2");
                Text_PosiTime_Table.Text = Properties.Resources.ACTS_CS_00052 + " = " + textblock + "[s]";
            }
            else
            {
                PlotView pv = new PlotView();
                GridSpeedChart.Children.Add(pv);
            }
            if (calc_chart.ChartPlotModel != null)
            {
                calc_chart.ChartPlotModel.InvalidatePlot(true);
            }

            GridPayloadChart.Children.Clear();
            if (draw_payloadchart_flag == true)
            {
                // The payload chart marks PayloadSet from CheckItems and the velocity text.
                calc_chart.CreatePayloadChart(x_speed, y_payload, PayloadSet, View_text_TableCondition_Velocity.Text);
                GridPayloadChart.Children.Add(calc_chart.ChartPlotView);
            }
            else
            {
                PlotView pv = new PlotView();
                GridPayloadChart.Children.Add(pv);
            }
            if (calc_chart.ChartPlotModel != null)
            {
                calc_chart.ChartPlotModel.InvalidatePlot(true);
            }

            // Comments are built from the judge texts just written, so this must follow
            // CheckItems.
            CreateComment();

            // Model texts are cleared, then rebuilt from the current detail combos and the
            // model-window data, which holds whatever the window last returned or its cleared
            // state.
            Text_SelectActModel_Table.Text = string.Empty;
            Text_SelectCtrlModel_1_Table.Text = string.Empty;
            Text_SelectCtrlModel_2_Table.Text = string.Empty;
            Text_IoCable_Name_Table.Text = string.Empty;
            Text_SelectIoCableModel_Table.Text = string.Empty;

            // FENLATIA uses the ECMGA data without fitting or option parts and two controller
            // models; any other controller text uses the ECGA data, one controller model and an
            // I/O cable.
            if (View_cmb_TableConditions_Ctrl.Text == "FENLATIA")
            {
                Text_SelectActModel_Table.Text = CreateFullModelFLCR(View_cmb_TableCondition_Size.Text, View_cmb_TableConditions_Lead.Text, View_cmb_TableCondition_Stroke.Text,
                    subWinCombDataFLCR_ECMGA.Brake, subWinCombDataFLCR_ECMGA.CableOutput, subWinCombDataFLCR_ECMGA.Cable, "", "");
                var slider_Selection = new ACT_Selection.Slider.Slider_Selection();
                Text_SelectCtrlModel_1_Table.Text = slider_Selection.CreateModelFENLATIA_CModel(subWinCombDataFLCR_ECMGA.EndUnit, subWinCombDataFLCR_ECMGA.If,
                    subWinCombDataFLCR_ECMGA.CclkConnector);
                Text_SelectCtrlModel_2_Table.Text = slider_Selection.CreateModelFENLATIA_DModel("B", subWinCombDataFLCR_ECMGA.AxisNum);
                Text_SelectMotEncCableModel_Table.Text = CreateModelMotEncCable(subWinCombDataFLCR_ECMGA.Cable);
            }
            else
            {
                Text_SelectActModel_Table.Text = CreateFullModelFLCR(View_cmb_TableCondition_Size.Text, View_cmb_TableConditions_Lead.Text, View_cmb_TableCondition_Stroke.Text,
                    subWinCombDataFLCR_ECGA.Brake, subWinCombDataFLCR_ECGA.CableOutput, subWinCombDataFLCR_ECGA.Cable, subWinCombDataFLCR_ECGA.Fitting, View_cmb_TableConditions_Option.Text);
                var slider_Selection = new ACT_Selection.Slider.Slider_Selection();
                Text_SelectCtrlModel_1_Table.Text = slider_Selection.CreateModelECG("B", subWinCombDataFLCR_ECGA.If, subWinCombDataFLCR_ECGA.Dinrail, subWinCombDataFLCR_ECGA.Cable);
                Text_SelectMotEncCableModel_Table.Text = CreateModelMotEncCable(subWinCombDataFLCR_ECGA.Cable);
                Text_IoCable_Name_Table.Text = Properties.Resources.ACTS_CS_00123;
                Text_SelectIoCableModel_Table.Text = slider_Selection.CreateModelIoCable(subWinCombDataFLCR_ECGA.IoCable);
            }

            // The result tab is shown even when checks failed, so the comments can explain why.
            SelectionState_TabControl.SelectedIndex = 2;
        }

        /// <summary>
        /// TextColor Initialize
        /// </summary>
        private void TextColorInit()
        {
            // Resets the detail text boxes and the payload cells to black.
            View_text_TableCondition_Velocity.Foreground = new SolidColorBrush(Colors.Black);
            View_text_TableConditions_Acc.Foreground = new SolidColorBrush(Colors.Black);
            View_text_TableConditions_Decc.Foreground = new SolidColorBrush(Colors.Black);
            View_text_TableCondition_Position.Foreground = new SolidColorBrush(Colors.Black);
            View_text_TableCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Black);
            View_text_TableCondition_PressDist.Foreground = new SolidColorBrush(Colors.Black);
            View_text_TableCondition_PressRate.Foreground = new SolidColorBrush(Colors.Black);
            // Covers columns 2 to 6 of rows 0 to 3; cells that are not generated return null from
            // GetCellContent and are skipped.
            for (int i = 2; i <= 6; i++)
            {
                for (int j = 0; j <= 3; j++)
                {
                    FrameworkElement? cellContent = View_dgrd_Condition_Payload.Columns[i].GetCellContent(View_dgrd_Condition_Payload.Items[j]);
                    if (cellContent is TextBlock cellTextBlock)
                    {
                        cellTextBlock.Foreground = new SolidColorBrush(Colors.Black);
                    }
                    else if (cellContent is TextBox cellTextBox)
                    {
                        cellTextBox.Foreground = new SolidColorBrush(Colors.Black);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the embedded-resource prefix for the catalog CSV files. The caller appends
        /// "PayloadTable.csv" or "Stroke_Speed.csv". For example, horizontal, FENLATIA, size 20, lead
        /// 2, stroke 150, standard gives "ActLibrary.Horizontal.FENLATIA.FLCR._20._02._125.標準.".
        /// </summary>
        private string CreateCsvPathFLCR()
        {
            string resourceStr = "ActLibrary.";
            // Wall mounting uses the horizontal data; an index of -1 adds no posture segment.
            Posture.ePosture sel_index_Posture = (Posture.ePosture)View_cmb_TableConditions_Posture.SelectedIndex;
            switch (sel_index_Posture)
            {
                case Posture.ePosture.Horizontally:
                case Posture.ePosture.Wallmounted:
                    resourceStr += "Horizontal.";
                    break;
                case Posture.ePosture.Vertically:
                    resourceStr += "Vertical.";
                    break;
            }
            resourceStr += View_cmb_TableConditions_Ctrl.Text + ".";
            resourceStr += View_cmb_TableCondition_Model.Text + ".";
            resourceStr += "_" + View_cmb_TableCondition_Size.Text + ".";
            // The lead is prefixed with "_0", so "2" gives "_02".
            resourceStr += "_0" + View_cmb_TableConditions_Lead.Text + ".";
            // Strokes 50 to 100 share the "_100" data and 125 to 200 the "_125" data; any other
            // stroke text adds no segment.
            switch (View_cmb_TableCondition_Stroke.Text)
            {
                case "50":
                case "75":
                case "100":
                    resourceStr += "_100.";
                    break;
                case "125":
                case "150":
                case "200":
                    resourceStr += "_125.";
                    break;
            }
            // Any option text other than standard, including an empty one, selects the P4 data.
            if (View_cmb_TableConditions_Option.Text == Properties.Resources.ACTS_CS_00015)
            {
                resourceStr += "標準" + ".";
            }
            else
            {
                resourceStr += "P4" + ".";
            }
            return resourceStr;
        }

        /// <summary>
        /// Runs the CheckCondition checks on the parsed detail inputs and writes their spec, set
        /// and judge texts into the result rows. It returns false when any judged check fails,
        /// colours the failing inputs red and can also clear the chart flags.
        /// </summary>
        private bool CheckItems()
        {
            bool return_flg = true;

            // Lifetime model key built by CreateModelLifetime_FLCR.
            string model = CreateModelLifetime_FLCR();
            double buff;
            double strokeBuff = 50;

            // Per-size value passed as ABuff: 16 gives 13.5, 20 gives 15, 25 gives 20 and anything
            // else 13.5.
            switch (View_cmb_TableCondition_Size.Text)
            {
                case "16":
                    buff = 13.5;
                    break;
                case "20":
                    buff = 15;
                    break;
                case "25":
                    buff = 20;
                    break;
                default:
                    buff = 13.5;
                    break;
            }

            // Each input falls back to a default when it cannot be parsed (stroke and position 0,
            // lead and speed 2.0, acceleration and deceleration 0.1), and any fallback suppresses
            // both charts; the checks still run with the defaults.
            double stroke;
            if (!double.TryParse(View_cmb_TableCondition_Stroke.Text, out stroke))
            {
                stroke = 0;
                draw_payloadchart_flag = false;
                draw_speedloadchart_flag = false;
            }
            double position;
            if (!double.TryParse(View_text_TableCondition_Position.Text, out position))
            {
                position = 0;
                draw_payloadchart_flag = false;
                draw_speedloadchart_flag = false;
            }
            double lead;
            if (!double.TryParse(View_cmb_TableConditions_Lead.Text, out lead))
            {
                lead = 2.0;
                draw_payloadchart_flag = false;
                draw_speedloadchart_flag = false;
            }
            double moving_speed;
            if (!double.TryParse(View_text_TableCondition_Velocity.Text, out moving_speed))
            {
                moving_speed = 2.0;
                draw_payloadchart_flag = false;
                draw_speedloadchart_flag = false;
            }
            double moving_acc;
            if (!double.TryParse(View_text_TableConditions_Acc.Text, out moving_acc))
            {
                moving_acc = 0.1;
                draw_payloadchart_flag = false;
                draw_speedloadchart_flag = false;
            }
            double moving_dec;
            if (!double.TryParse(View_text_TableConditions_Decc.Text, out moving_dec))
            {
                moving_dec = 0.1;
                draw_payloadchart_flag = false;
                draw_speedloadchart_flag = false;
            }
            double press_distance;
            double press_speed;
            // Press values are only read for pressing; positioning passes 0 for both.
            if (View_cmb_TableCondition_OpeMethod.Text == Properties.Resources.ACTS_CS_00041)
            {
                if (!double.TryParse(View_text_TableCondition_PressDist.Text, out press_distance))
                {
                    press_distance = 0;
                    draw_payloadchart_flag = false;
                    draw_speedloadchart_flag = false;
                }
                if (!double.TryParse(View_text_TableCondition_PressSpeed.Text, out press_speed))
                {
                    press_speed = 0;
                    draw_payloadchart_flag = false;
                    draw_speedloadchart_flag = false;
                }
            }
            else
            {
                press_distance = 0;
                press_speed = 0;
            }

            double result_set;
            // One argument object is shared by every check below.
            CheckCondition checkCondition = new();
            CheckCondition.CheckConditionArgumentValue checkConditionArgumentValue = new()
            {
                Payloads = dataGrid_Payloads_Table,
                ABuff = buff,
                CalcChartLifetime = calcChartLifetime,
                Model = model,
                Act = View_cmb_TableCondition_Model.Text,
                Size = View_cmb_TableCondition_Size.Text,
                Stroke = stroke,
                StrokeBuff = strokeBuff,
                Lead = lead,
                Posture = View_cmb_TableConditions_Posture.Text,
                MoveMethod = View_cmb_TableCondition_OpeMethod.Text,
                Position = position,
                Velocity = moving_speed,
                Acc = moving_acc,
                Decc = moving_dec,
                PressDistance = press_distance,
                PressSpeed = press_speed,
                X_speed = x_speed,
                Y_payload = y_payload,
                Speeddata = speeddata,
                Pressdata = pressdata
            };
            // Payload check, row 0; its PayloadSet is kept for the payload chart.
            bool flag_chk = checkCondition.CheckPayload(checkConditionArgumentValue);
            dataGrid_Result_Table[0].ResultColumn1 = checkCondition.CheckResultPayloadSpec;
            dataGrid_Result_Table[0].ResultColumn2 = checkCondition.CheckResultPayloadSet;
            dataGrid_Result_Table[0].ResultColumn3 = checkCondition.CheckResultPayloadJudge;
            PayloadSet = checkCondition.PayloadSet;
            if (flag_chk == false)
            {
                return_flg = false;
            }
            // Distance check, row 1. On failure, positioning marks only the position box, while
            // pressing also marks the press-distance box.
            flag_chk = checkCondition.CheckDistance(checkConditionArgumentValue);
            dataGrid_Result_Table[1].ResultColumn1 = checkCondition.CheckResultDistSpec;
            dataGrid_Result_Table[1].ResultColumn2 = checkCondition.CheckResultDistSet;
            dataGrid_Result_Table[1].ResultColumn3 = checkCondition.CheckResultDistJudge;
            if (flag_chk == false)
            {
                if (View_cmb_TableCondition_OpeMethod.Text == Properties.Resources.ACTS_CS_00040)
                {
                    View_text_TableCondition_Position.Foreground = new SolidColorBrush(Colors.Red);
                }
                else
                {
                    View_text_TableCondition_Position.Foreground = new SolidColorBrush(Colors.Red);
                    View_text_TableCondition_PressDist.Foreground = new SolidColorBrush(Colors.Red);
                }
                return_flg = false;
            }
            else
            {
                View_text_TableCondition_Position.Foreground = new SolidColorBrush(Colors.Black);
                View_text_TableCondition_PressDist.Foreground = new SolidColorBrush(Colors.Black);
            }
            // Speed check, row 2.
            flag_chk = checkCondition.CheckSpeed(checkConditionArgumentValue);
            dataGrid_Result_Table[2].ResultColumn1 = checkCondition.CheckResultSpeedSpec;
            dataGrid_Result_Table[2].ResultColumn2 = checkCondition.CheckResultSpeedSet;
            dataGrid_Result_Table[2].ResultColumn3 = checkCondition.CheckResultSpeedJudge;
            if (flag_chk == true)
            {
                View_text_TableCondition_Velocity.Foreground = new SolidColorBrush(Colors.Black);
            }
            else
            {
                View_text_TableCondition_Velocity.Foreground = new SolidColorBrush(Colors.Red);
                return_flg = false;
            }
            // Press-speed check, row 5; it runs for both methods, with press speed 0 for
            // positioning.
            flag_chk = checkCondition.CheckPressSpeed(checkConditionArgumentValue);
            dataGrid_Result_Table[5].ResultColumn1 = checkCondition.CheckResultPressSpeedSpec;
            dataGrid_Result_Table[5].ResultColumn2 = checkCondition.CheckResultPressSpeedSet;
            dataGrid_Result_Table[5].ResultColumn3 = checkCondition.CheckResultPressSpeedJudge;
            if (flag_chk == true)
            {
                View_text_TableCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Black);
            }
            else
            {
                View_text_TableCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Red);
                return_flg = false;
            }
            // Row 6 is "-" for positioning; for pressing, CheckPressRate rewrites it from the
            // current rate text, and its ACTS_CS_00063 judge fails the whole check.
            if (View_cmb_TableCondition_OpeMethod.Text == Properties.Resources.ACTS_CS_00040) //位置決め動作
            {
                dataGrid_Result_Table[6].ResultColumn1 = "-";
                dataGrid_Result_Table[6].ResultColumn2 = "-";
                dataGrid_Result_Table[6].ResultColumn3 = "-";
            }
            else //押付け動作
            {
                CheckPressRate();
                if (dataGrid_Result_Table[6].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
                {
                    return_flg = false;
                }
            }
            // The moment check fills rows 7 to 9; pass or fail is decided from its three judge
            // texts below.
            checkCondition.CheckMoment(checkConditionArgumentValue);
            dataGrid_Result_Table[7].ResultColumn1 = checkCondition.CheckResultABCLengthSpec;
            dataGrid_Result_Table[7].ResultColumn2 = checkCondition.CheckResultABCLengthSet;
            dataGrid_Result_Table[7].ResultColumn3 = checkCondition.CheckResultABCLengthJudge;
            // Set values are rounded for display: the moment to two decimals ("3.14159" gives
            // "3.14") and the lifetime to one ("1234.56" gives "1234.6"); unparsable text shows
            // "0".
            if (!double.TryParse(checkCondition.CheckResultMomentSet, out result_set))
            {
                result_set = 0;
            }
            result_set = Math.Round(result_set, 2);
            dataGrid_Result_Table[8].ResultColumn1 = checkCondition.CheckResultMomentSpec;
            dataGrid_Result_Table[8].ResultColumn2 = result_set.ToString();
            dataGrid_Result_Table[8].ResultColumn3 = checkCondition.CheckResultMomentJudge;
            if (!double.TryParse(checkCondition.CheckResultGuideLifetimeSet, out result_set))
            {
                result_set = 0;
            }
            result_set = Math.Round(result_set, 1);
            dataGrid_Result_Table[9].ResultColumn1 = checkCondition.CheckResultGuideLifetimeSpec;
            dataGrid_Result_Table[9].ResultColumn2 = result_set.ToString();
            dataGrid_Result_Table[9].ResultColumn3 = checkCondition.CheckResultGuideLifetimeJudge;
            // The payload cells turn black only when length, moment and lifetime all pass;
            // otherwise every one of them turns red and the check fails.
            if (checkCondition.CheckResultABCLengthJudge == Properties.Resources.ACTS_CS_00062
                && checkCondition.CheckResultMomentJudge == Properties.Resources.ACTS_CS_00062
                && checkCondition.CheckResultGuideLifetimeJudge == Properties.Resources.ACTS_CS_00062)
            {
                for (int i = 2; i <= 6; i++)
                {
                    for (int j = 0; j <= 3; j++)
                    {
                        FrameworkElement? cellContent = View_dgrd_Condition_Payload.Columns[i].GetCellContent(View_dgrd_Condition_Payload.Items[j]);
                        if (cellContent is TextBlock cellTextBlock)
                        {
                            cellTextBlock.Foreground = new SolidColorBrush(Colors.Black);
                        }
                        else if (cellContent is TextBox cellTextBox)
                        {
                            cellTextBox.Foreground = new SolidColorBrush(Colors.Black);
                        }
                    }
                }
            }
            else
            {
                for (int i = 2; i <= 6; i++)
                {
                    for (int j = 0; j <= 3; j++)
                    {
                        FrameworkElement? cellContent = View_dgrd_Condition_Payload.Columns[i].GetCellContent(View_dgrd_Condition_Payload.Items[j]);
                        if (cellContent is TextBlock cellTextBlock)
                        {
                            cellTextBlock.Foreground = new SolidColorBrush(Colors.Red);
                        }
                        else if (cellContent is TextBox cellTextBox)
                        {
                            cellTextBox.Foreground = new SolidColorBrush(Colors.Red);
                        }
                    }
                }
                return_flg = false;
            }
            // The checker's flags can only switch drawing off, never back on.
            if (!checkCondition.DrawPayloadChartFlag)
            {
                draw_payloadchart_flag = false;
            }
            if (!checkCondition.DrawSpeedChartFlag)
            {
                draw_speedloadchart_flag = false;
            }
            return return_flg;
        }

        /// <summary>
        /// Builds the explanation text from the judge column: each row judged ACTS_CS_00063 adds a
        /// heading line and a detail line, and the same text is shown on both the condition and the
        /// result tab.
        /// </summary>
        private void CreateComment()
        {
            TextBlock_Condition_Comment.Text = string.Empty;
            TextBlock_result_Comment_Table.Text = string.Empty;
            string checkResult;
            // The payload message needs a spec; a spec of "-" adds nothing.
            if (dataGrid_Result_Table[0].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                if (dataGrid_Result_Table[0].ResultColumn1 != "-")
                {
                    checkResult = dataGrid_Result_Table[0].ResultColumn1 ?? "";
                    // The ACTS_CS_00124 text is removed from the spec before it is placed into the
                    // message format; the rows below do the same.
                    checkResult = checkResult.Replace(Properties.Resources.ACTS_CS_00124, "");
                    TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00076 + "\n"
                        + "　" + string.Format(Properties.Resources.ACTS_CS_00077, checkResult) + "\n";
                }
            }
            if (dataGrid_Result_Table[1].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00079 + "\n"
                    + string.Format(Properties.Resources.ACTS_CS_00080, View_cmb_TableCondition_Stroke.Text) + "\n";
            }
            if (dataGrid_Result_Table[2].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                // Needs at least two x_speed points; the second is shown as the lower bound and
                // the largest as the upper.
                var maxSpeed = x_speed.Max();
                var minSpeed = x_speed[1];

                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00081 + "\n"
                    + "　" + string.Format(Properties.Resources.ACTS_CS_00082, minSpeed.ToString(), maxSpeed.ToString()) + "\n";
            }
            if (dataGrid_Result_Table[3].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                checkResult = dataGrid_Result_Table[3].ResultColumn1 ?? "";
                checkResult = checkResult.Replace(Properties.Resources.ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00083 + "\n"
                    + "　" + string.Format(Properties.Resources.ACTS_CS_00084, checkResult) + "\n";
            }
            if (dataGrid_Result_Table[4].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                checkResult = dataGrid_Result_Table[4].ResultColumn1 ?? "";
                checkResult = checkResult.Replace(Properties.Resources.ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00085 + "\n"
                    + "　" + string.Format(Properties.Resources.ACTS_CS_00084, checkResult) + "\n";
            }
            if (dataGrid_Result_Table[5].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                checkResult = dataGrid_Result_Table[5].ResultColumn1 ?? "";
                checkResult = checkResult.Replace(Properties.Resources.ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00087 + "\n"
                    + "　" + string.Format(Properties.Resources.ACTS_CS_00137, checkResult) + "\n";
            }
            if (dataGrid_Result_Table[6].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                checkResult = dataGrid_Result_Table[6].ResultColumn1 ?? "";
                checkResult = checkResult.Replace(Properties.Resources.ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00089 + "\n"
                    + "　" + string.Format(Properties.Resources.ACTS_CS_00139, checkResult) + "\n";
            }
            if (dataGrid_Result_Table[7].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                checkResult = dataGrid_Result_Table[7].ResultColumn1 ?? "";
                checkResult = checkResult.Replace(Properties.Resources.ACTS_CS_00124, "");
                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00140 + "\n"
                    + "　" + string.Format(Properties.Resources.ACTS_CS_00141, checkResult) + "\n";
            }
            if (dataGrid_Result_Table[8].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                // Moment and lifetime failures share the same second line.
                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00142 + "\n"
                    + "　" + Properties.Resources.ACTS_CS_00094 + "\n";
            }
            if (dataGrid_Result_Table[9].ResultColumn3 == Properties.Resources.ACTS_CS_00063)
            {
                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00093 + "\n"
                    + "　" + Properties.Resources.ACTS_CS_00094 + "\n";
            }
            // Missing catalog data and unparsable inputs add their own closing messages.
            if (model_flag == false)
            {
                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00097;
            }
            if (condition_flag == false)
            {
                TextBlock_Condition_Comment.Text += Properties.Resources.ACTS_CS_00098;
            }
            TextBlock_result_Comment_Table.Text = this.TextBlock_Condition_Comment.Text;
        }

        /// <summary>
        /// Builds the lifetime key: model text, "-", size, "G", "0" and lead, then "050" for stroke
        /// 50 and "075" for any other stroke. Size 16, lead 8 and stroke 100 give "FLCR-16G08075".
        /// Unlike the pressure key, the "0" is added whatever the lead length.
        /// </summary>
        private string CreateModelLifetime_FLCR()
        {
            string model_name;
            model_name = View_cmb_TableCondition_Model.Text;
            model_name += "-";
            model_name += View_cmb_TableCondition_Size.Text;
            model_name += "G";
            model_name += "0";
            model_name += View_cmb_TableConditions_Lead.Text;
            if (View_cmb_TableCondition_Stroke.Text == "50")
            {
                model_name += "050";
            }
            else
            {
                model_name += "075";
            }
            return model_name;
        }

        private void BottunTableConditionBack_Click(object sender, RoutedEventArgs e)
        {
            // Returns to the detail-condition tab without clearing anything.
            SelectionState_TabControl.SelectedIndex = 1;
        }

        /// <summary>
        /// Opens the model window for the selected controller as a modal dialog owned by this
        /// window. Only OK replaces the combination and attachment data and refreshes the model
        /// texts; cancelling leaves both as they were.
        /// </summary>
        private void BottunSelectFullModel_Table_Click(object sender, RoutedEventArgs e)
        {
            if ((string)View_cmb_TableConditions_Ctrl.SelectedItem == "FENLATIA")
            {
                var flcr_FENLATIA_B_ModelWindow = new FLCR_FENLATIA_B_ModelWindow(subWinCombDataFLCR_ECMGA, subWinAttachDataFLCR_ECMGA, subWinParentDataFLCR_ECMGA);
                flcr_FENLATIA_B_ModelWindow.Owner = Window.GetWindow(this);
                flcr_FENLATIA_B_ModelWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                bool? flcr_FENLATIA_B = flcr_FENLATIA_B_ModelWindow.ShowDialog();
                if (flcr_FENLATIA_B == true)
                {
                    subWinCombDataFLCR_ECMGA = flcr_FENLATIA_B_ModelWindow.CmbSelectedItems;
                    subWinAttachDataFLCR_ECMGA = flcr_FENLATIA_B_ModelWindow.AttachmentModel;

                    Text_SelectActModel_Table.Text = CreateFullModelFLCR(View_cmb_TableCondition_Size.Text, View_cmb_TableConditions_Lead.Text, View_cmb_TableCondition_Stroke.Text,
                        subWinCombDataFLCR_ECMGA.Brake, subWinCombDataFLCR_ECMGA.CableOutput, subWinCombDataFLCR_ECMGA.Cable, "", "");
                    var slider_Selection = new ACT_Selection.Slider.Slider_Selection();
                    Text_SelectCtrlModel_1_Table.Text = slider_Selection.CreateModelFENLATIA_CModel(
                        subWinCombDataFLCR_ECMGA.EndUnit, subWinCombDataFLCR_ECMGA.If, subWinCombDataFLCR_ECMGA.CclkConnector);
                    Text_SelectCtrlModel_2_Table.Text = slider_Selection.CreateModelFENLATIA_DModel("B", subWinCombDataFLCR_ECMGA.AxisNum);
                    Text_SelectMotEncCableModel_Table.Text = CreateModelMotEncCable(subWinCombDataFLCR_ECMGA.Cable);
                }
            }
            else if ((string)View_cmb_TableConditions_Ctrl.SelectedItem == "ECG")
            {
                // The ECG window receives the current option through the parent data before it
                // opens.
                subWinParentDataFLCR_ECGA.Option = View_cmb_TableConditions_Option.Text;
                var flcr_ECG_B_ModelWindow = new FLCR_ECG_B_ModelWindow(subWinCombDataFLCR_ECGA, subWinAttachDataFLCR_ECGA, subWinParentDataFLCR_ECGA);
                flcr_ECG_B_ModelWindow.Owner = Window.GetWindow(this);
                flcr_ECG_B_ModelWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                bool? flcr_ECG_B = flcr_ECG_B_ModelWindow.ShowDialog();
                if (flcr_ECG_B == true)
                {
                    subWinCombDataFLCR_ECGA = flcr_ECG_B_ModelWindow.CmbSelectedItems;
                    subWinAttachDataFLCR_ECGA = flcr_ECG_B_ModelWindow.AttachmentModel;

                    Text_SelectActModel_Table.Text = CreateFullModelFLCR(View_cmb_TableCondition_Size.Text, View_cmb_TableConditions_Lead.Text, View_cmb_TableCondition_Stroke.Text,
                        subWinCombDataFLCR_ECGA.Brake, subWinCombDataFLCR_ECGA.CableOutput, subWinCombDataFLCR_ECGA.Cable, subWinCombDataFLCR_ECGA.Fitting, View_cmb_TableConditions_Option.Text);
                    var slider_Selection = new ACT_Selection.Slider.Slider_Selection();
                    Text_SelectCtrlModel_1_Table.Text = slider_Selection.CreateModelECG("B", subWinCombDataFLCR_ECGA.If, subWinCombDataFLCR_ECGA.Dinrail, subWinCombDataFLCR_ECGA.Cable);
                    Text_SelectMotEncCableModel_Table.Text = CreateModelMotEncCable(subWinCombDataFLCR_ECGA.Cable);
                    Text_IoCable_Name_Table.Text = Properties.Resources.ACTS_CS_00123;
                    Text_SelectIoCableModel_Table.Text = slider_Selection.CreateModelIoCable(subWinCombDataFLCR_ECGA.IoCable);
                }
            }
        }

        /// <summary>
        /// Assembles the actuator model from its parts, using "*" for a missing size, lead, stroke,
        /// brake or cable; choice texts contribute the character(s) just before their final ")".
        /// Size "20", lead "2", stroke "75", brake ending "(B)", standard option, output ending
        /// "(L)", cable ending "(X12)" and no fitting give "FLCR-20G02075BCN-LX12".
        /// </summary>
        public string CreateFullModelFLCR(string size, string lead, string stroke, string brake, string cableOut, string cable, string fitting, string option)
        {
            string model_name;

            model_name = "FLCR-";
            if (size != "" && size != null)
            {
                model_name = model_name + size;
            }
            else
            {
                model_name = model_name + "*";
            }
            model_name += "G";
            // A present lead always gets a leading "0", so "2" becomes "02".
            if (lead != "" && lead != null)
            {
                model_name += "0";
                model_name = model_name + lead;
            }
            else
            {
                model_name += "*";
            }
            // A stroke shorter than three characters gets one leading "0": "75" gives "075", while
            // "150" stays as it is.
            if (stroke != "" && stroke != null)
            {
                if (stroke.Length < 3)
                {
                    model_name += "0";
                }
                model_name = model_name + stroke;
            }
            else
            {
                model_name += "*";
            }
            // The brake letter is the second-to-last character, so a text ending in "(B)" adds
            // "B"; a text of two characters or less adds "*".
            if (brake != "" && brake != null)
            {
                if (brake.Length > 2)
                {
                    model_name += brake.Substring(brake.Length - 2, 1);
                }
                else
                {
                    model_name += "*";
                }
            }
            else
            {
                model_name += "*";
            }

            model_name += "CN-";
            // With P4, the two cable-output choices ACTS_CS_00129 + "(A)" and ACTS_CS_00130 +
            // "(B)" become "*"; otherwise the character before the final one is used. An empty or
            // short cable output adds nothing, not "*".
            if (option == Properties.Resources.ACTS_CS_00016 + "(P4)")
            {
                if (cableOut == Properties.Resources.ACTS_CS_00129 + "(A)" || cableOut == Properties.Resources.ACTS_CS_00130 + "(B)")
                {
                    model_name += "*";
                }
                else
                {
                    if (cableOut != "" && cableOut != null)
                    {
                        if (cableOut.Length > 2)
                        {
                            model_name += cableOut.Substring(cableOut.Count() - 2, 1);
                        }
                    }
                }
            }
            else
            {
                if (cableOut != "" && cableOut != null)
                {
                    if (cableOut.Length > 2)
                    {
                        model_name += cableOut.Substring(cableOut.Count() - 2, 1);
                    }
                }
            }

            // The cable code is the three characters before the last one, so "...(X12)" gives
            // "X12".
            if (cable != "" && cable != null && cable.Length > 4)
            {
                model_name += cable.Substring(cable.Count() - 4, 3);
            }
            else
            {
                model_name += "*";
            }
            // Only the fitting equal to ACTS_CS_00009 + "(V)" adds "-V".
            if (fitting == Properties.Resources.ACTS_CS_00009 + "(V)")
            {
                model_name = model_name + "-" + fitting.Substring(fitting.Count() - 2, 1);
            }
            // P4 adds "-" plus the two characters before the final ")", that is "-P4".
            if (option == Properties.Resources.ACTS_CS_00016 + "(P4)")
            {
                model_name = model_name + "-" + option.Substring(option.Count() - 3, 2);
            }
            return model_name;
        }
        /// <summary>
        /// Builds the motor/encoder cable model: the fixed prefix plus the three characters before
        /// the cable text's last one, so "...(X12)" adds "X12". The ACTS_CS_00008 + "(N00)" choice,
        /// empty text, or text of four characters or less give "-".
        /// </summary>
        public string CreateModelMotEncCable(string cable)
        {
            string model_name;
            if (cable != (Properties.Resources.ACTS_CS_00008 + "(N00)") && cable != "" && cable.Length > 4)
            {
                model_name = "EA-CBLME4-";
                model_name += cable.Substring(cable.Length - 4, 3);
            }
            else
            {
                model_name = "-";
            }
            return model_name;
        }
        private void SelectionState_TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returning to the first tab discards the data chosen in the model windows (all of it
            // except the FENLATIA parent data) and both comment texts.
            if (SelectionState_TabControl.SelectedIndex == 0)
            {
                this.subWinCombDataFLCR_ECMGA.clear();
                this.subWinAttachDataFLCR_ECMGA.clear();
                this.subWinCombDataFLCR_ECGA.clear();
                this.subWinAttachDataFLCR_ECGA.clear();
                this.subWinParentDataFLCR_ECGA.clear();
                TextBlock_result_Comment_Table.Text = string.Empty;
                TextBlock_Condition_Comment.Text = string.Empty;
            }
            if (SelectionState_TabControl.SelectedIndex == 1)
            {
                // SelectionChanged is routed, so selector changes inside the tabs can arrive here
                // as well; checking OriginalSource limits the reload to the tab control's own
                // change.
                if (e.OriginalSource is TabControl TabControltest)
                {
                    if (TabControltest == SelectionState_TabControl)
                    {
                        // Resetting ItemsSource makes the grid regenerate its rows from
                        // dataGrid_Payloads_Table, so values set in code, such as the payload
                        // copied from a candidate, are shown.
                        View_dgrd_Condition_Payload.ItemsSource = null;
                        View_dgrd_Condition_Payload.ItemsSource = dataGrid_Payloads_Table;
                    }
                }
            }
        }

        private void View_dgrd_result_Table_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Colours the judge cell blue for ACTS_CS_00062 and red for ACTS_CS_00063; other judge
            // texts leave the colour unchanged.
            var row = e.Row;
            var item = (DataGrid_Result)row.Item;
            // Queued with Dispatcher.InvokeAsync because the row's cells are not generated yet
            // while LoadingRow runs.
            Dispatcher.InvokeAsync(() =>
            {
                var cell = (TextBlock)View_dgrd_result_Table.Columns[3].GetCellContent(row);
                if (cell != null && item.ResultColumn3 == Properties.Resources.ACTS_CS_00062)
                {
                    cell.Foreground = new SolidColorBrush(Colors.Blue);
                }
                else if (cell != null && item.ResultColumn3 == Properties.Resources.ACTS_CS_00063)
                {
                    cell.Foreground = new SolidColorBrush(Colors.Red);
                }
            });
        }

        private void CreatePdf_Table_Click(object sender, RoutedEventArgs e)
        {
            // Collects the result grid and the detail conditions into a PdfData and hands it to
            // CreatePdf.
            var dataGridResult = new List<object>();
            List<string> judge = new List<string>();
            List<string> spec = new List<string>();
            List<string> set = new List<string>();


            // The spec, set and judge lists keep the ten result rows in order; null cells become
            // "-".
            for (int i = 0; i < dataGrid_Result_Table.Count; i++)
            {
                spec.Add(dataGrid_Result_Table[i].ResultColumn1 ?? "-");
                set.Add(dataGrid_Result_Table[i].ResultColumn2 ?? "-");
                judge.Add(dataGrid_Result_Table[i].ResultColumn3 ?? "-");
            }

            string brake;
            string cable;
            string ctrlmodel1;
            string ctrlmodel2;
            string cableoutput;
            // FENLATIA takes brake, cable and output from the ECMGA data and has two controller
            // models; otherwise the ECGA data is used and the second controller model is empty.
            if (View_cmb_TableConditions_Ctrl.Text == "FENLATIA")
            {
                brake = subWinCombDataFLCR_ECMGA.Brake;
                cable = subWinCombDataFLCR_ECMGA.Cable;
                ctrlmodel1 = Text_SelectCtrlModel_1_Table.Text;
                ctrlmodel2 = Text_SelectCtrlModel_2_Table.Text;
                cableoutput = subWinCombDataFLCR_ECMGA.CableOutput;
            }
            else
            {
                brake = subWinCombDataFLCR_ECGA.Brake;
                cable = subWinCombDataFLCR_ECGA.Cable;
                ctrlmodel1 = Text_SelectCtrlModel_1_Table.Text;
                ctrlmodel2 = "";
                cableoutput = subWinCombDataFLCR_ECGA.CableOutput;
            }
            var createPdf = new CreatePdf();
            // PressForceSpec uses Press_Max, which holds the value from the last pressure row
            // found, even for positioning.
            var pdfData = new PdfData
            {
                ActType = Properties.Resources.ACTS_CS_00146,
                ActSeries = View_cmb_TableCondition_Model.Text + Properties.Resources.ACTS_CS_00100,
                ActSize = View_cmb_TableCondition_Size.Text,
                Motset = View_cmb_TableCondition_MotSet.Text,
                Lead = View_cmb_TableConditions_Lead.Text,
                Stroke = View_cmb_TableCondition_Stroke.Text,
                PressForceSet = View_text_TableCondition_PressForce.Text,
                PressForceSpec = Press_Max.ToString(),
                Brake = brake,
                Encoder = Properties.Resources.ACTS_CS_00147,
                Cable = cable,
                Option = View_cmb_TableConditions_Option.Text,
                Posture = View_cmb_TableConditions_Posture.Text,
                CableOutput = cableoutput,
                ActModel = Text_SelectActModel_Table.Text,
                CtrlModel1 = ctrlmodel1,
                CtrlModel2 = ctrlmodel2,
                Acc = View_text_TableConditions_Acc.Text,
                Dec = View_text_TableConditions_Decc.Text,
                OpeMethod = View_cmb_TableCondition_OpeMethod.Text,
                DataGridPayloads = dataGrid_Payloads_Table,
                Judge = judge,
                Spec = spec,
                Set = set,
                MoveChart = calcChartLifetime
            };

            createPdf.CreatePdfStart(pdfData);
        }

        private void GotoWebPage_Table_Click(object sender, RoutedEventArgs e)
        {
            // Opens a catalog page through the shell. The language picks the site section and the
            // option picks the product page; an option matching neither keeps this initial page,
            // which is the English section for every language.
            string url = "https://www.catalog.example/en/";

            string option = View_cmb_TableConditions_Option.Text;

            // Nothing opens until Initialize has supplied an environment with a Config.
            if (env?.Config == null)
            {
                return;
            }

            switch (env.Config.Language)
            {
                case "ja":
                    if (option == Properties.Resources.ACTS_CS_00015)
                    {
                        url = "https://www.catalog.example/jp/product/detail/910/FLCR?t=list&cid=185&sid=0";
                    }
                    else if (option == Properties.Resources.ACTS_CS_00016 + "(P4)")
                    {
                        url = "https://www.catalog.example/jp/product/detail/1065/FLCR-G-P4?t=list&cid=185&sid=167";
                    }
                    break;

                case "zh-Hans":
                    if (option == Properties.Resources.ACTS_CS_00015)
                    {
                        url = "https://www.catalog.example/sc/product/detail/910/FLCR?t=list&cid=185&sid=0";
                    }
                    else if (option == Properties.Resources.ACTS_CS_00016 + "(P4)")
                    {
                        url = "https://www.catalog.example/sc/product/detail/1065/FLCR-G-P4?t=list&cid=185&sid=167";
                    }
                    break;

                // Any language other than "ja" and "zh-Hans" uses the English pages.
                case "en":
                default:
                    if (option == Properties.Resources.ACTS_CS_00015)
                    {
                        url = "https://www.catalog.example/en/product/detail/910/FLCR?t=list&cid=185&sid=0";
                    }
                    else if (option == Properties.Resources.ACTS_CS_00016 + "(P4)")
                    {
                        url = "https://www.catalog.example/en/product/detail/1065/FLCR-G-P4?t=list&cid=185&sid=167";
                    }
                    break;
            }

            // UseShellExecute lets the shell open the address with the default browser.
            ProcessStartInfo psInfo = new()
            {
                FileName = url,
                UseShellExecute = true
            };
            Process.Start(psInfo);
        }

        private void View_dgrd_Condition_Payload_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // Validates a committed payload cell by row: row 0 (mass) must be a non-negative
            // number, rows 1 to 3 (A, B, C) any number, and empty text is always allowed. Invalid
            // text shows a message and cancels the edit, so the bound value stays; "-1" is refused
            // in row 0 but accepted in row 2.
            if (e.EditAction == DataGridEditAction.Commit)
            {
                if (e.EditingElement is TextBox textBox)
                {
                    string inputText = textBox.Text;
                    // The row index, not the column, decides which rule applies.
                    int row = e.Row.GetIndex();
                    if (row == 0)
                    {
                        if ((!double.TryParse(inputText, out double _) || (double.TryParse(inputText, out double num) && num < 0)) && inputText != "")
                        {
                            MessageBox.Show(Properties.Resources.ACTS_CS_00101, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                            if (sender is DataGrid dataGrid)
                            {
                                dataGrid.CancelEdit();
                            }
                        }
                    }
                    else if (1 <= row && row <= 3)
                    {
                        if (!double.TryParse(inputText, out double _) && inputText != "")
                        {
                            MessageBox.Show(Properties.Resources.ACTS_CS_00102, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                            if (sender is DataGrid dataGrid)
                            {
                                dataGrid.CancelEdit();
                            }
                        }
                    }
                }
            }
        }
    }
}
