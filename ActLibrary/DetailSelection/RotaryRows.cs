using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// One row of the Rotary resistance-load grid: external force [N] at a distance [mm] from the
    /// rotation axis. ResiLoad [N·m] follows from the two.
    /// </summary>
    public class ResiLoadItem : INotifyPropertyChanged
    {
        private double _exForce;
        private double _dist;
        private double _resiLoad;

        public string Name { get; set; }

        public double ExForce
        {
            get => _exForce;
            set { _exForce = value; OnPropertyChanged(); ResiLoad = _exForce * _dist / 1000; }
        }

        public double Dist
        {
            get => _dist;
            set { _dist = value; OnPropertyChanged(); ResiLoad = _exForce * _dist / 1000; }
        }

        public double ResiLoad
        {
            get => _resiLoad;
            set { _resiLoad = value; OnPropertyChanged(); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// Total row of the resistance-load grid. ResiLoad repeats Total so the sum shows in the
    /// grid's load column.
    /// </summary>
    public class TotalRow : INotifyPropertyChanged
    {
        private double _total;

        public string Name { get; set; }

        public double Total
        {
            get => _total;
            set { _total = value; OnPropertyChanged(); OnPropertyChanged(nameof(ResiLoad)); }
        }

        public double ResiLoad
        {
            get => Total;
            set => Total = value;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// Row numbering of the resistance-load grid (RS tests rows against this type).
    /// </summary>
    public class DataGrid_ResiLoad
    {
        public int RowNo { get; set; }
    }
}
