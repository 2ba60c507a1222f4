/*
 * Drives the Guide screen's selection code in ActLibrary against the shipped CSV tables. The
 * tentative selection runs through the static CalculationForGuide fields and calc, and the detail
 * checks run through CheckCondition, fed with curves that CalcChart builds. Tentative tests must
 * set every static input before initialize_datatable and calc, because calc reads those fields and
 * writes its candidates into the shared CalcValueForGuide.CalcList. Detail tests build a chart
 * from a table first, then pass its x_speed with y_payload or y_thrust to the check. The check
 * returns the judge and also fills its result strings.
 */
using System.Collections.Generic;
using System.Linq;
using ActLibrary;
using ActLibrary.DetailSelection;
using Xunit;
using R = ActLibrary.Properties.Resources;

namespace RXToolbox.Tests
{
    // The Guide screen (GSTG, GSTS, GSTL, LRXG-STG) through ActLibrary as Guide_Selection calls it,
    // with the shipped catalogue, chart, moment and pressure tables.
    public class GuideTests
    {
        /// <summary>
        /// Embedded-resource name of one guide table set, with the posture put in at {0}; the tests
        /// append the table file name.
        /// </summary>
        private const string Prefix = "ActLibrary.{0}.ECG.GSTG._20.GE._06._050.標準_G.";

        /// <summary>
        /// Finds the one candidate whose columns 0, 1 and 3 hold the model, size and lead; Single
        /// throws when there is none or there are several, so a missing or duplicated candidate
        /// fails the test.
        /// </summary>
        private static List<object> Row(string model, string size, string lead) =>
            CalcValueForGuide.CalcList.Single(r => (string)r[0] == model && (string)r[1] == size && (string)r[3] == lead);

        [Theory]
        // transport, horizontal, FENLATIA, 6 kg: lead 6 allows 8 kg, lead 9 only 5 kg; no stopper judge
        [InlineData(1, 1, 6, 0, 0, "GSTG", "6", "00062", "-", "9", "00063", "-")]
        // stopper, LRX: 30 kg at 30 m/min is 3.75 J, over 1.35 J of size 20, within 3.84 J of size 32
        [InlineData(2, 3, 0, 30, 30, "LRXG-STG", "6", "00062", "00063", "6", "00062", "00062")]
        public void TentativeSelectionJudgesEachCandidate(int use, int ctrl, double payload, double workWeight, double workSpeed,
            string model, string leadA, string judgeA1, string judgeA2, string leadB, string judgeB1, string judgeB2)
        {
            // These statics are the screen inputs calc reads; all of them are set here, since
            // values left by an earlier test would otherwise carry over.
            CalculationForGuide.IUse = use;
            CalculationForGuide.StrokeForData = 50;
            CalculationForGuide.Stroke = 50;
            CalculationForGuide.Time_Position = 1;
            CalculationForGuide.PayLoad = payload;
            CalculationForGuide.IDirection = 1;
            CalculationForGuide.IController = ctrl;
            CalculationForGuide.IOption = 1;
            CalculationForGuide.WorkWeight = workWeight;
            CalculationForGuide.WorkSpeed = workSpeed;
            // Resets the candidate table before calc fills it again.
            CalculationForGuide.initialize_datatable();
            CalculationForGuide.calc("Guide");

            // Maps the judge keys in InlineData to the resource strings the rows hold; any other
            // key stands for the "-" of an unjudged column.
            string J(string key) => key == "00062" ? R.ACTS_CS_00062 : key == "00063" ? R.ACTS_CS_00063 : "-";
            Assert.All(CalcValueForGuide.CalcList, r => Assert.Equal(10, r.Count));
            Assert.All(CalcValueForGuide.CalcList, r => Assert.Equal(R.ACTS_CS_00000, r[2])); // the screen's "motor set" column
            // Only controller 3 yields LRXG-STG rows, and then it yields no other model.
            Assert.All(CalcValueForGuide.CalcList, r => Assert.Equal(ctrl == 3, (string)r[0] == "LRXG-STG"));
            List<object> a = Row(model, "20", leadA);
            // The second candidate is size 20 in the transport case and size 32 in the stopper
            // case, where size 20 fails the energy limit.
            List<object> b = Row(model, use == 1 ? "20" : "32", leadB);
            // Trace: 0.3 G is 2940 mm/s², so reaching 300 mm/s takes 0.102 s over 15.3 mm. The two
            // ramps use 30.6 mm, and the remaining 19.4 mm at 300 mm/s take 0.065 s, for 0.27 s in
            // all.
            Assert.Equal("0.27", a[4]); // 50 mm at 300 mm/s and 0.3 G: trapezoid
            Assert.Equal(new object[] { J(judgeA1), J(judgeA2) }, new[] { a[8], a[9] });
            Assert.Equal(new object[] { J(judgeB1), J(judgeB2) }, new[] { b[8], b[9] });
        }

