using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using ActLibrary.Properties;

namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// Checks of the detailed selection. Each check fills its Spec/Set/Judge strings (Judge is
    /// ACTS_CS_00062 or ACTS_CS_00063) and returns whether it passed. Screen-only checks stand in
    /// CheckCondition.&lt;Area&gt;.cs.
    /// </summary>
    public partial class CheckCondition
    {
        public string CheckResultPayloadSpec = "-";
        public string CheckResultPayloadSet = "-";
        public string CheckResultPayloadJudge = "-";
        public string CheckResultDistSpec = "-";
        public string CheckResultDistSet = "-";
        public string CheckResultDistJudge = "-";
        public string CheckResultSpeedSpec = "-";
        public string CheckResultSpeedSet = "-";
        public string CheckResultSpeedJudge = "-";
        public string CheckResultPressSpeedSpec = "-";
        public string CheckResultPressSpeedSet = "-";
        public string CheckResultPressSpeedJudge = "-";
        public string CheckResultMomentSpec = "-";
        public string CheckResultMomentSet = "-";
        public string CheckResultMomentJudge = "-";
        public string CheckResultMYSpec = "-";
        public string CheckResultMYSet = "-";
        public string CheckResultMYJudge = "-";

        /// <summary>Total payload [kg] found by CheckPayload.</summary>
        public double PayloadSet;
        /// <summary>Start true; a failed check clears the flag of the chart it concerns.</summary>
        public bool DrawPayloadChartFlag = true;
        public bool DrawSpeedChartFlag = true;

        /// <summary>
        /// Inputs of the checks: distances in mm, speeds in mm/s, Acc/Decc in G. Speeddata is the
        /// Stroke_Speed table (header "Stroke,MaxSpeed,MaxPressSpeed").
        /// </summary>
        public partial class CheckConditionArgumentValue
        {
            public ObservableCollection<DataGrid_Payload> Payloads { get; set; } = new ObservableCollection<DataGrid_Payload>();
            public double ABuff { get; set; }
            public double Stroke { get; set; }
            public double StrokeBuff { get; set; }
            public double Lead { get; set; }
            public double Position { get; set; }
            public double Velocity { get; set; }
            public double Acc { get; set; }
            public double Decc { get; set; }
            public double PressDistance { get; set; }
            public double PressSpeed { get; set; }
            public List<double> CalcChartLifetime { get; set; } = new List<double>();
            public List<double> X_speed { get; set; } = new List<double>();
            public List<double> Y_payload { get; set; } = new List<double>();
            public List<double> Y_thrust { get; set; } = new List<double>();
            public string Model { get; set; } = "";
            public string Act { get; set; } = "";
            public string Size { get; set; } = "";
            public string Posture { get; set; } = "";
            public string MoveMethod { get; set; } = "";
            public List<List<string>> Speeddata { get; set; } = new List<List<string>>();
            public List<int> Pressdata { get; set; } = new List<int>();

            // Guide
            public double TotalWeightGuide { get; set; }
            public double LateralW_Max { get; set; }
            public double LateralW_L_offset { get; set; }
            public double MP_Max { get; set; }
            public double MY_Max { get; set; }
            public double MR_Max { get; set; }
            public double Impact_Max { get; set; }
            public double Impact_E { get; set; }
            public double LateralW_Set { get; set; }
            public double Mass2_Set { get; set; }
            public double dist2_Set { get; set; }
            public double Mass3_Set { get; set; }
            public double dist3_Set { get; set; }
            public double Mass4_Set { get; set; }
            public double dist4_Set { get; set; }
            public double Mass5_Set { get; set; }
            public double velo5_Set { get; set; }
            public double Coef1_Set { get; set; }
            public double Coef2_Set { get; set; }
            public double Mass6_Set { get; set; }
            public double Num6_Set { get; set; }
        }

        /// <summary>
        /// The sum of the masses (row 0 of Payloads, Column2..Column6) against the allowable payload
        /// read off the curve (X_speed, Y_payload) at Velocity.
        /// </summary>
        public bool CheckPayload(CheckConditionArgumentValue a)
        {
            DataGrid_Payload masses = a.Payloads?.FirstOrDefault();
            PayloadSet = masses == null ? 0
                : (masses.Column2 ?? 0) + (masses.Column3 ?? 0) + (masses.Column4 ?? 0) + (masses.Column5 ?? 0) + (masses.Column6 ?? 0);
            return JudgePayloadSet(a);
        }

        /// <summary>PayloadSet against the allowable payload read off the curve (X_speed, Y_payload) at Velocity.</summary>
        private bool JudgePayloadSet(CheckConditionArgumentValue a)
        {
            CheckResultPayloadSet = PayloadSet.ToString();
            bool ok = false;
            if (a.X_speed == null || a.Y_payload == null || a.X_speed.Count == 0 || a.Y_payload.Count == 0)
            {
                CheckResultPayloadSpec = "-";
            }
            else
            {
                double allowable = Math.Round(Interpolate(a.X_speed, a.Y_payload, a.Velocity), 2);
                CheckResultPayloadSpec = allowable + Resources.ACTS_CS_00124;
                ok = PayloadSet <= allowable;
            }
            return Judge(ok, ref CheckResultPayloadJudge, ref DrawPayloadChartFlag);
        }

        /// <summary>The travel (Position plus PressDistance) against the stroke.</summary>
        public bool CheckDistance(CheckConditionArgumentValue a)
        {
            double distance = a.Position + a.PressDistance;
            CheckResultDistSpec = a.Stroke + Resources.ACTS_CS_00124;
            CheckResultDistSet = distance.ToString();
            return Judge(distance <= a.Stroke, ref CheckResultDistJudge, ref DrawSpeedChartFlag);
        }

        /// <summary>Velocity against the maximum speed the Stroke_Speed table gives for the stroke.</summary>
        public bool CheckSpeed(CheckConditionArgumentValue a)
        {
            List<string> row = FindSpeedRow(a.Speeddata, a.Stroke);
            CheckResultSpeedSet = a.Velocity.ToString();
            bool ok = false;
            if (row == null)
            {
                CheckResultSpeedSpec = "-";
            }
            else
            {
                double limit = double.Parse(row[1], CultureInfo.InvariantCulture);
                CheckResultSpeedSpec = limit + Resources.ACTS_CS_00124;
                ok = a.Velocity <= limit;
            }
            return Judge(ok, ref CheckResultSpeedJudge, ref DrawSpeedChartFlag);
        }

        /// <summary>
        /// When pushing (ACTS_CS_00041), PressSpeed against the pushing speed limit of the
        /// Stroke_Speed row for the stroke; otherwise not judged ("-") and passed.
        /// </summary>
        public bool CheckPressSpeed(CheckConditionArgumentValue a)
        {
            if (a.MoveMethod != Resources.ACTS_CS_00041)
            {
                CheckResultPressSpeedSpec = "-";
                CheckResultPressSpeedSet = "-";
                CheckResultPressSpeedJudge = "-";
                return true;
            }
            List<string> row = FindSpeedRow(a.Speeddata, a.Stroke);
            CheckResultPressSpeedSet = a.PressSpeed.ToString();
            bool ok = false;
            if (row == null || row.Count < 3)
            {
                CheckResultPressSpeedSpec = "-";
            }
            else
            {
                double limit = double.Parse(row[2], CultureInfo.InvariantCulture);
                CheckResultPressSpeedSpec = limit + Resources.ACTS_CS_00124;
                ok = a.PressSpeed <= limit;
            }
            return Judge(ok, ref CheckResultPressSpeedJudge, ref DrawSpeedChartFlag);
        }

        /// <summary>Standard gravity [m/s^2], the 1 G of Calculation.Gravity.</summary>
        private const double GravitySI = Calculation.Gravity / 1000;

        /// <summary>The judge string: ACTS_CS_00062 when ok, else ACTS_CS_00063.</summary>
        internal static string JudgeText(bool ok)
        {
            return ok ? Resources.ACTS_CS_00062 : Resources.ACTS_CS_00063;
        }

        /// <summary>Sets the judge string; a fail also clears the given chart flag.</summary>
        private static bool Judge(bool ok, ref string judge, ref bool drawFlag)
        {
            judge = JudgeText(ok);
            if (!ok)
            {
                drawFlag = false;
            }
            return ok;
        }

        /// <summary>
        /// The first Stroke_Speed data row (Stroke, MaxSpeed, MaxPressSpeed; rows ascending by
        /// stroke) whose Stroke is not below the given stroke; null when there is none.
        /// </summary>
        private static List<string> FindSpeedRow(List<List<string>> speeddata, double stroke)
        {
            foreach (List<string> row in speeddata ?? new List<List<string>>())
            {
                if (row.Count >= 2
                    && double.TryParse(row[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double rowStroke)
                    && double.TryParse(row[1], NumberStyles.Float, CultureInfo.InvariantCulture, out _)
                    && rowStroke >= stroke)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>y at x = at on the polyline (x, y); the first y below the range, 0 above it.</summary>
        private static double Interpolate(List<double> x, List<double> y, double at)
        {
            int n = Math.Min(x.Count, y.Count);
            if (at <= x[0])
            {
                return y[0];
            }
            for (int i = 1; i < n; i++)
            {
                if (at <= x[i])
                {
                    return y[i - 1] + (y[i] - y[i - 1]) * (at - x[i - 1]) / (x[i] - x[i - 1]);
                }
            }
            return 0;
        }
    }
}
