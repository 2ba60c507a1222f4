/*
 * Sets up the guide selection control's starting state and fills its input and result controls.
 * The field initializers create a 12-row result grid with localized labels and unit suffixes,
 * empty chart and data lists, true-valued drawing and condition flags, and one trio of sub-window
 * data objects per model family. The constructor builds the XAML controls, fills the
 * detail-selection combo boxes, the stroke list and the option list, picks their first entries,
 * disables the motion-stroke inputs, binds the result grid and wires both purpose radio buttons to
 * one handler. Initialize only keeps the supplied environment reference.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ActLibrary;
using ActLibrary.DetailSelection;
using ACT_Selection.Properties;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using Point = System.Windows.Point;
using Common;
using ACT_Selection.Guide;

namespace ACT_Selection.Guide1
{
    public partial class Guide_Selection : UserControl
    {
        /// <summary>
        /// These selection values are static, so every instance of the control shares them and a
        /// value set through one instance is seen by all others.
        /// </summary>
        static string _type, _size, _direction, _lead, _accdec, _speed;
        static double _payload;
        static string _positioning;
        static double _workweight, _workspeed;

        int Flag = 0;
        float Press_Max = 0;

        double PayloadSet    = 0;

        static string selectedText_CTRL, selectedText_POSI, selectedText_OPTION, selectedText_Stroke, selectedText_USE;

        /// <summary>
        /// The rows are listed in a fixed order, and each label is a localized resource string with
        /// its unit appended, for example the first row reads the resource text followed by "[kg]".
        /// The 00157 row has no unit suffix. Columns 1 to 3 start as empty strings. The constructor
        /// binds this collection as the result grid's ItemsSource.
        /// </summary>
        ObservableCollection<DataGrid_Result> dataGrid_Result_Guide = new ObservableCollection<DataGrid_Result>
        { 
            new DataGrid_Result { ResultColumn0 = ACT_Selection.Properties.Resources.ACTS_CS_00028 + "[kg]", ResultColumn1 = "",  ResultColumn2 = "",  ResultColumn3 = "" },
            new DataGrid_Result { ResultColumn0 = ACT_Selection.Properties.Resources.ACTS_CS_00030 + "[mm]", ResultColumn1 = "",  ResultColumn2 = "",  ResultColumn3 = "" },
            new DataGrid_Result { ResultColumn0 = ACT_Selection.Properties.Resources.ACTS_CS_00031 + "[mm/s]", ResultColumn1 = "",  ResultColumn2 = "",  ResultColumn3 = "" },
            new DataGrid_Result { ResultColumn0 = ACT_Selection.Properties.Resources.ACTS_CS_00032 + "[G]", ResultColumn1 = "",  ResultColumn2 = "",  ResultColumn3 = "" },
            new DataGrid_Result { ResultColumn0 = ACT_Selection.Properties.Resources.ACTS_CS_00033 + "[G]", ResultColumn1 = "",  ResultColumn2 = "",  ResultColumn3 = "" },
            new DataGrid_Result { ResultColumn0 = ACT_Selection.Properties.Resources.ACTS_CS_00034 + "[mm/s]", ResultColumn1 = "",  ResultColumn2 = "",  ResultColumn3 = "" },
            new DataGrid_Result { ResultColumn0 = ACT_Selection.Properties.Resources.ACTS_CS_00035 + "[%]", ResultColumn1 = "",  ResultColumn2 = "",  ResultColumn3 = "" },
            new DataGrid_Result { ResultColumn0 = ACT_Selection.Properties.Resources.ACTS_CS_00154 + "[N]", ResultColumn1 = "",  ResultColumn2 = "",  ResultColumn3 = "" },

            new DataGrid_Result { ResultColumn0 = ACT_Selection.Properties.Resources.ACTS_CS_00155 + "MT[Nm]", ResultColumn1 = "",  ResultColumn2 = "",  ResultColumn3 = "" },
            new DataGrid_Result { ResultColumn0 = ACT_Selection.Properties.Resources.ACTS_CS_00156 + "MY[Nm]", ResultColumn1 = "",  ResultColumn2 = "",  ResultColumn3 = "" },
            new DataGrid_Result { ResultColumn0 = ACT_Selection.Properties.Resources.ACTS_CS_00157, ResultColumn1 = "",  ResultColumn2 = "",  ResultColumn3 = "" },
            new DataGrid_Result { ResultColumn0 = ACT_Selection.Properties.Resources.ACTS_CS_00158 + "[N]", ResultColumn1 = "",  ResultColumn2 = "",  ResultColumn3 = "" },

        };
                        
        /// <summary>
        /// The chart series lists are per instance and start empty.
        /// </summary>
        List<double> x_speed = new List<double>();
        List<double> y_payload = new List<double>();
        List<double> x_time = new List<double>();
        List<double> y_speed = new List<double>();
        List<double> y_thrust = new List<double>();

        /// <summary>
        /// Each inner list holds one row of string values.
        /// </summary>
        List<List<string>> payloaddata = new List<List<string>>();
        List<List<string>> speeddata = new List<List<string>>();
        List<List<string>> thrustdata = new List<List<string>>();
        List<double> calcChartLifetime = new List<double>();
        List<int> pressdata = new List<int>();

        /// <summary>
        /// All four flags start true.
        /// </summary>
        bool model_flag = true;
        bool condition_flag = true;
        bool draw_payloadchart_flag = true;
        bool draw_speedloadchart_flag = true;

        /// <summary>
        /// A 1×1 pixel, 96 DPI Pbgra32 bitmap, so the field holds a valid bitmap object from
        /// construction on.
        /// </summary>
        private RenderTargetBitmap RtbitmapImpact = new RenderTargetBitmap(1, 1, 96, 96, PixelFormats.Pbgra32);

        /// <summary>
        /// Starts null, so code that uses the chart window must handle the case where none has been
        /// created.
        /// </summary>
        private ACT_Selection.Guide.OtherChartWindowGuide subWindowInstance = null;
        private AppEnvironment env;
        /// <summary>
        /// Only stores the environment reference; no controls or data are touched here.
        /// </summary>
        public void Initialize(AppEnvironment env)
        {
            this.env = env;
        }
        /// <summary>
        /// Each model family gets its own comb, attach and parent data objects, created once with
        /// the control and kept for its lifetime.
        /// </summary>
        SubWinCombDataGuide_ECMGA subWinCombDataGuide_ECMGA = new SubWinCombDataGuide_ECMGA();
        SubWinAttachDataGuide_ECMGA subWinAttachDataGuide_ECMGA = new SubWinAttachDataGuide_ECMGA();
        SubWinParentDataGuide_ECMGA subWinParentDataGuide_ECMGA = new SubWinParentDataGuide_ECMGA();

        SubWinCombDataGuide_ECGA subWinCombDataGuide_ECGA = new SubWinCombDataGuide_ECGA();
        SubWinAttachDataGuide_ECGA subWinAttachDataGuide_ECGA = new SubWinAttachDataGuide_ECGA();
        SubWinParentDataGuide_ECGA subWinParentDataGuide_ECGA = new SubWinParentDataGuide_ECGA();

        SubWinCombDataLRXGSTG subWinCombDataLRXGSTG = new SubWinCombDataLRXGSTG();
        SubWinAttachDataLRXGSTG subWinAttachDataLRXGSTG = new SubWinAttachDataLRXGSTG();
        SubWinParentDataLRXGSTG subWinParentDataLRXGSTG = new SubWinParentDataLRXGSTG();

        public Guide_Selection()
        {
            // Must run first: it creates the named controls that every following line uses, and
            // they are null until then.
            InitializeComponent();
            // Fills the model, bearing, size, posture and operating-method combo boxes, and
            // empties the lead, stroke and control combo boxes.
            InitializeCmbboxDetaliSelection();


            EnableHeaderFromCaption(ProvisionalSelection_Grid);
            // Strokes are added as strings in ascending order from "20" to "200"; selecting index
            // 0 below makes "20" the default.
            Guide_Stroke_Combo.Items.Add("20");
            Guide_Stroke_Combo.Items.Add("25");
            Guide_Stroke_Combo.Items.Add("50");
            Guide_Stroke_Combo.Items.Add("75");
            Guide_Stroke_Combo.Items.Add("100");
            Guide_Stroke_Combo.Items.Add("150");
            Guide_Stroke_Combo.Items.Add("200");

            // The option list has exactly one entry, which index 0 below selects.
            OptionSelect.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00015);

            Guide_Stroke_Combo.SelectedIndex = 0;
            OptionSelect.SelectedIndex = 0;
            // The motion-stroke checkbox starts unchecked, and its text box and slider are
            // disabled to match.
            Guide_MotionStroke_CheckBox.IsChecked = false;
            Guide_MotionStroke_Text.IsEnabled = false;
            Guide_MotionStroke_Slider.IsEnabled = false;
            View_dgrd_result_Guide.ItemsSource = dataGrid_Result_Guide;
            // Both purpose radio buttons share one handler. It is attached after
            // InitializeComponent, so any IsChecked value set in XAML does not fire it during
            // construction.
            rbGuidePurposeTransport.Checked += new RoutedEventHandler(this.rbGuidePurpose_Checked);
            rbGuidePurposeStopper.Checked += new RoutedEventHandler(this.rbGuidePurpose_Checked);
            View_text_TotalWeight.IsEnabled = true;
        }

        /// <summary>
        /// Every combo box is cleared before items are added, so calling this again rebuilds the
        /// lists instead of duplicating entries.
        /// </summary>
        private void InitializeCmbboxDetaliSelection()
        {
            View_cmb_GuideCondition_Model.Items.Clear();
            View_cmb_GuideCondition_Model.Items.Add("GSTG");
            View_cmb_GuideCondition_Model.Items.Add("GSTS");
            View_cmb_GuideCondition_Model.Items.Add("GSTL");
            View_cmb_GuideCondition_Model.Items.Add("LRXG-STG");
            View_cmb_GuideCondition_Bearing.Items.Clear();
            View_cmb_GuideCondition_Bearing.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00159);
            View_cmb_GuideCondition_Size.Items.Clear();
            View_cmb_GuideCondition_Size.Items.Add("20");
            View_cmb_GuideCondition_Size.Items.Add("32");
            View_cmb_GuideCondition_Size.Items.Add("50");
            // The lead, stroke and control combo boxes are only cleared here and stay empty after
            // this method.
            View_cmb_GuideConditions_Lead.Items.Clear();
            View_cmb_GuideCondition_Stroke.Items.Clear();
            View_cmb_GuideConditions_Posture.Items.Clear();
            View_cmb_GuideConditions_Posture.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00068);
            View_cmb_GuideConditions_Posture.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00069);
            View_cmb_GuideConditions_Posture.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00070);
            View_cmb_GuideConditions_Ctrl.Items.Clear();
            View_cmb_GuideCondition_OpeMethod.Items.Clear();
            View_cmb_GuideCondition_OpeMethod.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00040);
            View_cmb_GuideCondition_OpeMethod.Items.Add(ACT_Selection.Properties.Resources.ACTS_CS_00041);
        }
    }
}
