/*
 * Looks up alarm descriptions for a controller from a CSV embedded in the assembly. Initialize
 * stores the environment and loads every CSV row into the static AlarmDataStore, which the Calc
 * button handler reads. Input "0000" lists, in a grid, all alarms whose device flag has the
 * selected controller's bit set. Any other four-digit hex code fills the single-alarm text fields
 * from the first matching row enabled for that controller. Grid columns and text fields use the
 * configured language: "ja" or "zh-Hans" where set, otherwise English. A text-input handler admits
 * only hex digits and uppercases a–f as they are typed.
 */
using Common;
using CsvHelper;
using CsvHelper.Configuration;
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Reflection;

namespace Alarm_Details
{
    public partial class Alarm_Details : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Set only by Initialize; until then the Calc handler stops silently at the env/Config
        /// check.
        /// </summary>
        AppEnvironment env = null!;

        public void Initialize(AppEnvironment env)
        {
            this.env = env;
            // Each call re-reads the CSV and replaces the shared list; if the resource is missing
            // the list becomes null, which the lookups below treat as no data.
            AlarmDataStore.Load();
        }

        public Alarm_Details()
        {
            this.InitializeComponent();

            // Init 
            this.AllAlarm_DataGrid.Visibility = Visibility.Hidden;
            // Reading the property makes sure the static store is initialized, so AlarmList holds
            // its empty list until Load replaces it.
            _ = AlarmDataStore.AlarmList;
        }

        #region === "Button" "Event" "Handle"


