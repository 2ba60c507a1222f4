/*
 * Gripper charts built on OxyPlot. CalcPositionChart reruns the speed profile of CalcSpeedChart
 * and integrates it into x_time_posi and y_posi, which CreatePositionChart can then draw. The
 * grip-point and pressing-force methods each build a plot model from the given data plus one set
 * point and return it through SetChart.
 */
using System;
using System.Collections.Generic;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Legends;
using OxyPlot.Series;

namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// Gripper charts: position-time profile, grip-point chart and pressing-force chart.
    /// </summary>
    public partial class CalcChart
    {
        public List<double> x_time_posi = new List<double>();
        public List<double> y_posi = new List<double>();

        /// <summary>
        /// Position [mm] against time [s] of the move of CalcSpeedChart (recomputed here): the speed
        /// profile integrated, ten points per segment. Returns false when the speed profile cannot be built.
        /// </summary>
        public bool CalcPositionChart(CalcChartArgumentValue a)
        {
            // CalcSpeedChart fills x_time and y_speed. Its result is returned at the end, but the
            // integration below runs whether or not it succeeded.
            bool ok = CalcSpeedChart(a);
            x_time_posi = new List<double> { x_time[0] };
            y_posi = new List<double> { 0.0 };
            double s = 0.0;
            for (int i = 1; i < x_time.Count; i++)
            {
                // Speed is taken as linear between two points, so position within the segment is
                // quadratic in t.
                double t0 = x_time[i - 1], dt = x_time[i] - t0, v0 = y_speed[i - 1], v1 = y_speed[i];
                // A segment of zero or negative length, such as a repeated time point, is skipped
                // so that nothing is divided by dt.
                if (dt <= 0)
                {
                    continue;
                }
                for (int n = 1; n <= 10; n++)
                {
                    double t = dt * n / 10;
                    x_time_posi.Add(t0 + t);
                    // For example, v0 = 0, v1 = 100 mm/s and dt = 0.1 s give a slope of 1000
                    // mm/s². At t = 0.05 the position is s + 0.5 × 1000 × 0.0025 = s + 1.25 mm.
                    y_posi.Add(s + v0 * t + 0.5 * (v1 - v0) / dt * t * t);
                }
                // The trapezoid area is exactly the value of the curve at t = dt: in the example,
                // (0 + 100) / 2 × 0.1 = 5 mm. The next segment therefore starts where this one
                // ends.
                s += (v0 + v1) / 2 * dt;
            }
            return ok;
        }

        public void CreatePositionChart(List<double> x, List<double> y)
        {
            SetChart(LineModel("", "Time [s]", "Position [mm]", x, y));
        }

        /// <summary>Grip-point chart: allowed H against L at 40 / 70 / 100 % and the set point (distL, distH).</summary>
        public OxyPlot.Wpf.PlotView CreateChartGripDist(List<List<double>> grip, double pressRate, double distL, double distH)
        {
            PlotModel model = new PlotModel { Title = "Press rate " + pressRate + " %" };
            model.Legends.Add(new Legend { LegendPosition = LegendPosition.RightTop });
            model.Axes.Add(new LinearAxis { Position = AxisPosition.Bottom, Title = "L [mm]", Minimum = 0 });
            model.Axes.Add(new LinearAxis { Position = AxisPosition.Left, Title = "H [mm]", Minimum = 0 });
            // In each grip row, column 0 is L and columns 1 to 3 are the allowed H at 40, 70 and
            // 100 %.
            string[] titles = { "40%", "70%", "100%" };
            OxyColor[] colors = { OxyColors.Green, OxyColor.FromRgb(139, 0, 139), OxyColors.Blue };
            for (int col = 1; col <= 3; col++)
            {
                LineSeries line = new LineSeries { Title = titles[col - 1], Color = colors[col - 1] };
                foreach (List<double> row in grip)
                {
                    line.Points.Add(new DataPoint(row[0], row[col]));
                }
                model.Series.Add(line);
            }
            model.Series.Add(SetPoint(distL, distH));
            return SetChart(model);
        }

        /// <summary>Pressing-force chart: force = slope × rate + intercept over the press-rate range, and the set rate.</summary>
        public OxyPlot.Wpf.PlotView CreateChartPressForce(List<double> press, double slope, double intercept, double distLen, double pressRate)
        {
            // Columns 2 and 3 of the press row give the press-rate range. When the row has four or
            // fewer cells, the chart falls back to 0 to 100 %.
            double min = press.Count > 3 ? press[2] : 0, max = press.Count > 3 ? press[3] : 100;
            PlotModel model = new PlotModel { Title = "L = " + distLen.ToString("F1") + " mm" };
            model.Axes.Add(new LinearAxis { Position = AxisPosition.Bottom, Title = "Press rate [%]" });
            model.Axes.Add(new LinearAxis { Position = AxisPosition.Left, Title = "Gripping force [N]", Minimum = 0 });
            LineSeries line = new LineSeries { Color = OxyColors.Blue };
            line.Points.Add(new DataPoint(min, slope * min + intercept));
            line.Points.Add(new DataPoint(max, slope * max + intercept));
            model.Series.Add(line);
            // Only the set point is clamped at 0 N, so a negative intercept cannot place it below
            // the axis minimum. The line itself is left unclamped.
            model.Series.Add(SetPoint(pressRate, Math.Max(0, slope * pressRate + intercept)));
            return SetChart(model);
        }
    }
}
