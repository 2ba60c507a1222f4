/*
 * Holds one four-cell result row as strings and notifies bound views of each change. Every setter
 * stores its value and then raises PropertyChanged with its own property name, so a grid cell
 * bound to it refreshes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// One row of a result grid: item, spec, set value and judgement.
    /// </summary>
    public class DataGrid_Result : INotifyPropertyChanged
    {
        private string _resultColumn0;
        private string _resultColumn1;
        private string _resultColumn2;
        private string _resultColumn3;

        public string ResultColumn0 { get => _resultColumn0; set { _resultColumn0 = value; OnPropertyChanged(); } }
        public string ResultColumn1 { get => _resultColumn1; set { _resultColumn1 = value; OnPropertyChanged(); } }
        public string ResultColumn2 { get => _resultColumn2; set { _resultColumn2 = value; OnPropertyChanged(); } }
        public string ResultColumn3 { get => _resultColumn3; set { _resultColumn3 = value; OnPropertyChanged(); } }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling setter's property name, and nothing is raised
        /// while no handler is attached.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
