using System.Collections.Generic;
using System.Linq;
using OxyPlot;

namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// Stopper impact chart: the allowable impact mass against the impact speed of a motor size.
    /// </summary>
    public partial class CalcChart
    {
        /// <summary>
        /// Fills x_impact_speed [mm/s] and y_impactmass [kg] with the rows of that motor size in
        /// the shipped table (header "MotorSize,ImpactSpeed[mm/s],ImpactMass[kg]"). An unknown
        /// size leaves both empty.
        /// </summary>
        public void CaliculateChartStopperImpact(string motSize)
        {
            x_impact_speed = new List<double>();
            y_impactmass = new List<double>();
            List<List<string>> table = CsvReaderBasic.ReadCsv("ActLibrary.Stopper.ImpactMass.csv") ?? new List<List<string>>();
            foreach (List<string> row in table.Skip(1).Where(r => r[0] == motSize))
            {
                List<double> values = ParseCells(row.Skip(1));
                if (values != null && values.Count >= 2)
                {
                    x_impact_speed.Add(values[0]);
                    y_impactmass.Add(values[1]);
                }
            }
        }

        /// <summary>
        /// Allowable impact mass [kg] against impact speed [mm/s], with the operating point
        /// (velocity, mass).
        /// </summary>
        public void CreateChartStopperImpact(List<double> x, List<double> y, double velocity, double mass)
        {
            PlotModel model = LineModel("", "Impact speed [mm/s]", "Impact mass [kg]", x, y);
            model.Series.Add(SetPoint(velocity, mass));
            SetChart(model);
        }
    }
}
