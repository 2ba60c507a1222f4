/*
 * Each test builds a fresh CalcChart or CheckCondition, passes one argument object, and checks the
 * bool result and the judge text the screens show: ACTS_CS_00062 for a pass and ACTS_CS_00063 for
 * a fail. The kinematic cases take 0.3 G as 2940 mm/s².
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ActLibrary;
using ActLibrary.DetailSelection;
using Xunit;
using R = ActLibrary.Properties.Resources;

namespace RXToolbox.Tests
{
    // The shared detailed-check core (CalcChart, CheckCondition, CsvReaderBasic) through small
    // tables in the shipped CSV formats (PayloadTable: Speed + one column per acceleration [G];
    // Stroke_Speed: Stroke, MaxSpeed, MaxPressSpeed).
    public class CoreCheckTests
    {
        /// <summary>
        /// The rows are 0, 250 and 500 mm/s, and each column after Speed is the payload curve of
        /// one acceleration, for example 12, 10, 6 for 0.3 G.
        /// </summary>
        private static readonly List<List<string>> PayloadTable = Rows("Speed,0.3,0.5,1.0", "0,12,10,6", "250,10,8,5", "500,6,5,3");
        /// <summary>
        /// Stroke 150 reads the 200 row, which gives 400 mm/s and press speed 20; stroke 350 is
        /// past the last row.
        /// </summary>
        private static readonly List<List<string>> SpeedTable = Rows("Stroke,MaxSpeed,MaxPressSpeed", "100,500,20", "200,400,20", "300,250,20");

        private static List<List<string>> Rows(params string[] lines) => lines.Select(l => l.Split(',').ToList()).ToList();

        /// <summary>
        /// 0.4 G takes the next heading up, 0.5. 1.2 G is past the last heading, so it fails yet
        /// still gets the 1.0 curve. 0.05 G is under AccMin, so it fails and gets the first curve.
        /// Deceleration passes in every case.
        /// </summary>
        [Theory]
        [InlineData(0.4, 0.3, 0.1, true, true, new double[] { 10, 8, 5 })]   // curve of the 0.5 G column
        [InlineData(1.2, 0.3, 0.1, false, true, new double[] { 6, 5, 3 })]   // over the table: last column
        [InlineData(0.05, 0.3, 0.1, false, true, new double[] { 12, 10, 6 })] // under AccMin
        public void CalcPayloadChartJudgesAccDecAndTakesTheCurveOfTheAcceleration(double acc, double dec, double min, bool accOk, bool decOk, double[] curve)
        {
            var chart = new CalcChart();
            bool result = chart.CalcPayloadChart(new CalcChartArgumentValue { Payloaddata = PayloadTable, Acc = acc, AccMin = min, Dec = dec, DecMin = min });

            Assert.Equal(accOk && decOk, result);
            Assert.Equal(accOk ? R.ACTS_CS_00062 : R.ACTS_CS_00063, chart.CheckResultAccJudge);
            Assert.Equal(decOk ? R.ACTS_CS_00062 : R.ACTS_CS_00063, chart.CheckResultDecJudge);
            // The spec is the last heading, 1.0 written as "1", plus the ACTS_CS_00124 text,
            // whatever the acceleration.
            Assert.Equal("1" + R.ACTS_CS_00124, chart.CheckResultAccSpec);
            Assert.Equal(new double[] { 0, 250, 500 }, chart.x_speed);
            Assert.Equal(curve, chart.y_payload);
        }

        /// <summary>
        /// Between 8 at 250 and 5 at 500, a speed of 375 mm/s gives 8 + 125 / 250 × (5 − 8) = 6.5.
        /// Masses of 2 + 3 pass and 2 + 5 fail, and past 500 mm/s the limit is 0.
        /// </summary>
        [Theory]
        [InlineData(3, 375, true, "6.5")]   // 5 kg against 6.5 kg interpolated at 375 mm/s
        [InlineData(5, 375, false, "6.5")]
        [InlineData(0, 600, false, "0")]    // beyond the curve nothing is allowed
        public void CheckPayloadSumsTheMassesAgainstTheCurveAtTheSpeed(double second, double velocity, bool ok, string spec)
        {
            var check = new CheckCondition();
            var payloads = new ObservableCollection<DataGrid_Payload> { new DataGrid_Payload { Column2 = 2, Column3 = second }, new DataGrid_Payload { Column2 = 50 } };
            bool result = check.CheckPayload(new CheckCondition.CheckConditionArgumentValue
            {
                Payloads = payloads, Velocity = velocity, X_speed = new List<double> { 0, 250, 500 }, Y_payload = new List<double> { 10, 8, 5 }
            });

            Assert.Equal(ok, result);
            // PayloadSet is 2 + second, so both values of the first row count and the 50 in the
            // second row does not.
            Assert.Equal(2 + second, check.PayloadSet);
            Assert.Equal(spec + R.ACTS_CS_00124, check.CheckResultPayloadSpec);
            Assert.Equal(ok ? R.ACTS_CS_00062 : R.ACTS_CS_00063, check.CheckResultPayloadJudge);
            Assert.Equal(ok, check.DrawPayloadChartFlag);
        }

        /// <summary>
        /// Distance adds the 10 mm press distance: 90 + 10 fits the 100 stroke, but 95 + 10 does
        /// not. Speed and press speed use the 200 row, and values equal to the limit pass.
        /// </summary>
        [Theory]
        [InlineData("Distance", 90, 400, 0, true)]
        [InlineData("Distance", 95, 400, 0, false)]   // 95 + 10 pushing > stroke 100
        [InlineData("Speed", 0, 400, 0, true)]        // stroke 150 -> row 200: 400 mm/s
        [InlineData("Speed", 0, 401, 0, false)]
        [InlineData("PressSpeed", 0, 0, 20, true)]
        [InlineData("PressSpeed", 0, 0, 25, false)]
        public void DistanceSpeedAndPressSpeedChecksAgainstStrokeAndStrokeSpeedTable(string item, double position, double velocity, double pressSpeed, bool ok)
        {
            var check = new CheckCondition();
            var a = new CheckCondition.CheckConditionArgumentValue
            {
                Stroke = item == "Distance" ? 100 : 150, Position = position, PressDistance = 10, Velocity = velocity,
                PressSpeed = pressSpeed, MoveMethod = R.ACTS_CS_00041, Speeddata = SpeedTable
            };
            bool result = item == "Distance" ? check.CheckDistance(a) : item == "Speed" ? check.CheckSpeed(a) : check.CheckPressSpeed(a);
            string judge = item == "Distance" ? check.CheckResultDistJudge : item == "Speed" ? check.CheckResultSpeedJudge : check.CheckResultPressSpeedJudge;

            Assert.Equal(ok, result);
            Assert.Equal(ok ? R.ACTS_CS_00062 : R.ACTS_CS_00063, judge);
            Assert.Equal(ok, check.DrawSpeedChartFlag);
        }

        [Fact]
        public void SpeedChecksFailWithoutAStrokeRowAndPressSpeedIsNotJudgedWhenPositioning()
        {
            var check = new CheckCondition();
            var a = new CheckCondition.CheckConditionArgumentValue { Stroke = 350, Velocity = 100, PressSpeed = 5, MoveMethod = R.ACTS_CS_00040, Speeddata = SpeedTable };

            // Stroke 350 finds no row, so the speed check fails with the spec "-".
            Assert.False(check.CheckSpeed(a));
            Assert.Equal("-", check.CheckResultSpeedSpec);
            // Under ACTS_CS_00040 press speed is not judged: the check returns true with the judge
            // "-".
            Assert.True(check.CheckPressSpeed(a));
            Assert.Equal("-", check.CheckResultPressSpeedJudge);
        }

        /// <summary>
        /// Ramping to 200 mm/s takes 200 / 2940 s over 200² / 5880 mm, so 100 mm with two ramps
        /// totals 0.5 s plus one ramp time. A 10 mm move cannot reach 1000 mm/s and peaks at √(10 ×
        /// 2940). The third case ramps down to 20 mm/s, cruises the rest of the 100 mm, then pushes
        /// 5 mm for 0.25 s.
        /// </summary>
        [Theory]
        [InlineData(100, 200, 0, 0, 0.5 + 200 / 2940.0, 200)]                     // trapezoid: reaches 200 mm/s
        [InlineData(10, 1000, 0, 0, 2 * 0.058321184351980436, 171.46428199482247)] // triangle: peak sqrt(10 * 2940)
        [InlineData(100, 200, 20, 5, (200 + 180) / 2940.0 + (100 - (2 * 200 * 200 - 20 * 20) / 5880.0) / 200 + 5 / 20.0, 200)] // slows to 20 mm/s, pushes 5 mm
        public void CalcSpeedChartBuildsTheProfileOverThePositionAndThePushingPhase(double position, double velocity, double pressVelocity, double pressDistance, double total, double peak)
        {
            var chart = new CalcChart();
            bool result = chart.CalcSpeedChart(new CalcChartArgumentValue
            {
                Position = position, Velocity = velocity, Acc = 0.3, Dec = 0.3, PressVelocity = pressVelocity, PressDistance = pressDistance,
                MoveMethod = pressDistance > 0 ? R.ACTS_CS_00041 : R.ACTS_CS_00040
            });

            Assert.True(result);
            Assert.Equal(total, chart.x_time.Last(), 9);
            Assert.Equal(total, chart.CalcChartLifeTime[4], 9);
            Assert.Equal(peak, chart.y_speed.Max(), 6);
            // The area under the profile is the distance travelled.
            double travelled = Enumerable.Range(1, chart.x_time.Count - 1).Sum(i => (chart.x_time[i] - chart.x_time[i - 1]) * (chart.y_speed[i] + chart.y_speed[i - 1]) / 2);
            Assert.Equal(position + pressDistance, travelled, 6);
            // Positioning gives exactly four points, ending at 0; pushing ends with 20, 20 and 0
            // from the fifth point on.
            Assert.Equal(pressDistance > 0 ? new double[] { 20, 20, 0 } : new double[] { 0 }, chart.y_speed.Skip(pressDistance > 0 ? 4 : 3));
        }

        [Fact]
        public void ErrorPathsKeepTheTimeAxisAndGiveNullForAMissingTable()
        {
            var chart = new CalcChart();
            // A zero velocity fails and leaves the time axis at its single starting 0.
            Assert.False(chart.CalcSpeedChart(new CalcChartArgumentValue { Position = 100, Velocity = 0, Acc = 0.3, Dec = 0.3 }));
            Assert.Equal(new double[] { 0 }, chart.x_time);
            // An empty payload table fails and the acc judge reads as failed.
            Assert.False(chart.CalcPayloadChart(new CalcChartArgumentValue { Payloaddata = new List<List<string>>(), Acc = 0.3, Dec = 0.3 }));
            Assert.Equal(R.ACTS_CS_00063, chart.CheckResultAccJudge);
            // A resource name with nothing embedded under it gives null rather than an empty
            // table.
            Assert.Null(CsvReaderBasic.ReadCsv("ActLibrary.NoSuch.PayloadTable.csv"));
        }
    }
}
