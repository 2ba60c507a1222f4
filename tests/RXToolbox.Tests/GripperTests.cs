/*
 * Runs the gripper calculations on the tables embedded in ActLibrary. It covers the tentative
 * selection, through CalculationForGripper's static inputs and its CalcValueForGripper.CalcList
 * result, and each CheckCondition gripper check with one input moved across its limit. It also
 * covers the pressing force estimate, the position chart and the presence of every table the
 * screen names. The selection inputs are static, so a value set by one test stays for the next
 * unless that test sets it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ActLibrary;
using ActLibrary.DetailSelection;
using Xunit;
using R = ActLibrary.Properties.Resources;
using G = ActLibrary.DetailSelection.CheckCondition.CheckConditionArgumentValueGripper;

namespace RXToolbox.Tests
{
    // The Gripper screen's calls into ActLibrary with the shipped tables (Pressure, Gripping_Distance,
    // MomentData), read the way Gripper_Selection reads them.
    public class GripperTests
    {
        // ReadPressCsv: row 1, columns 1.. behind a placeholder 0.
        private static List<double> Pressdata(string model, string size) =>
            new[] { 0.0 }.Concat(CsvReaderBasic.ReadCsv("ActLibrary.Pressure." + model + "._" + size + ".Pressure.csv")[1].Skip(1).Select(double.Parse)).ToList();

        // GetCsvData: the row of the key, columns 1.. behind a placeholder 0; grip distances without the header.
        private static List<double> Momentdata(string model, string key) =>
            new[] { 0.0 }.Concat(CsvReaderBasic.ReadCsv("ActLibrary.LifeTime." + model + ".MomentData.csv").Single(r => r[0] == key).Skip(1).Select(double.Parse)).ToList();

        /// <summary>
        /// Keeps every column of each row after the header, unlike the two helpers above, which
        /// drop column 0 and put a placeholder 0 first.
        /// </summary>
        private static List<List<double>> GripDist(string model, string size) =>
            CsvReaderBasic.ReadCsv("ActLibrary.Pressure." + model + "._" + size + ".Gripping_Distance.csv").Skip(1).Select(r => r.Select(double.Parse).ToList()).ToList();

        [Fact]
        public void TentativeSelectionListsTheFittingCandidatesWithTimeAndForceJudges()
        {
            // The inputs are a 5 mm stroke, a 0.11 s time limit, controller 1, fingers 0 and a
            // required force of 60 N.
            CalculationForGripper.MoveStroke = 5;
            CalculationForGripper.Time_Position = 0.11;
            CalculationForGripper.IController = 1;
            CalculationForGripper.IFingers = 0;
            CalculationForGripper.IGrippingForce = 60;
            // initialize_datatable runs after the inputs are set and before calc, which fills
            // CalcValueForGripper.CalcList.
            CalculationForGripper.initialize_datatable();
            CalculationForGripper.calc("Gripper");

            // Each row is an object array: model, size and a third field, then time, acceleration,
            // speed, force, and the time and force judges.
            var rows = CalcValueForGripper.CalcList;
            // FLSH only (two fingers, FENLATIA); the 3 mm stroke of size 16 is too short for 5 mm.
            Assert.Equal(new[] { "FLSH 16 6", "FLSH 20 5", "FLSH 20 9", "FLSH 25 7", "FLSH 25 11" }, rows.Select(r => r[0] + " " + r[1] + " " + r[2]));
            // FLSH-16: 5/50 + 50/2940 = 0.117 s > 0.11 s and 40 N < 60 N; FLSH-20: 0.104 s, 80 N.
            Assert.Equal(new object[] { "FLSH", "16", "6", "0.117", "0.3", "50", "40", R.ACTS_CS_00063, R.ACTS_CS_00063 }, rows[0]);
            // Skip(7) leaves only the time and force judges.
            Assert.Equal(new object[] { R.ACTS_CS_00062, R.ACTS_CS_00062 }, rows[1].Skip(7));
        }

        /// <summary>
        /// Controller 3 with fingers 0 lists only FFLD, and controller 2 with fingers 1 lists only
        /// GCKW; with a 2 mm stroke the list is not empty.
        /// </summary>
        [Theory]
        [InlineData(3, 0, "FFLD")]
        [InlineData(2, 1, "GCKW")]
        public void TentativeSelectionTakesTheModelOfTheControllerAndFingers(int controller, int fingers, string model)
        {
            CalculationForGripper.MoveStroke = 2;
            CalculationForGripper.IController = controller;
            CalculationForGripper.IFingers = fingers;
            CalculationForGripper.initialize_datatable();
            CalculationForGripper.calc("Gripper");

            Assert.NotEmpty(CalcValueForGripper.CalcList);
            Assert.All(CalcValueForGripper.CalcList, r => Assert.Equal(model, r[0]));
        }

        // Each detailed check of CheckItems on FLSH-16 (speed 5..50, acc 0.3 G, pushing 15 mm/s, rate 40..100 %,
        // finger 0.05 kg, vertical 120 N, MP/MR 0.9 Nm, MY 0.6 Nm), all other inputs passing.
        [Theory]
        [InlineData("Speed", 50, true)]
        [InlineData("Speed", 60, false)]
        [InlineData("AccDec", 0.3, true)]
        [InlineData("AccDec", 0.5, false)]
        [InlineData("PressSpeed", 15, true)]
        [InlineData("PressSpeed", 20, false)]
        [InlineData("PressRate", 70, true)]
        [InlineData("PressRate", 30, false)]   // below the minimum rate
        [InlineData("GripH", 30, false)]       // allowed H at L 15 and 70 %: 26.25 mm
        [InlineData("FingerMass", 0.05, true)]
        [InlineData("FingerMass", 0.06, false)]
        [InlineData("WorkMass", 1, true)]      // 1 × 5 × 9.8 / 2 = 24.5 N against 27 N at 70 %
        [InlineData("WorkMass", 2, false)]
        [InlineData("VerticalLoad", 120, true)]
        [InlineData("VerticalLoad", 150, false)]
        [InlineData("MP", 80, true)]           // 10 N × 80 mm = 0.8 Nm
        [InlineData("MP", 100, false)]
        [InlineData("MR", 90, true)]
        [InlineData("MR", 95, false)]
        [InlineData("MY", 60, true)]
        [InlineData("MY", 70, false)]
        public void DetailedChecksPassAndFailAgainstTheShippedTables(string item, double value, bool ok)
        {
            // The passing base: pushing 1 mm at 15 mm/s after 2 mm at 50 mm/s on a 3 mm stroke, at
            // 0.3 G both ways.
            var a = new CheckCondition.CheckConditionArgumentValue { Stroke = 3, MoveMethod = R.ACTS_CS_00041, Position = 2, Velocity = 50, Acc = 0.3, Decc = 0.3, PressDistance = 1, PressSpeed = 15 };
            // Index 0 of press is the placeholder, so press[2] and press[3] are the second and
            // third numbers of the pressure row, taken as the rate limits.
            List<double> press = Pressdata("FLSH", "16");
            var g = new G
            {
                GripDistH = 10, GripDistL = 15, FingerMass = 0.05, NumOfFinger = 2, WorkMass = 1, ConverFactor = 5,
                MPW1 = 10, MPDist = 10, MRW2 = 10, MRDist = 10, MYW3 = 10, MYDist = 10, PressRate = 70,
                Pressdata = press, PressRateMin = press[2], PressRateMax = press[3], Momentdata = Momentdata("FLSH", "FLSH-16"),
                GripDistdata = GripDist("FLSH", "16"), MoveMethod = R.ACTS_CS_00041
            };
            var check = new CheckCondition();
            bool result;
            string judge;
            // Each case moves one input off the base, calls its check and reads that check's
            // judge; MY is the default branch. Limits met exactly pass: MR is 10 N × 90 mm = 0.9
            // Nm, MY is 10 N × 60 mm = 0.6 Nm, and the vertical load is 120 N. Cases over the
            // limit fail: WorkMass 2 gives 49 N against 27 N, and MP at 100 mm gives 1.0 Nm.
            switch (item)
            {
                case "Speed": a.Velocity = value; result = check.CheckSpeedGripper(a, g); judge = check.CheckResultSpeedJudge; break;
                case "AccDec": a.Decc = value; result = check.CheckPressAccDecGripper(a, g); judge = check.CheckResultDecJudge; break;
                case "PressSpeed": a.PressSpeed = value; result = check.CheckPressSpeedGripper(a, g); judge = check.CheckResultPressSpeedJudge; break;
                case "PressRate": g.PressRate = value; result = check.CheckPressRateGrippingDist(g); judge = check.CheckResultPressRateJudge; break;
                case "GripH": g.GripDistH = value; result = check.CheckPressRateGrippingDist(g); judge = check.CheckResultPressRateJudge; break;
                case "FingerMass": g.FingerMass = value; result = check.CheckFingerWeight(g); judge = check.CheckResultFingerWeightJudge; break;
                case "WorkMass": g.WorkMass = value; result = check.CheckRequreGripForce(g); judge = check.CheckResultReqForceJudge; break;
                case "VerticalLoad": g.VerticalLoad = value; result = check.CheckVerticalLoadGripper(g); judge = check.CheckResultVerticalLoadJudge; break;
                case "MP": g.MPDist = value; result = check.CheckMPGripper(g); judge = check.CheckResultMPJudge; break;
                case "MR": g.MRDist = value; result = check.CheckMRGripper(g); judge = check.CheckResultMRJudge; break;
                default: g.MYDist = value; result = check.CheckMYGripper(g); judge = check.CheckResultMYJudge; break;
            }

            Assert.Equal(ok, result);
            Assert.Equal(ok ? R.ACTS_CS_00062 : R.ACTS_CS_00063, judge);
            // A failing grip height puts the ACTS_CS_00359 text in the press-rate spec.
            if (item == "GripH" && !ok)
            {
                Assert.Equal(R.ACTS_CS_00359, check.CheckResultPressRateSpec);
            }
        }

        /// <summary>
        /// With positioning (ACTS_CS_00040), a press speed of 99 still passes, and the press-rate
        /// check passes unjudged with the judge "-".
        /// </summary>
        [Fact]
        public void PushingChecksAreSkippedWhenPositioning()
        {
            var check = new CheckCondition();
            var g = new G { Pressdata = Pressdata("FLSH", "16"), MoveMethod = R.ACTS_CS_00040 };

            Assert.True(check.CheckPressSpeedGripper(new CheckCondition.CheckConditionArgumentValue { MoveMethod = R.ACTS_CS_00040, PressSpeed = 99 }, g));
            Assert.True(check.CheckPressRateGrippingDist(g));
            Assert.Equal("-", check.CheckResultPressRateJudge);
        }

        [Theory]
        [InlineData(70, 10, 10, 27.0, 1.0)]    // grip point within 20 mm: 14 N at 40 % to 40 N at 100 %
        [InlineData(100, 30, 40, 16.0, 0.4)]   // 50 mm away: scaled by 20 / 50
        public void PressingForceEstimateFollowsRateAndGripPoint(double rate, double l, double h, double force, double scale)
        {
            // The force runs linearly from 14 N at 40 % to 40 N at 100 %, a slope of 26 / 60 N per
            // %, so 70 % gives 14 + 30 × 26 / 60 = 27 N. At L 30 and H 40 the grip point is √(30²
            // + 40²) = 50 mm away, so both 40 N and the slope scale by 20 / 50, giving 16 N.
            var check = new CheckCondition();
            double result = check.CalcPressForceGripper(new G { Pressdata = Pressdata("FLSH", "16"), PressRate = rate, GripDistL = l, GripDistH = h });

            Assert.Equal(force, result, 6);
            Assert.Equal(26.0 / 60 * scale, check.Slope_gripper, 6);
            Assert.Equal(Math.Sqrt(l * l + h * h), check.DistLen_gripper, 6);
        }

        [Fact]
        public void PositionChartEndsAtTheTravelledDistance()
        {
            // Pushing 1 mm after a 5 mm move ends at 6 mm; CalcPositionChart also fills x_time,
            // and both time axes end at the same moment.
            var chart = new CalcChart();
            chart.CalcPositionChart(new CalcChartArgumentValue { MoveMethod = R.ACTS_CS_00041, Position = 5, Velocity = 50, Acc = 0.3, Dec = 0.3, PressVelocity = 15, PressDistance = 1 });

            Assert.Equal(chart.x_time.Last(), chart.x_time_posi.Last(), 6);
            Assert.Equal(6.0, chart.y_posi.Last(), 6);
        }

        // Every table name the screen builds (its sizes with the H rules of the size handler) is shipped;
        // GCKW reads only its pressure table.
        [Fact]
        public void EveryTableTheScreenBuildsIsShipped()
        {
            var sizes = new Dictionary<string, string[]>
            {
                ["FLSH"] = new[] { "16", "20", "25" },
                ["GCKW"] = new[] { "16", "20", "25" },
                ["FFLD"] = new[] { "04H", "08", "12H", "30", "30H", "50", "50H" },
            };
            foreach (var (model, list) in sizes)
            {
                foreach (string size in list)
                {
                    // The 11 entries are the placeholder plus ten pressure values; the 5 moment
                    // entries are the placeholder plus four values, read under keys such as
                    // FLSH-16.
                    Assert.Equal(11, Pressdata(model, size).Count);
                    if (model != "GCKW")
                    {
                        Assert.NotEmpty(GripDist(model, size));
                        Assert.Equal(5, Momentdata(model, model + "-" + size).Count);
                    }
                }
            }
        }
    }
}
