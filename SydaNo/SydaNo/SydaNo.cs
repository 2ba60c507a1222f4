/*
 * Drives the SydaNo control: it builds 16 axis rows, validates each edited cell, estimates
 * per-axis and total current, and writes the results to a grid and a two-page PDF. Edits flow
 * through GotFocus, LostFocus and SelectionChanged handlers, which validate text, refresh
 * positioning time through the Set_* arrays and mark changed values red on axes already
 * calculated. The Start button copies the rows into the Input_* arrays, fills Current_Data axis by
 * axis, derives DU count, average and peak current, and enables the chart and PDF buttons. Helpers
 * report failure through the shared static flags, which callers reset first and check afterwards.
 */
using Microsoft.Win32;
using PdfSharp.Drawing;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Color = System.Windows.Media.Color;
using XFont = PdfSharp.Drawing.XFont;
using XPen = PdfSharp.Drawing.XPen;
using XSize = PdfSharp.Drawing.XSize;
using XBrush = PdfSharp.Drawing.XBrush;
using XRect = PdfSharp.Drawing.XRect;
using XStringFormats = PdfSharp.Drawing.XStringFormats;


namespace SydaNo
{
    /// <summary>
    /// SydaNo.xaml の相互作用ロジック
    /// </summary>
    public partial class SydaNo : UserControl
    {
        /// <summary>
        /// The 16 row view models bound to Input_DataGrid; handlers index it by
        /// DataGridRow.GetIndex, so grid row i is axis i + 1 and uses slot i of every static array.
        /// </summary>
        private ObservableCollection<RowData> Rows = new ObservableCollection<RowData>();

        public SydaNo()
        {
            InitializeComponent();

            // The model and brake lists are created once and assigned to every row below, so all
            // rows share the same two collection instances.
            var viewACTModelItems = new ObservableCollection<string>();
            var viewBrkItems = new ObservableCollection<string>();
            var output_data_grid = new ObservableCollection<Output_DataGrid_ResultItems>();

            // Each row starts with empty text values; the default model and brake collections made
            // here are replaced by the shared ones a few steps later, while the size collection
            // stays per row.
            for (int i = 0; i < 16; i++)
            {
                Rows.Add(new RowData
                {
                    ViewAxisNumber = i + 1,
                    ViewACTModel_ItemsSource = new ObservableCollection<string>(),
                    ViewACTSize_ItemsSource = new ObservableCollection<string>(),
                    ViewBrk_ItemsSource = new ObservableCollection<string>(),
                    ViewVel = "",
                    ViewAccDec = "",
                    ViewOpeStr = "",
                    ViewPosTime = "",
                    ViewOpeStartTime = "",
                    ViewWaitTime = ""
                });
            }

            View_NumberOfAxis.Items.Clear();
            // Axis counts 1 to 16 go in at indexes 0 to 15, so SelectedIndex + 1 equals the count;
            // View_NumberOfAxis_SelectionChanged relies on this mapping.
            for (int i = 1; i < 17; i++)
            {
                View_NumberOfAxis.Items.Add(i);
            }
            // Starts with one axis selected.
            View_NumberOfAxis.SelectedIndex = 0;

            viewACTModelItems.Clear();
            viewACTModelItems.Add("EJSG");
            viewACTModelItems.Add("EBS");
            viewACTModelItems.Add("EBR");
            viewACTModelItems.Add("FLSH");
            viewACTModelItems.Add("FLCR");
            viewACTModelItems.Add("FGRC");
            viewACTModelItems.Add("GSSD2");
            viewACTModelItems.Add("GSTK");
            viewACTModelItems.Add("GSTG");
            viewACTModelItems.Add("GSTS");
            viewACTModelItems.Add("GSTL");
            viewACTModelItems.Add("GCKW");

            for (int i = 0; i < 16; i++)
            {
                Rows[i].ViewACTModel_ItemsSource.Clear();
                Rows[i].ViewACTModel_ItemsSource = viewACTModelItems;
            }

            viewBrkItems.Clear();
            // Two brake options: index 0 (ECC_CS_00001) is the one forced when a model does not
            // allow a brake, and ECC_CS_00002 is the one that adds pulse current in the
            // calculation.
            viewBrkItems.Add(Properties.Resources.ECC_CS_00001);
            viewBrkItems.Add(Properties.Resources.ECC_CS_00002);

            for (int i = 0; i < 16; i++)
            {
                Rows[i].ViewBrk_ItemsSource.Clear();
                Rows[i].ViewBrk_ItemsSource = viewBrkItems;
            }

            // The grid shows the same RowData objects the handlers edit, so property changes on
            // Rows update the cells through binding.
            Input_DataGrid.ItemsSource = Rows;

            // No axis counts as calculated yet, so edits do not turn red until the first
            // successful Start run.
            for (int i = 0; i < CurrCalc_First_Flag.Length; i++)
            {
                CurrCalc_First_Flag[i] = false;
            }

            // Only axis 1's model box starts enabled; the rest of a row opens once a model is
            // chosen for it.
            Rows[0].IsModelEnabled = true;
            Rows[0].IsSizeEnabled = false;
            Rows[0].IsBrkEnabled = false;
            Rows[0].IsVelEnabled = false;
            Rows[0].IsAccDecEnabled = false;
            Rows[0].IsOpeStrEnabled = false;
            Rows[0].IsOpeStartTimeEnabled = false;
            Rows[0].IsWaitTimeEnabled = false;

            for (int i = 1; i < 16; i++)
            {
                Rows[i].IsModelEnabled = false;
                Rows[i].IsSizeEnabled = false;
                Rows[i].IsBrkEnabled = false;
                Rows[i].IsVelEnabled = false;
                Rows[i].IsAccDecEnabled = false;
                Rows[i].IsOpeStrEnabled = false;
                Rows[i].IsOpeStartTimeEnabled = false;
                Rows[i].IsWaitTimeEnabled = false;
            }

            // Chart and PDF buttons stay off until a Start run finishes, because both read results
            // that do not exist yet.
            Disable_OutputButton();

            output_data_grid.Clear();

            // Same four rows as OutputValue_Init: DU count with limit 8, total current with limit
            // 30, and two peak-current rows with no limit; the calculated and judgement cells
            // start empty.
            output_data_grid.Add(new Output_DataGrid_ResultItems(Properties.Resources.ECC_CS_00003,
                                                                String.Format(Properties.Resources.ECC_CS_00004, 8),
                                                                "",
                                                                ""));

            output_data_grid.Add(new Output_DataGrid_ResultItems(Properties.Resources.ECC_CS_00005 + "[A]",
                                                                String.Format(Properties.Resources.ECC_CS_00004, 30),
                                                                "",
                                                                ""));

            output_data_grid.Add(new Output_DataGrid_ResultItems(Properties.Resources.ECC_CS_00006 + "[A]",
                                                                "-",
                                                                "",
                                                                ""));

            output_data_grid.Add(new Output_DataGrid_ResultItems(Properties.Resources.ECC_CS_00007 + "[A]",
                                                                "-",
                                                                "",
                                                                ""));

            Output_DataGrid.ItemsSource = output_data_grid;
        }

