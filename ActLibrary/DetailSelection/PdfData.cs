/*
 * Carries everything a report needs from one selection screen to CreatePdf as plain settable
 * properties with no logic of their own. CreatePdf reads it by reflection: each set string and
 * bool? property becomes a condition line labelled with its property name. The three string lists
 * form the result table, the collections are drawn as grids and the bitmaps as charts. Renaming a
 * property therefore changes the printed report.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;

namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// What a selection screen (Rod, Table, Rotary, Guide, Gripper) hands to CreatePdf for its
    /// report. Each screen sets only its own fields; the others stay null and are not printed.
    /// </summary>
    public class PdfData
    {
        // Actuator, controller and conditions (all screens)
        public string ActType { get; set; }
        /// <summary>
        /// Any of these strings that is non-empty appears in the conditions block as "Name: value".
        /// ActType above is printed there too and is also the header's title.
        /// </summary>
        public string ActSeries { get; set; }
        public string ActSize { get; set; }
        public string Motset { get; set; }
        public string Lead { get; set; }
        public string Stroke { get; set; }
        public string PressForceSet { get; set; }
        public string PressForceSpec { get; set; }
        public string Brake { get; set; }
        public string Encoder { get; set; }
        public string Cable { get; set; }
        public string Option { get; set; }
        public string Posture { get; set; }
        public string ActModel { get; set; }
        public string CtrlModel1 { get; set; }
        public string CtrlModel2 { get; set; }
        public string Acc { get; set; }
        public string Dec { get; set; }
        public string OpeMethod { get; set; }

        // Rod
        public string Flange { get; set; }
        public string Fitting { get; set; }
        public string GSSD2Option { get; set; }
        public string Accessory { get; set; }
        /// <summary>
        /// A nullable bool is printed as True or False once set; null leaves it out.
        /// </summary>
        public bool? EBRGuideCheckbox { get; set; }

        // Table
        public string CableOutput { get; set; }

        // Guide
        public string BearingType { get; set; }
        public string EndPlateOption { get; set; }
        public string PurposeGuide { get; set; }
        public string TotalWeight { get; set; }
        public string LateralWGuide { get; set; }
        public string Mass2Guide { get; set; }
        public string Dist2Guide { get; set; }
        public string Mass3Guide { get; set; }
        public string Dist3Guide { get; set; }
        public string Mass4Guide { get; set; }
        public string Dist4Guide { get; set; }
        public string Mass5Guide { get; set; }
        public string Velo5Guide { get; set; }
        public string Coef1Guide { get; set; }
        public string Coef2Guide { get; set; }
        public string Mass6Guide { get; set; }
        public string Num6Guide { get; set; }

        // Rotary
        public string ThrustLoad { get; set; }
        public string RadialLoad { get; set; }
        public string MomentLoad { get; set; }
        public string StatLoad { get; set; }
        public string ResiLoad { get; set; }
        public string NecForce { get; set; }
        public string DistAct { get; set; }
        public string InertiaTorque { get; set; }

        // Gripper
        public string RubCover { get; set; }
        public string Finger { get; set; }
        public string CableOut { get; set; }
        public string ProtectStructure { get; set; }
        public string ConnectorOut { get; set; }
        public string GripDist_H { get; set; }
        public string GripDist_L { get; set; }
        public string FingerMass { get; set; }
        public string ActMass { get; set; }
        public string NumOfFinger { get; set; }
        public string WorkMass { get; set; }
        public string ConvFactor { get; set; }
        public string VerticalLoad { get; set; }
        public string MPW1 { get; set; }
        public string MPDist { get; set; }
        public string MRW2 { get; set; }
        public string MRDist { get; set; }
        public string MYW3 { get; set; }
        public string MYDist { get; set; }
        /// <summary>
        /// Printed the same way as EBRGuideCheckbox: only when not null.
        /// </summary>
        public bool? Htype { get; set; }

        /// <summary>Report language of the caller's configuration ("ja", "zh-Hans", "en").</summary>
        public string Language { get; set; }

        // Result table: one entry per result row
        public List<string> Judge { get; set; }
        /// <summary>
        /// Spec and Set are the second and third result columns beside Judge. The lists may differ
        /// in length; missing entries print blank.
        /// </summary>
        public List<string> Spec { get; set; }
        public List<string> Set { get; set; }

        /// <summary>Move times of the speed chart (CalcChart.CalcChartLifeTime).</summary>
        public List<double> MoveChart { get; set; }

        // Load grids
        public ObservableCollection<DataGrid_Payload> DataGridPayloads { get; set; }
        /// <summary>
        /// Typed as object so one collection can mix row types, such as ResiLoadItem rows and a
        /// TotalRow. The PDF draws a new header row each time the row type changes.
        /// </summary>
        public ObservableCollection<object> ResiLoadDG { get; set; }
        /// <summary>
        /// Drawn with one column for each of LoadRowAL's twelve properties, about 515 / 12 ≈ 42.9
        /// pt wide each.
        /// </summary>
        public ObservableCollection<LoadRowAL> InetiaDG { get; set; }

        // Chart images
        public RenderTargetBitmap RtbOffset { get; set; }
        /// <summary>
        /// A chart is printed only when its bitmap is set and more than one pixel wide, scaled to
        /// at most 400 pt across.
        /// </summary>
        public RenderTargetBitmap RtbOverhung { get; set; }
        public RenderTargetBitmap RtbImpact { get; set; }
        public RenderTargetBitmap RtbInertiaFGRC { get; set; }
        public RenderTargetBitmap RtbTorqueFGRC { get; set; }
        public RenderTargetBitmap RtbIGripDist { get; set; }
        public RenderTargetBitmap RtbPressForce { get; set; }
    }
}
