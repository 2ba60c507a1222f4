/*
 * A WPF user control for choosing a rod-type actuator. The constructor fills the radio buttons,
 * the option, model and operation-method combo boxes, and binds two fixed-row grids. The calculate
 * handler then checks the stroke, tact time and payload text and writes them, with direction,
 * controller and option codes, into the static ActLibrary.Calculation settings. It runs the
 * calculation and shows each list in ActLibrary.CalcValue.CalcList as a row of the provisional
 * selection grid, followed by a button column. The Calculation settings must be written before
 * initialize_datatable and calc run, because calc reads them.
 */
using System.Collections.Generic;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using System.IO;
using Common;
using ACT_Selection.Properties;
using DataGrid = System.Windows.Controls.DataGrid;
using TextBox = System.Windows.Controls.TextBox;
using MessageBoxResult = System.Windows.MessageBoxResult;
using ComboBox = System.Windows.Controls.ComboBox;
using Image = System.Windows.Controls.Image;
using MessageBox = System.Windows.MessageBox;
using OxyPlot;
using OxyPlot.Series;
using OxyPlot.Axes;
using OxyPlot.Wpf;
using ActLibrary.DetailSelection;
using System.Data.Common;
using Path = System.IO.Path;
using Application = System.Windows.Application;

namespace ACT_Selection.Rod
{
    public partial class Rod_Selection : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// These fields are static, so every instance of this control shares one copy and the
        /// values outlive any single instance.
        /// </summary>
        private static string _type, _size, _direction, _lead, _accdec, _speed;
        private static double _payload;
        private static string _positioning;
        /// <summary>
        /// The calculate handler copies these three strings unchanged into the controller, mounting
        /// and option summary boxes; it does not derive them from the radio buttons or the combo
        /// box.
        /// </summary>
        private static string selectedText_CTRL;
        private static string selectedText_POSI;
        private static string selectedText_OPTION;
        int Flag;

        private const int Tolerance = 30;

        double OffsetEBR;
        double OverhungEBR;
        double PayloadSet;

        /// <summary>
        /// 割り込み他チャート画面のインスタンス化
        /// </summary>
        OtherChartWindow subWindowInstance;
        /// <summary>
        /// 押付力最大値を格納するフィールド変数
        /// </summary>
        float Press_Max;

        /// <summary>
        /// 多言語化のため。
        /// </summary>        
        private AppEnvironment env;

        /// <summary> 多言語化のため。</summary>
        public void Initialize(AppEnvironment env)
        {
            this.env = env;
        }

        /// <summary>
        /// Seventeen ascending values: 20 and 25, then steps of 50 from 50 up to 700.
        /// </summary>
        readonly List<int> _presetValues = [
            20,
            25,
            50,
            75,
            100,
            150,
            200,
            250,
            300,
            350,
            400,
            450,
            500,
            550,
            600,
            650,
            700
        ];

        /// <summary>
        /// Twelve sub-window data objects, one Comb, Attach and Parent set for each pairing of the
        /// EBR and GSSD2 models with ECMGA or ECGA, all created with the control.
        /// </summary>
        SubWinCombDataEBR_ECMGA subWinCombDataEBR_ECMGA = new();
        SubWinAttachDataEBR_ECMGA subWinAttachDataEBR_ECMGA = new();
        SubWinParentDataEBR_ECMGA subWinParentDataEBR_ECMGA = new();
        SubWinCombDataEBR_ECGA subWinCombDataEBR_ECGA = new();
        SubWinAttachDataEBR_ECGA subWinAttachDataEBR_ECGA = new();
        SubWinParentDataEBR_ECGA subWinParentDataEBR_ECGA = new();
        SubWinCombDataGSSD2_ECMGA subWinCombDataGSSD2_ECMGA = new();
        SubWinAttachDataGSSD2_ECMGA subWinAttachDataGSSD2_ECMGA = new();
        SubWinParentDataGSSD2_ECMGA subWinParentDataGSSD2_ECMGA = new();
        SubWinCombDataGSSD2_ECGA subWinCombDataGSSD2_ECGA = new();
        SubWinAttachDataGSSD2_ECGA subWinAttachDataGSSD2_ECGA = new();
        SubWinParentDataGSSD2_ECGA subWinParentDataGSSD2_ECGA = new();

