using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ActLibrary.Properties;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;

namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// Chart data of the detailed check (allowable payload against speed, speed against time) and
    /// the OxyPlot models drawn from it. Screen-only members stand in CalcChart.&lt;Area&gt;.cs.
    /// </summary>
    public partial class CalcChart
    {
        public List<double> x_speed = new List<double>();
        public List<double> y_payload = new List<double>();
        public List<double> x_time = new List<double>();
        public List<double> y_speed = new List<double>();
        /// <summary>Times of the move [s]: acceleration, constant speed, deceleration, pushing, total.</summary>
        public List<double> CalcChartLifeTime = new List<double>();
        public List<double> x_offset = new List<double>();
        public List<double> y_payload_offset = new List<double>();
        public List<double> x_impact_speed = new List<double>();
        public List<double> y_impactmass = new List<double>();

        /// <summary>The view of the last Create* call; a new instance each call.</summary>
        public OxyPlot.Wpf.PlotView ChartPlotView;
        public PlotModel ChartPlotModel;

        public string CheckResultAccSpec = "-";
        public string CheckResultAccSet = "-";
        public string CheckResultAccJudge = "-";
        public string CheckResultDecSpec = "-";
        public string CheckResultDecSet = "-";
        public string CheckResultDecJudge = "-";

        /// <summary>
        /// Judges acceleration and deceleration against the payload table and keeps its allowable
        /// payload curve (x_speed, y_payload) for the larger of the two. True when both pass.
        /// </summary>
        public bool CalcPayloadChart(CalcChartArgumentValue a)
        {
            bool result = CalcAllowableChart(a, out List<double> x, out List<double> y);
            x_speed = x;
            y_payload = y;
            return result;
        }

        /// <summary>
        /// Table layout: header "Speed" then the accelerations [G]; rows: speed [mm/s] then the
        /// allowed value at each acceleration. Acc and Dec pass from their minimum up to the largest
        /// acceleration of the table. The curve is the column of the smallest acceleration not below
        /// max(Acc, Dec), or the last column.
        /// </summary>
        private bool CalcAllowableChart(CalcChartArgumentValue a, out List<double> x, out List<double> y)
        {
            x = new List<double>();
            y = new List<double>();
            List<List<string>> table = a.Payloaddata ?? new List<List<string>>();
            List<double> accs = table.Count > 0 ? ParseCells(table[0].Skip(1)) : null;
            List<List<double>> rows = table.Skip(1).Select(r => ParseCells(r)).Where(r => r != null).ToList();

            CheckResultAccSet = a.Acc.ToString();
            CheckResultDecSet = a.Dec.ToString();
            if (accs == null || accs.Count == 0 || rows.Count == 0)
            {
                CheckResultAccSpec = "-";
                CheckResultDecSpec = "-";
                CheckResultAccJudge = Resources.ACTS_CS_00063;
                CheckResultDecJudge = Resources.ACTS_CS_00063;
                return false;
            }

            double accMax = accs.Max();
            bool accOk = a.Acc > 0 && a.Acc >= a.AccMin && a.Acc <= accMax;
            bool decOk = a.Dec > 0 && a.Dec >= a.DecMin && a.Dec <= accMax;
            CheckResultAccSpec = accMax + Resources.ACTS_CS_00124;
            CheckResultDecSpec = accMax + Resources.ACTS_CS_00124;
            CheckResultAccJudge = CheckCondition.JudgeText(accOk);
            CheckResultDecJudge = CheckCondition.JudgeText(decOk);

            double need = Math.Max(a.Acc, a.Dec);
            int column = accs.IndexOf(accMax);
            for (int i = 0; i < accs.Count; i++)
            {
                if (accs[i] >= need && accs[i] < accs[column])
                {
                    column = i;
                }
            }
            foreach (List<double> row in rows.Where(r => r.Count > column + 1))
            {
                x.Add(row[0]);
                y.Add(row[column + 1]);
            }
            return accOk && decOk;
        }

        /// <summary>
        /// Speed-time profile: the move over Position at Velocity with Acc and Dec [G], a trapezoid,
        /// or a triangle when the distance is too short to reach Velocity. When pushing
        /// (ACTS_CS_00041) the move slows to PressVelocity instead of stopping, then pushes at
        /// PressVelocity over PressDistance and stops. False (one point at 0) when Velocity, Acc,
        /// Dec or, when pushing, PressVelocity is not above 0.
        /// </summary>
        public bool CalcSpeedChart(CalcChartArgumentValue a)
        {
            bool pushing = a.MoveMethod == Resources.ACTS_CS_00041;
            x_time = new List<double>();
            y_speed = new List<double>();
            CalcChartLifeTime = new List<double>();
            if (a.Velocity <= 0 || a.Acc <= 0 || a.Dec <= 0 || (pushing && a.PressVelocity <= 0))
            {
                x_time.Add(0);
                y_speed.Add(0);
                CalcChartLifeTime.AddRange(new double[5]);
                return false;
            }

            double acc = a.Acc * Calculation.Gravity;
            double dec = a.Dec * Calculation.Gravity;
            double dist = Math.Max(a.Position, 0);
            double vEnd = pushing ? Math.Min(a.PressVelocity, a.Velocity) : 0;
            double v = a.Velocity;
            double da = v * v / (2 * acc);
            double dd = (v * v - vEnd * vEnd) / (2 * dec);
            if (da + dd > dist)
            {
                // Triangle: the peak where accelerating and slowing to vEnd just fill the distance.
                v = Math.Sqrt((dist + vEnd * vEnd / (2 * dec)) / (1 / (2 * acc) + 1 / (2 * dec)));
                if (v < vEnd)
                {
                    // Too short even to reach vEnd: accelerate over the whole distance.
                    v = Math.Sqrt(2 * acc * dist);
                    vEnd = v;
                }
                da = v * v / (2 * acc);
                dd = (v * v - vEnd * vEnd) / (2 * dec);
            }
            double ta = v / acc;
            double tc = v > 0 ? Math.Max(dist - da - dd, 0) / v : 0;
            double td = (v - vEnd) / dec;
            double tp = pushing ? Math.Max(a.PressDistance, 0) / a.PressVelocity : 0;
            double t3 = ta + tc + td;

            AddPoint(0, 0);
            AddPoint(ta, v);
            AddPoint(ta + tc, v);
            AddPoint(t3, vEnd);
            if (pushing)
            {
                AddPoint(t3, a.PressVelocity);
                AddPoint(t3 + tp, a.PressVelocity);
                AddPoint(t3 + tp, 0);
            }
            CalcChartLifeTime.AddRange(new[] { ta, tc, td, tp, t3 + tp });
            return true;
        }

        private void AddPoint(double time, double speed)
        {
            x_time.Add(time);
            y_speed.Add(speed);
        }

        /// <summary>Speed [mm/s] against time [s].</summary>
        public void CreateSpeedChart(List<double> x, List<double> y)
        {
            SetChart(LineModel("", "Time [s]", "Speed [mm/s]", x, y));
        }

        /// <summary>
        /// Allowable payload [kg] against speed [mm/s], with the set point (velocity, payloadSet)
        /// when the velocity text is a number.
        /// </summary>
        public void CreatePayloadChart(List<double> x, List<double> y, double payloadSet, string velocityText)
        {
            SetChart(SpeedModel("Speed [mm/s]", "Payload [kg]", x, y, payloadSet, velocityText));
        }

        /// <summary>A curve against speed, with the set point (velocity, set) when the velocity text is a number.</summary>
        private static PlotModel SpeedModel(string xTitle, string yTitle, List<double> x, List<double> y, double set, string velocityText)
        {
            PlotModel model = LineModel("", xTitle, yTitle, x, y);
            if (double.TryParse(velocityText, out double velocity))
            {
                model.Series.Add(SetPoint(velocity, set));
            }
            return model;
        }

        /// <summary>Makes the model the current chart on a new PlotView and returns that view.</summary>
        private OxyPlot.Wpf.PlotView SetChart(PlotModel model)
        {
            ChartPlotModel = model;
            ChartPlotView = new OxyPlot.Wpf.PlotView { Model = model };
            return ChartPlotView;
        }

        /// <summary>A model with linear bottom and left axes and one line through (x[i], y[i]).</summary>
        private static PlotModel LineModel(string title, string xTitle, string yTitle, List<double> x, List<double> y)
        {
            var model = new PlotModel { Title = title };
            model.Axes.Add(new LinearAxis { Position = AxisPosition.Bottom, Title = xTitle, Minimum = 0 });
            model.Axes.Add(new LinearAxis { Position = AxisPosition.Left, Title = yTitle, Minimum = 0 });
            var line = new LineSeries { Color = OxyColors.Blue };
            for (int i = 0; i < Math.Min(x.Count, y.Count); i++)
            {
                line.Points.Add(new DataPoint(x[i], y[i]));
            }
            model.Series.Add(line);
            return model;
        }

        /// <summary>A red marker at the set point.</summary>
        private static ScatterSeries SetPoint(double x, double y)
        {
            var point = new ScatterSeries { MarkerType = MarkerType.Circle, MarkerSize = 5, MarkerFill = OxyColors.Red };
            point.Points.Add(new ScatterPoint(x, y));
            return point;
        }

        /// <summary>The cells as numbers ('.' decimals), or null when one is not a number.</summary>
        private static List<double> ParseCells(IEnumerable<string> cells)
        {
            var values = new List<double>();
            foreach (string cell in cells)
            {
                if (!double.TryParse(cell, NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                {
                    return null;
                }
                values.Add(value);
            }
            return values;
        }
    }
}
