using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ActLibrary.Properties;

namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// Checks only the Rod screen (EBR, GSSD2) runs: the stroke and the moment of an EBR without guide.
    /// </summary>
    public partial class CheckCondition
    {
        public string CheckResultStrokeSpec = "-";
        public string CheckResultStrokeSet = "-";
        public string CheckResultStrokeJudge = "-";

        /// <summary>Offset and overhung [mm] of the payload's centre of gravity, found by CheckMomentEBR.</summary>
        public double OffsetEBR;
        public double OverhungEBR;

        /// <summary>The stroke against the longest stroke of the Stroke_Speed table (its last row).</summary>
        public bool CheckStroke(CheckConditionArgumentValue a)
        {
            double max = 0;
            bool found = false;
            foreach (List<string> row in a.Speeddata ?? new List<List<string>>())
            {
                if (row.Count > 0 && double.TryParse(row[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double stroke))
                {
                    max = stroke;
                    found = true;
                }
            }
            CheckResultStrokeSpec = found ? max + Resources.ACTS_CS_00124 : "-";
            CheckResultStrokeSet = a.Stroke.ToString();
            return Judge(found && a.Stroke > 0 && a.Stroke <= max, ref CheckResultStrokeJudge, ref DrawSpeedChartFlag);
        }

        /// <summary>
        /// The total payload against the payload the EBR's allowable moment (ActLibrary.Rod.EBR.Moment.csv)
        /// bears at the centre of gravity: at the offset when vertical, else at the larger of offset and overhung.
        /// </summary>
        public bool CheckMomentEBR(CheckConditionArgumentValue a)
        {
            MomentEBRLoad(a, out double mass, out OffsetEBR, out OverhungEBR);
            PayloadSet = mass;
            CheckResultMomentSet = mass.ToString();
            bool ok = false;
            if (!MomentEBRData(a.Model, out double moment, out double payloadMax))
            {
                CheckResultMomentSpec = "-";
            }
            else
            {
                double arm = a.Posture == Resources.ACTS_CS_00070 ? OffsetEBR : Math.Max(OffsetEBR, OverhungEBR);
                double allowable = Math.Round(AllowableEBR(moment, payloadMax, arm), 2);
                CheckResultMomentSpec = allowable + Resources.ACTS_CS_00124;
                ok = mass <= allowable;
            }
            CheckResultMomentJudge = JudgeText(ok);
            return ok;
        }

        /// <summary>
        /// Total mass (row 0) and the centre of gravity of the loads (rows 1-3: A = X, B = Y offset
        /// across the rod, C = Z overhung along it, one column per load). Horizontal: offset |X|;
        /// wall mount: offset |Y|; vertical: offset of X and Y together, no overhung.
        /// </summary>
        internal static void MomentEBRLoad(CheckConditionArgumentValue a, out double mass, out double offset, out double overhung)
        {
            double[] sum = new double[4];
            List<DataGrid_Payload> rows = (a.Payloads ?? new System.Collections.ObjectModel.ObservableCollection<DataGrid_Payload>()).ToList();
            for (int column = 2; column <= 6 && rows.Count >= 4; column++)
            {
                double m = Cell(rows[0], column);
                sum[0] += m;
                for (int k = 1; k <= 3; k++)
                {
                    sum[k] += m * Cell(rows[k], column);
                }
            }
            mass = sum[0];
            double x = mass > 0 ? sum[1] / mass : 0;
            double y = mass > 0 ? sum[2] / mass : 0;
            double z = mass > 0 ? sum[3] / mass : 0;
            if (a.Posture == Resources.ACTS_CS_00070)
            {
                offset = Math.Sqrt(x * x + y * y);
                overhung = 0;
            }
            else
            {
                offset = Math.Abs(a.Posture == Resources.ACTS_CS_00069 ? y : x);
                overhung = Math.Abs(z);
            }
        }

        /// <summary>Allowable moment [N·m] and payload [kg] of the EBR model ("EBR04"); false when not listed.</summary>
        internal static bool MomentEBRData(string model, out double moment, out double payloadMax)
        {
            moment = payloadMax = 0;
            List<string> row = CsvReaderBasic.ReadCsv("ActLibrary.Rod.EBR.Moment.csv")?.FirstOrDefault(r => r.Count >= 3 && r[0] == model);
            return row != null
                && double.TryParse(row[1], NumberStyles.Float, CultureInfo.InvariantCulture, out moment)
                && double.TryParse(row[2], NumberStyles.Float, CultureInfo.InvariantCulture, out payloadMax);
        }

        /// <summary>Payload [kg] whose weight at the arm [mm] gives the moment [N·m], at most payloadMax.</summary>
        internal static double AllowableEBR(double moment, double payloadMax, double arm)
        {
            return arm <= 0 ? payloadMax : Math.Min(payloadMax, moment * 1000 / (GravitySI * arm));
        }

        private static double Cell(DataGrid_Payload row, int column)
        {
            double? value = column switch
            {
                2 => row.Column2,
                3 => row.Column3,
                4 => row.Column4,
                5 => row.Column5,
                _ => row.Column6,
            };
            return value ?? 0;
        }
    }
}