        /// <summary>
        /// Nine fixed result rows. Column 0 is a localized label with its unit in brackets, and the
        /// three value columns start empty. The constructor binds the collection as ItemsSource, so
        /// adding, removing or replacing items updates the grid.
        /// </summary>
        ObservableCollection<DataGrid_Result> dataGrid_Result_Rod = new ObservableCollection<DataGrid_Result>
        {
            new DataGrid_Result () { ResultColumn0 = Properties.Resources.ACTS_CS_00028 +"[kg]",ResultColumn1 = "", ResultColumn2 = "", ResultColumn3 = ""},
            new DataGrid_Result () { ResultColumn0 = Properties.Resources.ACTS_CS_00114 + "[kg]" ,ResultColumn1 = "", ResultColumn2 = "", ResultColumn3 = "" },
            new DataGrid_Result () { ResultColumn0 = Properties.Resources.ACTS_CS_00029 + "[mm]",ResultColumn1 = "", ResultColumn2 = "", ResultColumn3 = "" },
            new DataGrid_Result () { ResultColumn0 = Properties.Resources.ACTS_CS_00030 +"[mm]",ResultColumn1 = "", ResultColumn2 = "", ResultColumn3 = "" },
            new DataGrid_Result () { ResultColumn0 = Properties.Resources.ACTS_CS_00031+ "[mm/s]",ResultColumn1 = "", ResultColumn2 = "", ResultColumn3 = "" },
            new DataGrid_Result () { ResultColumn0 = Properties.Resources.ACTS_CS_00032+ "[G]",ResultColumn1 = "", ResultColumn2 = "", ResultColumn3 = "" },
            new DataGrid_Result () { ResultColumn0 = Properties.Resources.ACTS_CS_00033 + "[G]",ResultColumn1 = "", ResultColumn2 = "", ResultColumn3 = "" },
            new DataGrid_Result () { ResultColumn0 = Properties.Resources.ACTS_CS_00034 + "[mm/s]",ResultColumn1 = "", ResultColumn2 = "", ResultColumn3 = "" },
            new DataGrid_Result () { ResultColumn0 = Properties.Resources.ACTS_CS_00035 + "[%]" ,ResultColumn1 = "", ResultColumn2 = "", ResultColumn3 = "" }
        };

        /// <summary>
        /// Payload condition rows. The first holds the payload in kg with an empty value. The next
        /// three carry A, B and C in Column1, and only the first of them has the mm label, so the
        /// two rows below it have an empty label.
        /// </summary>
        ObservableCollection<DataGrid_Payload> dataGrid_Payloads_Rod = new ObservableCollection<DataGrid_Payload>
        {
            new DataGrid_Payload(){ Column0 = Properties.Resources.ACTS_CS_00026 + "[kg]", Column1 = "" },
            new DataGrid_Payload(){ Column0 = Properties.Resources.ACTS_CS_00027 + "[mm]", Column1 = "A" },
            new DataGrid_Payload () { Column0 = "", Column1 = "B" },
            new DataGrid_Payload (){ Column0 = "", Column1 = "C" },
        };

        List<double> x_speed = [];
        List<double> y_payload = [];
        List<double> x_time = [];
        List<double> y_speed = [];
        List<List<string>> payloaddata = [];
        List<List<string>> speeddata = [];
        List<double> calcChartLifetime = [];
        List<int> pressdata = [];

        /// <summary>
        /// 1×1 pixel bitmaps at 96 dpi in Pbgra32, so both fields are non-null from construction.
        /// </summary>
        RenderTargetBitmap RtbitmapOffset = new(1, 1, 96, 96, System.Windows.Media.PixelFormats.Pbgra32);
        RenderTargetBitmap RtbitmapOverhung = new(1, 1, 96, 96, System.Windows.Media.PixelFormats.Pbgra32);

        bool model_flag = true;
        bool condition_flag = true;
        bool draw_payloadchart_flag = true;
        bool draw_speedloadchart_flag = true;

