using System;
using ActLibrary.Properties;

namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// Guide checks (GSTG, GSTS, GSTL, LRXG-STG). Masses in kg, distances in mm (measured from the
    /// plate; LateralW_L_offset is added as the distance to the guide centre), impact speed in
    /// m/min, forces in N, moments in Nm.
    /// </summary>
    public partial class CheckCondition
    {
        public string CheckResultLateralLoadSpec = "-";
        public string CheckResultLateralLoadSet = "-";
        public string CheckResultLateralLoadJudge = "-";
        public string CheckResultMTSpec = "-";
        public string CheckResultMTSet = "-";
        public string CheckResultMTJudge = "-";
        public string CheckResultImpactSpec = "-";
        public string CheckResultImpactSet = "-";
        public string CheckResultImpactJudge = "-";
        public string CheckResultThrustSpec = "-";
        public string CheckResultThrustSet = "-";
        public string CheckResultThrustJudge = "-";

        /// <summary>
        /// The total weight against the allowable payload read off the curve (X_speed, Y_payload)
        /// at Velocity.
        /// </summary>
        public bool CheckPayloadGuide(CheckConditionArgumentValue a)
        {
            PayloadSet = a.TotalWeightGuide;
            return JudgePayloadSet(a);
        }

        /// <summary>
        /// The lateral load (the entered load, plus the weight of the total payload unless the
        /// posture is vertical, ACTS_CS_00070) against the maximum lateral load of the stroke.
        /// </summary>
        public bool CalcGuideLateralLoad(CheckConditionArgumentValue a)
        {
            double load = a.LateralW_Set;
            if (a.Posture != Resources.ACTS_CS_00070)
            {
                load += a.TotalWeightGuide * GravitySI;
            }
            CheckResultLateralLoadSpec = a.LateralW_Max + Resources.ACTS_CS_00124;
            CheckResultLateralLoadSet = Math.Round(load, 2).ToString();
            bool ok = load <= a.LateralW_Max;
            CheckResultLateralLoadJudge = JudgeText(ok);
            return ok;
        }

        /// <summary>
        /// Pitching moment MP of the work carried sideways (Mass2 at dist2) and rolling moment MR of
        /// the work carried up and down (Mass3 at dist3), each against its limit. Spec and Set read
        /// "MP/MR".
        /// </summary>
        public bool CalcGuideMP_MR(CheckConditionArgumentValue a)
        {
            double mp = Moment(a.Mass2_Set, a.dist2_Set, a.LateralW_L_offset);
            double mr = Moment(a.Mass3_Set, a.dist3_Set, a.LateralW_L_offset);
            CheckResultMTSpec = a.MP_Max + "/" + a.MR_Max + Resources.ACTS_CS_00124;
            CheckResultMTSet = Math.Round(mp, 2) + "/" + Math.Round(mr, 2);
            bool ok = mp <= a.MP_Max && mr <= a.MR_Max;
            CheckResultMTJudge = JudgeText(ok);
            return ok;
        }

        /// <summary>Yawing moment MY of the mounted parts (Mass4 at dist4) against its limit.</summary>
        public bool CalcGuideMY(CheckConditionArgumentValue a)
        {
            double my = Moment(a.Mass4_Set, a.dist4_Set, a.LateralW_L_offset);
            CheckResultMYSpec = a.MY_Max + Resources.ACTS_CS_00124;
            CheckResultMYSet = Math.Round(my, 2).ToString();
            bool ok = my <= a.MY_Max;
            CheckResultMYJudge = JudgeText(ok);
            return ok;
        }

        /// <summary>
        /// Stopper impact: the energy 1/2 m v^2 [J] of Mass5 at velo5 against Impact_E, and Mass5
        /// against Impact_Max (the curve of the impact chart).
        /// </summary>
        public bool CalcGuideImpact(CheckConditionArgumentValue a)
        {
            double energy = ImpactEnergy(a.Mass5_Set, a.velo5_Set);
            CheckResultImpactSpec = a.Impact_E + Resources.ACTS_CS_00124;
            CheckResultImpactSet = Math.Round(energy, 3).ToString();
            bool ok = energy <= a.Impact_E && a.Mass5_Set <= a.Impact_Max;
            CheckResultImpactJudge = JudgeText(ok);
            return ok;
        }

        /// <summary>
        /// Stopper thrust: the force to move the stopper against Num6 waiting works of Mass6 that
        /// the conveyor pushes on it (Coef2, conveyor friction) through the stopper friction Coef1,
        /// against the allowable thrust read off (X_speed, Y_thrust) at Velocity.
        /// </summary>
        public bool CalcGuideThrust(CheckConditionArgumentValue a)
        {
            double thrust = a.Coef1_Set * a.Coef2_Set * a.Mass6_Set * GravitySI * a.Num6_Set;
            CheckResultThrustSet = Math.Round(thrust, 2).ToString();
            bool ok = false;
            if (a.X_speed == null || a.Y_thrust == null || a.X_speed.Count == 0 || a.Y_thrust.Count == 0)
            {
                CheckResultThrustSpec = "-";
            }
            else
            {
                double allowable = Math.Round(Interpolate(a.X_speed, a.Y_thrust, a.Velocity), 2);
                CheckResultThrustSpec = allowable + Resources.ACTS_CS_00124;
                ok = thrust <= allowable;
            }
            return Judge(ok, ref CheckResultThrustJudge, ref DrawPayloadChartFlag);
        }

        /// <summary>Kinetic energy 1/2 m v^2 [J] of a mass [kg] at a speed [m/min].</summary>
        internal static double ImpactEnergy(double mass, double speed)
        {
            double v = speed / 60; // [m/s]
            return 0.5 * mass * v * v;
        }

        /// <summary>Moment [Nm] of a mass [kg] at a distance plus offset [mm].</summary>
        private static double Moment(double mass, double distance, double offset)
        {
            return mass * GravitySI * (distance + offset) / 1000;
        }
    }
}