        private void CalcStart_Button_Click(object sender, RoutedEventArgs e)
        {
            // Both result areas are cleared before validation, so a rejected input never leaves an
            // earlier result on screen.
            this.Output_IndivAlarm_Init();
            this.Output_AllAlarm_Init();

            // User Input
            string code = this.View_AlarmCode.Text.Trim();

            // Check
            if (string.IsNullOrWhiteSpace(code))
            {
                MessageBox.Show(
                    Properties.Resources.ALMD_CS_00001,
                    "RX-Toolbox",
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning
                );
                return;
            }

            // \A and \z anchor the whole string, so exactly four hex characters pass, e.g. "1A2F"
            // but not "1A2" or "1A2FF".
            if (!Regex.IsMatch(code, @"\A[0-9A-Fa-f]{4}\z"))
            {
                MessageBox.Show(
                    Properties.Resources.ALMD_CS_00002,
                    "RX-Toolbox",
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning
                );
                return;
            }

            // Controller
            string controller = this.GetSelectedController();

            // バリアブルチェック
            if (env?.Config == null)
                return;

            // Language
            var lang = env.Config.Language;

            // Bindings are switched before any ItemsSource is assigned, so the grid renders in the
            // current language.
            ApplyLanguageToDataGrid(lang);

            // Processing
            if (code == "0000")
            {
                // all alarm
                int bitIndex = GetControllerBitIndex(controller);
                // With no radio button checked the controller is "", its bit index is -1, and the
                // filter below yields an empty grid.
                if (AlarmDataStore.AlarmList == null)
                {
                    MessageBox.Show(
                        Properties.Resources.ALMD_CS_00003,
                        "RX-Toolbox",
                        MessageBoxButton.OK,
                        MessageBoxImage.Warning
                    );
                    return;
                }

                // The controller's bit index is fixed before filtering, so every row is tested
                // against the same bit.
                var enabled = AlarmDataStore.AlarmList
                    .Where(a => IsDeviceEnabled(a.DeviceFlag, bitIndex))
                    .ToList();

                this.AllAlarm_DataGrid.ItemsSource = enabled;
                this.AllAlarm_DataGrid.Visibility = Visibility.Visible;

                // Tab 0 shows the full list; the single-alarm branch selects tab 1.
                this.AllAlarm_TabControl.SelectedIndex = 0;
                this.View_OutputCtrl_All.Text = controller;
                return;
            }
            else
            {
                // search for alarm by alarm code
                var hits = (AlarmDataStore.AlarmList ?? new List<AlarmInfo>())
                           .Where(a => a.AlarmCode == code)
                           .ToList();
                if (hits.Any() == false)
                {
                    MessageBox.Show(
                        Properties.Resources.ALMD_CS_00004,
                        "RX-Toolbox",
                        MessageBoxButton.OK,
                        MessageBoxImage.Warning
                    );
                    return;
                }

                int bitIndex2 = GetControllerBitIndex(controller);
                // The same code can occur in several rows with different device flags; the first
                // row enabled for this controller is shown.
                var alarm = hits.FirstOrDefault(a => IsDeviceEnabled(a.DeviceFlag, bitIndex2));

                if (alarm != null)
                {
                    View_Output_AlarmCode.Text = alarm.AlarmCode;

                    // Any language other than "ja" or "zh-Hans" falls through to the English
                    // columns.
                    switch (lang)
                    {
                        case "ja":
                            View_Output_Name.Text = alarm.Ja_Name;
                            View_Output_Detail.Text = alarm.Ja_Detail;
                            View_Output_Cause.Text = alarm.Ja_Cause;
                            View_Output_Action.Text = alarm.Ja_Action;
                            View_Output_Reset.Text = alarm.Ja_Reset;
                            break;

                        case "zh-Hans":
                            View_Output_Name.Text = alarm.ZhHans_Name;
                            View_Output_Detail.Text = alarm.ZhHans_Detail;
                            View_Output_Cause.Text = alarm.ZhHans_Cause;
                            View_Output_Action.Text = alarm.ZhHans_Action;
                            View_Output_Reset.Text = alarm.ZhHans_Reset;
                            break;

                        case "en":
                        default:
                            View_Output_Name.Text = alarm.En_Name;
                            View_Output_Detail.Text = alarm.En_Detail;
                            View_Output_Cause.Text = alarm.En_Cause;
                            View_Output_Action.Text = alarm.En_Action;
                            View_Output_Reset.Text = alarm.En_Reset;
                            break;
                    }
                }
                else
                {
                    // Error Notice
                    MessageBox.Show(
                        Properties.Resources.ALMD_CS_00005,
                        "RX-Toolbox",
                        MessageBoxButton.OK,
                        MessageBoxImage.Warning
                    );
                }

                // This also runs after the warning, showing the single-alarm tab with the fields
                // cleared at the start.
                this.AllAlarm_TabControl.SelectedIndex = 1;
                this.View_OutputCtrl_Indiv.Text = controller;
            }
        }




        #endregion

        #region ===  "-INIT"

        private void Output_IndivAlarm_Init()
        {
            this.View_OutputCtrl_Indiv.Text = "";
            this.View_Output_AlarmCode.Text = "";
            this.View_Output_Name.Text = "";
            this.View_Output_Detail.Text = "";
            this.View_Output_Cause.Text = "";
            this.View_Output_Action.Text = "";
            this.View_Output_Reset.Text = "";
        }

        private void Output_AllAlarm_Init()
        {
            this.View_OutputCtrl_All.Text = "";
            // Dropping ItemsSource empties the grid before it is hidden.
            this.AllAlarm_DataGrid.ItemsSource = null;
            this.AllAlarm_DataGrid.Visibility = Visibility.Hidden;
        }

        #endregion

        #region === "Controller"


        /// <summary>
        /// Buttons are checked in a fixed order and the first checked one's Tag is returned; ""
        /// when none is checked.
        /// </summary>
        private string GetSelectedController()
        {
            if (this.RButton_FFLD.IsChecked == true)
                return this.RButton_FFLD.Tag.ToString() ?? "";

            if (this.RButton_ECG.IsChecked == true)
                return this.RButton_ECG.Tag.ToString() ?? "";

            if (this.RButton_FENLATIA.IsChecked == true)
                return this.RButton_FENLATIA.Tag.ToString() ?? "";

            if (this.RButton_LRX.IsChecked == true)
                return this.RButton_LRX.Tag.ToString() ?? "";

            return "";
        }

