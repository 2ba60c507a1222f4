using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ActLibrary.DetailSelection;

namespace ActLibrary
{
    /// <summary>
    /// Tentative selection of the guide units (GSTG, GSTS, GSTL, LRXG-STG): the inputs the Guide
    /// screen sets and one result row per catalogue candidate in CalcValueForGuide.CalcList.
    /// </summary>
    public static class CalculationForGuide
    {
        /// <summary>1 = transport, 2 = stopper (set-feed).</summary>
        public static int IUse { get; set; }
        /// <summary>Stroke chosen in the list [mm]; a candidate must offer it.</summary>
        public static double StrokeForData { get; set; }
        /// <summary>Stroke moved in one positioning [mm].</summary>
        public static double Stroke { get; set; }
        /// <summary>Tact time allowed for the move [s].</summary>
        public static double Time_Position { get; set; }
        /// <summary>Payload [kg] (0 in stopper use).</summary>
        public static double PayLoad { get; set; }
        /// <summary>1 = horizontal or wall mount, 2 = vertical.</summary>
        public static int IDirection { get; set; }
        /// <summary>1 = FENLATIA, 2 = ECG, 3 = LRX.</summary>
        public static int IController { get; set; }
        /// <summary>1 = standard (the only option the guide units have).</summary>
        public static int IOption { get; set; }
        /// <summary>Mass of the work that runs into the stopper [kg].</summary>
        public static double WorkWeight { get; set; }
        /// <summary>Speed of the work that runs into the stopper [m/min].</summary>
        public static double WorkSpeed { get; set; }


        public static void initialize_datatable()
        {
            CalcValueForGuide.CalcList.Clear();
        }

        /// <summary>
        /// Judges every candidate of the catalogue (ActLibrary.Guide.Catalogue.csv) that offers
        /// StrokeForData with the chosen controller. Judge 1: the move time over Stroke within
        /// Time_Position and PayLoad within the limit for the posture. Judge 2 (stopper use only,
        /// else "-"): the work mass within the size's impact mass and its kinetic energy
        /// 1/2 m v^2 within the size's impact energy.
        /// </summary>
        public static void calc(string type)
        {
            if (type != "Guide")
            {
                return;
            }

            string ctrl = IController == 3 ? "LRX" : IController == 2 ? "ECG" : "FENLATIA";
            List<List<string>> catalogue = CsvReaderBasic.ReadCsv("ActLibrary.Guide.Catalogue.csv") ?? new List<List<string>>();
            foreach (List<string> c in catalogue.Skip(1))
            {
                // Model,Size,Lead,Speed,Acc,PayloadH,PayloadV,Strokes,Ctrl,ImpactMass,ImpactEnergy
                if (c.Count < 11
                    || !Array.Exists(c[7].Split(' '), s => double.Parse(s, CultureInfo.InvariantCulture) == StrokeForData)
                    || !Array.Exists(c[8].Split(' '), s => s == ctrl))
                {
                    continue;
                }
                double speed = double.Parse(c[3], CultureInfo.InvariantCulture);
                double acc = double.Parse(c[4], CultureInfo.InvariantCulture);
                double payloadMax = double.Parse(IDirection == 2 ? c[6] : c[5], CultureInfo.InvariantCulture);
                double impactMass = double.Parse(c[9], CultureInfo.InvariantCulture);
                double impactEnergy = double.Parse(c[10], CultureInfo.InvariantCulture);

                double time = Calculation.MoveTime(Stroke, speed, acc * Calculation.Gravity);
                bool ok = time <= Time_Position && PayLoad <= payloadMax;
                string judge2 = "-";
                if (IUse == 2)
                {
                    bool okImpact = WorkWeight <= impactMass && CheckCondition.ImpactEnergy(WorkWeight, WorkSpeed) <= impactEnergy;
                    judge2 = CheckCondition.JudgeText(okImpact);
                }

                CalcValueForGuide.CalcList.Add(new List<object>
                {
                    c[0],
                    c[1],
                    Properties.Resources.ACTS_CS_00000,
                    c[2],
                    time.ToString("F2"),
                    acc.ToString(),
                    speed.ToString(),
                    payloadMax.ToString(),
                    CheckCondition.JudgeText(ok),
                    judge2
                });
            }
        }

    }

    /// <summary>
    /// Result rows of the guide tentative selection (the screen's column order): model, size,
    /// motor set (ACTS_CS_00000, the only one the guide units have), lead [mm], time [s],
    /// acceleration [G], speed [mm/s], allowable payload [kg], judge (ACTS_CS_00062/00063),
    /// stopper judge (00062/00063, "-" in transport use).
    /// </summary>
    public static class CalcValueForGuide
    {
        public static List<List<object>> CalcList { get; set; } = new List<List<object>>();
    }
}
