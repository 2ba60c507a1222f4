using System;
using System.Collections.Generic;
using System.Globalization;
using ActLibrary.DetailSelection;

namespace ActLibrary
{
    /// <summary>
    /// Tentative selection of the grippers (FLSH, GCKW, FFLD): the inputs the Gripper screen sets and
    /// one result row per catalogue candidate in CalcValueForGripper.CalcList.
    /// </summary>
    public static class CalculationForGripper
    {
        /// <summary>Positioning stroke of one finger [mm].</summary>
        public static double MoveStroke { get; set; }
        /// <summary>Tact time allowed for the move [s].</summary>
        public static double Time_Position { get; set; }
        /// <summary>Work mass [kg].</summary>
        public static double IWorkMass { get; set; }
        /// <summary>Required gripping force [N].</summary>
        public static double IGrippingForce { get; set; }
        /// <summary>1 = FENLATIA, 2 = ECG, 3 = FFLD controller.</summary>
        public static int IController { get; set; }
        /// <summary>1 = standard.</summary>
        public static int IOption { get; set; }
        /// <summary>0 = two fingers (FLSH, FFLD), 1 = three fingers (GCKW).</summary>
        public static int IFingers { get; set; }
        /// <summary>Transport factor 5 / 10 / 20.</summary>
        public static int ITransportFactor { get; set; }


        /// <summary>Catalogue: model, size and the one-side strokes [mm] of each size.</summary>
        private static readonly (string Model, string Size, double[] Strokes)[] Candidates =
        {
            ("FLSH", "16", new[] { 3.0, 6.0 }), ("FLSH", "20", new[] { 5.0, 9.0 }), ("FLSH", "25", new[] { 7.0, 11.0 }),
            ("GCKW", "16", new[] { 2.0 }), ("GCKW", "20", new[] { 2.0 }), ("GCKW", "25", new[] { 3.0 }),
            ("FFLD", "04H", new[] { 50.0 }), ("FFLD", "08", new[] { 50.0 }), ("FFLD", "12H", new[] { 70.0 }),
            ("FFLD", "30", new[] { 70.0 }), ("FFLD", "30H", new[] { 70.0 }), ("FFLD", "50", new[] { 80.0 }), ("FFLD", "50H", new[] { 80.0 }),
        };

        public static void initialize_datatable()
        {
            CalcValueForGripper.CalcList.Clear();
        }

        /// <summary>
        /// Lists every candidate that fits the controller, the finger count and the stroke, with the
        /// speed, acceleration and maximum gripping force of its pressure table
        /// (ActLibrary.Pressure.{Model}._{Size}.Pressure.csv). Judge 1: the move time over MoveStroke
        /// is within Time_Position; judge 2: IGrippingForce is within the maximum gripping force.
        /// </summary>
        public static void calc(string type)
        {
            if (type != "Gripper")
            {
                return;
            }

            foreach (var c in Candidates)
            {
                if ((c.Model == "FFLD") != (IController == 3) || (c.Model == "GCKW") != (IFingers == 1))
                {
                    continue;
                }
                List<List<string>> table = CsvReaderBasic.ReadCsv("ActLibrary.Pressure." + c.Model + "._" + c.Size + ".Pressure.csv");
                if (table == null || table.Count < 2)
                {
                    continue;
                }
                // Model,GripForce100,PressRateMin,PressRateMax,GripForceMin,PressSpeedMax,SpeedMin,SpeedMax,AccMax,...
                double force = double.Parse(table[1][1], CultureInfo.InvariantCulture);
                double speed = double.Parse(table[1][7], CultureInfo.InvariantCulture);
                double acc = double.Parse(table[1][8], CultureInfo.InvariantCulture);
                double time = Calculation.MoveTime(MoveStroke, speed, acc * Calculation.Gravity);

                foreach (double stroke in c.Strokes)
                {
                    if (stroke < MoveStroke)
                    {
                        continue;
                    }
                    CalcValueForGripper.CalcList.Add(new List<object>
                    {
                        c.Model,
                        c.Size,
                        stroke.ToString(),
                        time.ToString("F3"),
                        acc.ToString(),
                        speed.ToString(),
                        force.ToString(),
                        CheckCondition.JudgeText(time <= Time_Position),
                        CheckCondition.JudgeText(IGrippingForce <= force)
                    });
                }
            }
        }

    }

    /// <summary>
    /// Result rows of the tentative selection: model, size, one-side stroke [mm], time [s],
    /// acceleration [G], speed [mm/s], maximum gripping force [N], time judge, force judge
    /// (ACTS_CS_00062/00063).
    /// </summary>
    public static class CalcValueForGripper
    {
        public static List<List<object>> CalcList { get; set; } = new List<List<object>>();
    }
}
