using System;
using System.Collections.Generic;

namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// Gripper checks (FLSH, GCKW, FFLD). Limits come from the screen's tables:
    /// Pressdata = row 1 of ActLibrary.Pressure.{Model}._{Size}.Pressure.csv with [0] = 0
    /// ([1] grip force at 100 % [N], [2]/[3] press rate min/max [%], [4] grip force at the min rate [N],
    /// [5] max pushing speed [mm/s], [6]/[7] speed min/max [mm/s], [8] max acc/dec [G],
    /// [9] max finger mass [kg], [10] grip-point distance the forces hold up to [mm]);
    /// Momentdata = the model's row of ActLibrary.LifeTime.{Model}.MomentData.csv with [0] = 0
    /// ([1] vertical load [N], [2] MP, [3] MR, [4] MY [Nm]);
    /// GripDistdata = rows of Gripping_Distance.csv: L [mm], then the allowed H [mm] at 40 / 70 / 100 %.
    /// </summary>
    public partial class CheckCondition
    {
        public class CheckConditionArgumentValueGripper
        {
            public double GripDistH { get; set; }
            public double GripDistL { get; set; }
            public double FingerMass { get; set; }
            public double ActMass { get; set; }
            public double NumOfFinger { get; set; }
            public double WorkMass { get; set; }
            public double ConverFactor { get; set; }
            public double VerticalLoad { get; set; }
            public double MPW1 { get; set; }
            public double MPDist { get; set; }
            public double MRW2 { get; set; }
            public double MRDist { get; set; }
            public double MYW3 { get; set; }
            public double MYDist { get; set; }
            public double PressRate { get; set; }
            public double PressRateMax { get; set; }
            public double PressRateMin { get; set; }
            public List<double> Pressdata { get; set; } = new List<double>();
            public List<double> Momentdata { get; set; } = new List<double>();
            public List<List<double>> GripDistdata { get; set; } = new List<List<double>>();
            public string MoveMethod { get; set; } = "";
        }

        public string CheckResultAccSpec = "-";
        public string CheckResultAccSet = "-";
        public string CheckResultAccJudge = "-";
        public string CheckResultDecSpec = "-";
        public string CheckResultDecSet = "-";
        public string CheckResultDecJudge = "-";
        public string CheckResultPressRateSpec = "-";
        public string CheckResultPressRateSet = "-";
        public string CheckResultPressRateJudge = "-";
        public string CheckResultFingerWeightSpec = "-";
        public string CheckResultFingerWeightSet = "-";
        public string CheckResultFingerWeightJudge = "-";
        public string CheckResultReqForceSpec = "-";
        public string CheckResultReqForceSet = "-";
        public string CheckResultReqForceJudge = "-";
        public string CheckResultVerticalLoadSpec = "-";
        public string CheckResultVerticalLoadSet = "-";
        public string CheckResultVerticalLoadJudge = "-";
        public string CheckResultMPSpec = "-";
        public string CheckResultMPSet = "-";
        public string CheckResultMPJudge = "-";
        public string CheckResultMRSpec = "-";
        public string CheckResultMRSet = "-";
        public string CheckResultMRJudge = "-";

        /// <summary>Pressing-force line of the last CalcPressForceGripper: force [N] = slope × rate [%] + intercept, at DistLen_gripper [mm].</summary>
        public double Slope_gripper;
        public double Intercept_gripper;
        public double DistLen_gripper;

        private bool IsPushingGripper(string moveMethod)
        {
            return moveMethod == Properties.Resources.ACTS_CS_00041;
        }

        /// <summary>Speed within Pressdata[6]..[7]. NG clears DrawSpeedChartFlag.</summary>
        public bool CheckSpeedGripper(CheckConditionArgumentValue a, CheckConditionArgumentValueGripper g)
        {
            bool ok = g.Pressdata[6] <= a.Velocity && a.Velocity <= g.Pressdata[7];
            CheckResultSpeedSpec = g.Pressdata[6] + "～" + g.Pressdata[7];
            CheckResultSpeedSet = a.Velocity.ToString();
            return Judge(ok, ref CheckResultSpeedJudge, ref DrawSpeedChartFlag);
        }

        /// <summary>Acceleration and deceleration each above 0 and up to Pressdata[8] [G].</summary>
        public bool CheckPressAccDecGripper(CheckConditionArgumentValue a, CheckConditionArgumentValueGripper g)
        {
            double max = g.Pressdata[8];
            bool accOk = a.Acc > 0 && a.Acc <= max;
            bool decOk = a.Decc > 0 && a.Decc <= max;
            CheckResultAccSpec = max + Properties.Resources.ACTS_CS_00124;
            CheckResultAccSet = a.Acc.ToString();
            CheckResultAccJudge = JudgeText(accOk);
            CheckResultDecSpec = max + Properties.Resources.ACTS_CS_00124;
            CheckResultDecSet = a.Decc.ToString();
            CheckResultDecJudge = JudgeText(decOk);
            return accOk && decOk;
        }

        /// <summary>Pushing speed up to Pressdata[5]; "-" and true when not pushing. NG clears DrawSpeedChartFlag.</summary>
        public bool CheckPressSpeedGripper(CheckConditionArgumentValue a, CheckConditionArgumentValueGripper g)
        {
            if (!IsPushingGripper(a.MoveMethod))
            {
                CheckResultPressSpeedSpec = CheckResultPressSpeedSet = CheckResultPressSpeedJudge = "-";
                return true;
            }
            bool ok = a.PressSpeed <= g.Pressdata[5];
            CheckResultPressSpeedSpec = g.Pressdata[5] + Properties.Resources.ACTS_CS_00124;
            CheckResultPressSpeedSet = a.PressSpeed.ToString();
            return Judge(ok, ref CheckResultPressSpeedJudge, ref DrawSpeedChartFlag);
        }

        /// <summary>
        /// Press rate within PressRateMin..PressRateMax and the grip point (GripDistL, GripDistH) under the
        /// curve of GripDistdata for that rate. A grip point off the table gives Spec ACTS_CS_00359.
        /// "-" and true when not pushing.
        /// </summary>
        public bool CheckPressRateGrippingDist(CheckConditionArgumentValueGripper g)
        {
            if (!IsPushingGripper(g.MoveMethod))
            {
                CheckResultPressRateSpec = CheckResultPressRateSet = CheckResultPressRateJudge = "-";
                return true;
            }
            bool rateOk = g.PressRateMin <= g.PressRate && g.PressRate <= g.PressRateMax;
            double allowedH = AllowedGripH(g.GripDistdata, g.PressRate, g.GripDistL);
            bool distOk = g.GripDistH <= allowedH;
            CheckResultPressRateSpec = distOk
                ? Convert.ToInt32(g.PressRateMin) + "～" + Convert.ToInt32(g.PressRateMax)
                : Properties.Resources.ACTS_CS_00359;
            CheckResultPressRateSet = g.PressRate.ToString();
            CheckResultPressRateJudge = JudgeText(rateOk && distOk);
            return rateOk && distOk;
        }

        /// <summary>Allowed H [mm] at L from the curve of the rate (up to 40 / 70 / 100 %), NaN off the table.</summary>
        private static double AllowedGripH(List<List<double>> grip, double rate, double l)
        {
            int col = rate <= 40 ? 1 : rate <= 70 ? 2 : 3;
            for (int i = 0; i + 1 < grip.Count; i++)
            {
                List<double> r0 = grip[i], r1 = grip[i + 1];
                if (r0[0] <= l && l <= r1[0])
                {
                    return r0[col] + (r1[col] - r0[col]) * (l - r0[0]) / (r1[0] - r0[0]);
                }
            }
            return double.NaN;
        }

        /// <summary>Finger mass up to Pressdata[9] [kg].</summary>
        public bool CheckFingerWeight(CheckConditionArgumentValueGripper g)
        {
            bool ok = g.FingerMass <= g.Pressdata[9];
            CheckResultFingerWeightSpec = g.Pressdata[9] + Properties.Resources.ACTS_CS_00321;
            CheckResultFingerWeightSet = g.FingerMass.ToString();
            CheckResultFingerWeightJudge = JudgeText(ok);
            return ok;
        }

        /// <summary>
        /// Required force per finger, work mass × transport factor × 9.8 / fingers [N], up to the
        /// gripping force of CalcPressForceGripper. "-" and true when not pushing.
        /// </summary>
        public bool CheckRequreGripForce(CheckConditionArgumentValueGripper g)
        {
            if (!IsPushingGripper(g.MoveMethod))
            {
                CheckResultReqForceSpec = CheckResultReqForceSet = CheckResultReqForceJudge = "-";
                return true;
            }
            double required = g.WorkMass * g.ConverFactor * GravitySI / g.NumOfFinger;
            double force = CalcPressForceGripper(g);
            bool ok = required <= force;
            CheckResultReqForceSpec = force.ToString("F1") + Properties.Resources.ACTS_CS_00124;
            CheckResultReqForceSet = required.ToString("F1");
            CheckResultReqForceJudge = JudgeText(ok);
            return ok;
        }

        /// <summary>Vertical load up to Momentdata[1] [N].</summary>
        public bool CheckVerticalLoadGripper(CheckConditionArgumentValueGripper g)
        {
            bool ok = g.VerticalLoad <= g.Momentdata[1];
            CheckResultVerticalLoadSpec = g.Momentdata[1] + Properties.Resources.ACTS_CS_00124;
            CheckResultVerticalLoadSet = g.VerticalLoad.ToString();
            CheckResultVerticalLoadJudge = JudgeText(ok);
            return ok;
        }

        /// <summary>MP = W1 [N] × L1 [mm] / 1000 up to Momentdata[2] [Nm].</summary>
        public bool CheckMPGripper(CheckConditionArgumentValueGripper g)
        {
            double m = g.MPW1 * g.MPDist / 1000;
            bool ok = m <= g.Momentdata[2];
            CheckResultMPSpec = g.Momentdata[2] + Properties.Resources.ACTS_CS_00124;
            CheckResultMPSet = Math.Round(m, 3).ToString();
            CheckResultMPJudge = JudgeText(ok);
            return ok;
        }

        /// <summary>MR = W2 [N] × L2 [mm] / 1000 up to Momentdata[3] [Nm].</summary>
        public bool CheckMRGripper(CheckConditionArgumentValueGripper g)
        {
            double m = g.MRW2 * g.MRDist / 1000;
            bool ok = m <= g.Momentdata[3];
            CheckResultMRSpec = g.Momentdata[3] + Properties.Resources.ACTS_CS_00124;
            CheckResultMRSet = Math.Round(m, 3).ToString();
            CheckResultMRJudge = JudgeText(ok);
            return ok;
        }

        /// <summary>MY = W3 [N] × L3 [mm] / 1000 up to Momentdata[4] [Nm].</summary>
        public bool CheckMYGripper(CheckConditionArgumentValueGripper g)
        {
            double m = g.MYW3 * g.MYDist / 1000;
            bool ok = m <= g.Momentdata[4];
            CheckResultMYSpec = g.Momentdata[4] + Properties.Resources.ACTS_CS_00124;
            CheckResultMYSet = Math.Round(m, 3).ToString();
            CheckResultMYJudge = JudgeText(ok);
            return ok;
        }

        /// <summary>
        /// Gripping force [N] at PressRate for the grip point (GripDistL, GripDistH): the line through
        /// (Pressdata[2] %, Pressdata[4] N) and (100 %, Pressdata[1] N), scaled by Pressdata[10] / distance
        /// when the grip-point distance sqrt(L² + H²) is beyond Pressdata[10]. Sets Slope_gripper,
        /// Intercept_gripper and DistLen_gripper. Never below 0.
        /// </summary>
        public double CalcPressForceGripper(CheckConditionArgumentValueGripper g)
        {
            List<double> p = g.Pressdata;
            DistLen_gripper = Math.Sqrt(g.GripDistL * g.GripDistL + g.GripDistH * g.GripDistH);
            double k = DistLen_gripper <= p[10] ? 1.0 : p[10] / DistLen_gripper;
            double slope = (p[1] - p[4]) / (100.0 - p[2]);
            Slope_gripper = slope * k;
            Intercept_gripper = (p[4] - slope * p[2]) * k;
            return Math.Max(0.0, Slope_gripper * g.PressRate + Intercept_gripper);
        }
    }
}
