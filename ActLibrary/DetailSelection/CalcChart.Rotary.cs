using System.Collections.Generic;
using System.Linq;

namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// Rotary (FGRC) charts: allowable inertia and output torque against speed [deg/s], speed
    /// against time.
    /// </summary>
    public partial class CalcChart
    {
        /// <summary>
        /// Judges acceleration and deceleration against the InertiaTable (PayloadTable layout,
        /// values in kg·m²) and keeps its allowable inertia curve (x_speed, y_payload).
        /// </summary>
        public bool CalcInertiaChart(CalcChartArgumentValue a)
        {
            return CalcPayloadChart(a);
        }

        /// <summary>Speed [deg/s] against time [s].</summary>
        public void CreateSpeedChartRotary(List<double> x, List<double> y)
        {
            SetChart(LineModel("", "Time [s]", "Speed [deg/s]", x, y));
        }

        /// <summary>Allowable inertia against speed with the set point (velocity, inertia).</summary>
        public OxyPlot.Wpf.PlotView CreateInertiaChart(List<double> x, List<double> y, double inertia, string velo)
        {
            return SetChart(SpeedModel("Speed [deg/s]", "Inertia [kg･m²]", x, y, inertia, velo));
        }

        /// <summary>
        /// Output torque against speed (allowable inertia × the angular acceleration at
        /// CalculationForRotary.AccMax) with the set point (velocity, required torque).
        /// </summary>
        public OxyPlot.Wpf.PlotView CreateOutPutTorqueChart(List<double> x, List<double> y, double torque, string velo)
        {
            List<double> output = y.Select(i => i * CalculationForRotary.AngularAcc(CalculationForRotary.AccMax)).ToList();
            return SetChart(SpeedModel("Speed [deg/s]", "Torque [N･m]", x, output, torque, velo));
        }
    }
}
