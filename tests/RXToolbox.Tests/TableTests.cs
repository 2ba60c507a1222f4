/*
 * Tests the Table (FLCR) screen's code: the tentative selection through the static
 * CalculationForTable inputs and calc, and CheckMoment's three judges of length, moment and guide
 * life. It also checks the pressure rows and the catalogue table names for each pair in SizeLeads.
 * Tentative tests set every static and call initialize_datatable before calc, which writes one row
 * per size and lead into CalcValueForTable.CalcList. Detail tests read the tables themselves,
 * build a payload curve and pass it with the move to CheckCondition.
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
    // The Table (FLCR) screen's jobs through ActLibrary, as Table_Selection calls it, with the shipped data.
    public class TableTests
    {
        /// <summary>
        /// The six size and lead pairs, with unpadded leads; table names and pressure keys put "0"
        /// in front of the lead.
        /// </summary>
        private static readonly (string Size, string Lead)[] SizeLeads = { ("16", "2"), ("16", "8"), ("20", "2"), ("20", "8"), ("25", "2"), ("25", "6") };

        [Theory]
        [InlineData(50, 0.6, 2, 1, "16", "02", "0.53", true)]   // 100 mm/s, 0.3 G: 0.53 s, 2 kg of 4
        [InlineData(50, 0.6, 2, 1, "16", "08", "0.26", false)]  // payload over 1.5 kg
        [InlineData(50, 0.5, 2, 1, "16", "02", "0.53", false)]  // over the tact time
        [InlineData(50, 0.6, 3, 2, "16", "02", "0.53", false)]  // vertical allows 2 kg
        [InlineData(200, 2.5, 1, 1, "16", "02", "2.03", false)] // size 16 has no stroke 200
        public void TentativeSelectionJudgesEveryCandidate(int stroke, double tact, double payload, int direction, string size, string lead, string time, bool ok)
        {
            CalculationForTable.StrokeForData = stroke;
            CalculationForTable.Stroke = stroke;
            CalculationForTable.Time_Position = tact;
            CalculationForTable.PayLoad = payload;
            CalculationForTable.IDirection = direction;
            // Controller 2 and option 1 are fixed for every case; only stroke, tact, payload and
            // direction vary.
            CalculationForTable.IController = 2;
            CalculationForTable.IOption = 1;
            CalculationForTable.initialize_datatable();
            CalculationForTable.calc("Table");

            // One candidate per SizeLeads pair, whatever the inputs.
            Assert.Equal(6, CalcValueForTable.CalcList.Count);
            List<string> row = CalcValueForTable.CalcList.Single(r => r[1] == size && r[2] == lead);
            Assert.Equal(8, row.Count);
            // Trace: 0.3 G is 2940 mm/s², so each ramp to 100 mm/s takes 0.034 s over 1.7 mm. The
            // remaining 46.6 mm take 0.466 s, for 0.53 s. At a 200 mm stroke, 196.6 mm take 1.97
            // s, plus 0.07 s of ramps, for 2.03 s.
            Assert.Equal(time, row[3]);
            // Column 7 is the overall judge; the cases show a row failing on payload, on tact time
            // or on stroke alone.
            Assert.Equal(ok ? R.ACTS_CS_00062 : R.ACTS_CS_00063, row[7]);
        }

        [Theory]
        [InlineData(1, 10, true, true, true)]
        [InlineData(1, 130, false, true, true)]  // offset over 120 mm
        [InlineData(6, 100, true, true, false)]  // load factor 0.86: life 2350 km of 3000
        [InlineData(10, 100, true, false, false)] // load factor 1.44
        public void CheckMomentJudgesLengthMomentAndGuideLife(double mass, double c, bool lengthOk, bool momentOk, bool lifeOk)
        {
            var check = new CheckCondition();
            bool result = check.CheckMoment(MomentArgs("FLCR-20G02050", mass, c));

            // CheckMoment returns true only when all three judges pass; the 130 mm case fails on
            // length alone.
            Assert.Equal(lengthOk && momentOk && lifeOk, result);
            Assert.Equal(lengthOk ? R.ACTS_CS_00062 : R.ACTS_CS_00063, check.CheckResultABCLengthJudge);
            Assert.Equal(momentOk ? R.ACTS_CS_00062 : R.ACTS_CS_00063, check.CheckResultMomentJudge);
            Assert.Equal(lifeOk ? R.ACTS_CS_00062 : R.ACTS_CS_00063, check.CheckResultGuideLifetimeJudge);
            // Moment and life values are written as numbers even when a judge fails.
            Assert.True(double.TryParse(check.CheckResultMomentSet, out _));
            Assert.True(double.TryParse(check.CheckResultGuideLifetimeSet, out _));
        }

        [Fact]
        public void CheckMomentWithoutALifeTimeRowFails()
        {
            var check = new CheckCondition();
            // For this model with no life-time row, the check returns false and the moment spec
            // stays "-".
            Assert.False(check.CheckMoment(MomentArgs("FLCR-20G06050", 1, 10)));
            Assert.Equal("-", check.CheckResultMomentSpec);
        }

        [Fact]
        public void PressureRowsOfEverySizeAndLeadGiveTheForceRange()
        {
            List<List<string>> data = CsvReaderBasic.ReadCsv("ActLibrary.Pressure.FLCR.Pressure.csv");
            foreach (var (size, lead) in SizeLeads)
            {
                // Keys are "FLCR-" + size + "G0" + lead, such as FLCR-16G02; Single fails if a key
                // is missing or duplicated.
                List<string> row = data.Single(r => r[0] == "FLCR-" + size + "G0" + lead);
                int[] values = row.Skip(1).Select(int.Parse).ToArray();
                Assert.Equal(3, values.Length);
                // Each row holds a positive force and a rate range whose lower bound is below its
                // upper bound.
                Assert.True(values[0] > 0 && values[1] < values[2]);
            }
            Assert.Equal(new[] { "200", "30", "70" }, data.Single(r => r[0] == "FLCR-20G02").Skip(1));
        }

        [Fact]
        public void EveryCatalogueTableTheScreenBuildsIsShipped()
        {
            foreach (string posture in new[] { "Horizontal", "Vertical" })
            foreach (string ctrl in new[] { "FENLATIA", "ECG" })
            foreach (var (size, lead) in SizeLeads)
            foreach (string stroke in new[] { "_100", "_125" })
            foreach (string option in new[] { "標準", "P4" })
            {
                // 2 postures x 2 controllers x 6 pairs x 2 strokes x 2 options = 96 prefixes. Each
                // prefix needs a payload table and a stroke-speed table of more than one row, and
                // the prefix is the failure message.
                string prefix = "ActLibrary." + posture + "." + ctrl + ".FLCR._" + size + "._0" + lead + "." + stroke + "." + option + ".";
                Assert.True(CsvReaderBasic.ReadCsv(prefix + "PayloadTable.csv")?.Count > 1, prefix);
                Assert.True(CsvReaderBasic.ReadCsv(prefix + "Stroke_Speed.csv")?.Count > 1, prefix);
            }
        }

        [Fact]
        public void DetailJudgementOfATentativeCandidatePassesWithTheShippedTables()
        {
            // Size 16, lead 8, stroke 50, horizontal, ECG, standard: 0.3 G, 400 mm/s, 1.5 kg as the tentative row gives them.
            string prefix = "ActLibrary.Horizontal.ECG.FLCR._16._08._100.標準.";
            // The payload, distance and speed checks share one argument set, and each must pass
            // with the values the tentative row gave.
            var chart = new CalcChart();
            Assert.True(chart.CalcPayloadChart(new CalcChartArgumentValue
            {
                Payloaddata = CsvReaderBasic.ReadCsv(prefix + "PayloadTable.csv"), Acc = 0.3, AccMin = 0.1, Dec = 0.3, DecMin = 0.1
            }));
            var check = new CheckCondition();
            var args = new CheckCondition.CheckConditionArgumentValue
            {
                Payloads = new ObservableCollection<DataGrid_Payload> { new DataGrid_Payload { Column2 = 1.5 } },
                Stroke = 50, Position = 50, Velocity = 400, MoveMethod = R.ACTS_CS_00040,
                X_speed = chart.x_speed, Y_payload = chart.y_payload, Speeddata = CsvReaderBasic.ReadCsv(prefix + "Stroke_Speed.csv")
            };
            Assert.True(check.CheckPayload(args));
            Assert.True(check.CheckDistance(args));
            Assert.True(check.CheckSpeed(args));
        }

        /// <summary>
        /// Four payload rows: the mass, then 10, 10 and c. The 130 mm value of c fails the length
        /// judge. ABuff 15, 0.3 G and the posture stay fixed for every case.
        /// </summary>
        private static CheckCondition.CheckConditionArgumentValue MomentArgs(string model, double mass, double c) => new()
        {
            Act = "FLCR", Model = model, ABuff = 15, Acc = 0.3, Decc = 0.3, Posture = R.ACTS_CS_00068,
            Payloads = new ObservableCollection<DataGrid_Payload>
            {
                new DataGrid_Payload { Column2 = mass }, new DataGrid_Payload { Column2 = 10 },
                new DataGrid_Payload { Column2 = 10 }, new DataGrid_Payload { Column2 = c }
            }
        };
    }
}
