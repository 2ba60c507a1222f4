using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ActLibrary.DetailSelection;

namespace ActLibrary
{
    /// <summary>
    /// Tentative selection of the rotary actuator FGRC (sizes 10, 30, 50): the inputs the Rotary
    /// screen sets and one result row per size in CalcValueForRotary.CalcList.
    /// </summary>
    public static class CalculationForRotary
    {
        /// <summary>Positioning angle [deg].</summary>
        public static double Stroke { get; set; }
        /// <summary>Time allowed for the positioning [s].</summary>
        public static double Time_Position { get; set; }
        /// <summary>Load inertia [kg·m²].</summary>
        public static double IInertia { get; set; }
        /// <summary>1 = horizontal or wall mount.</summary>
        public static int IDirection { get; set; }
        /// <summary>1 = FENLATIA, 2 = ECG.</summary>
        public static int IController { get; set; }
        /// <summary>1 = standard.</summary>
        public static int IOption { get; set; }

        /// <summary>
        /// Acceleration limit of the FGRC [G], the acceleration column of its InertiaTable files:
        /// their allowable inertia is what the output torque turns at this acceleration.
        /// </summary>
        public const double AccMax = 0.7;

        private static readonly string[] Sizes = { "10", "30", "50" };

        public static void initialize_datatable()
        {
            CalcValueForRotary.CalcList.Clear();
        }

        /// <summary>
        /// Per size, at the top speed of its Stroke_Speed table and AccMax: the move time over Stroke
        /// (trapezoid, or triangle when the angle is too short to reach the speed), time judge OK when
        /// the angle fits and the time is within Time_Position; the torque that turns IInertia, load
        /// judge OK when it is within the output torque (CheckCondition.CheckReqTorque).
        /// </summary>
        public static void calc(string type)
        {
            if (type != "Rotary")
            {
                return;
            }

            string ctrl = IController == 2 ? "ECG" : "FENLATIA";
            int no = 1;
            foreach (string size in Sizes)
            {
                string path = "ActLibrary.Horizontal." + ctrl + ".FGRC._" + size + "._360.標準_G.";
                CalcChart chart = new CalcChart();
                chart.CalcInertiaChart(new CalcChartArgumentValue { Payloaddata = CsvReaderBasic.ReadCsv(path + "InertiaTable.csv"), Acc = AccMax, Dec = AccMax });
                // Stroke[deg], MaxSpeed[deg/s], MaxPressSpeed[deg/s]
                List<string> speedRow = CsvReaderBasic.ReadCsv(path + "Stroke_Speed.csv")?.Skip(1).FirstOrDefault();
                if (chart.x_speed.Count == 0 || speedRow == null)
                {
                    continue;
                }

                double acc = AccMax * Calculation.Gravity;
                double velocity = double.Parse(speedRow[1], CultureInfo.InvariantCulture);
                double time = Calculation.MoveTime(Stroke, velocity, acc);
                velocity = Math.Min(velocity, Math.Sqrt(Stroke * acc));
                velocity = Math.Floor(velocity);

                CheckCondition check = new CheckCondition();
                bool torqueOk = check.CheckReqTorque(
                    new CheckCondition.CheckConditionArgumentValue { X_speed = chart.x_speed, Y_payload = chart.y_payload, Velocity = velocity, Acc = AccMax, Decc = AccMax },
                    new CheckCondition.CheckConditionArgumentValueRotary { TotalInertia = IInertia });
                bool timeOk = Stroke <= double.Parse(speedRow[0], CultureInfo.InvariantCulture) && time <= Time_Position;

                CalcValueForRotary.CalcList.Add(new List<object>
                {
                    (no++).ToString(),
                    size,
                    time.ToString("F2"),
                    AccMax.ToString(),
                    velocity.ToString(),
                    "-",
                    check.TatalReqTorque.ToString("F3"),
                    CheckCondition.JudgeText(timeOk),
                    CheckCondition.JudgeText(torqueOk)
                });
            }
        }

        /// <summary>Angular acceleration [rad/s²] of an acceleration given in G.</summary>
        internal static double AngularAcc(double accG)
        {
            return accG * Calculation.Gravity * Math.PI / 180;
        }
    }

    /// <summary>
    /// Result rows of the Rotary tentative selection: No, size, time [s], acceleration [G],
    /// speed [deg/s], mass ("-", not an input here), required torque [Nm], time judge (ACTS_CS_00160), load judge (ACTS_CS_00161).
    /// </summary>
    public static class CalcValueForRotary
    {
        public static List<List<object>> CalcList { get; set; } = new List<List<object>>();
    }
}
