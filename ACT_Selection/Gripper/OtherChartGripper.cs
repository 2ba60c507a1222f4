/*
 * Plain data holder for the chart window: the press series and slope, intercept and length values
 * feed the force chart, while GripData, PressRate and Dist_L/Dist_H feed the distance chart.
 */
using ActLibrary;
using System.Collections.Generic;

namespace ACT_Selection.Gripper
{
    /// <summary>
    /// その他チャート用
    /// </summary>
    public class OtherChartGripper
    {
        public List<List<double>> GripData { get; set; } = new List<List<double>>();
        public List<double> PressData { get; set; } = new List<double>();
        public double PressRate { get; set; } = 0;
        public double Dist_L { get; set; } = 0;
        public double Dist_H { get; set; } = 0;
        /// <summary>
        /// An Act of "GCKW" makes the window skip the distance chart.
        /// </summary>
        public string Act { get; set; } = string.Empty;
        public double Slope_Gripper { get; set; } = 0;
        public double Intercept_Gripper { get; set; } = 0;
        public double DistLen_Gripper { get; set; } = 0;
    }
}
