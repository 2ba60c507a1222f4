using System.Collections.Generic;

namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// Inputs of CalcChart. Acc, Dec and their minimums in G (1 G = 9800 mm/s²), distances in mm,
    /// speeds in mm/s.
    /// </summary>
    public partial class CalcChartArgumentValue
    {
        public List<List<string>> Payloaddata { get; set; } = new List<List<string>>();
        public double Acc { get; set; }
        public double AccMin { get; set; }
        public double Dec { get; set; }
        public double DecMin { get; set; }
        public double Position { get; set; }
        public double Velocity { get; set; }
        public double PressVelocity { get; set; }
        public double PressDistance { get; set; }
        public string MoveMethod { get; set; } = "";
    }
}