        /// <summary>
        /// Matches the exact strings from GetSelectedController; any other value gives -1, which
        /// IsDeviceEnabled rejects.
        /// </summary>
        private int GetControllerBitIndex(string ctrl)
        {
            switch (ctrl)
            {
                case "FFLD": return 0;
                case "ECG": return 1;
                case "FENLATIA": return 2;
                case "LRX": return 3;
                default: return -1;
            }
        }

        /// <summary>
        /// デバイスフラグを参照して、全アラームを絞り込む
        /// </summary>
        private bool IsDeviceEnabled(string deviceFlag, int bitIndex)
        {
            // Rows with no flag are never enabled for any controller.
            if (string.IsNullOrEmpty(deviceFlag))
                return false;

            // A flag shorter than the bit index counts as disabled, e.g. LRX (3) against "101"
            // (length 3) returns false.
            if (bitIndex < 0 || bitIndex >= deviceFlag.Length)
                return false;

            // DeviceFlag is read right to left, so bit 0 is the last character. For "0101", FFLD
            // (0) reads index 3 = '1', ECG (1) reads index 2 = '0', FENLATIA (2) reads index 1 = '1'.
            int strIndex = deviceFlag.Length - 1 - bitIndex; // deviceFlag[string]の並び「右から左」を反転 1110-1111
            return deviceFlag[strIndex] == '1';
        }

        /// <summary>
        /// 言語切り替え（Binding 再定義）
        /// </summary>
        private void ApplyLanguageToDataGrid(string lang)
        {
            // Columns are rebound by position: 1 name, 2 detail, 3 cause, 4 action, 5 reset.
            // Column 0 and non-text columns are left as defined, so reordering the grid's columns
            // needs this mapping changed too. An unknown language such as "fr" binds the En_
            // properties.
            for (int i = 0; i < AllAlarm_DataGrid.Columns.Count; i++)
            {
                if (AllAlarm_DataGrid.Columns[i] is DataGridTextColumn col)
                {
                    switch (i)
                    {
                        case 1: col.Binding = new Binding(
                            lang == "ja" ? "Ja_Name" :
                            lang == "en" ? "En_Name" :
                            lang == "zh-Hans" ? "ZhHans_Name" : "En_Name"
                        ); break;

                        case 2: col.Binding = new Binding(
                            lang == "ja" ? "Ja_Detail" :
                            lang == "en" ? "En_Detail" :
                            lang == "zh-Hans" ? "ZhHans_Detail" : "En_Detail"
                        ); break;

                        case 3: col.Binding = new Binding(
                            lang == "ja" ? "Ja_Cause" :
                            lang == "en" ? "En_Cause" :
                            lang == "zh-Hans" ? "ZhHans_Cause" : "En_Cause"
                        ); break;

                        case 4: col.Binding = new Binding(
                            lang == "ja" ? "Ja_Action" :
                            lang == "en" ? "En_Action" :
                            lang == "zh-Hans" ? "ZhHans_Action" : "En_Action"
                        ); break;

                        case 5: col.Binding = new Binding(
                            lang == "ja" ? "Ja_Reset" :
                            lang == "en" ? "En_Reset" :
                            lang == "zh-Hans" ? "ZhHans_Reset" : "En_Reset"
                        ); break;
                    }
                }
            }
        }

        #endregion

        #region === "InputAlarmCode"
        
        /// <summary>
        /// e.Text must be exactly one hex character; anything else, including a multi-character
        /// composition, is swallowed.
        /// </summary>
        private void View_AlarmCode_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            string input = e.Text;