        [Theory]
        [InlineData(7, true)]
        [InlineData(8, false)]  // 7.33 kg allowed at 200 mm/s
        public void PayloadCheckReadsTheShippedHorizontalTable(double totalWeight, bool ok)
        {
            // CalcPayloadChart returns true once the table yields a curve; CheckPayloadGuide then
            // reads the allowed weight off x_speed and y_payload at the 200 mm/s velocity.
            var chart = new CalcChart();
            Assert.True(chart.CalcPayloadChart(new CalcChartArgumentValue
            {
                Payloaddata = CsvReaderBasic.ReadCsv(string.Format(Prefix, "Horizontal") + "PayloadTable.csv"), Acc = 0.3, AccMin = 0.1, Dec = 0.3, DecMin = 0.1
            }));
            // 7 kg is within the 7.33 kg the curve allows and 8 kg is not. The spec string shows
            // that limit whether or not the check passes, and PayloadSet echoes the weight given.
            var check = new CheckCondition();
            bool result = check.CheckPayloadGuide(new CheckCondition.CheckConditionArgumentValue
            {
                TotalWeightGuide = totalWeight, Velocity = 200, X_speed = chart.x_speed, Y_payload = chart.y_payload
            });

            Assert.Equal(ok, result);
            Assert.Equal("7.33" + R.ACTS_CS_00124, check.CheckResultPayloadSpec);
            Assert.Equal(totalWeight, check.PayloadSet);
        }

        [Theory]
        [InlineData(5, true)]   // 0.3 x 0.1 x 10 kg x 9.8 x 5 = 14.7 N
        [InlineData(10, false)] // 29.4 N, over 26.79 N at 200 mm/s
        public void ThrustCheckReadsTheVerticalTableAsThrust(double works, bool ok)
        {
            // The vertical payload table is read here as a thrust curve, so CalcThustChart fills
            // y_thrust for the check.
            var chart = new CalcChart();
            Assert.True(chart.CalcThustChart(new CalcChartArgumentValue
            {
                Payloaddata = CsvReaderBasic.ReadCsv(string.Format(Prefix, "Vertical") + "PayloadTable.csv"), Acc = 0.3, AccMin = 0.1, Dec = 0.3, DecMin = 0.1
            }));
            // Only asserts that the horizontal stroke-speed table of the same set is shipped; the
            // thrust check is not given it.
            Assert.NotNull(CsvReaderBasic.ReadCsv(string.Format(Prefix, "Horizontal") + "Stroke_Speed.csv"));
            var check = new CheckCondition();
            // Trace for 10 works: 0.3 x 0.1 x 10 kg x 9.8 x 10 = 29.4 N, which is above the 26.79
            // N the curve gives at 200 mm/s, so the judge is the failing string.
            bool result = check.CalcGuideThrust(new CheckCondition.CheckConditionArgumentValue
            {
                Coef1_Set = 0.3, Coef2_Set = 0.1, Mass6_Set = 10, Num6_Set = works, Velocity = 200, X_speed = chart.x_speed, Y_thrust = chart.y_thrust
            });

            Assert.Equal(ok, result);
            Assert.Equal("26.79" + R.ACTS_CS_00124, check.CheckResultThrustSpec);
            Assert.Equal(ok ? R.ACTS_CS_00062 : R.ACTS_CS_00063, check.CheckResultThrustJudge);
        }

