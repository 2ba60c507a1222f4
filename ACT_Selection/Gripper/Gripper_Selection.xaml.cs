/*
 * Hosts a WPF control that works out the gripping force a gripper must supply, and sets up the
 * result grid and model choices used for selection. The constructor makes the control its own
 * DataContext, so XAML bindings read GripperFingers, WorkMass, TransportFactor and
 * RequiredGrippingForce from this instance. Setting any of the three inputs raises PropertyChanged
 * and then calls GripForceCalculate. That method derives the force from the current inputs and
 * writes it through RequiredGrippingForce, which raises a second notification. Initialize must be
 * called separately to supply the AppEnvironment, since the constructor leaves it unset.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media.TextFormatting;

using ACT_Selection;
using ACT_Selection.Gripper;
using ActLibrary;
using ActLibrary.DetailSelection;

using Common;
using System.Windows.Documents;
using OxyPlot;

namespace ACT_Selection.Gripper
{
	public partial class Gripper_Selection : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// These fields are static, so their values are shared by every instance of the control
        /// rather than held per instance.
        /// </summary>
        private static string selectedText_CTRL;
        private static string selectedText_OPTION;
        private static string selectedText_FINGERS;
        private static string selectedText_TRANSFACTOR;
        private static string _type;
        private static string _size;
        private static string _stroke;
        private static string _positioning;
        private static string _movestroke;
        private static string _accdec;
        private static string _speed;
        private static string _pressspeed;
        private static string _fingers;
        private static double _workweight;
        private static string _transfactor;

        /// <summary>
        /// GripForceCalculate only treats the exact string "TwoFingers" as two fingers; any other
        /// value, including null, counts as three.
        /// </summary>
        public string GripperFingers
        {
            get { return _gripperFingers; }
            set
            {
                _gripperFingers = value;
                OnPropertyChanged("GripperFingers");	//プロパティに変更があったことを通知
                // Runs after the notification, so RequiredGrippingForce is refreshed whenever the
                // finger count changes.
                GripForceCalculate();
            }
        }
        /// <summary>
        /// The value is clamped to 0–100 before it is stored, so 150 is stored as 100 and -3 as 0.
        /// </summary>
        public double WorkMass
        {
            get { return _workMass; }
            set
            {
                if (value > 100.0) { _workMass = 100.0; }
                else if (value < 0.0) { _workMass = 0.0; }
                else { _workMass = value; }
                // The notification is raised even when the value was clamped, so a bound field is
                // shown the clamped value rather than what was typed.
                OnPropertyChanged("WorkMass");                      //プロパティに変更があったことを通知	
                GripForceCalculate();
            }
        }
        /// <summary>
        /// Only "Holding", "Normal" and "RapidAcceleration" give a multiplier in
        /// GripForceCalculate; any other string leaves it at 0, so the required force becomes 0.
        /// </summary>
        public string TransportFactor
        {
            get { return _transportFactor; }
            set
            {
                _transportFactor = value;
                OnPropertyChanged("TransportFactor");	//プロパティに変更があったことを通知
                GripForceCalculate();
            }
        }
        /// <summary>
        /// Stores the environment; until this is called, env stays null.
        /// </summary>
        public void Initialize(AppEnvironment env)
        {
            this.env = env;
        }

        //detail
        private string _gripperFingers = "TwoFingers";      //爪数
        /// <summary>
        /// Matches the value the constructor assigns through the TransportFactor property.
        /// </summary>
        private string _transportFactor = "Normal";         //搬送係数
        /// <summary>
        /// Twelve result rows, each labelled with a resource string plus a unit. Columns 1–3 start
        /// empty and are filled with results later. The constructor binds this collection to the
        /// result grid, so row order here is display order.
        /// </summary>
        private ObservableCollection<ActLibrary.DetailSelection.DataGrid_Result> dataGrid_Result_Gripper = new ObservableCollection<ActLibrary.DetailSelection.DataGrid_Result>
        {
            new ActLibrary.DetailSelection.DataGrid_Result(){ResultColumn0 = Properties.Resources.ACTS_CS_00030 + "[mm]"         , ResultColumn1 = "",ResultColumn2 = "",ResultColumn3 = "" }, //GripDist
            new ActLibrary.DetailSelection.DataGrid_Result(){ResultColumn0 = Properties.Resources.ACTS_CS_00031 + "[mm/s]"        , ResultColumn1 = "",ResultColumn2 = "",ResultColumn3 = "" }, //GripSpeed
            new ActLibrary.DetailSelection.DataGrid_Result(){ResultColumn0 = Properties.Resources.ACTS_CS_00032 + "[G]"           , ResultColumn1 = "",ResultColumn2 = "",ResultColumn3 = "" }, //GripAcc
            new ActLibrary.DetailSelection.DataGrid_Result(){ResultColumn0 = Properties.Resources.ACTS_CS_00033 + "[G]"           , ResultColumn1 = "",ResultColumn2 = "",ResultColumn3 = "" }, //GripDec
            new ActLibrary.DetailSelection.DataGrid_Result(){ResultColumn0 = Properties.Resources.ACTS_CS_00034 + "[mm/s]"        , ResultColumn1 = "",ResultColumn2 = "",ResultColumn3 = "" }, //PressSpeed
            new ActLibrary.DetailSelection.DataGrid_Result(){ResultColumn0 = Properties.Resources.ACTS_CS_00035 + "[%]"           , ResultColumn1 = "",ResultColumn2 = "",ResultColumn3 = "" }, //EmptyStroke
            new ActLibrary.DetailSelection.DataGrid_Result(){ResultColumn0 = Properties.Resources.ACTS_CS_00316 + "[kg]"          , ResultColumn1 = "",ResultColumn2 = "",ResultColumn3 = "" }, //MaxPayload
            new ActLibrary.DetailSelection.DataGrid_Result(){ResultColumn0 = Properties.Resources.ACTS_CS_00313 + "[N]"           , ResultColumn1 = "",ResultColumn2 = "",ResultColumn3 = "" }, //MaxGripForce
            new ActLibrary.DetailSelection.DataGrid_Result(){ResultColumn0 = Properties.Resources.ACTS_CS_00317 + "[N]"           , ResultColumn1 = "",ResultColumn2 = "",ResultColumn3 = "" }, //MaxPressForce
            new ActLibrary.DetailSelection.DataGrid_Result(){ResultColumn0 = Properties.Resources.ACTS_CS_00318 + "MP[Nm]"       , ResultColumn1 = "",ResultColumn2 = "",ResultColumn3 = "" }, //MaxRatingTorqueMG
            new ActLibrary.DetailSelection.DataGrid_Result(){ResultColumn0 = Properties.Resources.ACTS_CS_00319 + "MR[Nm]"       , ResultColumn1 = "",ResultColumn2 = "",ResultColumn3 = "" }, //MaxRatingTorqueMR
            new ActLibrary.DetailSelection.DataGrid_Result(){ResultColumn0 = Properties.Resources.ACTS_CS_00320 + "MY[Nm]"       , ResultColumn1 = "",ResultColumn2 = "",ResultColumn3 = "" }, //MaxRatingTorqueMY
        };

        private List<double> x_time_posi = new List<double>();
        private List<double> y_posi = new List<double>();
        private List<double> x_time = new List<double>();
        private List<double> y_speed = new List<double>();
        private List<double> calcChartLifetime = new List<double>();
        private List<double> pressdata = new List<double>();
        private List<double> momentdata = new List<double>();
        private List<List<double>> gripDistdata = new List<List<double>>();
        /// <summary>
        /// Both bitmaps start as 1×1 Pbgra32 images at 96 DPI, so the fields always hold a valid
        /// bitmap.
        /// </summary>
        private RenderTargetBitmap RtbitmapGripDist = new RenderTargetBitmap(1, 1, 96, 96, System.Windows.Media.PixelFormats.Pbgra32);
        private RenderTargetBitmap RtbitmapPressForce = new RenderTargetBitmap(1, 1, 96, 96, System.Windows.Media.PixelFormats.Pbgra32);

        // Functions
        private ActLibrary.DetailSelection.CheckCondition checkCondition = new ActLibrary.DetailSelection.CheckCondition();
        /// <summary>
        /// All four chart flags and both button flags start as true.
        /// </summary>
        private bool model_flag = true;             //条件確定ボタン用
        private bool condition_flag = true;         //選定結果ボタン用
        private bool draw_positionchart_flag = true;       //チャート表示フラグ
        private bool draw_speedchart_flag = true;
        private bool draw_gripdistchart_flag = true;
        private bool draw_pressforcechart_flag = true;

        //追加・組合せ型番用SubWindow
        //FLSH
        //電動グリッパ
        private ActLibrary.DetailSelection.SubWinCombDataGripper_ECMGB subWinCombDataFLSH_ECMGB = new ActLibrary.DetailSelection.SubWinCombDataGripper_ECMGB();
        private ActLibrary.DetailSelection.SubWinAttachDataGripper_ECMGB subWinAttachDataFLSH_ECMGB = new ActLibrary.DetailSelection.SubWinAttachDataGripper_ECMGB();
        private ActLibrary.DetailSelection.SubWinParentDataGripper_ECMGB subWinParentDataFLSH_ECMGB = new ActLibrary.DetailSelection.SubWinParentDataGripper_ECMGB();
        //GCKW
        //電動グリッパ
        private ActLibrary.DetailSelection.SubWinCombDataGripper_ECMGB subWinCombDataGCKW_ECMGB = new ActLibrary.DetailSelection.SubWinCombDataGripper_ECMGB();
        private ActLibrary.DetailSelection.SubWinAttachDataGripper_ECMGB subWinAttachDataGCKW_ECMGB = new ActLibrary.DetailSelection.SubWinAttachDataGripper_ECMGB();
        private ActLibrary.DetailSelection.SubWinParentDataGripper_ECMGB subWinParentDataGCKW_ECMGB = new ActLibrary.DetailSelection.SubWinParentDataGripper_ECMGB();

        //FLSH
        //回転グリッパ
        private ActLibrary.DetailSelection.SubWinCombDataGripper_ECGB subWinCombDataFLSH_ECGB = new ActLibrary.DetailSelection.SubWinCombDataGripper_ECGB();
        private ActLibrary.DetailSelection.SubWinAttachDataGripper_ECGB subWinAttachDataFLSH_ECGB = new ActLibrary.DetailSelection.SubWinAttachDataGripper_ECGB();
        private ActLibrary.DetailSelection.SubWinParentDataGripper_ECGB subWinParentDataFLSH_ECGB = new ActLibrary.DetailSelection.SubWinParentDataGripper_ECGB();
        //GCKW
        //回転グリッパ
        private ActLibrary.DetailSelection.SubWinCombDataGripper_ECGB subWinCombDataGCKW_ECGB = new ActLibrary.DetailSelection.SubWinCombDataGripper_ECGB();
        private ActLibrary.DetailSelection.SubWinAttachDataGripper_ECGB subWinAttachDataGCKW_ECGB = new ActLibrary.DetailSelection.SubWinAttachDataGripper_ECGB();
        private ActLibrary.DetailSelection.SubWinParentDataGripper_ECGB subWinParentDataGCKW_ECGB = new ActLibrary.DetailSelection.SubWinParentDataGripper_ECGB();

        //=========
        // Global
        //=========
        public Gripper_Selection()
        {
            // Must run before any named element such as OptionSelect is used, because those fields
            // are only assigned here.
            InitializeComponent();
            // Points bindings at this control, so property names in the XAML resolve to the
            // properties above.
            DataContext = this;

            // The option list gets a single entry, and index 0 selects it.
            OptionSelect.Items.Add(Properties.Resources.ACTS_CS_00015);
            OptionSelect.SelectedIndex = 0;
            // Each of these setters already calls GripForceCalculate. While WorkMass is still 0,
            // each result is 0. The explicit call afterwards recomputes once all three inputs are
            // in place.
            GripperFingers = "TwoFingers";
            WorkMass = 0.0;
            TransportFactor = "Normal";
            GripForceCalculate();

            //--- 結果表示
            EnableHeaderFromCaption(ProvisionalSelection_Grid);                     // 下段型番候補List
            // The grid shows the twelve rows prepared in dataGrid_Result_Gripper.
            View_dgrd_result_Gripper.ItemsSource = dataGrid_Result_Gripper;         // 右上結果リスト

            // Model コンボボックスの項目をわける
            View_cmb_GripperCondition_Model.Items.Clear();
            // Items were cleared first, so the combo holds exactly these three models in this
            // order.
            View_cmb_GripperCondition_Model.Items.Add("FLSH");
            View_cmb_GripperCondition_Model.Items.Add("FFLD");
            View_cmb_GripperCondition_Model.Items.Add("GCKW");
        }
        /// <summary>
        /// Clamped to 0–10000. GripForceCalculate alone can reach at most 100 × 20 × 9.8 / 2 =
        /// 9800, so the upper clamp only matters for values set directly on this public property.
        /// </summary>
        public double RequiredGrippingForce
        {
            get { return _requiredGrippingForce; }
            set
            {
                if (value > 10000.0) { _requiredGrippingForce = 10000.0; }
                else if (value < 0.0) { _requiredGrippingForce = 0.0; }
                else { _requiredGrippingForce = value; }
                OnPropertyChanged("RequiredGrippingForce"); //プロパティに変更があったことを通知
            }
        }
        /// <summary>
        /// Computes m × A1 × g / n, where m is WorkMass, A1 comes from TransportFactor and n is the
        /// number of fingers. For example, 2 kg with "Normal" and "TwoFingers" gives 2 × 10 × 9.8 /
        /// 2 = 98. With "ThreeFingers" the same inputs give 65.33.
        /// </summary>
        private void GripForceCalculate()
        {
            double Fp = 0.0;
            double A1 = 0.0;
            double numOfFinger = 0.0;
            // Gravity in m/s², so a mass in kg gives a force in N.
            double g = 9.8;

            if (GripperFingers == "TwoFingers")
            {
                numOfFinger = 2.0;
            }
            else
            {
                // Any value other than "TwoFingers" lands here.
                numOfFinger = 3.0;
            }
            // A larger multiplier is used for more demanding transport: 5 for "Holding", 10 for
            // "Normal" and 20 for "RapidAcceleration".
            if (TransportFactor == "Holding")
            {
                A1 = 5.0;
            }
            else if (TransportFactor == "Normal")
            {
                A1 = 10.0;
            }
            else if (TransportFactor == "RapidAcceleration")
            {
                A1 = 20.0;
            }
            // numOfFinger is always 2 or 3, so this never divides by zero.
            Fp = WorkMass * A1 * g / numOfFinger;
            // Writing through the property applies its clamp and raises the change notification.
            RequiredGrippingForce = Fp;
        }

        //デザイン用
        private double _workMass;
        /// <summary>
        /// Declared here but not assigned anywhere in this code.
        /// </summary>
        private OtherChartWindowGripper subWindowInstance;
        private double StrokeOneSide = 0.0; //デューティ比計算用

        private AppEnvironment env;             // ユーザ環境保持用

        /// <summary>
        /// Backing field for RequiredGrippingForce; it is written only through that property's
        /// clamp.
        /// </summary>
        private double _requiredGrippingForce;
        public event PropertyChangedEventHandler? PropertyChanged;          //プロパティに変更があったことを呼び出し元に通知する
        /// <summary>
        /// Each caller here passes the property name explicitly. With no argument, CallerMemberName
        /// fills in the name of the calling member.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string? name = null)
        {
            // The null-conditional call skips raising the event when nothing has subscribed, for
            // example before bindings attach.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
	}
}