            // 許可する文字（0-9, A-F, a-f）以外は入力させない
            if (!Regex.IsMatch(input, @"^[0-9A-Fa-f]$"))
            {
                e.Handled = true;
                return;
            }

            // 小文字 → 大文字化して挿入
            if (Regex.IsMatch(input, @"^[a-f]$"))
            {
                // For a sender that is not a TextBox the event stays unhandled, so the lowercase
                // letter goes in as typed.
                if (sender is not System.Windows.Controls.TextBox tb)
                    return;

                int index = tb.CaretIndex;
                string upper = input.ToUpper();

                // The uppercase letter is inserted by hand at the caret, and Handled stops the
                // original lowercase one from also being inserted.
                tb.Text = tb.Text.Insert(index, upper);
                // Replacing Text moves the caret, so it is put back just after the inserted
                // letter.
                tb.CaretIndex = index + 1;

                e.Handled = true;
            }
        }

        #endregion

        // 「AlarmData.csv」直接参照 
        public class AlarmInfo
        {
            /// <summary>
            /// Compared exactly against the four-character input; with no class map registered,
            /// CsvHelper fills each property from the CSV column of the same header name.
            /// </summary>
            public string AlarmCode { get; set; }
            /// <summary>
            /// A string of '0'/'1' characters with one position per controller, read from the right
            /// by IsDeviceEnabled.
            /// </summary>
            public string DeviceFlag { get; set; }

            // JA
            public string Ja_Name { get; set; }
            public string Ja_Detail { get; set; }
            public string Ja_Cause { get; set; }
            public string Ja_Action { get; set; }
            public string Ja_Reset { get; set; }

            // EN
            public string En_Name { get; set; }
            public string En_Detail { get; set; }
            public string En_Cause { get; set; }
            public string En_Action { get; set; }
            public string En_Reset { get; set; }

            // ZH-Hans
            public string ZhHans_Name { get; set; }
            public string ZhHans_Detail { get; set; }
            public string ZhHans_Cause { get; set; }
            public string ZhHans_Action { get; set; }
            public string ZhHans_Reset { get; set; }
        }

        // CSVロード（埋め込みリソース対応）multi-language
        public class CsvLoader
        {
            /// <summary>
            /// The manifest name is the assembly's resource path for the CSV. If it is absent, an
            /// error is shown and null is returned instead of a list.
            /// </summary>
            public List<AlarmInfo> LoadCsvFromResource()
            {
                var assembly = Assembly.GetExecutingAssembly();
                var resourceName = "Alarm_Details.AlarmData.csv";

                using (var stream = assembly.GetManifestResourceStream(resourceName))
                {
                    if (stream == null)
                    {
                        MessageBox.Show(
                            string.Format(Properties.Resources.ALMD_CS_00000, resourceName),
                            "RX-Toolbox",
                            MessageBoxButton.OK,
                            MessageBoxImage.Error
                        );
                        return null!;
                    }
                        
                    using var reader = new StreamReader(stream);
                    // Invariant culture keeps parsing independent of the user's locale; the header
                    // row supplies the column names matched to AlarmInfo properties.
                    var config = new CsvConfiguration(CultureInfo.InvariantCulture)
                    {
                        HasHeaderRecord = true,
                        Encoding = Encoding.UTF8
                    };
                    using var csv = new CsvReader(reader, config);
                    // GetRecords reads lazily, so ToList must run while the reader and stream are
                    // still open.
                    var cssv = csv.GetRecords<AlarmInfo>().ToList();
                    return cssv;
                }
            }
        }

        // global Alarm
        public static class AlarmDataStore
        {
            /// <summary>
            /// Shared by every instance of the control; only Load can replace it, and it starts as
            /// an empty list.
            /// </summary>
            public static List<AlarmInfo> AlarmList { get; private set; } = new();

            public static void Load()
            {
                var loader = new CsvLoader();
                AlarmList = loader.LoadCsvFromResource();
            }
        }
    }
}