        /// <summary>
        /// InitializeComponent must run first, because every statement after it uses named controls
        /// from the XAML.
        /// </summary>
        public Rod_Selection()
        {
            this.InitializeComponent();

            EnableHeaderFromCaption(ProvisionalSelection_Grid);

            // The controller handler compares the radio content with these exact texts.
            this.Rod_RButton_FENLATIA.Content = ACT_Selection.Properties.Resources.ACTS_CS_00119 + "(FENLATIA)";
            this.Rod_RButton_ECG.Content = ACT_Selection.Properties.Resources.ACTS_CS_00120 + "(ECG)";
            // FENLATIA is checked by default, so a calculation with no change here sends
            // controller code 1.
            this.Rod_RButton_FENLATIA.IsChecked = true;

            // With this single item at index 0, the calculate handler maps the choice to option
            // code 1 (standard).
            this.OptionSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00015);
            this.OptionSelect.SelectedIndex = 0;
            // Motion stroke starts off and its inputs are disabled, so by default the handler uses
            // the full stroke from Rod_Stroke_Text.
            this.Rod_MotionStroke_CheckBox.IsChecked = false;
            this.Rod_MotionStroke_Text.IsEnabled = false;
            this.Rod_MotionStroke_Slider.IsEnabled = false;

            // Both grids are bound to the fixed collections declared above.
            this.View_dgrd_result_Rod.ItemsSource = dataGrid_Result_Rod;
            this.View_dgrd_Condition_Payload.ItemsSource = dataGrid_Payloads_Rod;

            // The model list is cleared before the two model names are added, so it holds exactly
            // EBR and GSSD2.
            View_cmb_RodCondition_Model.Items.Clear();
            View_cmb_RodCondition_Model.Items.Add("EBR");
            View_cmb_RodCondition_Model.Items.Add("GSSD2");

            View_cmb_RodCondition_OpeMethod.Items.Clear();

