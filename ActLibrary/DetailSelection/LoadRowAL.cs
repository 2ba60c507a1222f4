namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// One row of the Rotary inertia table as handed to the PDF.
    /// </summary>
    public class LoadRowAL
    {
        public string DensityAL { get; set; }
        public string MaterialAL { get; set; }
        public string ShapeIdAL { get; set; }
        public string SolidHollowIdAL { get; set; }
        public string PostureIdAL { get; set; }
        public int QuantityAL { get; set; }
        public double OffsetAL { get; set; }
        public double L1AL { get; set; }
        public double L2AL { get; set; }
        public double L3AL { get; set; }
        public double MassAL { get; set; }
        public double InertiaAL { get; set; }
    }
}
