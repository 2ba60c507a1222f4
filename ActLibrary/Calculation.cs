using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ActLibrary.DetailSelection;

namespace ActLibrary
{
    /// <summary>
    /// Tentative selection of the rod actuators (EBR, GSSD2): the inputs the Rod screen sets and
    /// one result row per catalogue candidate in CalcValue.CalcList.
    /// </summary>
    public static class Calculation
    {
        /// <summary>Full stroke [mm].</summary>
        public static int StrokeForData { get; set; }
        /// <summary>Stroke moved in one positioning [mm].</summary>
        public static double Stroke { get; set; }
        /// <summary>Tact time allowed for the move [s].</summary>
        public static double Time_Position { get; set; }
        /// <summary>Payload [kg].</summary>
        public static double PayLoad { get; set; }
        /// <summary>1 = horizontal or wall mount, 2 = vertical.</summary>
        public static int IDirection { get; set; }
        /// <summary>1 = FENLATIA, 2 = ECG.</summary>
        public static int IController { get; set; }
        /// <summary>1 = standard, 4 = UV resistant (P4).</summary>
        public static int IOption { get; set; }

        internal const double Gravity = 9800; // [mm/s^2] per G

        public static void initialize_datatable()
        {
            CalcValue.CalcList.Clear();
        }

        /// <summary>
        /// Judges every candidate of the catalogue (ActLibrary.Rod.Catalogue.csv) against the
        /// inputs: OK when the stroke fits, the move time over Stroke at the candidate's speed and
        /// acceleration is within Time_Position and PayLoad is within its limit for the posture.
        /// </summary>
        public static void calc(string type)
        {
            if (type != "Rod")
            {
                return;
            }

            List<List<string>> catalogue = CsvReaderBasic.ReadCsv("ActLibrary.Rod.Catalogue.csv") ?? new List<List<string>>();
            foreach (List<string> c in catalogue.Skip(1))
            {
                // Model,Size,MotSet,Lead,Speed,Acc,PayloadH,PayloadV,MaxStroke,P4
                if (c.Count < 10 || (IOption == 4 && c[9] != "1"))
                {
                    continue;
                }
                double speed = double.Parse(c[4], CultureInfo.InvariantCulture);
                double acc = double.Parse(c[5], CultureInfo.InvariantCulture);
                double payloadMax = double.Parse(IDirection == 2 ? c[7] : c[6], CultureInfo.InvariantCulture);
                int maxStroke = int.Parse(c[8], CultureInfo.InvariantCulture);

                double time = MoveTime(Stroke, speed, acc * Gravity);
                bool ok = StrokeForData <= maxStroke && time <= Time_Position && PayLoad <= payloadMax;

                foreach (string motSet in c[2].Split(' '))
                {
                    CalcValue.CalcList.Add(new List<string>
                    {
                        c[0],
                        c[1],
                        motSet == "GL" ? Properties.Resources.ACTS_CS_00064 : Properties.Resources.ACTS_CS_00000,
                        int.Parse(c[3], CultureInfo.InvariantCulture).ToString("00"),
                        time.ToString("F2"),
                        acc.ToString(),
                        speed.ToString(),
                        payloadMax.ToString(),
                        CheckCondition.JudgeText(ok)
                    });
                }
            }
        }

        /// <summary>
        /// Move time [s] over stroke [mm] at speed [mm/s] and acc [mm/s^2]: trapezoid profile, or
        /// a triangle when the stroke is too short to reach the speed. The tentative selections of
        /// every screen use it.
        /// </summary>
        internal static double MoveTime(double stroke, double speed, double acc)
        {
            if (stroke <= speed * speed / acc)
            {
                return 2 * Math.Sqrt(stroke / acc);
            }
            return stroke / speed + speed / acc;
        }
    }

    /// <summary>
    /// Result rows of the tentative selection: model, size, motor set, lead ("06"), time [s],
    /// acceleration [G], speed [mm/s], allowable payload [kg], judge (ACTS_CS_00062/00063).
    /// </summary>
    public static class CalcValue
    {
        public static List<List<string>> CalcList { get; set; } = new List<List<string>>();
    }
}
