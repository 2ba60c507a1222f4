using System;
using System.Collections.Generic;
using System.Globalization;
using ActLibrary.Properties;

namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// Rotary (FGRC) checks: speeds in deg/s, Acc/Decc in G, inertia in kg·m², torques in N·m.
    /// </summary>
    public partial class CheckCondition
    {
        public string CheckResultInertiaSpec = "-";
        public string CheckResultInertiaSet = "-";
        public string CheckResultInertiaJudge = "-";
        public string CheckResultReqTorqueSpec = "-";
        public string CheckResultReqTorqueSet = "-";
        public string CheckResultReqTorqueJudge = "-";

        /// <summary>Torques [N·m] found by CheckReqTorque: the total and its static and inertia parts.</summary>
        public double TatalReqTorque;
        public double StatLoad;
        public double InertiaTorque;

        /// <summary>Allowable thrust [N], radial load [N] and moment [N·m] per FGRC size.</summary>
        private static readonly Dictionary<string, double[]> AllowLoadFGRC = new Dictionary<string, double[]>
        {
            ["10"] = new double[] { 50, 30, 1 },
            ["30"] = new double[] { 100, 60, 3 },
            ["50"] = new double[] { 200, 120, 6 },
        };

        /// <summary>
        /// Loads of the Rotary screen: allowable-load inputs, the static load (the required torque ReqTorque [N·m]
        /// and its action-point distance DistToAct [mm]), the resistance-load total [N·m] and the load inertia.
        /// </summary>
        public partial class CheckConditionArgumentValueRotary
        {
            public double Thrust { get; set; }
            public double Radial { get; set; }
            public double Moment { get; set; }
            public double ReqTorque { get; set; }
            public double DistToAct { get; set; }
            public double TotalResiLoad { get; set; }
            public double TotalInertia { get; set; }
            public List<double> Pressdata { get; set; } = new List<double>();
        }

        /// <summary>The load inertia against the allowable inertia (X_speed, Y_payload) at Velocity.</summary>
        public bool CheckInertia(CheckConditionArgumentValue a, CheckConditionArgumentValueRotary r)
        {
            CheckResultInertiaSet = r.TotalInertia.ToString();
            bool ok = false;
            if (a.X_speed.Count == 0 || a.Y_payload.Count == 0)
            {
                CheckResultInertiaSpec = "-";
            }
            else
            {
                double allowable = Math.Round(Interpolate(a.X_speed, a.Y_payload, a.Velocity), 6);
                CheckResultInertiaSpec = allowable + Resources.ACTS_CS_00124;
                ok = r.TotalInertia <= allowable;
            }
            return Judge(ok, ref CheckResultInertiaJudge, ref DrawPayloadChartFlag);
        }

        /// <summary>
        /// Static load + resistance load + inertia torque (inertia × the larger of Acc and Decc)
        /// against the output torque at Velocity (allowable inertia × the angular acceleration at
        /// CalculationForRotary.AccMax).
        /// </summary>
        public bool CheckReqTorque(CheckConditionArgumentValue a, CheckConditionArgumentValueRotary r)
        {
            StatLoad = r.ReqTorque;
            InertiaTorque = r.TotalInertia * CalculationForRotary.AngularAcc(Math.Max(a.Acc, a.Decc));
            TatalReqTorque = StatLoad + r.TotalResiLoad + InertiaTorque;
            CheckResultReqTorqueSet = TatalReqTorque.ToString("F3");
            bool ok = false;
            if (a.X_speed.Count == 0 || a.Y_payload.Count == 0)
            {
                CheckResultReqTorqueSpec = "-";
            }
            else
            {
                double output = Interpolate(a.X_speed, a.Y_payload, a.Velocity) * CalculationForRotary.AngularAcc(CalculationForRotary.AccMax);
                CheckResultReqTorqueSpec = output.ToString("F3") + Resources.ACTS_CS_00124;
                ok = TatalReqTorque <= output;
            }
            CheckResultReqTorqueJudge = JudgeText(ok);
            return ok;
        }

        /// <summary>Thrust / radial load / moment against the allowable values of the size.</summary>
        public bool CheckAllowLoad(CheckConditionArgumentValue a, CheckConditionArgumentValueRotary r)
        {
            CheckResultMomentSet = r.Thrust + "/" + r.Radial + "/" + r.Moment;
            bool ok = false;
            if (!AllowLoadFGRC.TryGetValue(a.Size, out double[] allow))
            {
                CheckResultMomentSpec = "-";
            }
            else
            {
                CheckResultMomentSpec = allow[0] + "/" + allow[1] + "/" + allow[2] + Resources.ACTS_CS_00124;
                ok = r.Thrust <= allow[0] && r.Radial <= allow[1] && r.Moment <= allow[2];
            }
            CheckResultMomentJudge = JudgeText(ok);
            return ok;
        }

        /// <summary>
        /// Velocity between the lowest speed of the inertia curve (X_speed[1]; X_speed[0] is the
        /// curve's start) and the maximum speed of the Stroke_Speed row for the stroke.
        /// </summary>
        public bool CheckSpeedFGRC(CheckConditionArgumentValue a)
        {
            List<string> row = FindSpeedRow(a.Speeddata, a.Stroke);
            CheckResultSpeedSet = a.Velocity.ToString();
            bool ok = false;
            if (row == null || a.X_speed.Count < 2)
            {
                CheckResultSpeedSpec = "-";
            }
            else
            {
                double min = a.X_speed[1];
                double max = double.Parse(row[1], CultureInfo.InvariantCulture);
                CheckResultSpeedSpec = min + "～" + max;
                ok = min <= a.Velocity && a.Velocity <= max;
            }
            return Judge(ok, ref CheckResultSpeedJudge, ref DrawSpeedChartFlag);
        }

        /// <summary>The pushing speed against the limit of the Stroke_Speed row, as CheckPressSpeed.</summary>
        public bool CheckPressSpeedRotary(CheckConditionArgumentValue a, CheckConditionArgumentValueRotary r)
        {
            return CheckPressSpeed(a);
        }
    }
}
