using System;
using System.Collections.Generic;
using System.Globalization;

namespace ActLibrary.DetailSelection
{
    public partial class CheckCondition
    {
        public string CheckResultABCLengthSpec = "-";
        public string CheckResultABCLengthSet = "-";
        public string CheckResultABCLengthJudge = "-";
        public string CheckResultGuideLifetimeSpec = "-";
        public string CheckResultGuideLifetimeSet = "-";
        public string CheckResultGuideLifetimeJudge = "-";

        /// <summary>
        /// Slide-table (FLCR) guide check of the loads in Payloads (row 0 mass [kg], rows 1-3 the
        /// offsets A = height above the table top, B = lateral, C = along the travel [mm]) against
        /// the row a.Model of ActLibrary.LifeTime.{a.Act}.Lifetime.csv
        /// (Model,Ma,Mb,Mc [N·m],MaxLength [mm],BaseLife,ReqLife [km]):
        /// ABCLength = largest offset of a load, within MaxLength;
        /// Moment = load factor Ma/Ma_allow + Mb/Mb_allow + Mc/Mc_allow (gravity by posture plus the
        /// larger of acceleration and deceleration, the height arm lengthened by ABuff), 1 or less;
        /// GuideLifetime = BaseLife / factor^3 [km], at least ReqLife. True when all three pass.
        /// </summary>
        public bool CheckMoment(CheckConditionArgumentValue a)
        {
            List<List<string>> data = CsvReaderBasic.ReadCsv("ActLibrary.LifeTime." + a.Act + ".Lifetime.csv");
            List<string> row = data?.Find(r => r[0] == a.Model);
            if (row == null || a.Payloads == null || a.Payloads.Count < 4)
            {
                CheckResultABCLengthSpec = CheckResultMomentSpec = CheckResultGuideLifetimeSpec = "-";
                CheckResultABCLengthSet = CheckResultMomentSet = CheckResultGuideLifetimeSet = "-";
                CheckResultABCLengthJudge = CheckResultMomentJudge = CheckResultGuideLifetimeJudge = JudgeText(false);
                return false;
            }
            double[] v = new double[6];
            for (int i = 0; i < 6; i++)
            {
                v[i] = double.Parse(row[i + 1], CultureInfo.InvariantCulture);
            }

            const double g = GravitySI;
            double acc = Math.Max(a.Acc, a.Decc) * g;
            bool wall = a.Posture == Properties.Resources.ACTS_CS_00069;
            bool vertical = a.Posture == Properties.Resources.ACTS_CS_00070;
            double length = 0, ma = 0, mb = 0, mc = 0;
            for (int k = 0; k < 5; k++) // load columns 2-6 (Cell: CheckCondition.Rod.cs)
            {
                double m = Cell(a.Payloads[0], k + 2);
                if (m <= 0)
                {
                    continue;
                }
                double la = Math.Abs(Cell(a.Payloads[1], k + 2));
                double lb = Math.Abs(Cell(a.Payloads[2], k + 2));
                double lc = Math.Abs(Cell(a.Payloads[3], k + 2));
                length = Math.Max(length, Math.Max(la, Math.Max(lb, lc)));
                double armA = (la + a.ABuff) / 1000, armB = lb / 1000, armC = lc / 1000; // [m]
                ma += m * acc * armA + (vertical ? m * g * armA : wall ? 0 : m * g * armC);
                mb += m * acc * armB + (vertical ? m * g * armB : wall ? m * g * armC : 0);
                mc += vertical ? 0 : wall ? m * g * armA : m * g * armB;
            }
            double factor = ma / v[0] + mb / v[1] + mc / v[2];
            double life = v[4] / Math.Pow(factor, 3);
            bool lengthOk = length <= v[3], momentOk = factor <= 1, lifeOk = life >= v[5];

            CheckResultABCLengthSpec = v[3] + Properties.Resources.ACTS_CS_00124;
            CheckResultABCLengthSet = length.ToString();
            CheckResultABCLengthJudge = JudgeText(lengthOk);
            CheckResultMomentSpec = "1" + Properties.Resources.ACTS_CS_00124;
            CheckResultMomentSet = factor.ToString();
            CheckResultMomentJudge = JudgeText(momentOk);
            CheckResultGuideLifetimeSpec = v[5].ToString();
            CheckResultGuideLifetimeSet = life.ToString();
            CheckResultGuideLifetimeJudge = JudgeText(lifeOk);
            return lengthOk && momentOk && lifeOk;
        }
    }
}
