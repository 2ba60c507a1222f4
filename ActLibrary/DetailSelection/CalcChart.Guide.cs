using System;
using System.Collections.Generic;
using System.Linq;
using OxyPlot;

namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// Guide charts: the allowable thrust of the stopper use and the impact chart.
    /// </summary>
    public partial class CalcChart
    {
        /// <summary>Allowable thrust [N] against x_speed, from CalcThustChart.</summary>
        public List<double> y_thrust = new List<double>();

        /// <summary>
        /// Judges acceleration and deceleration against the thrust table and keeps its curve
        /// (x_speed, y_thrust). The thrust table is the vertical payload table (PayloadTable
        /// layout, allowable payload [kg]); the thrust it allows is that payload's weight [N].
        /// True when both judges pass.
        /// </summary>
        public bool CalcThustChart(CalcChartArgumentValue a)
        {
            bool result = CalcAllowableChart(a, out List<double> x, out List<double> y);
            x_speed = x;
            y_thrust = y.Select(kg => kg * Calculation.Gravity / 1000).ToList();
            return result;
        }

        /// <summary>Allowable thrust [N] against speed [mm/s], with the set point when the velocity text is a number.</summary>
        public void CreateThrustChart(List<double> x, List<double> y, double thrustSet, string velocityText)
        {
            SetChart(SpeedModel("Speed [mm/s]", "Thrust [N]", x, y, thrustSet, velocityText));
        }

        /// <summary>
        /// Allowable impact mass [kg] against the impact speed [m/min] from 0 to xMax: the mass
        /// whose energy 1/2 m v^2 equals impactE [J], but not above impactMax [kg]. velo and mass
        /// (the operating point) are marked by CreateChartGuideImpact.
        /// </summary>
        public void CaliculateChartGuideImpact(double impactMax, double impactE, double velo, double mass, double xMax)
        {
            x_impact_speed = new List<double>();
            y_impactmass = new List<double>();
            for (int i = 0; i <= 50; i++)
            {
                double speed = xMax * i / 50;
                double v = speed / 60; // [m/s]
                x_impact_speed.Add(speed);
                y_impactmass.Add(v > 0 ? Math.Min(impactMax, 2 * impactE / (v * v)) : impactMax);
            }
        }

        /// <summary>Impact mass [kg] against impact speed [m/min] with the operating point (velo, mass).</summary>
        public OxyPlot.Wpf.PlotView CreateChartGuideImpact(List<double> x, List<double> y, double velo, double mass)
        {
            PlotModel model = LineModel("", "Impact speed [m/min]", "Impact mass [kg]", x, y);
            model.Series.Add(SetPoint(velo, mass));
            return SetChart(model);
        }
    }
}
