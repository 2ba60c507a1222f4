using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// One row of a payload grid: label, sub-label and up to five values (row 0 masses [kg],
    /// rows 1-3 offsets A, B, C [mm]). An empty cell is null.
    /// </summary>
    public class DataGrid_Payload : INotifyPropertyChanged
    {
        private string _column0;
        private string _column1;
        private double? _column2;
        private double? _column3;
        private double? _column4;
        private double? _column5;
        private double? _column6;

        public string Column0 { get => _column0; set { _column0 = value; OnPropertyChanged(); } }
        public string Column1 { get => _column1; set { _column1 = value; OnPropertyChanged(); } }
        public double? Column2 { get => _column2; set { _column2 = value; OnPropertyChanged(); } }
        public double? Column3 { get => _column3; set { _column3 = value; OnPropertyChanged(); } }
        public double? Column4 { get => _column4; set { _column4 = value; OnPropertyChanged(); } }
        public double? Column5 { get => _column5; set { _column5 = value; OnPropertyChanged(); } }
        public double? Column6 { get => _column6; set { _column6 = value; OnPropertyChanged(); } }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