        [Theory]
        [InlineData("LateralLoad", 3, 0, 0, true)]   // 10 N + 3 kg x 9.8 = 39.4 N of 40 N
        [InlineData("LateralLoad", 4, 0, 0, false)]
        [InlineData("MP_MR", 2, 100, 0, true)]       // 2 kg at 100 + 20 mm: 2.35 Nm of 10 Nm
        [InlineData("MP_MR", 10, 100, 0, false)]
        [InlineData("MY", 5, 150, 0, true)]          // 8.33 Nm of 10 Nm
        [InlineData("MY", 5, 200, 0, false)]
        [InlineData("Impact", 10, 0, 20, true)]      // 0.56 J of 1.35 J
        [InlineData("Impact", 10, 0, 40, false)]     // 2.22 J
        [InlineData("Impact", 60, 0, 1, false)]      // over 50 kg
        public void GuideChecksAgainstTheShippedMomentData(string item, double mass, double distance, double speed, bool ok)
        {
            // The moment row keyed GSTG-M-20-50: columns 1 to 4 give the lateral-load and moment
            // limits, and column 7 gives the lateral offset.
            List<string> moment = CsvReaderBasic.ReadCsv("ActLibrary.LifeTime.GSTG.MomentData.csv").Single(r => r[0] == "GSTG-M-20-50");
            // One argument set serves all four checks, and each check reads only its own fields;
            // the InlineData mass is copied into every mass field, so it applies whichever check
            // runs.
            var a = new CheckCondition.CheckConditionArgumentValue
            {
                Posture = R.ACTS_CS_00068, LateralW_Set = 10, TotalWeightGuide = mass,
                LateralW_Max = double.Parse(moment[1]), MP_Max = double.Parse(moment[2]), MY_Max = double.Parse(moment[3]),
                MR_Max = double.Parse(moment[4]), LateralW_L_offset = double.Parse(moment[7]),
                Mass2_Set = mass, dist2_Set = distance, Mass4_Set = mass, dist4_Set = distance,
                Impact_Max = 50, Impact_E = 1.35, Mass5_Set = mass, velo5_Set = speed
            };
            var check = new CheckCondition();
            // Any item other than the three names runs the impact check. Speed is in m/min: 10 kg
            // at 20 m/min is 0.333 m/s, giving 0.5 x 10 x 0.333² = 0.56 J, and 40 m/min gives 2.22
            // J, above Impact_E. 60 kg fails on Impact_Max whatever the speed.
            bool result = item switch
            {
                "LateralLoad" => check.CalcGuideLateralLoad(a),
                "MP_MR" => check.CalcGuideMP_MR(a),
                "MY" => check.CalcGuideMY(a),
                _ => check.CalcGuideImpact(a)
            };
            string judge = item switch
            {
                "LateralLoad" => check.CheckResultLateralLoadJudge,
                "MP_MR" => check.CheckResultMTJudge,
                "MY" => check.CheckResultMYJudge,
                _ => check.CheckResultImpactJudge
            };

            // The failing lateral case: 10 N + 4 kg x 9.8 = 49.2 N, over the 40 N limit.
            Assert.Equal(ok, result);
            Assert.Equal(ok ? R.ACTS_CS_00062 : R.ACTS_CS_00063, judge);
            // Every check here sets DrawPayloadChartFlag, whether it passes or fails.
            Assert.True(check.DrawPayloadChartFlag);
        }

        [Fact]
        public void ImpactChartCapsTheMassAndFollowsTheEnergy()
        {
            var chart = new CalcChart();
            // The curve has 51 points ending at 35 m/min. Its first mass is the 50 kg limit, and
            // its last is the mass whose energy equals 1.35 J, which is 2E/v².
            chart.CaliculateChartGuideImpact(50, 1.35, 20, 10, 35);

            Assert.Equal(51, chart.x_impact_speed.Count);
            Assert.Equal(35, chart.x_impact_speed.Last());
            Assert.Equal(50, chart.y_impactmass.First());
            Assert.Equal(7.93, chart.y_impactmass.Last(), 2); // 2 x 1.35 J / (35/60 m/s)^2
        }

        [Theory]
        [InlineData("GSTG", "GSTG-M-20GE-06", 200)]
        [InlineData("LRXG_STG", "LRXG-STG-M-32E-06", 500)]
        public void PressureTableHoldsTheKeysTheScreenBuilds(string model, string key, int maxForce)
        {
            // Each pressure row has its key in column 0, followed by three integers: the maximum
            // force of the model, then 30 and 70 for both models.
            List<string> row = CsvReaderBasic.ReadCsv("ActLibrary.Pressure." + model + ".Pressure.csv").Single(r => r[0] == key);

            Assert.Equal(new[] { maxForce, 30, 70 }, row.Skip(1).Select(int.Parse));
        }
    }
}
