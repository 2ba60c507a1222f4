/*
 * Drives the Rod screen's ActLibrary code with the shipped tables. The tentative selection runs
 * through the static Calculation fields and calc, which fills CalcValue.CalcList with one string
 * row per candidate. The detail checks of CheckCondition read a stroke-speed table or payload rows
 * and leave their spec and judge strings on the instance. The static inputs must be set, and
 * initialize_datatable called, before each calc; the first test does this twice, changing only
 * IOption. The last test rebuilds every table name the screen can form and confirms that each one
 * is shipped.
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
    // The Rod screen (EBR, GSSD2) through ActLibrary as Rod_Selection calls it, with the shipped data.
    public class RodTests
    {
        [Fact]
        public void TentativeSelectionJudgesEveryCandidateOnTimeStrokeAndPayload()
        {
            // StrokeForData and Stroke both carry the 300 mm stroke; each candidate is judged
            // against a 1.5 s tact and 15 kg.
            Calculation.StrokeForData = 300;
            Calculation.Stroke = 300;
            Calculation.Time_Position = 1.5;
            Calculation.PayLoad = 15;
            Calculation.IDirection = 1;
            Calculation.IController = 1;
            Calculation.IOption = 1;
            Calculation.initialize_datatable();
            Calculation.calc("Rod");

            List<List<string>> rows = CalcValue.CalcList;
            Assert.Equal(24, rows.Count);
            // Trace of the EBR05 row: 0.3 G is 2940 mm/s², so reaching 500 mm/s takes 0.17 s over
            // 42.5 mm. The two ramps use 85 mm, and 215 mm at 500 mm/s take 0.43 s, for 0.77 s.
            // For lead 2, each ramp takes 0.034 s over 1.7 mm, and 296.6 mm at 100 mm/s take 2.97
            // s, for 3.03 s, which is over the tact.
            Assert.All(rows, r => Assert.Equal(9, r.Count));
            // EBR05 lead 10: 500 mm/s at 0.3 G moves 300 mm in 0.77 s, 15 kg <= 20 kg.
            Assert.Equal(new[] { "EBR", "05", R.ACTS_CS_00064, "10", "0.77", "0.3", "500", "20", R.ACTS_CS_00062 },
                rows.Single(r => r[0] == "EBR" && r[1] == "05" && r[2] == R.ACTS_CS_00064 && r[3] == "10"));
            // Lead 2 (100 mm/s) takes 3.03 s; the 100 mm GSSD2 strokes are too short.
            Assert.Equal(R.ACTS_CS_00063, rows.Single(r => r[1] == "05" && r[2] == R.ACTS_CS_00000 && r[3] == "02")[8]);
            Assert.All(rows.Where(r => r[0] == "GSSD2"), r => Assert.Equal(R.ACTS_CS_00063, r[8]));

            // Recomputing with option 4 leaves 18 EBR rows and drops every GSSD2 row, so the
            // candidate list follows the option as well as the catalogue.
            Calculation.IOption = 4;   // UV resistant (P4): EBR only
            Calculation.initialize_datatable();
            Calculation.calc("Rod");
            Assert.Equal(18, CalcValue.CalcList.Count(r => r[0] == "EBR"));
            Assert.DoesNotContain(CalcValue.CalcList, r => r[0] == "GSSD2");
        }

        [Theory]
        [InlineData("EBR._05.GE._10.標準_G", 400, true, "400")]
        [InlineData("EBR._05.GE._10.標準_G", 450, false, "400")]
        [InlineData("EBR._05.GE.10.標準_G", 400, false, null)]   // no table: not judged
        public void CheckStrokeAgainstTheLongestStrokeOfTheStrokeSpeedTable(string table, double stroke, bool ok, string max)
        {
            // CheckStroke takes the longest stroke in the given table as its limit, so 400 passes
            // at the limit and 450 exceeds it. Without the "_" before the lead, the name matches
            // no resource and ReadCsv returns null. The spec then stays "-" and the judge is the
            // failing string.
            var check = new CheckCondition();
            bool result = check.CheckStroke(new CheckCondition.CheckConditionArgumentValue
            {
                Stroke = stroke,
                Speeddata = CsvReaderBasic.ReadCsv("ActLibrary.Horizontal.FENLATIA." + table + ".Stroke_Speed.csv")
            });

            Assert.Equal(ok, result);
            Assert.Equal(max == null ? "-" : max + R.ACTS_CS_00124, check.CheckResultStrokeSpec);
            Assert.Equal(ok ? R.ACTS_CS_00062 : R.ACTS_CS_00063, check.CheckResultStrokeJudge);
        }

        [Theory]
        [InlineData(20, 10, true, "10.2")]    // 5 kg; 2 N·m at the 20 mm offset bears 10.2 kg
        [InlineData(10, 50, false, "4.08")]   // the 50 mm overhung is the longer arm
        public void CheckMomentEBRAgainstThePayloadTheMomentBearsAtTheCentreOfGravity(double offsetA, double overhungC, bool ok, string spec)
        {
            // Only Column2 and Column3 of the four payload rows are filled. Row 1 gives 2 + 3 = 5
            // kg, which is PayloadSet. Row 2 gives the offset and row 4 the overhung, echoed in
            // OffsetEBR and OverhungEBR.
            var check = new CheckCondition();
            var payloads = new ObservableCollection<DataGrid_Payload>
            {
                new DataGrid_Payload { Column2 = 2, Column3 = 3 },
                new DataGrid_Payload { Column2 = offsetA, Column3 = offsetA },
                new DataGrid_Payload { Column2 = 30, Column3 = 30 },
                new DataGrid_Payload { Column2 = overhungC, Column3 = overhungC },
            };
            // The spec is the mass 2 N·m bears at the longer of offset and overhung. For a 20 mm
            // offset that is 2 / (9.8 x 0.020) = 10.2 kg, so 5 kg passes. For a 50 mm overhung it
            // is 2 / (9.8 x 0.050) = 4.08 kg, so 5 kg fails.
            bool result = check.CheckMomentEBR(new CheckCondition.CheckConditionArgumentValue
            {
                Payloads = payloads, Model = "EBR05", Posture = R.ACTS_CS_00068
            });

            Assert.Equal(ok, result);
            Assert.Equal(5, check.PayloadSet);
            Assert.Equal(offsetA, check.OffsetEBR);
            Assert.Equal(overhungC, check.OverhungEBR);
            Assert.Equal(spec + R.ACTS_CS_00124, check.CheckResultMomentSpec);
            Assert.Equal(ok ? R.ACTS_CS_00062 : R.ACTS_CS_00063, check.CheckResultMomentJudge);
        }

        [Fact]
        public void MomentChartCurveOfTheEbrModel()
        {
            // As the moment charts: 0 mm up past 1.5 times the longer arm (75 -> 100 mm); 2 N·m at 100 mm bears 2.04 kg.
            var chart = new CalcChart();
            chart.CalcChartEBRMomentHorizon(new CheckCondition.CheckConditionArgumentValue { Model = "EBR05" }, 20, 50);
            Assert.Equal(100, chart.x_offset.Last());
            Assert.Equal(65, chart.y_payload_offset[0]);
            Assert.Equal(2.04, chart.y_payload_offset.Last(), 2);

            // The same chart object is reused; GSSD220 yields no curve, and x_offset is empty
            // afterwards even though the EBR05 call had filled it.
            chart.CalcChartEBRMomentHorizon(new CheckCondition.CheckConditionArgumentValue { Model = "GSSD220" }, 20, 50);
            Assert.Empty(chart.x_offset);
        }

        [Fact]
        public void PressureRateRowOfTheModelKey()
        {
            // As CheckPressRate: the row whose column 0 is the key, columns 1-3 as integers.
            List<string> row = CsvReaderBasic.ReadCsv("ActLibrary.Pressure.EBR.Pressure.csv").First(r => r[0] == "EBR-05GL-02");
            // The key row gives 500, 20 and 70. First is used here, so a duplicated key would not
            // fail this test.
            Assert.Equal(new[] { 500, 20, 70 }, row.Skip(1).Select(int.Parse));
            Assert.Contains(CsvReaderBasic.ReadCsv("ActLibrary.Pressure.GSSD2.Pressure.csv"), r => r[0] == "GSSD2-20GE-09");
        }

        [Fact]
        public void EveryTableNameTheScreenBuildsIsShipped()
        {
            // The names CreateCsvPathEBR / CreateCsvPathGSSD2 build for every choice the condition tab offers.
            var names = new List<string>();
            // Each size key maps to the leads offered for it. EBR names take three controller and
            // option patterns and two motor sets; GSSD2 names take two controllers and two
            // strokes.
            var ebr = new Dictionary<string, string[]> { ["04"] = new[] { "06", "12" }, ["05"] = new[] { "02", "05", "10", "20" }, ["08"] = new[] { "05", "10", "20" } };
            var gssd2 = new Dictionary<string, string[]> { ["20"] = new[] { "06", "09" }, ["32"] = new[] { "06", "12" }, ["50"] = new[] { "06", "12" } };
            foreach (string posture in new[] { "Horizontal", "Vertical" })
                foreach (string kind in new[] { "PayloadTable", "Stroke_Speed" })
                {
                    foreach (var size in ebr)
                        foreach (string lead in size.Value)
                            foreach (string ctrlOption in new[] { "FENLATIA.{0}.標準_G", "ECG.{0}.標準_G", "ECG.{0}.C_P4_FP1" })
                                foreach (string motSet in new[] { "GE", "GL" })
                                    names.Add($"ActLibrary.{posture}." + string.Format(ctrlOption, $"EBR._{size.Key}.{motSet}._{lead}") + $".{kind}.csv");
                    foreach (var size in gssd2)
                        foreach (string lead in size.Value)
                            foreach (string ctrl in new[] { "FENLATIA", "ECG" })
                                foreach (string stroke in new[] { "_050", "_100" })
                                    names.Add($"ActLibrary.{posture}.{ctrl}.GSSD2._{size.Key}.GE._{lead}.{stroke}.{kind}.csv");
                }

            // Trace: EBR has 2 + 4 + 3 = 9 leads x 3 patterns x 2 motor sets = 54 names, and GSSD2
            // has 6 leads x 2 controllers x 2 strokes = 24 names. That gives 78 per posture and
            // kind, and 78 x 4 = 312.
            Assert.Equal(312, names.Count);
            // A name counts as missing when ReadCsv returns null or a table of at most one row.
            Assert.Empty(names.Where(n => !(CsvReaderBasic.ReadCsv(n)?.Count > 1)));
            // An unlisted lead is written without its "_": no table, so the judgement stops before the checks.
            Assert.Null(CsvReaderBasic.ReadCsv("ActLibrary.Horizontal.FENLATIA.EBR._04.GE.9.標準_G.PayloadTable.csv"));
        }
    }
}
