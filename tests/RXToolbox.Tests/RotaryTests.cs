/*
 * Checks the Rotary screen's ActLibrary code against the shipped FGRC tables. The tentative
 * selection runs through the static CalculationForRotary inputs and calc. The detail checks of
 * CheckCondition are fed an inertia curve from CalcChart and the stroke-speed table, and the
 * resistance-load item is checked separately. Each detail check receives the common argument set
 * plus a rotary argument set filled only with the fields that check reads.
 */
using System.Collections.Generic;
using System.Linq;
using ActLibrary;
using ActLibrary.DetailSelection;
using Xunit;
using R = ActLibrary.Properties.Resources;

namespace RXToolbox.Tests
{
    // The Rotary (FGRC) screen's ActLibrary jobs with the shipped tables. The inertia calculator's
    // part mass/inertia lives in LoadRow beside the WPF UserControl, so it is not tested here.
    public class RotaryTests
    {
        /// <summary>
        /// Resource prefix of the FGRC size 30, 360 stroke table set; the tests append
        /// InertiaTable.csv or Stroke_Speed.csv.
        /// </summary>
        private const string Fgrc30 = "ActLibrary.Horizontal.FENLATIA.FGRC._30._360.標準_G.";

        [Fact]
        public void TentativeSelectionJudgesTorqueAndTimePerSize()
        {
            // These statics are what calc reads; initialize_datatable runs before calc, so
            // CalcList holds only this run.
            CalculationForRotary.Stroke = 90;
            CalculationForRotary.Time_Position = 0.5;
            CalculationForRotary.IInertia = 0.01;
            CalculationForRotary.IController = 1;
            CalculationForRotary.initialize_datatable();
            CalculationForRotary.calc("Rotary");

            List<List<object>> rows = CalcValueForRotary.CalcList;
            // One row per size, in the order 10, 30, 50.
            Assert.Equal(new object[] { "10", "30", "50" }, rows.Select(r => r[1]));
            // 90 deg at 420 deg/s and 0.7 G take 0.28 s; 0.01 kg·m² needs 1.197 N·m.
            Assert.Equal(new object[] { "1", "10", "0.28", "0.7", "420", "-", "1.197", R.ACTS_CS_00062, R.ACTS_CS_00063 }, rows[0]);
            // Columns 7 and 8 hold the two judges. Size 50 passes both, while size 10 passes the
            // first and fails the second.
            Assert.Equal(new object[] { R.ACTS_CS_00062, R.ACTS_CS_00062 }, rows[2].Skip(7));
        }

        [Theory]
        [InlineData("Inertia", 0.025, true)]   // FGRC-30 allows 0.025 kg·m² at 180 deg/s
        [InlineData("Inertia", 0.026, false)]
        [InlineData("ReqTorque", 2.0, true)]   // 2 N·m + 0.01 kg·m² at 0.5 G = 2.855 <= 2.993 N·m
        [InlineData("ReqTorque", 2.2, false)]
        [InlineData("AllowLoad", 100, true)]   // thrust [N]
        [InlineData("AllowLoad", 101, false)]
        [InlineData("Speed", 420, true)]
        [InlineData("Speed", 421, false)]
        [InlineData("PressSpeed", 30, true)]
        [InlineData("PressSpeed", 31, false)]
        public void DetailedChecksPassUpToTheLimitsOfTheTables(string check, double value, bool expected)
        {
            var chart = new CalcChart();
            // The inertia table is built as a payload curve, so y_payload holds the inertia limit
            // against x_speed, read at the 180 deg/s velocity.
            Assert.True(chart.CalcInertiaChart(new CalcChartArgumentValue { Payloaddata = CsvReaderBasic.ReadCsv(Fgrc30 + "InertiaTable.csv"), Acc = 0.5, AccMin = 0.1, Dec = 0.5, DecMin = 0.1 }));
            var a = new CheckCondition.CheckConditionArgumentValue
            {
                Act = "FGRC", Size = "30", Stroke = 360, Velocity = 180, Acc = 0.5, Decc = 0.5, MoveMethod = R.ACTS_CS_00041,
                X_speed = chart.x_speed, Y_payload = chart.y_payload, Speeddata = CsvReaderBasic.ReadCsv(Fgrc30 + "Stroke_Speed.csv"),
            };
            // r goes only to the pressing-speed check; the other cases build their own rotary
            // argument set.
            var r = new CheckCondition.CheckConditionArgumentValueRotary { TotalInertia = 0.01, DistToAct = 1000 };
            var c = new CheckCondition();

            // Each pair of cases sits on either side of a table limit: each passes exactly at the
            // limit and fails just above it.
            bool result = check switch
            {
                "Inertia" => c.CheckInertia(a, new CheckCondition.CheckConditionArgumentValueRotary { TotalInertia = value }),
                "ReqTorque" => c.CheckReqTorque(a, new CheckCondition.CheckConditionArgumentValueRotary { TotalInertia = 0.01, ReqTorque = value, DistToAct = 1000 }),
                "AllowLoad" => c.CheckAllowLoad(a, new CheckCondition.CheckConditionArgumentValueRotary { Thrust = value }),
                "Speed" => c.CheckSpeedFGRC(new CheckCondition.CheckConditionArgumentValue { Stroke = 360, Velocity = value, X_speed = a.X_speed, Speeddata = a.Speeddata }),
                _ => c.CheckPressSpeedRotary(new CheckCondition.CheckConditionArgumentValue { Stroke = 360, PressSpeed = value, MoveMethod = a.MoveMethod, Speeddata = a.Speeddata }, r),
            };
            Assert.Equal(expected, result);
        }

        [Fact]
        public void ResistanceLoadFollowsForceAndDistance()
        {
            var item = new ResiLoadItem();
            var changed = new List<string>();
            item.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            // After both inputs are set, ResiLoad is the force times the distance in metres, 10 N
            // x 0.2 m = 2.0, and PropertyChanged is raised for ResiLoad.
            item.ExForce = 10;
            item.Dist = 200;
            Assert.Equal(2.0, item.ResiLoad, 6); // 10 N at 200 mm
            Assert.Contains(nameof(ResiLoadItem.ResiLoad), changed);
        }

        [Fact]
        public void PressureTableGivesMaxTorqueAndRateRangePerSize()
        {
            // The FGRC-30 row holds a maximum torque of 3 and a rate range of 30 to 70, compared
            // here as strings.
            List<string> row = CsvReaderBasic.ReadCsv("ActLibrary.Pressure.FGRC.Pressure.csv").Single(x => x[0] == "FGRC-30");
            Assert.Equal(new[] { "3", "30", "70" }, row.Skip(1));
        }
    }
}