        /// <summary>
        /// Input DataGridの値を取得し、変換できるかチェックするメソッド。
        /// </summary>
        /// <param name="rowIndex">DataGrid行番号</param>
        /// <param name="ActModelText">アクチュエータ形式</param>
        /// <param name="ActSizeText">アクチュエータサイズ</param>
        /// <param name="BrkText">ブレーキの有無</param>
        /// <param name="VelText">速度</param>
        /// <param name="AccText">加速度</param>
        /// <param name="DecText">減速度</param>
        /// <param name="OpeStrText">稼働距離</param>
        /// <param name="OpeStartTimeText">稼働開始時間</param>
        /// <param name="WaitTimeText">待機時間</param>
        /// <returns>変換ができない場合にfalse、できた場合にtrueを返す。</returns>
        bool Axis_InputValue_ConvCheck(int rowIndex, string ActModelText, string ActSizeText, string BrkText, string VelText, string AccText, string DecText, string OpeStrText, string OpeStartTimeText, string WaitTimeText)
        {
            // Null selections and texts become empty strings, so an unselected combo box is
            // reported as empty below and a missing text simply fails parsing.
            string[] Num = { ActModelText ?? "", ActSizeText ?? "", BrkText ?? "" };
            string[] ViewNum = { VelText ?? "" };
            string[] ConvNum = { AccText ?? "", DecText ?? "", OpeStrText ?? "", OpeStartTimeText ?? "", WaitTimeText ?? "" };

            int axisNum = rowIndex + 1; // ユーザー向けの軸番号を取得

            // The three selections are checked in the order model, size, brake; the first empty
            // one shows its own warning naming axisNum and ends the check with false.
            for (int i = 0; i < Num.Length; i++)
            {
                try
                {
                    if (string.IsNullOrEmpty(Num[i]))
                    {
                        switch (i)
                        {
                            case 0: // ACT Model
                                MessageBox.Show(string.Format(Properties.Resources.ECC_CS_00008, axisNum), "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                                break;
                            case 1: // ACT Size
                                MessageBox.Show(string.Format(Properties.Resources.ECC_CS_00009, axisNum), "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                                break;
                            case 2: // Brk
                                MessageBox.Show(string.Format(Properties.Resources.ECC_CS_00010, axisNum), "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                                break;
                        }
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Properties.Resources.ECC_CS_00000 + " " + ex.Message, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }

            }

            for (int i = 0; i < ViewNum.Length; i++)
            {
                if (i == 0)
                {
                    // TryParse writes straight into Input_Vel[rowIndex], so storing the value is a
                    // side effect of the check; on failure the slot becomes 0 and the method
                    // returns false, for example for "12.5".
                    if (rowIndex >= 0 && rowIndex < Input_Vel.Length)
                    {
                        if (!int.TryParse(ViewNum[i], out Input_Vel[rowIndex]))
                        {
                            MessageBox.Show(string.Format(Properties.Resources.ECC_CS_00011, axisNum), "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return false;
                        }
                    }
                    else
                    {
                        // Reached only for an out-of-range row index; the same ECC_CS_00012
                        // warning is used for every index failure in this control.
                        MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return false;
                    }
                }
            }

            // The remaining five texts parse as doubles into their Input_* slots in this order;
            // acceleration and deceleration share one warning text, and a range check on rowIndex
            // guards each write.
            for (int i = 0; i < ConvNum.Length; i++)
            {
                switch (i)
                {
                    case 0: // Acc
                        if (rowIndex >= 0 && rowIndex < Input_Acc.Length)
                        {
                            if (!double.TryParse(ConvNum[i], out Input_Acc[rowIndex]))
                            {
                                MessageBox.Show(string.Format(Properties.Resources.ECC_CS_00013, axisNum), "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                                return false;
                            }
                        }
                        else
                        {
                            MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return false;
                        }

                        break;
                    case 1: // Dec
                        if (rowIndex >= 0 && rowIndex < Input_Dec.Length)
                        {
                            if (!double.TryParse(ConvNum[i], out Input_Dec[rowIndex]))
                            {
                                MessageBox.Show(string.Format(Properties.Resources.ECC_CS_00013, axisNum), "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                                return false;
                            }
                        }
                        else
                        {
                            MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return false;
                        }
                        break;
                    case 2: // OpeStr
                        if (rowIndex >= 0 && rowIndex < Input_OpeStr.Length)
                        {
                            if (!double.TryParse(ConvNum[i], out Input_OpeStr[rowIndex]))
                            {
                                MessageBox.Show(string.Format(Properties.Resources.ECC_CS_00014, axisNum), "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                                return false;
                            }
                        }
                        else
                        {
                            MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return false;
                        }
                        break;
                    case 3: // OpeStartTime
                        if (rowIndex >= 0 && rowIndex < Input_OpeStartTime.Length)
                        {
                            if (!double.TryParse(ConvNum[i], out Input_OpeStartTime[rowIndex]))
                            {
                                MessageBox.Show(string.Format(Properties.Resources.ECC_CS_00015, axisNum), "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                                return false;
                            }
                        }
                        else
                        {
                            MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return false;
                        }
                        break;
                    case 4: // WaitTime
                        if (rowIndex >= 0 && rowIndex < Input_WaitTime.Length)
                        {
                            if (!double.TryParse(ConvNum[i], out Input_WaitTime[rowIndex]))
                            {
                                MessageBox.Show(string.Format(Properties.Resources.ECC_CS_00016, axisNum), "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                                return false;
                            }
                        }
                        else
                        {
                            MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return false;
                        }
                        break;
                }
            }

            // Reaching here means all nine values for this axis are stored in the Input_* arrays;
            // no range limits are checked here, only by the View_*_Check methods on LostFocus.
            return true;
        }

        /// <summary>
        /// Output Dataをはじめの状態に初期化する。
        /// </summary>
        void OutputValue_Init()
        {
            // Rebuilds the four placeholder rows and clears the comment text; called when parsing
            // the axis count or converting a row fails, so results of an earlier run are not left
            // on screen.
            ObservableCollection<Output_DataGrid_ResultItems> output_data_grid = new ObservableCollection<Output_DataGrid_ResultItems>();
            List<string> output_comment = new List<string>();

            output_data_grid.Clear();

            output_data_grid.Add(new Output_DataGrid_ResultItems(Properties.Resources.ECC_CS_00003,
                                                                String.Format(Properties.Resources.ECC_CS_00004, 8),
                                                                "",
                                                                ""));

            output_data_grid.Add(new Output_DataGrid_ResultItems(Properties.Resources.ECC_CS_00005 + "[A]",
                                                                String.Format(Properties.Resources.ECC_CS_00004, 30),
                                                                "",
                                                                ""));

            output_data_grid.Add(new Output_DataGrid_ResultItems(Properties.Resources.ECC_CS_00006 + "[A]",
                                                                "-",
                                                                "",
                                                                ""));

            output_data_grid.Add(new Output_DataGrid_ResultItems(Properties.Resources.ECC_CS_00007 + "[A]",
                                                                "-",
                                                                "",
                                                                ""));

            Output_DataGrid.ItemsSource = output_data_grid;

            // Joining an empty list yields an empty string, which clears Output_Comment.
            output_comment.Clear();
            Output_Comment.Text = string.Join("\r\n", output_comment);
        }

        /// <summary>
        /// Button_CurrentCalcがクリックされた時の動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StartCurrentCalc_Button_Click(object sender, RoutedEventArgs e)
        {
            // A fresh collection is built each run and assigned to ItemsSource at the end, so the
            // grid regenerates its rows and OutputDataGrid_LoadingRow recolours them with the new
            // values.
            ObservableCollection<Output_DataGrid_ResultItems> output_data_grid = new ObservableCollection<Output_DataGrid_ResultItems>();
            List<string> output_comment = new List<string>();
            double[] axis_current = new double[16]; // 軸ごとの消費電流値

            // All three flags are reset first, since they are static and may still be false from
            // an earlier failed call in any handler.
            ValidIndex_Flag = true; // Startボタンを押すたびに初期化する
            NoZeroDivision_Flag = true; // Startボタンを押すたびに初期化する
            NoException_Flag = true; // Startボタンを押すたびに初期化する

            Output_Value.Number_Of_A_DU = 0;//Startボタンを押すたびに初期化する
            Output_Value.Number_Of_B_DU = 0;//Startボタンを押すたびに初期化する
            Output_Value.Number_Of_DU = 0;//Startボタンを押すたびに初期化する
            Output_Value.AllAxis_Current_Consum = 0.0;//Startボタンを押すたびに初期化する
            Output_Value.AllAxis_Max_Pow_Current = 0.0;//Startボタンを押すたびに初期化する
            Output_Value.AllAxis_Max_control_Pow_Current = 0.0;//Startボタンを押すたびに初期化する
            Output_Value.DU_Judg = "";//Startボタンを押すたびに初期化する
            Output_Value.CurrConsum_Judg = "";//Startボタンを押すたびに初期化する

            // Inputs from a previous run are cleared for all 16 axes, so nothing from that run,
            // including axes beyond the new count, remains in the Input_* arrays.
            Input_NumberOfAxis = 0;
            for (int i = 0; i < Input_ACT_Model.Length; i++)
            {
                Input_ACT_Model[i] = "";
                Input_ACT_Size[i] = "";
                Input_Brk[i] = "";
                Input_Vel[i] = 0;
                Input_Acc[i] = 0.0;
                Input_Dec[i] = 0.0;
                Input_OpeStr[i] = 0.0;
                Input_OpeStartTime[i] = 0.0;
                Input_WaitTime[i] = 0.0;
            }

            // The count comes from the combo box text, for example "4", not from SelectedIndex;
            // text that is not an integer stops the run and resets the output.
            if (!int.TryParse(View_NumberOfAxis.Text, out Input_NumberOfAxis))
            {
                MessageBox.Show(Properties.Resources.ECC_CS_00017, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                OutputValue_Init();
                return;
            }

            // Checks every index the later loops will use before any row is read; a count above 16
            // stops here with a warning and leaves the output grid as it was.
            for (int i = 0; i < Input_NumberOfAxis; i++)
            {
                if (i >= Rows.Count || i >= Input_ACT_Model.Length || i >= Input_ACT_Size.Length || i >= Input_Brk.Length || i >= Input_Vel.Length || i >= Input_Acc.Length || i >= Input_Dec.Length || i >= Input_OpeStr.Length || i >= Input_OpeStartTime.Length || i >= Input_WaitTime.Length || i >= axis_current.Length || i >= Current_Data.GetLength(0) || i >= CurrCalc_First_Flag.Length)
                {
                    MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }

            for (int i = 0; i < Input_NumberOfAxis; i++)//入力された値の取得、変換　エラー処理
            {
                // The same ViewAccDec text is passed for both acceleration and deceleration;
                // conversion stops at the first invalid axis and the output grid is reset.
                if (!Axis_InputValue_ConvCheck(i, Rows[i].SelectedViewACTModel, Rows[i].SelectedViewACTSize, Rows[i].SelectedViewBrk, Rows[i].ViewVel, Rows[i].ViewAccDec, Rows[i].ViewAccDec, Rows[i].ViewOpeStr, Rows[i].ViewOpeStartTime, Rows[i].ViewWaitTime)) { OutputValue_Init(); return; }

                // Selections are copied only after conversion succeeded, which already required
                // all three to be non-empty, so this condition holds for every axis that reaches
                // it.
                if (!string.IsNullOrEmpty(Rows[i].SelectedViewACTModel) && !string.IsNullOrEmpty(Rows[i].SelectedViewACTSize) && !string.IsNullOrEmpty(Rows[i].SelectedViewBrk))
                {
                    Input_ACT_Model[i] = Rows[i].SelectedViewACTModel;
                    Input_ACT_Size[i] = Rows[i].SelectedViewACTSize;
                    Input_Brk[i] = Rows[i].SelectedViewBrk;
                }
            }

            int A_DU_Current_num = 0;
            int B_DU_Current_num = 0;

            // Models fall into two groups, and each group needs one DU per two axes, rounded up
            // separately: 3 axes of the first group and 1 of the second give ceil(1.5) = 2 plus
            // ceil(0.5) = 1, so 3 DUs in total.
            for (int i = 0; i < Input_NumberOfAxis; i++)//アクチュエータ形式から必要DU数を判定
            {
                switch (Input_ACT_Model[i])
                {
                    case "EJSG":
                    case "EBS":
                    case "EBR":
                    case "GSSD2":
                    case "GSTK":
                    case "GSTG":
                    case "GSTS":
                    case "GSTL":
                        A_DU_Current_num++;
                        break;
                    case "FLSH":
                    case "FLCR":
                    case "FGRC":
                    case "GCKW":
                        B_DU_Current_num++;
                        break;
                }
            }

            // The counts are cast to double before dividing; integer division would turn 3 / 2
            // into 1 before Ceiling runs.
            Output_Value.Number_Of_A_DU = (int)Math.Ceiling((double)A_DU_Current_num / 2);
            Output_Value.Number_Of_B_DU = (int)Math.Ceiling((double)B_DU_Current_num / 2);
            Output_Value.Number_Of_DU = Output_Value.Number_Of_A_DU + Output_Value.Number_Of_B_DU;

            // Eight or fewer DUs get the ECC_CS_00018 judgement and more get ECC_CS_00019; the
            // grid colouring, comment text and PDF compare against these same resource strings.
            if (Output_Value.Number_Of_DU < 8 || Output_Value.Number_Of_DU == 8)//必要DU数は8個以下が望ましい
            {
                Output_Value.DU_Judg = Properties.Resources.ECC_CS_00018;
            }
            else
            {
                Output_Value.DU_Judg = Properties.Resources.ECC_CS_00019;
            }

            // Each axis's average current over one cycle is added to the total, which is rounded
            // to three decimals after every addition; the call also fills that axis's row of
            // Current_Data, which the peak search below reads.
            for (int i = 0; i < Input_NumberOfAxis; i++)//軸ごとの消費電流値を足して全体の消費電流値を求める
            {
                axis_current[i] = Calc_Current_Consumption(i, Input_ACT_Model[i], Input_ACT_Size[i], Input_Brk[i], Input_Vel[i], Input_Acc[i], Input_Dec[i], Input_OpeStr[i], Input_OpeStartTime[i], Input_WaitTime[i]);
                // Any helper failure ends the run here, before the grid is rebuilt, so the
                // previous output stays, the output buttons are not enabled and no axis is marked
                // as calculated.
                if (!ValidIndex_Flag || !NoZeroDivision_Flag || !NoException_Flag) { return; }//エラー処理（共通関数index違い　共通関数0除算発生　共通関数例外発生）

                Output_Value.AllAxis_Current_Consum += axis_current[i];
                Output_Value.AllAxis_Current_Consum = Math.Round(Output_Value.AllAxis_Current_Consum, 3);
            }

            // Same at-most rule as the DU count with a limit of 30: a total of exactly 30.0 still
            // gets ECC_CS_00018.
            if (Output_Value.AllAxis_Current_Consum < 30 || Output_Value.AllAxis_Current_Consum == 30)//消費電流値の合計は30A以下が望ましい
            {
                Output_Value.CurrConsum_Judg = Properties.Resources.ECC_CS_00018;
            }
            else
            {
                Output_Value.CurrConsum_Judg = Properties.Resources.ECC_CS_00019;
            }

            double comp_allaxis_Max_current = 0;
            // For each of the 6000 time columns the currents of the first Input_NumberOfAxis axes
            // are summed and the largest sum is kept; since Output_Value was reset to 0, an
            // all-zero timeline gives a peak of 0.
            for (int i = 0; i < Current_Data.GetLength(1); i++)//各時刻の全軸の電流値から最大値を求める
            {
                comp_allaxis_Max_current = 0;
                for (int j = 0; j < Input_NumberOfAxis; j++)
                {
                    comp_allaxis_Max_current += Current_Data[j, i];
                }
                if (comp_allaxis_Max_current > Output_Value.AllAxis_Max_Pow_Current)
                {
                    Output_Value.AllAxis_Max_Pow_Current = comp_allaxis_Max_current;
                }
            }

            // Example: a peak of 20.0 with 3 DUs gives 20.0 + 0.4 + 3 × 0.4 = 21.6.
            Output_Value.AllAxis_Max_control_Pow_Current = Output_Value.AllAxis_Max_Pow_Current + CU_ControlCurr + Output_Value.Number_Of_DU * DU_ControlCurr;//最大の母線電流に制御電流(CU分、DU分)を加える。

            output_data_grid.Clear();

            // The calculated cell shows the two group counts on separate lines rather than their
            // total; the judgement still uses the total, and the PDF prints the total.
            output_data_grid.Add(new Output_DataGrid_ResultItems(Properties.Resources.ECC_CS_00003,
                                                                String.Format(Properties.Resources.ECC_CS_00004, 8),
                                                                Properties.Resources.ECC_CS_00020 + Output_Value.Number_Of_A_DU.ToString() + "\r\n" + Properties.Resources.ECC_CS_00021 + Output_Value.Number_Of_B_DU.ToString(),
                                                                Output_Value.DU_Judg));

            output_data_grid.Add(new Output_DataGrid_ResultItems(Properties.Resources.ECC_CS_00005 + "[A]",
                                                                String.Format(Properties.Resources.ECC_CS_00004, 30),
                                                                Output_Value.AllAxis_Current_Consum.ToString("F1"),
                                                                Output_Value.CurrConsum_Judg));

            output_data_grid.Add(new Output_DataGrid_ResultItems(Properties.Resources.ECC_CS_00006 + "[A]",
                                                                "-",
                                                                Output_Value.AllAxis_Max_Pow_Current.ToString("F1"),
                                                                "-"));

            output_data_grid.Add(new Output_DataGrid_ResultItems(Properties.Resources.ECC_CS_00007 + "[A]",
                                                                "-",
                                                                Output_Value.AllAxis_Max_control_Pow_Current.ToString("F1"),
                                                                "-"));
            Output_DataGrid.ItemsSource = output_data_grid;

            // The DU over-limit case adds two messages and the current over-limit case one; the
            // ECC_CS_00029 message is added only when both pass, so it never appears beside a
            // limit message.
            output_comment.Clear();
            if (Output_Value.DU_Judg == Properties.Resources.ECC_CS_00019)
            {
                output_comment.Add("\r\n" + Properties.Resources.ECC_CS_00022);
                output_comment.Add("\r\n" + Properties.Resources.ECC_CS_00024);
            }
            if (Output_Value.CurrConsum_Judg == Properties.Resources.ECC_CS_00019)
            {
                output_comment.Add("\r\n" + Properties.Resources.ECC_CS_00027);
            }
            if (Output_Value.DU_Judg == Properties.Resources.ECC_CS_00018 && Output_Value.CurrConsum_Judg == Properties.Resources.ECC_CS_00018)
            {
                output_comment.Add("\r\n" + Properties.Resources.ECC_CS_00029);
            }
            Output_Comment.Text = string.Join("\r\n", output_comment);

            double comp_allaxis_current = 0;

            // Repeats the per-column sum, this time storing every column plus control current into
            // AllAxis_CurrData; this method does not read that array back.
            for (int i = 0; i < Current_Data.GetLength(1); i++)
            {
                comp_allaxis_current = 0;
                for (int j = 0; j < Input_NumberOfAxis; j++)
                {
                    comp_allaxis_current += Current_Data[j, i];//各軸の電流値をすべて足す
                }
                AllAxis_CurrData[i] = comp_allaxis_current + CU_ControlCurr + Output_Value.Number_Of_DU * DU_ControlCurr;//制御電流(CU分,DU分)を足した電流値を格納する。
            }

            // ChangedToBlackText メソッドを使って色を黒に戻す
            ChangedToBlackText(Input_NumberOfAxis);

            // ChangedToBlackText can clear ValidIndex_Flag; in that case the output buttons stay
            // disabled and no axis is marked as calculated.
            if (!ValidIndex_Flag) { return; }//エラー処理（共通関数index違い）

            Enable_OutputButton();

            // 計算済みの軸を記録する
            for (int i = 0; i < Input_NumberOfAxis; i++)
            {
                // Marking the axes makes later edits on them turn red and disable outputs; nothing
                // in this file clears these flags after the constructor, so an axis stays marked
                // even after the count is lowered.
                if (!CurrCalc_First_Flag[i])
                {
                    CurrCalc_First_Flag[i] = true;
                }
            }
        }

        /// <summary>
        /// 消費電流算出。戻り値double最終的な値。エラー発生時は0を返してエラーフラグをfalseにする。
        /// </summary>
        /// <param name="rowIndex">行番号</param>
        /// <param name="actModel">アクチュエータ形式</param>
        /// <param name="actSize">アクチュエータサイズ</param>
        /// <param name="brk">ブレーキの有無</param>
        /// <param name="vel">速度</param>
        /// <param name="acc">加速度</param>
        /// <param name="dec">減速度</param>
        /// <param name="opeStr">稼働距離</param>
        /// <param name="opeStartTime">稼働開始時間</param>
        /// <param name="waitTime">待機時間</param>
        /// <returns>最終的な消費電流値</returns>
        double Calc_Current_Consumption(int rowIndex, string actModel, string actSize, string brk, int vel, double acc, double dec, double opeStr, double opeStartTime, double waitTime)
        {
            // Three current levels per model and size are used for constant speed, acceleration or
            // deceleration, and standstill; a model and size pair not listed below leaves all
            // three at 0.
            double con_consum_i = 0; //定速時消費電流i
            double slo_consum_i = 0; //加減速時消費電流i
            double odd_consum_i = 0; //停止時消費電流i
            double Sum_current = 0;
            // Added to every time column, rounded to three decimals, when the brake option equals
            // ECC_CS_00002.
            double responss_pulse_i = 0.4;

            // Only upper bounds are checked, as the caller already verified its indexes; failure
            // returns 0 and clears ValidIndex_Flag so the Start loop stops.
            if (rowIndex >= Input_ACT_Model.Length || rowIndex >= Input_ACT_Size.Length || rowIndex >= Current_Data.GetLength(0))
            {
                MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                ValidIndex_Flag = false;
                return 0.0;
            }

            // The tables are picked by Input_ACT_Model[rowIndex] and Input_ACT_Size[rowIndex]
            // rather than by the actModel and actSize parameters; the Start button passes those
            // same array values, so both agree.
            if (Input_ACT_Model[rowIndex] == "EJSG")
            {
                if (Input_ACT_Size[rowIndex] == "04")
                {
                    con_consum_i = 4.0;
                    slo_consum_i = 12.4;
                    odd_consum_i = 0.78;
                }
                else if (Input_ACT_Size[rowIndex] == "05")
                {
                    con_consum_i = 4.2;
                    slo_consum_i = 12.2;
                    odd_consum_i = 0.88;
                }
                else if (Input_ACT_Size[rowIndex] == "08")
                {
                    con_consum_i = 4.5;
                    slo_consum_i = 12.5;
                    odd_consum_i = 1.3;
                }
            }
            else if (Input_ACT_Model[rowIndex] == "EBS" || Input_ACT_Model[rowIndex] == "EBR")
            {
                // EBS and EBR use the EJSG values except the constant-speed current at size 04,
                // which is 3.4 instead of 4.0.
                if (Input_ACT_Size[rowIndex] == "04")
                {
                    con_consum_i = 3.4;
                    slo_consum_i = 12.4;
                    odd_consum_i = 0.78;
                }
                else if (Input_ACT_Size[rowIndex] == "05")
                {
                    con_consum_i = 4.2;
                    slo_consum_i = 12.2;
                    odd_consum_i = 0.88;
                }
                else if (Input_ACT_Size[rowIndex] == "08")
                {
                    con_consum_i = 4.5;
                    slo_consum_i = 12.5;
                    odd_consum_i = 1.3;
                }
            }

            else if (Input_ACT_Model[rowIndex] == "FLSH" || Input_ACT_Model[rowIndex] == "GCKW")
            {
                // FLSH and GCKW share this table; sizes 16, 20 and 25 match the choices
                // UpdateACTSizeItems offers for them.
                if (Input_ACT_Size[rowIndex] == "16")
                {
                    con_consum_i = 0.3;
                    slo_consum_i = 0.4;
                    odd_consum_i = 0.39;
                }
                else if (Input_ACT_Size[rowIndex] == "20")
                {
                    con_consum_i = 0.5;
                    slo_consum_i = 0.7;
                    odd_consum_i = 0.78;
                }
                else if (Input_ACT_Size[rowIndex] == "25")
                {
                    con_consum_i = 0.6;
                    slo_consum_i = 0.8;
                    odd_consum_i = 1.17;
                }
            }
            else if (Input_ACT_Model[rowIndex] == "FLCR")
            {
                if (Input_ACT_Size[rowIndex] == "16")
                {
                    con_consum_i = 0.5;
                    slo_consum_i = 1;
                    odd_consum_i = 0.49;
                }
                else if (Input_ACT_Size[rowIndex] == "20")
                {
                    con_consum_i = 0.9;
                    slo_consum_i = 1.5;
                    odd_consum_i = 0.98;
                }
                else if (Input_ACT_Size[rowIndex] == "25")
                {
                    con_consum_i = 1.6;
                    slo_consum_i = 2.8;
                    odd_consum_i = 1.46;
                }
            }
            else if (Input_ACT_Model[rowIndex] == "FGRC")
            {
                if (Input_ACT_Size[rowIndex] == "10")
                {
                    con_consum_i = 0.3;
                    slo_consum_i = 0.5;
                    odd_consum_i = 0.46;
                }
                else if (Input_ACT_Size[rowIndex] == "30")
                {
                    con_consum_i = 0.7;
                    slo_consum_i = 0.9;
                    odd_consum_i = 0.98;
                }
                else if (Input_ACT_Size[rowIndex] == "50")
                {
                    con_consum_i = 1.1;
                    slo_consum_i = 1.5;
                    odd_consum_i = 1.37;
                }
            }
            else if (Input_ACT_Model[rowIndex] == "GSSD2" || Input_ACT_Model[rowIndex] == "GSTK" || Input_ACT_Model[rowIndex] == "GSTG" || Input_ACT_Model[rowIndex] == "GSTS" || Input_ACT_Model[rowIndex] == "GSTL")
            {
                // All five GS models share one table for sizes 20, 32 and 50.
                if (Input_ACT_Size[rowIndex] == "20")
                {
                    con_consum_i = 1.8;
                    slo_consum_i = 5.7;
                    odd_consum_i = 0.78;
                }
                else if (Input_ACT_Size[rowIndex] == "32")
                {
                    con_consum_i = 2.0;
                    slo_consum_i = 7.5;
                    odd_consum_i = 0.88;
                }
                else if (Input_ACT_Size[rowIndex] == "50")
                {
                    con_consum_i = 3.1;
                    slo_consum_i = 4.7;
                    odd_consum_i = 1.3;
                }
            }

            double v1Max = 0;
            double v0 = 0;
            double t1 = 0;
            double t2 = 0;
            double t3 = 0;
            double dis_acc = 0;
            double dis_dec = 0;
            double d3 = 0;

            // Acceleration and deceleration are scaled by 9800 before they meet speed and
            // distance; 0.5 becomes 4900.
            double acc_i = acc * 9800;
            double dec_i = dec * 9800;

            // Each zero check below shows ECC_CS_00031, clears NoZeroDivision_Flag and returns 0,
            // which makes the Start loop stop at this axis.
            if (acc_i + dec_i != 0)
            {
                // Highest speed reachable on a pure speed-up, slow-down move: sqrt(2·a·d·s / (a +
                // d)); with a = d = 4900 and s = 100 this is sqrt(490000) = 700.
                v1Max = Math.Pow((2 * acc_i * dec_i * opeStr / (acc_i + dec_i)), 0.5);
            }
            else
            {
                v1Max = 0;
                MessageBox.Show(Properties.Resources.ECC_CS_00031, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                NoZeroDivision_Flag = false;
                return 0.0;
            }

            // The move runs at the set speed if it is reachable, otherwise at v1Max: speed 500
            // stays 500, while speed 800 becomes 700 and the constant-speed phase shrinks to zero.
            if (vel < v1Max || vel == v1Max)
            {
                v0 = vel;
            }
            else
            {
                v0 = v1Max;
            }

            if (acc_i != 0)
            {
                t1 = v0 / acc_i;
            }
            else
            {
                t1 = 0;
                MessageBox.Show(Properties.Resources.ECC_CS_00031, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                NoZeroDivision_Flag = false;
                return 0.0;
            }

            if (dec_i != 0)
            {
                t2 = v0 / dec_i;
            }
            else
            {
                t2 = 0;
                MessageBox.Show(Properties.Resources.ECC_CS_00031, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                NoZeroDivision_Flag = false;
                return 0.0;
            }

            // Distances covered while speeding up and slowing down; the rest, d3, is covered at
            // constant speed. For v0 = 500 and a = d = 4900: t1 = t2 = 0.102, 25.5 each, d3 =
            // 49.0, t3 = 0.098.
            dis_acc = acc_i * Math.Pow(t1, 2) / 2;
            dis_dec = dec_i * Math.Pow(t2, 2) / 2;

            d3 = opeStr - (dis_acc + dis_dec);

            // v0 is 0 when the speed is 0 or the stroke is 0, and the check turns that into a
            // warning instead of a division.
            if (v0 != 0)
            {
                t3 = d3 / v0;
            }
            else
            {
                t3 = 0;
                MessageBox.Show(Properties.Resources.ECC_CS_00031, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                NoZeroDivision_Flag = false;
                return 0.0;
            }

            // From here on time is counted in columns of Current_Data: every duration is
            // multiplied by 100 and rounded half away from zero, so 0.102 becomes 10 columns and a
            // start time of 1.0 becomes 100.
            int t0 = 0;
            int tc = 0;
            int Servo_pack_posi = 0; //1サイクル目の開始位置
            int Cycle_end_posi = 0;  //1サイクル目の終了位置
            bool sw_t3 = false;

            int t1_i = (int)Math.Round(t1 * 100, MidpointRounding.AwayFromZero);
            int t2_i = (int)Math.Round(t2 * 100, MidpointRounding.AwayFromZero);
            int t3_i = (int)Math.Round(t3 * 100, MidpointRounding.AwayFromZero);
            int openingStartTime = (int)Math.Round(opeStartTime * 100, MidpointRounding.AwayFromZero);
            int waitTime2 = (int)Math.Round(waitTime * 100, MidpointRounding.AwayFromZero);

            // Before the start time the axis draws its standstill current; with a start time of 0
            // nothing is filled here and the first cycle begins at column 0.
            if (openingStartTime != 0)
            {
                tc = openingStartTime;
                for (int j = t0; j < tc && j < Current_Data.GetLength(1); j++)
                {
                    // The brake option adds 0.4 to each column, so a standstill current of 0.78
                    // becomes 1.18.
                    if (brk == Properties.Resources.ECC_CS_00002) { Current_Data[rowIndex, j] = Math.Round(odd_consum_i + responss_pulse_i, 3); }
                    else { Current_Data[rowIndex, j] = odd_consum_i; }
                }
            }
            // Marks where the first cycle starts; together with Cycle_end_posi it bounds the
            // columns averaged below.
            Servo_pack_posi = tc;

            // Cycles of speed-up, constant speed, slow-down and wait repeat while the current
            // phase start lies inside the array; each inner loop also stops at the array end, so a
            // cycle cut off there is only partly written.
            while (t0 < Current_Data.GetLength(1))
            {
                //加速
                t0 = tc;
                // Each phase covers columns t0 to tc − 1 and the next begins at tc, so phases
                // follow one another with no gap or overlap.
                tc = t0 + t1_i;
                for (int j = t0; j < tc && j < Current_Data.GetLength(1); j++)
                {
                    if (brk == Properties.Resources.ECC_CS_00002) { Current_Data[rowIndex, j] = Math.Round(slo_consum_i + responss_pulse_i, 3); }
                    else { Current_Data[rowIndex, j] = slo_consum_i; }
                }

                //定速
                t0 = tc;
                tc = t0 + t3_i;
                for (int j = t0; j < tc && j < Current_Data.GetLength(1); j++)
                {
                    if (brk == Properties.Resources.ECC_CS_00002) { Current_Data[rowIndex, j] = Math.Round(con_consum_i + responss_pulse_i, 3); }
                    else { Current_Data[rowIndex, j] = con_consum_i; }
                }

                //減速
                t0 = tc;
                tc = t0 + t2_i;
                for (int j = t0; j < tc && j < Current_Data.GetLength(1); j++)
                {
                    if (brk == Properties.Resources.ECC_CS_00002) { Current_Data[rowIndex, j] = Math.Round(slo_consum_i + responss_pulse_i, 3); }
                    else { Current_Data[rowIndex, j] = slo_consum_i; }
                }

                //待ち時間
                t0 = tc;
                tc = t0 + waitTime2;
                // Only the first pass records its end, so the average covers exactly one cycle;
                // with start 1.0, 10/10/10 movement columns and a 1.0 wait, that cycle spans
                // columns 100 to 229.
                if (!sw_t3)
                {//1サイクル目の終了位置を記録
                    Cycle_end_posi = tc;
                    sw_t3 = true;
                }

                for (int j = t0; j < tc && j < Current_Data.GetLength(1); j++)
                {
                    if (brk == Properties.Resources.ECC_CS_00002) { Current_Data[rowIndex, j] = Math.Round(odd_consum_i + responss_pulse_i, 3); }
                    else { Current_Data[rowIndex, j] = odd_consum_i; }
                }
            }

            // Number of columns in one cycle: 230 − 100 = 130 in that example.
            int num = Cycle_end_posi - Servo_pack_posi;

            //1サイクル分の電流値を合計
            try
            {
                // A first cycle ending beyond 6000 columns cannot be averaged, so the axis number
                // is reported and ValidIndex_Flag cleared; a start time of 60 plus any movement
                // already ends past 6000.
                if (Cycle_end_posi >= 0 && Cycle_end_posi <= Current_Data.GetLength(1))
                {
                    for (int i = Servo_pack_posi; i < Cycle_end_posi; i++)
                    {
                        Sum_current += Current_Data[rowIndex, i];
                        // The running sum is rounded to three decimals after each column.
                        Sum_current = Math.Round(Sum_current, 3);
                    }
                }
                else
                {
                    int showNum = rowIndex + 1;
                    MessageBox.Show(string.Format(Properties.Resources.ECC_CS_00032, showNum), "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ValidIndex_Flag = false;
                    return 0.0;
                }
            }
            catch (Exception ex)
            {
                // Any exception while summing is shown and clears NoException_Flag, and 0 is
                // returned.
                MessageBox.Show(Properties.Resources.ECC_CS_00000 + " " + ex.Message, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                NoException_Flag = false;
                return 0.0;
            }

            // Average over the cycle rounded to one decimal. For EJSG size 04 without the brake
            // option: (10·12.4 + 10·4.0 + 10·12.4 + 100·0.78) / 130 = 366 / 130 = 2.815, returned
            // as 2.8.
            return Math.Round((Sum_current / num) * 10) / 10;
        }

        /// <summary>
        /// Output DataGridローディング時に文字色を変える。
        /// </summary>
        private void OutputDataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Runs for each output row as the grid builds it; the colour change is queued through
            // the dispatcher, and every cell lookup is null-checked because the cell TextBlock may
            // not exist.
            var row = e.Row;
            // The row index decides which Output_Value field colours the calculated cell: 0 is the
            // DU count and 1 the total current; rows 2 and 3 keep the default colour there.
            int rowIndex = e.Row.GetIndex();
            var item = row.Item as Output_DataGrid_ResultItems;

            // UIスレッドで直接変更
            Dispatcher.InvokeAsync(() =>
            {
                var calc_valueCellInfo = Output_DataGrid.Columns[2].GetCellContent(row) as TextBlock;

                // The calculated value turns red only above 8 DUs or above 30 A and is black
                // otherwise, including before any run, when both values are 0.
                if (rowIndex == 0)
                {
                    // && binds tighter than ||, so each side of the condition pairs the null check
                    // with one comparison.
                    if (calc_valueCellInfo != null && Output_Value.Number_Of_DU < 8 || calc_valueCellInfo != null && Output_Value.Number_Of_DU == 8) { calc_valueCellInfo.Foreground = new SolidColorBrush(Colors.Black); }
                    else if (calc_valueCellInfo != null && Output_Value.Number_Of_DU > 8) { calc_valueCellInfo.Foreground = new SolidColorBrush(Colors.Red); }
                    else if (calc_valueCellInfo != null) { calc_valueCellInfo.Foreground = new SolidColorBrush(Colors.Black); }
                }
                else if (rowIndex == 1)
                {
                    if (calc_valueCellInfo != null && Output_Value.AllAxis_Current_Consum < 30 || calc_valueCellInfo != null && Output_Value.AllAxis_Current_Consum == 30) { calc_valueCellInfo.Foreground = new SolidColorBrush(Colors.Black); }
                    else if (calc_valueCellInfo != null && Output_Value.AllAxis_Current_Consum > 30) { calc_valueCellInfo.Foreground = new SolidColorBrush(Colors.Red); }
                    else if (calc_valueCellInfo != null) { calc_valueCellInfo.Foreground = new SolidColorBrush(Colors.Black); }
                }

                // In every row the judgement cell is blue for ECC_CS_00018, red for ECC_CS_00019
                // and black for anything else, such as "-" or an empty cell.
                var judgementCellInfo = Output_DataGrid.Columns[3].GetCellContent(row) as TextBlock;
                if (judgementCellInfo != null && item != null && item.Judgement == Properties.Resources.ECC_CS_00018) { judgementCellInfo.Foreground = new SolidColorBrush(Colors.Blue); }
                else if (judgementCellInfo != null && item != null && item.Judgement == Properties.Resources.ECC_CS_00019) { judgementCellInfo.Foreground = new SolidColorBrush(Colors.Red); }
                else if (judgementCellInfo != null) { judgementCellInfo.Foreground = new SolidColorBrush(Colors.Black); }
            });
        }

        /// <summary>
        /// 選択されたアクチュエータ形式からブレーキの入力可否を判定する関数
        /// </summary>
        /// <param name="rowNumber">行番号</param>
        bool BrkEnabled_Setting(int rowNumber)
        {
            if (rowNumber >= Rows.Count)
            {
                MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                ValidIndex_Flag = false;
                return false;
            }

            // Nine models allow a brake choice and three (FLSH, FGRC, GCKW) do not; an empty or
            // unknown model also returns false, which keeps the brake box disabled.
            switch (Rows[rowNumber].SelectedViewACTModel)
            {
                case "EJSG":
                case "GSTG":
                case "FLCR":
                case "GSTK":
                case "GSTS":
                case "GSTL":
                case "EBS":
                case "EBR":
                case "GSSD2":
                    return true;
                case "FLSH":
                case "FGRC":
                case "GCKW":
                    return false;
                default:
                    return false; // デフォルトの戻り値を設定
            }
        }

        /// <summary>
        /// 選択されたアクチュエータ形式に応じてACTサイズの選択肢を設定する関数。
        /// </summary>
        void UpdateACTSizeItems(int rowIndex, string selectedModel)
        {
            if (rowIndex >= Rows.Count)
            {
                MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                ValidIndex_Flag = false;
                return;
            }

            // An empty model leaves the row with no size choices.
            if (string.IsNullOrEmpty(selectedModel))
            {
                Rows[rowIndex].ViewACTSize_ItemsSource.Clear();
                return;
            }

            // The list is cleared and refilled in place rather than replaced, so the bound
            // collection instance stays the same; a model not listed here leaves the old sizes
            // untouched.
            switch (selectedModel)
            {
                case "EJSG":
                case "EBS":
                case "EBR":
                    Rows[rowIndex].ViewACTSize_ItemsSource.Clear();
                    Rows[rowIndex].ViewACTSize_ItemsSource.Add("04");
                    Rows[rowIndex].ViewACTSize_ItemsSource.Add("05");
                    Rows[rowIndex].ViewACTSize_ItemsSource.Add("08");
                    break;

                case "FLSH":
                case "FLCR":
                case "GCKW":
                    Rows[rowIndex].ViewACTSize_ItemsSource.Clear();
                    Rows[rowIndex].ViewACTSize_ItemsSource.Add("16");
                    Rows[rowIndex].ViewACTSize_ItemsSource.Add("20");
                    Rows[rowIndex].ViewACTSize_ItemsSource.Add("25");
                    break;

                case "FGRC":
                    Rows[rowIndex].ViewACTSize_ItemsSource.Clear();
                    Rows[rowIndex].ViewACTSize_ItemsSource.Add("10");
                    Rows[rowIndex].ViewACTSize_ItemsSource.Add("30");
                    Rows[rowIndex].ViewACTSize_ItemsSource.Add("50");
                    break;

                case "GSSD2":
                case "GSTK":
                case "GSTG":
                case "GSTS":
                case "GSTL":
                    Rows[rowIndex].ViewACTSize_ItemsSource.Clear();
                    Rows[rowIndex].ViewACTSize_ItemsSource.Add("20");
                    Rows[rowIndex].ViewACTSize_ItemsSource.Add("32");
                    Rows[rowIndex].ViewACTSize_ItemsSource.Add("50");
                    break;
            }
        }

        /// <summary>
        /// 位置決め時間算出関数
        /// </summary>
        /// <param name="rowIndex">行番号</param>
        /// <returns>t1+t2+t3=[位置決め時間]</returns>
        double Calc_Positioning_Time(int rowIndex)
        {
            // Same motion model as Calc_Current_Consumption, but reading the Set_* arrays filled
            // by IsEnable_Calc_PosTime, so that call must come first.
            double v1Max = 0;
            double v0 = 0;
            double t1 = 0;
            double t2 = 0;
            double t3 = 0;
            double dis_acc = 0;
            double dis_dec = 0;

            // Upper bounds only, as in the other helpers; failure clears ValidIndex_Flag and
            // returns 0.
            if (rowIndex >= Set_int_Vel.Length || rowIndex >= Set_double_Acc.Length || rowIndex >= Set_double_Dec.Length || rowIndex >= Set_double_Stroke.Length || rowIndex >= Output_PosTime.Length)
            {
                MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                ValidIndex_Flag = false;
                return 0.0;
            }

            int vel_i = Set_int_Vel[rowIndex];
            double acc_i = Set_double_Acc[rowIndex];
            double dec_i = Set_double_Dec[rowIndex];
            double Dis_i = Set_double_Stroke[rowIndex];
            // Scaled by 9800 exactly as in the current calculation, so both give the same phase
            // times for the same inputs.
            double acc2_i = acc_i * 9800;
            double dec2_i = dec_i * 9800;

            if (acc2_i + dec2_i != 0)
            {
                // With speed 500, acc/dec 0.5 and stroke 100: v1Max = 700, t1 = t2 = 0.102, t3 =
                // 0.098, total 0.302, shown as 0.30.
                v1Max = Math.Pow((2 * acc2_i * dec2_i * Dis_i / (acc2_i + dec2_i)), 0.5);
            }
            else
            {
                v1Max = 0;
                MessageBox.Show(Properties.Resources.ECC_CS_00031, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                NoZeroDivision_Flag = false;
                return 0.0;
            }

            if (vel_i < v1Max || vel_i == v1Max)
            {
                v0 = vel_i;
            }
            else
            {
                v0 = v1Max;
            }

            if (acc2_i != 0)
            {
                t1 = v0 / acc2_i;
            }
            else
            {
                t1 = 0;
                MessageBox.Show(Properties.Resources.ECC_CS_00031, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                NoZeroDivision_Flag = false;
                return 0.0;
            }

            if (dec2_i != 0)
            {
                t2 = v0 / dec2_i;
            }
            else
            {
                t2 = 0;
                MessageBox.Show(Properties.Resources.ECC_CS_00031, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                NoZeroDivision_Flag = false;
                return 0.0;
            }

            dis_acc = acc2_i * Math.Pow(t1, 2) / 2;
            dis_dec = dec2_i * Math.Pow(t2, 2) / 2;
            double d3 = Dis_i - (dis_acc + dis_dec);

            if (v0 != 0)
            {
                t3 = d3 / v0;
            }
            else
            {
                t3 = 0;
                MessageBox.Show(Properties.Resources.ECC_CS_00031, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                NoZeroDivision_Flag = false;
                return 0.0;
            }

            // The result is also stored in Output_PosTime for the PDF input table.
            Output_PosTime[rowIndex] = t1 + t3 + t2;
            return (t1 + t3 + t2);
        }

        /// <summary>
        /// timing chartボタンが押されたときの処理。
        /// </summary>
        private void TimingChart_Click(object sender, RoutedEventArgs e)
        {
            ChartPopup popup_Timechart;
            // Reset before creating the window; the flag is checked right after construction and,
            // if it is false by then, the window is neither tracked nor shown.
            NoException_Flag = true;

            // Open chart windows are tracked in an application-wide list under the key
            // "OpenWindows", created on first use, so the limit applies across every instance of
            // this control.
            if (!Application.Current.Properties.Contains("OpenWindows"))
            {
                Application.Current.Properties["OpenWindows"] = new List<Window>();
            }

            object propValue = Application.Current.Properties["OpenWindows"];
            // If the stored value is not a List<Window>, the cast yields null and the click does
            // nothing, without a warning.
            List<Window> openWindows = propValue as List<Window>;
            if (openWindows != null)
            {
                // At most three chart windows may be open; a fourth request shows a warning
                // instead.
                if (openWindows.Count >= 3)
                {
                    MessageBox.Show(Properties.Resources.ECC_CS_00033, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                popup_Timechart = new ChartPopup();

                if (!NoException_Flag) { return; }

                // Removing the window on Closed frees its place within the limit of three.
                popup_Timechart.Closed += (s, args) =>
                {
                    openWindows.Remove(popup_Timechart);
                };

                openWindows.Add(popup_Timechart);
                popup_Timechart.Show();
            }
        }

        /// <summary>
        /// 速度の入力制限の関数
        /// </summary>
        /// <param name="inputText"></param>
        /// <returns>入力値が空、数値以外、整数以外、範囲外の場合false</returns>
        bool View_Vel_Check(string inputText)
        {
            // Empty text is rejected without a message; the LostFocus handlers only call this for
            // non-blank text.
            if (inputText == "") { return false; }//入力値が空のとき

            double u;
            // Parsing as double first separates non-numeric input such as "abc" from numbers that
            // are not integers such as "12.5", so each gets its own warning.
            if (!double.TryParse(inputText, out u))
            {
                MessageBox.Show(Properties.Resources.ECC_CS_00065, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);//数値以外入力エラー
                return false;
            }

            int v;
            if (!int.TryParse(inputText, out v))
            {
                MessageBox.Show(Properties.Resources.ECC_CS_00066, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);//整数値以外エラー
                return false;
            }

            // Parses again for the value; this cannot fail after the TryParse above.
            int mo = int.Parse(inputText);

            // Accepts 1 to 1120 inclusive: 0 and 1121 are rejected.
            if (mo < 1 || mo > 1120)
            {
                MessageBox.Show(string.Format(Properties.Resources.ECC_CS_00034, 1, 1120), "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            return true;

        }

        /// <summary>
        /// 加速度と減速度の入力制限の関数
        /// </summary>
        /// <param name="inputText"></param>
        /// <returns>入力値が空、数値以外、範囲外、小数点以下三桁以上の場合false</returns>
        bool View_AccDec_Check(string inputText)
        {
            if (inputText == "") { return false; }//入力値が空のとき

            double u;
            if (!double.TryParse(inputText, out u))
            {
                MessageBox.Show(Properties.Resources.ECC_CS_00065, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);//数値以外入力エラー
                return false;
            }

            // The value used for the range check; this parse cannot fail after the TryParse above.
            double mo = double.Parse(inputText);

            // Accepts 0.01 to 1 inclusive and then at most two decimals: "0.5" and "1" pass,
            // "0.005" fails the range and "0.125" fails the decimal check.
            if (mo < 0.01 || mo > 1)
            {
                MessageBox.Show(string.Format(Properties.Resources.ECC_CS_00034, 0.01, 1.0), "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            // Digits after the '.' are counted from the text itself, so "0.50" passes and "0.500"
            // is rejected even though both are the same number.
            string[] afterdigitspace = inputText.Split('.');//小数点以下を分割
            if (afterdigitspace.Length == 2 && afterdigitspace[1].Length > 2)//小数点以下が三桁以上
            {
                MessageBox.Show(Properties.Resources.ECC_CS_00035, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 稼働距離の入力制限の関数
        /// </summary>
        /// <param name="inputText"></param>
        /// <returns>入力値が空、数値以外、範囲外、小数点以下三桁以上の場合false</returns>
        bool View_OpeStr_Textbox_Check(string inputText)
        {
            if (inputText == "") { return false; }

            double u;
            if (!double.TryParse(inputText, out u))
            {
                MessageBox.Show(Properties.Resources.ECC_CS_00065, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            double mo = double.Parse(inputText);

            // Stroke range is 0.01 to 1100 inclusive, with at most two decimals: 100.25 passes and
            // 100.125 does not.
            if (mo < 0.01 || mo > 1100)
            {
                MessageBox.Show(string.Format(Properties.Resources.ECC_CS_00034, 0.01, 1100), "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            string[] afterdigitspace = inputText.Split('.');//小数点以下を分割
            if (afterdigitspace.Length == 2 && afterdigitspace[1].Length > 2)//小数点以下が三桁以上
            {
                MessageBox.Show(Properties.Resources.ECC_CS_00035, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 稼働開始時間の入力制限の関数
        /// </summary>
        /// <param name="inputText"></param>
        /// <returns>入力値が空、数値以外、範囲外、小数点以下三桁以上の場合false</returns>
        bool View_OpeStartTime_Check(string inputText)
        {
            if (inputText == "") { return false; }

            double u;
            if (!double.TryParse(inputText, out u))
            {
                MessageBox.Show(Properties.Resources.ECC_CS_00065, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            double mo = double.Parse(inputText);

            // The start time may be 0; accepted range is 0 to 60 inclusive with at most two
            // decimals.
            if (mo < 0 || mo > 60)
            {
                MessageBox.Show(string.Format(Properties.Resources.ECC_CS_00034, 0.0, 60.0), "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            string[] afterdigitspace = inputText.Split('.');//小数点以下を分割
            if (afterdigitspace.Length == 2 && afterdigitspace[1].Length > 2)//小数点以下が三桁以上
            {
                MessageBox.Show(Properties.Resources.ECC_CS_00035, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 待機時間の入力制限の関数
        /// </summary>
        /// <param name="inputText"></param>
        /// <returns>入力値が空、数値以外、範囲外、小数点以下三桁以上の場合false</returns>
        bool View_WaitTime_Check(string inputText)
        {
            if (inputText == "") { return false; }

            double u;
            if (!double.TryParse(inputText, out u))
            {
                MessageBox.Show(Properties.Resources.ECC_CS_00065, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            double mo = double.Parse(inputText);

            // The wait time starts at 1, unlike the start time: 0.5 is rejected, 1 to 60 inclusive
            // is accepted.
            if (mo < 1 || mo > 60)
            {
                MessageBox.Show(string.Format(Properties.Resources.ECC_CS_00034, 1.0, 60.0), "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            string[] afterdigitspace = inputText.Split('.');//小数点以下を分割
            if (afterdigitspace.Length == 2 && afterdigitspace[1].Length > 2)//小数点以下が三桁以上
            {
                MessageBox.Show(Properties.Resources.ECC_CS_00035, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 位置決め時間を計算できるか確認し、速度・加減速度・稼働距離を格納する。
        /// </summary>
        bool IsEnable_Calc_PosTime(int rowIndex, string inputTextVel, string inputTextAccDec, string inputTextOpeStr)
        {
            // Failure here clears ValidIndex_Flag, which the LostFocus handlers check before
            // calculating.
            if (rowIndex >= Set_int_Vel.Length || rowIndex >= Set_double_Acc.Length || rowIndex >= Set_double_Dec.Length || rowIndex >= Set_double_Stroke.Length)
            {
                MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                ValidIndex_Flag = false;
                return false;
            }

            // Any blank text means no positioning time can be computed yet, and false is returned
            // without touching the arrays.
            if (string.IsNullOrWhiteSpace(inputTextVel) || string.IsNullOrWhiteSpace(inputTextAccDec) || string.IsNullOrWhiteSpace(inputTextOpeStr))
            {
                return false;
            }
            else
            {
                // Parse results are not checked here: a failed int parse writes 0, a failed
                // acc/dec parse leaves the old Acc and Dec values, and true is still returned.
                int.TryParse(inputTextVel, out Set_int_Vel[rowIndex]);
                if (double.TryParse(inputTextAccDec, out double AccDec))
                {
                    // The single acc/dec value is stored as both acceleration and deceleration.
                    Set_double_Acc[rowIndex] = AccDec; //加速度
                    Set_double_Dec[rowIndex] = AccDec;//減速度
                }
                double.TryParse(inputTextOpeStr, out Set_double_Stroke[rowIndex]);

                return true;
            }
        }

        // LostFocus時のイベントハンドラ（速度）
        void ViewVel_LostFocus(object sender, RoutedEventArgs e)
        {
            // Resets the two flags this handler checks after the positioning-time calculation.
            ValidIndex_Flag = true;
            NoZeroDivision_Flag = true;
            bool no_error = false;

            // sender を TextBox として取得
            TextBox textBox = sender as TextBox;
            if (textBox == null) return;

            // TextBox から親の DataGridRow を見つける
            DataGridRow row = textBox.FindParent<DataGridRow>();

            if (row != null)
            {
                // DataGridRow のインデックスを取得する
                int rowIndex = row.GetIndex();

                // Checked against both Rows and CurrCalc_First_Flag, since both are indexed below.
                if (rowIndex >= Rows.Count || rowIndex >= CurrCalc_First_Flag.Length)
                {
                    MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ValidIndex_Flag = false;
                    return;
                }

                string inputText_v = Rows[rowIndex].ViewVel;
                string inputText_ad = Rows[rowIndex].ViewAccDec;
                string inputText_os = Rows[rowIndex].ViewOpeStr;

                // Blank text skips validation and leaves no_error false, which leads to the last
                // branch: the output buttons are disabled.
                if (!string.IsNullOrWhiteSpace(inputText_v))
                {
                    no_error = View_Vel_Check(inputText_v);//メソッドの呼び出し
                }

                // When validation fails on non-empty text, the text is restored from View_PreText,
                // the value saved when the box got focus.
                if (no_error)
                {
                    // Positioning time is refreshed only when speed, acc/dec and stroke all have
                    // text; IsEnable_Calc_PosTime copies them into the Set_* arrays that
                    // Calc_Positioning_Time reads next.
                    if (!string.IsNullOrWhiteSpace(inputText_v) && !string.IsNullOrWhiteSpace(inputText_ad) && !string.IsNullOrWhiteSpace(inputText_os) && IsEnable_Calc_PosTime(rowIndex, inputText_v, inputText_ad, inputText_os))//速度、加減速度、稼働距離が空でないとき
                    {
                        if (!ValidIndex_Flag) { return; }
                        // F2 gives two decimals, so 0.302 shows as 0.30; on a zero-division
                        // failure the method returns 0, so the box shows 0.00 before the flag
                        // check returns.
                        Rows[rowIndex].ViewPosTime = Calc_Positioning_Time(rowIndex).ToString("F2");
                        if (!ValidIndex_Flag || !NoZeroDivision_Flag) { return; }//エラー処理（共通関数index違い　共通関数0除算発生）
                    }

                    // On an axis already calculated, a value different from the text saved at
                    // GotFocus turns red and disables the outputs; the next Start run clears the
                    // colour.
                    if (CurrCalc_First_Flag[rowIndex] && Rows[rowIndex].ViewVel != View_PreText)
                    {
                        Rows[rowIndex].VelForeground = new SolidColorBrush(Colors.Red);
                        Disable_OutputButton();
                    }
                }
                else if (Rows[rowIndex].ViewVel != "") { Rows[rowIndex].ViewVel = View_PreText; }
                else { Disable_OutputButton(); }
            }
            // ※Enable_OutputButton をここで呼び出さない
        }//ViewVel_LostFocus

        // Acc/Dec の LostFocus 時のイベントハンドラ
        void ViewAccDec_LostFocus(object sender, RoutedEventArgs e)
        {
            ValidIndex_Flag = true;
            NoZeroDivision_Flag = true;
            bool no_error = false;

            // sender を TextBox として取得
            TextBox textBox = sender as TextBox;
            if (textBox == null) return;

            // TextBox から親の DataGridRow を見つける
            DataGridRow row = textBox.FindParent<DataGridRow>();

            if (row != null)
            {
                // DataGridRow のインデックスを取得する
                int rowIndex = row.GetIndex();

                if (rowIndex >= Rows.Count || rowIndex >= CurrCalc_First_Flag.Length)
                {
                    MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ValidIndex_Flag = false;
                    return;
                }

                string inputText_v = Rows[rowIndex].ViewVel;
                string inputText_ad = Rows[rowIndex].ViewAccDec;
                string inputText_os = Rows[rowIndex].ViewOpeStr;

                // Same flow as ViewVel_LostFocus with View_AccDec_Check as the validator; the
                // row's AccDecForeground is the one turned red.
                if (!string.IsNullOrWhiteSpace(inputText_ad))
                {
                    no_error = View_AccDec_Check(inputText_ad);//メソッドの呼び出し
                }

                if (no_error)
                {
                    if (!string.IsNullOrWhiteSpace(inputText_v) && !string.IsNullOrWhiteSpace(inputText_ad) && !string.IsNullOrWhiteSpace(inputText_os) && IsEnable_Calc_PosTime(rowIndex, inputText_v, inputText_ad, inputText_os))//速度、加減速度、稼働距離が空でないとき
                    {
                        if (!ValidIndex_Flag) { return; }
                        Rows[rowIndex].ViewPosTime = Calc_Positioning_Time(rowIndex).ToString("F2");
                        // A failed calculation leaves the red marking and output buttons as they
                        // were.
                        if (!ValidIndex_Flag || !NoZeroDivision_Flag) { return; }//エラー処理（共通関数index違い　共通関数0除算発生）
                    }

                    if (CurrCalc_First_Flag[rowIndex] && Rows[rowIndex].ViewAccDec != View_PreText)
                    {
                        Rows[rowIndex].AccDecForeground = new SolidColorBrush(Colors.Red);
                        Disable_OutputButton();
                    }
                }
                else if (Rows[rowIndex].ViewAccDec != "") { Rows[rowIndex].ViewAccDec = View_PreText; }
                else { Disable_OutputButton(); }
            }
            // ※Enable_OutputButton をここで呼び出さない
        }//ViewAccDec_LostFocus

        // OpeStr の LostFocus 時のイベントハンドラ
        void ViewOpeStr_LostFocus(object sender, RoutedEventArgs e)
        {
            ValidIndex_Flag = true;
            NoZeroDivision_Flag = true;
            bool no_error = false;

            // sender を TextBox として取得
            TextBox textBox = sender as TextBox;
            if (textBox == null) return;

            // TextBox から親の DataGridRow を見つける
            DataGridRow row = textBox.FindParent<DataGridRow>();

            if (row != null)
            {
                // DataGridRow のインデックスを取得する
                int rowIndex = row.GetIndex();

                if (rowIndex >= Rows.Count || rowIndex >= CurrCalc_First_Flag.Length)
                {
                    MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ValidIndex_Flag = false;
                    return;
                }

                string inputText_v = Rows[rowIndex].ViewVel;
                string inputText_ad = Rows[rowIndex].ViewAccDec;
                string inputText_os = Rows[rowIndex].ViewOpeStr;

                // Same flow as ViewVel_LostFocus with View_OpeStr_Textbox_Check as the validator;
                // the row's OpeStrForeground is the one turned red.
                if (!string.IsNullOrWhiteSpace(inputText_os))
                {
                    no_error = View_OpeStr_Textbox_Check(inputText_os);//メソッドの呼び出し
                }

                if (no_error)
                {
                    if (!string.IsNullOrWhiteSpace(inputText_v) && !string.IsNullOrWhiteSpace(inputText_ad) && !string.IsNullOrWhiteSpace(inputText_os) && IsEnable_Calc_PosTime(rowIndex, inputText_v, inputText_ad, inputText_os))//速度、加減速度、稼働距離が空でないとき
                    {
                        if (!ValidIndex_Flag) { return; }
                        Rows[rowIndex].ViewPosTime = Calc_Positioning_Time(rowIndex).ToString("F2");
                        if (!ValidIndex_Flag || !NoZeroDivision_Flag) { return; }//エラー処理（共通関数index違い　共通関数0除算発生）
                    }

                    if (CurrCalc_First_Flag[rowIndex] && Rows[rowIndex].ViewOpeStr != View_PreText)
                    {
                        Rows[rowIndex].OpeStrForeground = new SolidColorBrush(Colors.Red);
                        Disable_OutputButton();
                    }
                }
                else if (Rows[rowIndex].ViewOpeStr != "") { Rows[rowIndex].ViewOpeStr = View_PreText; }
                else { Disable_OutputButton(); }
            }
            // ※Enable_OutputButton をここで呼び出さない
        }//ViewOpeStr_LostFocus

        // OpeStartTimeのLostFocus時のイベントハンドラ
        void ViewOpeStartTime_LostFocus(object sender, RoutedEventArgs e)
        {
            // Start and wait times do not enter the positioning time, so these two handlers only
            // validate, mark red and restore; NoZeroDivision_Flag is not involved.
            ValidIndex_Flag = true;
            bool no_error = false;

            // sender を TextBox として取得
            TextBox textBox = sender as TextBox;
            if (textBox == null) return;

            // TextBox から親の DataGridRow を見つける
            DataGridRow row = textBox.FindParent<DataGridRow>();

            if (row != null)
            {
                // DataGridRow のインデックスを取得する
                int rowIndex = row.GetIndex();

                if (rowIndex >= Rows.Count || rowIndex >= CurrCalc_First_Flag.Length)
                {
                    MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ValidIndex_Flag = false;
                    return;
                }

                string inputText = Rows[rowIndex].ViewOpeStartTime;

                if (!string.IsNullOrWhiteSpace(inputText))
                {
                    no_error = View_OpeStartTime_Check(inputText);//メソッドの呼び出し
                }

                if (no_error)
                {
                    // A new valid start time on a calculated axis turns red and disables outputs;
                    // an unchanged one leaves both as they are.
                    if (CurrCalc_First_Flag[rowIndex] && Rows[rowIndex].ViewOpeStartTime != View_PreText)
                    {
                        Rows[rowIndex].OpeStartTimeForeground = new SolidColorBrush(Colors.Red);
                        Disable_OutputButton();
                    }
                }
                else if (Rows[rowIndex].ViewOpeStartTime != "") { Rows[rowIndex].ViewOpeStartTime = View_PreText; }
                else { Disable_OutputButton(); }
            }
        }//ViewOpeStartTime_LostFocus

        // WaitTime の LostFocus 時のイベントハンドラ
        void ViewWaitTime_LostFocus(object sender, RoutedEventArgs e)
        {
            ValidIndex_Flag = true;
            bool no_error = false;

            // sender を TextBox として取得
            TextBox textBox = sender as TextBox;
            if (textBox == null) return;

            // TextBox から親の DataGridRow を見つける
            DataGridRow row = textBox.FindParent<DataGridRow>();

            if (row != null)
            {
                // DataGridRow のインデックスを取得する
                int rowIndex = row.GetIndex();

                if (rowIndex >= Rows.Count || rowIndex >= CurrCalc_First_Flag.Length)
                {
                    MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ValidIndex_Flag = false;
                    return;
                }

                // Validated with View_WaitTime_Check, whose lower limit is 1, unlike the start
                // time.
                string inputText = Rows[rowIndex].ViewWaitTime;

                if (!string.IsNullOrWhiteSpace(inputText))
                {
                    no_error = View_WaitTime_Check(inputText);//メソッドの呼び出し
                }

                if (no_error)
                {
                    if (CurrCalc_First_Flag[rowIndex] && Rows[rowIndex].ViewWaitTime != View_PreText)
                    {
                        Rows[rowIndex].WaitTimeForeground = new SolidColorBrush(Colors.Red);
                        Disable_OutputButton();
                    }
                }
                else if (Rows[rowIndex].ViewWaitTime != "") { Rows[rowIndex].ViewWaitTime = View_PreText; }
                else { Disable_OutputButton(); }
            }
        }//ViewWaitTime_LostFocus

        /// <summary>
        /// CreatePdfボタンが押されたときの動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CreatePdf_CurrentCalc_Click(object sender, RoutedEventArgs e)
        {
            // Both flags are reset before building, since the page helpers only ever clear them.
            ValidIndex_Flag = true;
            NoException_Flag = true;
            var document = new PdfSharp.Pdf.PdfDocument(); // PDFドキュメント作成

            // CreatePdfItems関数を呼び出し、ページの生成と描画を行う
            CreatePdfItems(document);

            // A failed page helper stops before the save dialog, so no file is written.
            if (!ValidIndex_Flag || !NoException_Flag) { return; }//エラー処理（共通関数index違い　共通関数例外発生）

            // 保存ダイアログを使用してファイル名とパスを指定
            var saveFileDialog = new SaveFileDialog();
            // The dialog opens in the user's Documents folder.
            saveFileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            saveFileDialog.Title = Properties.Resources.ECC_CS_00036;
            saveFileDialog.Filter = Properties.Resources.ECC_CS_00037;
            saveFileDialog.DefaultExt = ".pdf";
            // The default name is a resource prefix followed by the current local time as
            // yyyyMMdd_HHmmss.
            saveFileDialog.FileName = $"{Properties.Resources.ECC_CS_00038}_{DateTime.Now:yyyyMMdd_HHmmss}.pdf";

            if (saveFileDialog.ShowDialog() == true)
            {
                string filePath = saveFileDialog.FileName;
                try
                {
                    // The document is written only when the dialog returns true, and save errors
                    // are caught and shown.
                    document.Save(filePath);
                    MessageBox.Show(Properties.Resources.ECC_CS_00039, "RX-Toolbox");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Properties.Resources.ECC_CS_00040 + ex.Message, "RX-Toolbox");
                }
            }
            else
            {
                // Cancelling the dialog shows a message and discards the built document.
                MessageBox.Show(Properties.Resources.ECC_CS_00041, "RX-Toolbox");
            }
        }

        /// <summary>
        /// PDFの各ページを作成する
        /// </summary>
        /// <param name="document">PDFドキュメント</param>
        void CreatePdfItems(PdfSharp.Pdf.PdfDocument document)
        {
            // Both pages are A4 landscape; page 1 holds the header and input table, page 2 the
            // header, the four results and the chart image.
            var page1 = document.AddPage();
            page1.Size = PdfSharp.PageSize.A4;
            page1.Orientation = PdfSharp.PageOrientation.Landscape;
            var gfx1 = PdfSharp.Drawing.XGraphics.FromPdfPage(page1);

            CreatePdfHeader(page1, gfx1);
            CreatePdfInputData(page1, gfx1);

            // A bounds failure on page 1 stops before page 2 is added; the caller then skips
            // saving.
            if (!ValidIndex_Flag) { return; }//エラー処理（共通関数index違い）

            var page2 = document.AddPage();
            page2.Size = PdfSharp.PageSize.A4;
            page2.Orientation = PdfSharp.PageOrientation.Landscape;
            var gfx2 = PdfSharp.Drawing.XGraphics.FromPdfPage(page2);
            CreatePdfHeader(page2, gfx2);
            CreatePdfCalResult(page2, gfx2);
            CreatePdfPlotViewResult(page2, gfx2);
        } // CreatePdfItems

        /// <summary>
        /// Pdfページヘッダ作成
        /// </summary>
        void CreatePdfHeader(PdfSharp.Pdf.PdfPage page1, PdfSharp.Drawing.XGraphics gfx1)
        {
            // Draws four texts: two on the left at x = 10 and two right-aligned by measuring each
            // string and placing it at page width − text width − 10.
            PdfSharp.Drawing.XFont headerFont = new PdfSharp.Drawing.XFont("Arial", 12);
            PdfSharp.Drawing.XFont titleFont = new PdfSharp.Drawing.XFont("Arial", 16);

            string headerText_formula = Properties.Resources.ECC_CS_00043;
            // テキストのサイズを取得する
            XSize textSize_formula = gfx1.MeasureString(headerText_formula, headerFont);
            // 左上の座標を計算する
            double leftX_formula = 10;
            double topY_formula = 40;
            // 幅と高さを計算する
            double width_formula = textSize_formula.Width;
            double height_formula = textSize_formula.Height;
            // gfxにテキストを描画する
            gfx1.DrawString(headerText_formula, headerFont, PdfSharp.Drawing.XBrushes.Black,
                            new PdfSharp.Drawing.XRect(leftX_formula, topY_formula, width_formula, height_formula),
                            PdfSharp.Drawing.XStringFormats.TopLeft);

            DateTime date = DateTime.Today;
            DateTime time = DateTime.Now;
            // Today and Now are read separately; only the date of the first and the time of the
            // second are printed.
            headerText_formula = Properties.Resources.ECC_CS_00044 + date.ToString("yyyy/MM/dd") + "　" + time.ToString("HH:mm:ss");
            // テキストのサイズを取得する
            textSize_formula = gfx1.MeasureString(headerText_formula, headerFont);
            // 左上の座標を計算する
            leftX_formula = page1.Width.Point - textSize_formula.Width - 10;
            topY_formula = 40;
            // 幅と高さを計算する
            width_formula = textSize_formula.Width;
            height_formula = textSize_formula.Height;
            // gfxにテキストを描画する
            gfx1.DrawString(headerText_formula, headerFont, PdfSharp.Drawing.XBrushes.Black,
                            new PdfSharp.Drawing.XRect(leftX_formula, topY_formula, width_formula, height_formula),
                            PdfSharp.Drawing.XStringFormats.TopLeft);

            headerText_formula = Properties.Resources.ECC_CS_00045;
            // テキストのサイズを取得する
            textSize_formula = gfx1.MeasureString(headerText_formula, titleFont);
            // 左上の座標を計算する
            leftX_formula = 10;
            topY_formula = 60;
            // 幅と高さを計算する
            width_formula = textSize_formula.Width;
            height_formula = textSize_formula.Height;
            // gfxにテキストを描画する
            gfx1.DrawString(headerText_formula, titleFont, PdfSharp.Drawing.XBrushes.Black,
                            new PdfSharp.Drawing.XRect(leftX_formula, topY_formula, width_formula, height_formula),
                            PdfSharp.Drawing.XStringFormats.TopLeft);

            var assembly = Assembly.GetEntryAssembly();
            // Uses the entry assembly's informational version; if the assembly or the attribute is
            // missing, "*.*.*" is printed.
            string app_version = assembly?.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ?? "*.*.*";

            headerText_formula = "RX-Toolbox Version " + app_version;
            // テキストのサイズを取得する
            textSize_formula = gfx1.MeasureString(headerText_formula, headerFont);
            // 左上の座標を計算する
            leftX_formula = page1.Width.Point - textSize_formula.Width - 10;
            topY_formula = 60;
            // 幅と高さを計算する
            width_formula = textSize_formula.Width;
            height_formula = textSize_formula.Height;
            // gfxにテキストを描画する
            gfx1.DrawString(headerText_formula, headerFont, PdfSharp.Drawing.XBrushes.Black,
                            new PdfSharp.Drawing.XRect(leftX_formula, topY_formula, width_formula, height_formula),
                            PdfSharp.Drawing.XStringFormats.TopLeft);
        }//CreatePdfHeader

        /// <summary>
        /// Pdfページ入力データ作成
        /// </summary>
        void CreatePdfInputData(PdfSharp.Pdf.PdfPage page1, PdfSharp.Drawing.XGraphics gfx1)
        {
            string headerText_formula = "";
            double width_page = page1.Width.Point;
            double width_halfpage = width_page / 2;
            double height_labelbox = 20;

            PdfSharp.Drawing.XFont text_font = new PdfSharp.Drawing.XFont("Arial", 8);
            PdfSharp.Drawing.XFont title_font = new PdfSharp.Drawing.XFont("Arial", 12);

            // タイトルと軸構成
            headerText_formula = Properties.Resources.ECC_CS_00046;
            gfx1.DrawString(headerText_formula, title_font, PdfSharp.Drawing.XBrushes.Black, new XRect(10, 100, width_page, height_labelbox), PdfSharp.Drawing.XStringFormats.TopLeft);
            headerText_formula = Properties.Resources.ECC_CS_00047;
            gfx1.DrawString(headerText_formula, title_font, PdfSharp.Drawing.XBrushes.Black, new XRect(30, 120, width_halfpage, height_labelbox), PdfSharp.Drawing.XStringFormats.TopLeft);
            // Prints the axis count of the last Start run, not the combo box's current value.
            gfx1.DrawString(Input_NumberOfAxis.ToString() + " " + Properties.Resources.ECC_CS_00048, title_font, PdfSharp.Drawing.XBrushes.Black, new XRect(210, 120, width_halfpage, height_labelbox), PdfSharp.Drawing.XStringFormats.TopLeft);

            // データテーブル
            headerText_formula = Properties.Resources.ECC_CS_00049;
            gfx1.DrawString(headerText_formula, title_font, PdfSharp.Drawing.XBrushes.Black, new XRect(30, 160, width_halfpage, height_labelbox), PdfSharp.Drawing.XStringFormats.TopLeft);

            // 18 rows: a 40-high header spanning rows 0 and 1, then 16 axis rows of 20 from y =
            // 180; the last row ends at y = 540.
            int row_cnt = 18;   // テーブルの行数(空白行も含む)
            int col_cnt = 10;   // テーブルの列数
            double rowheight_labelbox = 20; // ラベル以外の行の高さ
            double rowheight_databox = 40;  // ラベルの行の高さ
            // space_item_cnt turns row index i into axis number i − 1, and empty_item_cnt turns it
            // into array index i − 2, skipping the two header rows.
            int space_item_cnt = -1;    // 軸番号の補正値
            int empty_item_cnt = -2;    // データ配列の補正値

            // テーブルの各列幅を可変長で定義
            double[] widths = { 20, 40, 40, 40, 70, 70, 70, 70, 70, 50 };

            // 1つ目のテーブル作成
            for (int i = 0; i < row_cnt; i++)
            {
                // Columns start at x = 30; the widths total 540, so the table's right edge is at x
                // = 570.
                double now_width = 30;
                double nowHeight = i * rowheight_labelbox + 180;
                for (int j = 0; j < col_cnt; j++)
                {
                    if (j >= 0 && j < widths.Length)
                    {
                        // Row 0's 40-high box also covers row 1's space, so no box is drawn for i
                        // == 1; rows 2 to 17 get 20-high boxes.
                        if (i == 0)
                        {
                            gfx1.DrawRectangle(PdfSharp.Drawing.XPens.Black, now_width, nowHeight, widths[j], rowheight_databox);
                            now_width += widths[j];
                        }
                        else if (i != 1)
                        {
                            gfx1.DrawRectangle(PdfSharp.Drawing.XPens.Black, now_width, nowHeight, widths[j], rowheight_labelbox);
                            now_width += widths[j];
                        }
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                        ValidIndex_Flag = false;
                        return;
                    }

                }
            }

            // 2つ目のテーブル作成 ナンバリング
            for (int i = 0; i < row_cnt; i++)
            {
                double now_width = 30;
                double nowHeight = i * rowheight_labelbox + 180;
                for (int j = 0; j < col_cnt; j++)
                {
                    if (j >= 0 && j < widths.Length)
                    {
                        // Axis numbers i − 1 go in column 0 of rows 2 to 17, giving 1 to 16
                        // whether or not that many axes were used.
                        if (i > 1 && j == 0)
                        {
                            gfx1.DrawString((i + space_item_cnt).ToString(), text_font, PdfSharp.Drawing.XBrushes.Black, new XRect(now_width, nowHeight, widths[j], rowheight_labelbox), PdfSharp.Drawing.XStringFormats.Center);
                            now_width += widths[j];
                        }
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                        ValidIndex_Flag = false;
                        return;
                    }
                }
            }

            // 3つ目のテーブル作成 ラベルとデータ
            for (int i = 0; i < Input_NumberOfAxis + 2; i++)
            {
                // Two label rows plus one row per axis of the last Start run: with 4 axes i runs
                // from 0 to 5 and data rows read indexes 0 to 3.
                double now_width = 30;
                double nowHeight = i * rowheight_labelbox + 180;

                // i − 2 reaches at most 15 for 16 axes, so this check only fails for a count above
                // 16; rows 0 and 1 give negative indexes but never read the arrays.
                if (i + empty_item_cnt >= Input_ACT_Model.Length || i + empty_item_cnt >= Input_ACT_Size.Length || i + empty_item_cnt >= Input_Brk.Length || i + empty_item_cnt >= Input_Vel.Length || i + empty_item_cnt >= Input_Acc.Length || i + empty_item_cnt >= Input_OpeStr.Length || i + empty_item_cnt >= Output_PosTime.Length || i + empty_item_cnt >= Input_OpeStartTime.Length || i + empty_item_cnt >= Input_WaitTime.Length)
                {
                    MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ValidIndex_Flag = false;
                    return;
                }

                for (int j = 0; j < col_cnt; j++)
                {
                    if (j >= 0 && j < widths.Length)
                    {
                        // Columns 0 to 3 centre their label in the full 40-high header, while
                        // columns 4 to 9 use the top 20 so their units can go in row 1 below.
                        if (i == 0)
                        {
                            if (j == 0)
                            {
                                gfx1.DrawString(Properties.Resources.ECC_CS_00048, text_font, PdfSharp.Drawing.XBrushes.Black, new XRect(now_width, nowHeight, widths[j], rowheight_databox), PdfSharp.Drawing.XStringFormats.Center);
                                now_width += widths[j];

                            }
                            else if (j == 1)
                            {
                                gfx1.DrawString(Properties.Resources.ECC_CS_00050, text_font, PdfSharp.Drawing.XBrushes.Black, new XRect(now_width, nowHeight, widths[j], rowheight_databox), PdfSharp.Drawing.XStringFormats.Center);
                                now_width += widths[j];
                            }
                            else if (j == 2)
                            {
                                gfx1.DrawString(Properties.Resources.ECC_CS_00051, text_font, PdfSharp.Drawing.XBrushes.Black, new XRect(now_width, nowHeight, widths[j], rowheight_databox), PdfSharp.Drawing.XStringFormats.Center);
                                now_width += widths[j];
                            }
                            else if (j == 3)
                            {
                                gfx1.DrawString(Properties.Resources.ECC_CS_00052, text_font, PdfSharp.Drawing.XBrushes.Black, new XRect(now_width, nowHeight, widths[j], rowheight_databox), PdfSharp.Drawing.XStringFormats.Center);
                                now_width += widths[j];
                            }
                            else if (j == 4)
                            {
                                gfx1.DrawString(Properties.Resources.ECC_CS_00053, text_font, PdfSharp.Drawing.XBrushes.Black, new XRect(now_width, nowHeight, widths[j], rowheight_labelbox), PdfSharp.Drawing.XStringFormats.Center);
                                now_width += widths[j];
                            }
                            else if (j == 5)
                            {
                                gfx1.DrawString(Properties.Resources.ECC_CS_00054, text_font, PdfSharp.Drawing.XBrushes.Black, new XRect(now_width, nowHeight, widths[j], rowheight_labelbox), PdfSharp.Drawing.XStringFormats.Center);
                                now_width += widths[j];
                            }
                            else if (j == 6)
                            {
                                gfx1.DrawString(Properties.Resources.ECC_CS_00055, text_font, PdfSharp.Drawing.XBrushes.Black, new XRect(now_width, nowHeight, widths[j], rowheight_labelbox), PdfSharp.Drawing.XStringFormats.Center);
                                now_width += widths[j];
                            }
                            else if (j == 7)
                            {
                                gfx1.DrawString(Properties.Resources.ECC_CS_00056, text_font, PdfSharp.Drawing.XBrushes.Black, new XRect(now_width, nowHeight, widths[j], rowheight_labelbox), PdfSharp.Drawing.XStringFormats.Center);
                                now_width += widths[j];
                            }
                            else if (j == 8)
                            {
                                gfx1.DrawString(Properties.Resources.ECC_CS_00057, text_font, PdfSharp.Drawing.XBrushes.Black, new XRect(now_width, nowHeight, widths[j], rowheight_labelbox), PdfSharp.Drawing.XStringFormats.Center);
                                now_width += widths[j];
                            }
                            else if (j == 9)
                            {
                                gfx1.DrawString(Properties.Resources.ECC_CS_00058, text_font, PdfSharp.Drawing.XBrushes.Black, new XRect(now_width, nowHeight, widths[j], rowheight_labelbox), PdfSharp.Drawing.XStringFormats.Center);
                                now_width += widths[j];
                            }

                        }
                        else if (i == 1)
                        {
                            // Row 1 only holds units for the numeric columns; the first four
                            // columns just advance x.
                            if (j == 0)
                            {
                                now_width += widths[j];
                            }
                            else if (j == 1)
                            {
                                now_width += widths[j];
                            }
                            else if (j == 2)
                            {
                                now_width += widths[j];
                            }
                            else if (j == 3)
                            {
                                now_width += widths[j];
                            }
                            else if (j == 4)
                            {
                                gfx1.DrawString("[mm/s][deg/s]",
                                                text_font, PdfSharp.Drawing.XBrushes.Black,
                                                new XRect(now_width, nowHeight, widths[j], rowheight_labelbox),
                                                PdfSharp.Drawing.XStringFormats.Center);
                                now_width += widths[j];
                            }
                            else if (j == 5)
                            {
                                gfx1.DrawString("[G]",
                                                text_font, PdfSharp.Drawing.XBrushes.Black,
                                                new XRect(now_width, nowHeight, widths[j], rowheight_labelbox),
                                                PdfSharp.Drawing.XStringFormats.Center);
                                now_width += widths[j];
                            }
                            else if (j == 6)
                            {
                                gfx1.DrawString("[mm][deg]",
                                                text_font, PdfSharp.Drawing.XBrushes.Black,
                                                new XRect(now_width, nowHeight, widths[j], rowheight_labelbox),
                                                PdfSharp.Drawing.XStringFormats.Center);
                                now_width += widths[j];
                            }
                            else if (j == 7)
                            {
                                gfx1.DrawString("[s]",
                                                text_font, PdfSharp.Drawing.XBrushes.Black,
                                                new XRect(now_width, nowHeight, widths[j], rowheight_labelbox),
                                                PdfSharp.Drawing.XStringFormats.Center);
                                now_width += widths[j];
                            }
                            else if (j == 8)
                            {
                                gfx1.DrawString("[s]",
                                                text_font, PdfSharp.Drawing.XBrushes.Black,
                                                new XRect(now_width, nowHeight, widths[j], rowheight_labelbox),
                                                PdfSharp.Drawing.XStringFormats.Center);
                                now_width += widths[j];
                            }
                            else if (j == 9)
                            {
                                gfx1.DrawString("[s]",
                                                text_font, PdfSharp.Drawing.XBrushes.Black,
                                                new XRect(now_width, nowHeight, widths[j], rowheight_labelbox),
                                                PdfSharp.Drawing.XStringFormats.Center);
                                now_width += widths[j];
                            }
                        }
                        else if (j == 0)
                        {
                            now_width += widths[j];
                        }
                        else if (j == 1)
                        {
                            // Data rows read the Input_* arrays filled by the last Start run, not
                            // the current grid text, so edits made since then are not shown.
                            string datatextbox = Input_ACT_Model[i + empty_item_cnt];
                            gfx1.DrawString(datatextbox,
                                            text_font,
                                            PdfSharp.Drawing.XBrushes.Black,
                                            new XRect(now_width, nowHeight, widths[j], rowheight_labelbox),
                                            PdfSharp.Drawing.XStringFormats.Center);
                            now_width += widths[j];
                        }
                        else if (j == 2)
                        {
                            string datatextbox = Input_ACT_Size[i + empty_item_cnt];
                            gfx1.DrawString(datatextbox,
                                            text_font,
                                            PdfSharp.Drawing.XBrushes.Black,
                                            new XRect(now_width, nowHeight, widths[j], rowheight_labelbox),
                                            PdfSharp.Drawing.XStringFormats.Center);
                            now_width += widths[j];
                        }
                        else if (j == 3)
                        {
                            // The brake cell prints ECC_CS_00002 only for an exact match and
                            // ECC_CS_00001 for anything else, including an empty value.
                            if (Input_Brk[i + empty_item_cnt] == Properties.Resources.ECC_CS_00002)
                            {
                                string data_rbResonable = Properties.Resources.ECC_CS_00002;
                                gfx1.DrawString(data_rbResonable,
                                                text_font,
                                                XBrushes.Black,
                                                new XRect(now_width, nowHeight, widths[j], rowheight_labelbox),
                                                XStringFormats.Center);
                            }
                            else
                            {
                                string data_rbUnreasonable = Properties.Resources.ECC_CS_00001;
                                gfx1.DrawString(data_rbUnreasonable,
                                                text_font,
                                                XBrushes.Black,
                                                new XRect(now_width, nowHeight, widths[j], rowheight_labelbox),
                                                XStringFormats.Center);
                            }
                            now_width += widths[j];
                        }
                        else if (j == 4)
                        {
                            string datatextbox = Input_Vel[i + empty_item_cnt].ToString();
                            gfx1.DrawString(datatextbox,
                                            text_font,
                                            XBrushes.Black,
                                            new XRect(now_width, nowHeight, widths[j], rowheight_labelbox),
                                            PdfSharp.Drawing.XStringFormats.Center);
                            now_width += widths[j];
                        }
                        else if (j == 5)
                        {
                            // Only acceleration is printed; deceleration holds the same value.
                            string datatextbox = Input_Acc[i + empty_item_cnt].ToString("F2");
                            gfx1.DrawString(datatextbox,
                                            text_font,
                                            XBrushes.Black,
                                            new XRect(now_width, nowHeight, widths[j], rowheight_labelbox),
                                            PdfSharp.Drawing.XStringFormats.Center);
                            now_width += widths[j];
                        }
                        else if (j == 6)
                        {
                            string datatextbox = Input_OpeStr[i + empty_item_cnt].ToString("F2");
                            gfx1.DrawString(datatextbox,
                                            text_font,
                                            XBrushes.Black,
                                            new XRect(now_width, nowHeight, widths[j], rowheight_labelbox),
                                            PdfSharp.Drawing.XStringFormats.Center);
                            now_width += widths[j];
                        }
                        else if (j == 7)
                        {
                            // Output_PosTime comes from the most recent positioning-time
                            // calculation on LostFocus, which may be newer than the inputs of the
                            // last Start run.
                            string datatextbox = Output_PosTime[i + empty_item_cnt].ToString("F2");
                            gfx1.DrawString(datatextbox,
                                            text_font,
                                            XBrushes.Black,
                                            new XRect(now_width, nowHeight, widths[j], rowheight_labelbox),
                                            PdfSharp.Drawing.XStringFormats.Center);
                            now_width += widths[j];
                        }
                        else if (j == 8)
                        {
                            string datatextbox = Input_OpeStartTime[i + empty_item_cnt].ToString("F2");
                            gfx1.DrawString(datatextbox,
                                            text_font,
                                            XBrushes.Black,
                                            new XRect(now_width, nowHeight, widths[j], rowheight_labelbox),
                                            PdfSharp.Drawing.XStringFormats.Center);
                            now_width += widths[j];
                        }
                        else if (j == 9)
                        {
                            string datatextbox = Input_WaitTime[i + empty_item_cnt].ToString("F2");
                            gfx1.DrawString(datatextbox,
                                            text_font,
                                            XBrushes.Black,
                                            new XRect(now_width, nowHeight, widths[j], rowheight_labelbox),
                                            PdfSharp.Drawing.XStringFormats.Center);
                            now_width += widths[j];
                        }
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                        ValidIndex_Flag = false;
                        return;
                    }

                }
            }
        }//CreatePdfInputData

        /// <summary>
        /// Pdfページ計算結果作成
        /// </summary>
        void CreatePdfCalResult(PdfSharp.Pdf.PdfPage page2, PdfSharp.Drawing.XGraphics gfx2)
        {
            string headerText_formula = "";
            // Columns sit at half page, plus a quarter page, plus 100 pt; on A4 landscape, about
            // 842 pt wide, that is roughly 421, 631 and 731.
            double width_page = page2.Width.Point;
            double width_halfpage = width_page / 2;
            double width_halfhalfpage = width_halfpage / 2;
            double width_column10 = width_halfpage;
            double width_column11 = width_column10 + width_halfhalfpage;
            double width_column12 = width_column11 + 100;
            double height_labelbox = 20;

            PdfSharp.Drawing.XFont header_font = new PdfSharp.Drawing.XFont("Arial", 10);
            PdfSharp.Drawing.XFont title_font = new PdfSharp.Drawing.XFont("Arial", 12);
            XPen xBlackPen = new XPen(XColors.Black, 0.5);

            // タイトルと列見出し
            headerText_formula = Properties.Resources.ECC_CS_00059;
            gfx2.DrawString(headerText_formula, title_font, PdfSharp.Drawing.XBrushes.Black, new XRect(10, 100, width_page, height_labelbox), PdfSharp.Drawing.XStringFormats.TopLeft);
            headerText_formula = Properties.Resources.ECC_CS_00060;
            gfx2.DrawString(headerText_formula, title_font, PdfSharp.Drawing.XBrushes.Black, new XRect(70, 120, width_halfhalfpage, height_labelbox), PdfSharp.Drawing.XStringFormats.TopLeft);
            headerText_formula = Properties.Resources.ECC_CS_00061;
            gfx2.DrawString(headerText_formula, title_font, PdfSharp.Drawing.XBrushes.Black, new XRect(width_column10, 120, width_halfhalfpage, height_labelbox), PdfSharp.Drawing.XStringFormats.TopLeft);
            headerText_formula = Properties.Resources.ECC_CS_00062;
            gfx2.DrawString(headerText_formula, title_font, PdfSharp.Drawing.XBrushes.Black, new XRect(width_column11, 120, width_halfhalfpage, height_labelbox), PdfSharp.Drawing.XStringFormats.TopLeft);
            headerText_formula = Properties.Resources.ECC_CS_00063;
            gfx2.DrawString(headerText_formula, title_font, PdfSharp.Drawing.XBrushes.Black, new XRect(width_column12, 120, 40, height_labelbox), PdfSharp.Drawing.XStringFormats.TopLeft);

            // 台数カウント
            headerText_formula = Properties.Resources.ECC_CS_00003;
            // The four result lines are 20 apart from y = 140, each underlined 14 below its top
            // from x = 70 to 40 past the last column.
            double height_madicalcount = 140;
            gfx2.DrawString(headerText_formula, header_font, PdfSharp.Drawing.XBrushes.Black, new XRect(70, height_madicalcount, width_halfpage, height_labelbox), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx2.DrawString(String.Format(Properties.Resources.ECC_CS_00004, 8),
                            header_font,
                            PdfSharp.Drawing.XBrushes.Black,
                            new XRect(width_column10, height_madicalcount, width_halfhalfpage, height_labelbox),
                            PdfSharp.Drawing.XStringFormats.TopLeft);
            // Unlike the grid, the PDF shows the total DU count rather than the two group counts.
            gfx2.DrawString(Output_Value.Number_Of_DU.ToString(),
                            header_font,
                            PdfSharp.Drawing.XBrushes.Black,
                            new XRect(width_column11, height_madicalcount, width_halfhalfpage, height_labelbox),
                            PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx2.DrawString(Output_Value.DU_Judg,
                            header_font,
                            PdfSharp.Drawing.XBrushes.Black,
                            new XRect(width_column12, height_madicalcount, 40, height_labelbox),
                            PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx2.DrawLine(xBlackPen, 70, height_madicalcount + 14, width_column12 + 40, height_madicalcount + 14);

            // 所要電流量
            headerText_formula = Properties.Resources.ECC_CS_00005 + "[A]";
            double height_requiredpowercount = 160;
            gfx2.DrawString(headerText_formula, header_font, PdfSharp.Drawing.XBrushes.Black, new XRect(70, height_requiredpowercount, width_halfpage, height_labelbox), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx2.DrawString(String.Format(Properties.Resources.ECC_CS_00004, 30),
                            header_font,
                            PdfSharp.Drawing.XBrushes.Black,
                            new XRect(width_column10, height_requiredpowercount, width_halfhalfpage, height_labelbox),
                            PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx2.DrawString(Output_Value.AllAxis_Current_Consum.ToString("F1"), header_font, XBrushes.Black, new XRect(width_column11, height_requiredpowercount, width_halfhalfpage, height_labelbox), XStringFormats.TopLeft);
            gfx2.DrawString(Output_Value.CurrConsum_Judg,
                            header_font,
                            PdfSharp.Drawing.XBrushes.Black,
                            new XRect(width_column12, height_requiredpowercount, 40, height_labelbox),
                            PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx2.DrawLine(xBlackPen, 70, height_requiredpowercount + 14, width_column12 + 40, height_requiredpowercount + 14);

            // 最大母線電流
            headerText_formula = Properties.Resources.ECC_CS_00006 + "[A]";
            double height_maxoperationcurrent = 180;
            gfx2.DrawString(headerText_formula, header_font, PdfSharp.Drawing.XBrushes.Black, new XRect(70, height_maxoperationcurrent, width_halfpage, height_labelbox), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx2.DrawString("-", header_font, PdfSharp.Drawing.XBrushes.Black, new XRect(width_column10, height_maxoperationcurrent, width_halfhalfpage, height_labelbox), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx2.DrawString(Output_Value.AllAxis_Max_Pow_Current.ToString("F1"), header_font, PdfSharp.Drawing.XBrushes.Black, new XRect(width_column11, height_maxoperationcurrent, width_halfhalfpage, height_labelbox), XStringFormats.TopLeft);
            gfx2.DrawString("-",
                            header_font,
                            PdfSharp.Drawing.XBrushes.Black,
                            new XRect(width_column12, height_maxoperationcurrent, 40, height_labelbox),
                            PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx2.DrawLine(xBlackPen, 70, height_maxoperationcurrent + 14, width_column12 + 40, height_maxoperationcurrent + 14);

            // 最大母線電流(制御電流含む)
            headerText_formula = Properties.Resources.ECC_CS_00007 + "[A]";
            double height_maximumcurrent = 200;
            gfx2.DrawString(headerText_formula, header_font, PdfSharp.Drawing.XBrushes.Black, new XRect(70, height_maximumcurrent, width_halfpage, height_labelbox), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx2.DrawString("-", header_font, PdfSharp.Drawing.XBrushes.Black, new XRect(width_column10, height_maximumcurrent, width_halfhalfpage, height_labelbox), PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx2.DrawString(Output_Value.AllAxis_Max_control_Pow_Current.ToString("F1"), header_font, PdfSharp.Drawing.XBrushes.Black, new XRect(width_column11, height_maximumcurrent, width_halfhalfpage, height_labelbox), XStringFormats.TopLeft);
            gfx2.DrawString("-",
                            header_font,
                            PdfSharp.Drawing.XBrushes.Black,
                            new XRect(width_column12, height_maximumcurrent, 40, height_labelbox),
                            PdfSharp.Drawing.XStringFormats.TopLeft);
            gfx2.DrawLine(xBlackPen, 70, height_maximumcurrent + 14, width_column12 + 40, height_maximumcurrent + 14);
        }//CreatePdfCalResult

        void CreatePdfPlotViewResult(PdfSharp.Pdf.PdfPage page2, PdfSharp.Drawing.XGraphics gfx2)
        {

            string headerText_formula = "";
            double width_page = page2.Width.Point;
            double height_labelbox = 20;

            PdfSharp.Drawing.XFont header_font = new PdfSharp.Drawing.XFont("Arial", 12);

            // ラベル
            headerText_formula = Properties.Resources.ECC_CS_00064;
            gfx2.DrawString(headerText_formula, header_font, PdfSharp.Drawing.XBrushes.Black, new XRect(10, 240, width_page, height_labelbox), PdfSharp.Drawing.XStringFormats.TopLeft);

            // グラフ描画
            ChartPopup popup_Timechart = new ChartPopup();
            // A ChartPopup is constructed but not shown; the flag is checked after construction,
            // and the image drawn below is read from CurrentGraph.png in the temp folder.
            if (!NoException_Flag) { return; }//エラー処理（共通関数例外発生）

            XImage img = null;
            string path = Path.Combine(Path.GetTempPath(), "CurrentGraph.png");
            try
            {
                img = XImage.FromFile(path);
                // Drawn at (70, 260), 533 by 300 pt, below the results; any failure to load it is
                // shown and clears NoException_Flag, so the caller skips saving.
                gfx2.DrawImage(img, 70, 260, 533, 300);//img描画
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ECC_CS_00000 + " " + ex.Message, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                NoException_Flag = false;
                return;
            }
        }//CreatePdfPlotViewResult

        /// <summary>
        /// output_DataGridのButtonを全てEnableにする。
        /// </summary>
        void Enable_OutputButton()
        {
            // Both buttons depend on results of a completed Start run, so they are switched
            // together.
            Plot_TimingChart_Button.IsEnabled = true;
            CreatePdf_Button.IsEnabled = true;
        }

        /// <summary>
        /// output_DataGridのButtonを全てDisableにする。
        /// </summary>
        void Disable_OutputButton()
        {
            // Called after any input change, so the chart and PDF cannot be produced from results
            // that no longer match the inputs.
            Plot_TimingChart_Button.IsEnabled = false;
            CreatePdf_Button.IsEnabled = false;
        }

        /// <summary>
        /// 指定した軸数分の入力値の文字色を黒に戻すメソッド。
        /// </summary>
        void ChangedToBlackText(int numberOfAxis)
        {
            // Only the first numberOfAxis rows are reset; rows beyond the count keep any red text.
            for (int i = 0; i < numberOfAxis; i++)
            {
                if (i >= Rows.Count)
                {
                    MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ValidIndex_Flag = false;
                    return;
                }

                // New brush objects are assigned and each setter raises PropertyChanged, even when
                // the text was already black.
                Rows[i].ModelForeground = new SolidColorBrush(Colors.Black);
                Rows[i].SizeForeground = new SolidColorBrush(Colors.Black);
                Rows[i].BrkForeground = new SolidColorBrush(Colors.Black);
                Rows[i].VelForeground = new SolidColorBrush(Colors.Black);
                Rows[i].AccDecForeground = new SolidColorBrush(Colors.Black);
                Rows[i].OpeStrForeground = new SolidColorBrush(Colors.Black);
                Rows[i].OpeStartTimeForeground = new SolidColorBrush(Colors.Black);
                Rows[i].WaitTimeForeground = new SolidColorBrush(Colors.Black);
            }
        }


        void View_NumberOfAxis_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ValidIndex_Flag = true;

            // SelectedIndex 0 means one axis; an index of −1 makes the first two loops run zero
            // times and the last one disable all 16 rows.
            int selected_num = View_NumberOfAxis.SelectedIndex;
            // Bounds are checked for every row first, so no row changes when the count exceeds the
            // row list.
            for (int i = 0; i < selected_num + 1; i++)
            {
                if (i >= Rows.Count)
                {
                    MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ValidIndex_Flag = false;
                    return;
                }
            }


            for (int i = 0; i < selected_num + 1; i++)
            {
                Rows[i].IsModelEnabled = true;

                // Rows without a model keep only the model box enabled; a chosen model re-enables
                // the rest, with the brake box set by the model.
                if (!string.IsNullOrEmpty(Rows[i].SelectedViewACTModel))
                {
                    Rows[i].IsSizeEnabled = true;
                    Rows[i].IsVelEnabled = true;
                    Rows[i].IsAccDecEnabled = true;
                    Rows[i].IsOpeStrEnabled = true;
                    Rows[i].IsOpeStartTimeEnabled = true;
                    Rows[i].IsWaitTimeEnabled = true;

                    // BrkEnabled_Setting can clear ValidIndex_Flag, which ends the handler before
                    // later rows are updated and before outputs are disabled.
                    Rows[i].IsBrkEnabled = BrkEnabled_Setting(i);//アクチュエータ形式に応じてBrkの入力可否を設定する
                    if (!ValidIndex_Flag) { return; }//エラー処理（共通関数index違い）
                }
            }
            // Rows beyond the count lose every enabled flag but keep their values, so raising the
            // count again shows the old entries.
            for (int i = selected_num + 1; i < 16; i++)
            {
                Rows[i].IsModelEnabled = false;
                Rows[i].IsSizeEnabled = false;
                Rows[i].IsBrkEnabled = false;
                Rows[i].IsVelEnabled = false;
                Rows[i].IsAccDecEnabled = false;
                Rows[i].IsOpeStrEnabled = false;
                Rows[i].IsOpeStartTimeEnabled = false;
                Rows[i].IsWaitTimeEnabled = false;
            }

            // Any change of count disables the chart and PDF buttons until the next Start run.
            Disable_OutputButton();
        }

        /// <summary>
        /// アクチュエータ形式の選択に応じてサイズの選択肢と各入力の有効状態を変更するメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ViewACTModel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ValidIndex_Flag = true;

            // sender を ComboBox として取得
            ComboBox comboBox = sender as ComboBox;
            if (comboBox == null) return;

            // ComboBox から親の DataGridRow を見つける
            DataGridRow row = comboBox.FindParent<DataGridRow>();

            if (row != null)
            {
                // DataGridRow のインデックスを取得する
                int rowIndex = row.GetIndex();

                if (rowIndex >= Rows.Count || rowIndex >= CurrCalc_First_Flag.Length)
                {
                    MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ValidIndex_Flag = false;
                    return;
                }

                // The new model comes from e.AddedItems; it is stored and the size list refilled
                // only when it differs from the stored model, and an identical choice leaves the
                // handler at once.
                if (e.AddedItems.Count > 0)
                {
                    string selectedItem = e.AddedItems[0] as string;

                    if (selectedItem != null)
                    {
                        // 選択項目が前の値と同じ場合は処理をスキップ
                        if (selectedItem == Rows[rowIndex].SelectedViewACTModel) { return; }

                        // Stored explicitly so that BrkEnabled_Setting, which reads
                        // SelectedViewACTModel, sees the new model.
                        Rows[rowIndex].SelectedViewACTModel = selectedItem;
                        UpdateACTSizeItems(rowIndex, selectedItem);
                        if (!ValidIndex_Flag) { return; }
                    }
                }

                // 現在の選択値を確認しBrkの有効化を設定
                bool brkEnabled = BrkEnabled_Setting(rowIndex);
                if (!ValidIndex_Flag) { return; }//エラー処理（共通関数index違い）

                // When the model forbids a brake, the selection is forced to the first option of
                // the shared list before the box is disabled; a permitted brake only enables the
                // box and keeps the current choice.
                if (brkEnabled)
                {
                    Rows[rowIndex].IsBrkEnabled = true;
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(() =>
                   {
                       // Dispatcher.Invoke runs the assignment synchronously on the UI thread, so
                       // it completes before the box is disabled.
                       Rows[rowIndex].SelectedViewBrk = Rows[rowIndex].ViewBrk_ItemsSource[0];
                   });

                    Rows[rowIndex].IsBrkEnabled = false;
                }

                // 他のコンテンツを有効にして表示
                Rows[rowIndex].IsModelEnabled = true;
                Rows[rowIndex].IsSizeEnabled = true;
                Rows[rowIndex].IsVelEnabled = true;
                Rows[rowIndex].IsAccDecEnabled = true;
                Rows[rowIndex].IsOpeStrEnabled = true;
                Rows[rowIndex].IsOpeStartTimeEnabled = true;
                Rows[rowIndex].IsWaitTimeEnabled = true;

                // Only the model text turns red here; size and brake changes are marked by their
                // own handlers.
                if (CurrCalc_First_Flag[rowIndex])
                {
                    Rows[rowIndex].ModelForeground = new SolidColorBrush(Colors.Red);
                }

                Disable_OutputButton();
            }
        }//ViewACTModel_SelectionChanged event
         // アクチュエータ形式設定

        /// <summary>
        /// アクチュエータサイズの選択が変わった時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ViewACTSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ValidIndex_Flag = true;

            // sender を ComboBox として取得
            ComboBox comboBox = sender as ComboBox;
            if (comboBox == null) return;

            // ComboBox から親の DataGridRow を見つける
            DataGridRow row = comboBox.FindParent<DataGridRow>();

            if (row != null)
            {
                // DataGridRow のインデックスを取得する
                int rowIndex = row.GetIndex();

                if (rowIndex >= Rows.Count || rowIndex >= CurrCalc_First_Flag.Length)
                {
                    MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ValidIndex_Flag = false;
                    return;
                }

                // A cleared selection, with no added item, returns early without disabling
                // outputs.
                string selectedItem = e.AddedItems.Count > 0 ? e.AddedItems[0] as string : null;

                if (selectedItem != null)
                {
                    // 選択項目が前の値と同じ場合は処理をスキップ
                    if (selectedItem == Rows[rowIndex].PreviousViewACTSize) { return; }

                    // 計算済みの行で値が変更された時に font 色を Red に変更
                    if (CurrCalc_First_Flag[rowIndex])
                    {
                        Rows[rowIndex].SizeForeground = new SolidColorBrush(Colors.Red);
                    }

                    // 最終的に選択項目を記録
                    Rows[rowIndex].PreviousViewACTSize = selectedItem;
                }
                else { return; }

                // Reached only for a real change of size, which disables outputs whether or not
                // the axis was calculated.
                Disable_OutputButton();
            }
        }//ViewACTSize_SelectionChanged event
         // アクチュエータサイズ設定

        /// <summary>
        /// ブレーキの有無の選択が変わった時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ViewBrk_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ValidIndex_Flag = true;

            // sender を ComboBox として取得
            ComboBox comboBox = sender as ComboBox;
            if (comboBox == null) return;

            // ComboBox から親の DataGridRow を見つける
            DataGridRow row = comboBox.FindParent<DataGridRow>();

            if (row != null)
            {
                // DataGridRow のインデックスを取得する
                int rowIndex = row.GetIndex();

                if (rowIndex >= Rows.Count || rowIndex >= CurrCalc_First_Flag.Length)
                {
                    MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ValidIndex_Flag = false;
                    return;
                }

                // Same pattern as the size handler, using PreviousViewBrk to ignore a selection
                // that did not change.
                string selectedItem = e.AddedItems.Count > 0 ? e.AddedItems[0] as string : null;

                if (selectedItem != null)
                {
                    // 選択項目が前の値と同じ場合は処理をスキップ
                    if (selectedItem == Rows[rowIndex].PreviousViewBrk) { return; }

                    // 計算済みの行で値が変更された時に font 色を Red に変更
                    if (CurrCalc_First_Flag[rowIndex])
                    {
                        Rows[rowIndex].BrkForeground = new SolidColorBrush(Colors.Red);
                    }

                    // 最終的に選択項目を記録
                    Rows[rowIndex].PreviousViewBrk = selectedItem;
                }
                else { return; }

                Disable_OutputButton();
            }
        }//ViewBrk_SelectionChanged event
         // アクチュエータブレーキ有無


        /// <summary>
        /// 入力前の値を保持するメソッド
        /// </summary>
        void ViewVel_GotFocus(object sender, RoutedEventArgs e)
        {
            // Records the text before editing in View_PreText for ViewVel_LostFocus to compare
            // against and restore; null text leaves the previous View_PreText in place.
            ValidIndex_Flag = true;

            TextBox textBox = sender as TextBox;
            if (textBox == null) return;

            DataGridRow row = textBox.FindParent<DataGridRow>();

            if (row != null)
            {
                // DataGridRow のインデックスを取得する
                int rowIndex = row.GetIndex();

                if (rowIndex >= Rows.Count)
                {
                    MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ValidIndex_Flag = false;
                    return;
                }

                if (Rows[rowIndex].ViewVel != null) { View_PreText = Rows[rowIndex].ViewVel; }
            }
        }

        /// <summary>
        /// Same as ViewVel_GotFocus for the acc/dec text; since View_PreText is shared, only the
        /// box that last got focus has its text saved.
        /// </summary>
        void ViewAccDec_GotFocus(object sender, RoutedEventArgs e)
        {
            ValidIndex_Flag = true;

            TextBox textBox = sender as TextBox;
            if (textBox == null) return;

            DataGridRow row = textBox.FindParent<DataGridRow>();

            if (row != null)
            {
                // DataGridRow のインデックスを取得する
                int rowIndex = row.GetIndex();

                if (rowIndex >= Rows.Count)
                {
                    MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ValidIndex_Flag = false;
                    return;
                }

                if (Rows[rowIndex].ViewAccDec != null) { View_PreText = Rows[rowIndex].ViewAccDec; }
            }
        }

        /// <summary>
        /// Same as ViewVel_GotFocus for the stroke text.
        /// </summary>
        void ViewOpeStr_GotFocus(object sender, RoutedEventArgs e)
        {
            ValidIndex_Flag = true;

            TextBox textBox = sender as TextBox;
            if (textBox == null) return;

            DataGridRow row = textBox.FindParent<DataGridRow>();

            if (row != null)
            {
                // DataGridRow のインデックスを取得する
                int rowIndex = row.GetIndex();

                if (rowIndex >= Rows.Count)
                {
                    MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ValidIndex_Flag = false;
                    return;
                }

                if (Rows[rowIndex].ViewOpeStr != null) { View_PreText = Rows[rowIndex].ViewOpeStr; }
            }
        }

        /// <summary>
        /// Same as ViewVel_GotFocus for the start time text.
        /// </summary>
        void ViewOpeStartTime_GotFocus(object sender, RoutedEventArgs e)
        {
            ValidIndex_Flag = true;

            TextBox textBox = sender as TextBox;
            if (textBox == null) return;

            DataGridRow row = textBox.FindParent<DataGridRow>();

            if (row != null)
            {
                // DataGridRow のインデックスを取得する
                int rowIndex = row.GetIndex();

                if (rowIndex >= Rows.Count)
                {
                    MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ValidIndex_Flag = false;
                    return;
                }

                if (Rows[rowIndex].ViewOpeStartTime != null) { View_PreText = Rows[rowIndex].ViewOpeStartTime; }
            }
        }

        /// <summary>
        /// Same as ViewVel_GotFocus for the wait time text.
        /// </summary>
        void ViewWaitTime_GotFocus(object sender, RoutedEventArgs e)
        {
            ValidIndex_Flag = true;

            TextBox textBox = sender as TextBox;
            if (textBox == null) return;

            DataGridRow row = textBox.FindParent<DataGridRow>();

            if (row != null)
            {
                // DataGridRow のインデックスを取得する
                int rowIndex = row.GetIndex();

                if (rowIndex >= Rows.Count)
                {
                    MessageBox.Show(Properties.Resources.ECC_CS_00012, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ValidIndex_Flag = false;
                    return;
                }

                if (Rows[rowIndex].ViewWaitTime != null) { View_PreText = Rows[rowIndex].ViewWaitTime; }
            }
        }
    }
}