            // The list was cleared on the line before, so this check always finds nothing and both
            // operation methods are added.
            if (!View_cmb_RodCondition_OpeMethod.Items.Contains(Properties.Resources.ACTS_CS_00040))
            {
                View_cmb_RodCondition_OpeMethod.Items.Add(Properties.Resources.ACTS_CS_00040);
                View_cmb_RodCondition_OpeMethod.Items.Add(Properties.Resources.ACTS_CS_00041);
            }
        }

        /// <summary>
        /// Input is checked in a fixed order: stroke, tact time, payload. The first failure shows a
        /// message and returns. Values already written to ActLibrary.Calculation stay in place; for
        /// example, a valid stroke with an empty tact time leaves Stroke and StrokeForData updated
        /// but does not run calc.
        /// </summary>
        private void CalcStart_Button_Click(object sender, RoutedEventArgs e)
        {
            // The five inputs are reset to black text at the start of each press; Flag_textcolor
            // is set to true near the end of the handler.
            this.Rod_Stroke_Text.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
            this.Rod_MotionStroke_Text.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
            this.Rod_TactTime_Text.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
            this.Rod_PayLoad_Text.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
            this.OptionSelect.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);

            // Codes passed to the calculation: horizontal and wall-hanging both map to 1 and
            // vertical to 2, single controller to 1 and double to 2, standard option to 1 and
            // multi-stop to 4.
            int direction_horizontal = 1;
            int direction_wall_hanging = 1;
            int direction_vertical = 2;

            int controller_single = 1;
            int controller_double = 2;

            int option_standard = 1;
            int option_multi_Stop = 4;

            //ストローク
            if (this.Rod_MotionStroke_CheckBox.IsChecked == false)
            {
                // Without motion stroke, the full stroke must be non-blank, an integer and not
                // zero. A decimal such as "12.5" fails int.TryParse and gets the format error.
                if (string.IsNullOrWhiteSpace(this.Rod_Stroke_Text.Text))
                {
                    MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                if (int.TryParse(this.Rod_Stroke_Text.Text, out int xr))
                {
                    if (xr == 0)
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

                // The whole stroke is the motion length here, so the separate positioning-stroke
                // summary is cleared.
                ActLibrary.Calculation.Stroke = Convert.ToInt16(this.Rod_Stroke_Text.Text);
                this.InputStroke_Text.Text = this.Rod_Stroke_Text.Text;
                this.InputPosissioningStroke_Text.Text = "";
            }
            else
            {
                // With motion stroke on, the value may be an integer or a decimal, must not be
                // zero and must not exceed the full stroke. For example, a stroke of 300 with a
                // motion stroke of 350 shows ACTS_CS_00046, while 150.5 passes through the double
                // branch.
                if (string.IsNullOrWhiteSpace(this.Rod_MotionStroke_Text.Text))
                {
                    MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                if (int.TryParse(this.Rod_MotionStroke_Text.Text, out int stroke))
                {
                    if (stroke == 0)
                    {
                        MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    else if (stroke > Convert.ToInt16(this.Rod_Stroke_Text.Text))
                    {
                        MessageBox.Show(Properties.Resources.ACTS_CS_00046, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }
                else if (double.TryParse(this.Rod_MotionStroke_Text.Text, out double motionStroke))
                {
                    if (motionStroke == 0)
                    {
                        MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    else if (motionStroke > Convert.ToDouble(this.Rod_Stroke_Text.Text))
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
                ActLibrary.Calculation.Stroke = Convert.ToDouble(this.Rod_MotionStroke_Text.Text); // motion stroke
                this.InputStroke_Text.Text = this.Rod_Stroke_Text.Text; // stroke
                this.InputPosissioningStroke_Text.Text = this.Rod_MotionStroke_Text.Text; // motion stroke
            }
            // Unlike Stroke, StrokeForData always takes the full stroke from Rod_Stroke_Text, so
            // with motion stroke on the two hold different values.
            ActLibrary.Calculation.StrokeForData = Convert.ToInt16(this.Rod_Stroke_Text.Text);

            if (string.IsNullOrWhiteSpace(this.Rod_TactTime_Text.Text))
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // Tact time accepts an integer or a decimal but rejects zero. For example, "0.0" fails
            // int.TryParse, parses as double 0 and is rejected.
            if (int.TryParse(Rod_TactTime_Text.Text, out int xy))
            {
                if (xy == 0)
                {
                    MessageBox.Show(Properties.Resources.ACTS_CS_00044, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
            else if (double.TryParse(this.Rod_TactTime_Text.Text, out double axy))
            {
                if (axy == 0)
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

            ActLibrary.Calculation.Time_Position = Convert.ToDouble(this.Rod_TactTime_Text.Text);
            this.InputTime_Text.Text = this.Rod_TactTime_Text.Text;

            if (string.IsNullOrWhiteSpace(this.Rod_PayLoad_Text.Text))
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00042, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // Payload only has to parse as an integer or a decimal; unlike stroke and tact time,
            // zero is accepted.
            if (!int.TryParse(this.Rod_PayLoad_Text.Text, out int payload) &&
                !double.TryParse(this.Rod_PayLoad_Text.Text, out double apayload))
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00045, Properties.Resources.ACTS_CS_00043, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            ActLibrary.Calculation.PayLoad = Convert.ToDouble(this.Rod_PayLoad_Text.Text);
            this.InputPayLoad_Text.Text = this.Rod_PayLoad_Text.Text;

            // Horizontal is checked first, then wall-hanging, then vertical. If none is checked,
            // IDirection keeps the value it had before this press.
            if (this.Rod_RButton_Horizontal.IsChecked != true)
            {
                if (this.Rod_RButton_Wall.IsChecked != true)
                {
                    if (this.Rod_RButton_Vertical.IsChecked == true)
                    {
                        ActLibrary.Calculation.IDirection = direction_vertical;
                    }
                }
                else
                {
                    ActLibrary.Calculation.IDirection = direction_wall_hanging;
                }
            }
            else
            {
                ActLibrary.Calculation.IDirection = direction_horizontal;
            }

            // The mounting summary comes from the static selectedText_POSI, not from the radio
            // button just read.
            InputMountingPosission_Text.Text = selectedText_POSI; // mounting direction

            // If neither controller button is checked, IController keeps its earlier value.
            if (this.Rod_RButton_FENLATIA.IsChecked != true)
            {
                if (this.Rod_RButton_ECG.IsChecked == true)
                {
                    ActLibrary.Calculation.IController = controller_double;
                }
            }
            else
            {
                ActLibrary.Calculation.IController = controller_single;
            }

            InputController_Text.Text = selectedText_CTRL; // controller model

            // Any other SelectedIndex, including -1, leaves IOption unchanged.
            if (this.OptionSelect.SelectedIndex == 0)
            {
                ActLibrary.Calculation.IOption = option_standard;
            }
            else if (this.OptionSelect.SelectedIndex == 1)
            {
                ActLibrary.Calculation.IOption = option_multi_Stop;
            }

            InputOption_Text.Text = selectedText_OPTION;

            DataTable dt = new();
            DataGridTemplateColumn col = new();

            // The calculation data table is initialized before calc on every press.
            ActLibrary.Calculation.initialize_datatable();

            // Any button column from an earlier press is removed by its header text, so repeated
            // presses do not stack duplicate button columns.
            DataGridColumn existingColumn = this.ProvisionalSelection_Grid.Columns.FirstOrDefault(c => c.Header.ToString() == Properties.Resources.ACTS_CS_00047);
            if (existingColumn != null)
            {
                this.ProvisionalSelection_Grid.Columns.Remove(existingColumn);
            }

            // Runs the calculation with the settings written above; the results are read from
            // ActLibrary.CalcValue.CalcList below.
            ActLibrary.Calculation.calc(initialTiype);

            // Nine display columns with localized names, some with a unit suffix. Each result list
            // is copied into them by position.
            dt.Columns.Add(Properties.Resources.ACTS_CS_00048);
            dt.Columns.Add(Properties.Resources.ACTS_CS_00049);
            dt.Columns.Add(Properties.Resources.ACTS_CS_00050);
            dt.Columns.Add(Properties.Resources.ACTS_CS_00051 + "[mm]");
            dt.Columns.Add(Properties.Resources.ACTS_CS_00052 + "[s]");
            dt.Columns.Add(Properties.Resources.ACTS_CS_00053 + "[G]");
            dt.Columns.Add(Properties.Resources.ACTS_CS_00031 + "[mm/s]");
            dt.Columns.Add(Properties.Resources.ACTS_CS_00028 + "[kg]");
            dt.Columns.Add(Properties.Resources.ACTS_CS_00054);

            try
            {
                // Each result list fills a row cell by cell. A list shorter than nine leaves the
                // later cells as DBNull. A list longer than nine makes the DataRow indexer throw
                // IndexOutOfRangeException, which ends the loop: rows added before it stay, the
                // failing row is not added, and the grid below still shows what was built.
                foreach (var datarow in ActLibrary.CalcValue.CalcList)
                {
                    DataRow dtrow = dt.NewRow();

                    for (int i = 0; i < datarow.Count; i++)
                    {
                        dtrow[i] = datarow[i];
                    }
                    dt.Rows.Add(dtrow);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00055 + " " + ex.Message, Properties.Resources.ACTS_CS_00056, MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // DataContext receives the result of StoreColumnNameToCaption on the table, while
            // ItemsSource receives the table's default view.
            this.ProvisionalSelection_Grid.DataContext = StoreColumnNameToCaption(dt);
            this.ProvisionalSelection_Grid.ItemsSource = dt.DefaultView;

            // If a column with the button header is still present after binding, an information
            // message is shown and the handler returns before adding the button column or setting
            // Flag_textcolor.
            if (ProvisionalSelection_Grid.Columns.Any(c => c.Header.ToString() == Properties.Resources.ACTS_CS_00047))
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00057, Properties.Resources.ACTS_CS_00058, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // A template column whose cells hold buttons is appended after the data columns.
            col.Header = Properties.Resources.ACTS_CS_00047;
            col.CellTemplate = CreateButtonCellTemplate();
            this.ProvisionalSelection_Grid.Columns.Add(col);

            Flag_textcolor = true;
            // An empty result list only triggers a message; the grid has already been rebound and
            // the button column added.
            if (ActLibrary.CalcValue.CalcList.Count == 0)
            {
                MessageBox.Show(Properties.Resources.ACTS_CS_00059);
            }
        }
    }
}
