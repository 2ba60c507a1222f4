namespace ACT_Selection.Rotary
{
    using ActLibrary.DetailSelection;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Media;

    /// <summary>
    /// Represents the view model for the Rotary Selection process.
    /// </summary>
    public class Rotary_Selection_ViewModel : INotifyPropertyChanged
    {

        private double _totalMass;
        private double _totalInertia;
        private bool _isManual;
        private double _manualInertia;
        /// <summary>
        /// Mass is held as text so it can be shown and entered as entered; it starts as "0".
        /// </summary>
        private string _manualMass = "0";
        private double _selectedInertia;
        private string _selectedMass = "0";
        private Brush _totalInertiaForeground = Brushes.Black;
        private Brush _totalMassForeground = Brushes.Black;

        /// <summary>
        /// Gets or sets the total mass.
        /// </summary>
        public double TotalMass
        {
            get
            {
                return _totalMass;
            }
            set
            {
                _totalMass = value;
                OnPropertyChanged(nameof(TotalMass));
                UpdateSelectedValue();
            }
        }
        /// <summary>
        /// Gets or sets the total mass text.
        /// </summary>
        public string TotalMassText { get; set; } = "0";
        /// <summary>
        /// Gets or sets the total inertia.
        /// </summary>
        public double TotalInertia
        {
            get
            {
                return _totalInertia;
            }
            set
            {
                _totalInertia = value;
                OnPropertyChanged(nameof(TotalInertia));
                // A new computed inertia is passed on to the selected values at once when auto
                // calculation is in use.
                UpdateSelectedValue();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the mode is manual or not.
        /// </summary>
        public bool IsManual
        {
            get
            {
                return _isManual;
            }
            set
            {
                _isManual = value;
                OnPropertyChanged(nameof(IsManual));
                OnPropertyChanged(nameof(IsAutoCal));// Notify that IsAutoCal also changed
                UpdateSelectedValue();

            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the auto calculation is enabled or not.
        /// </summary>
        public bool IsAutoCal
        {
            get { return !IsManual; }
            set
            {
                // Only a true value acts. A false is ignored, so switching to manual is done
                // through IsManual alone.
                if (value)
                {
                    IsManual = false;
                    UpdateSelectedValue();
                }
            }
        }
        /// <summary>
        /// Gets or sets the manual inertia.
        /// </summary>
        public double ManualInertia
        {
            get
            {
                return _manualInertia;
            }
            set
            {
                _manualInertia = value;
                OnPropertyChanged(nameof(ManualInertia));
                UpdateSelectedValue();
            }
        }
        /// <summary>
        /// Gets or sets the manual mass
        /// </summary>
        public string ManualMass
        {
            get
            {
                return _manualMass;
            }
            set
            {
                _manualMass = value;
                OnPropertyChanged(nameof(ManualMass));
                UpdateSelectedValue();
            }
        }
        /// <summary>
        /// Gets or sets the selected inertia.
        /// </summary>
        public double SelectedInertia
        {
            get
            {
                return _selectedInertia;
            }
            set
            {
                _selectedInertia = value;
                OnPropertyChanged(nameof(SelectedInertia));
            }
        }
        /// <summary>
        /// Gets or sets the selected mass.
        /// </summary>
        public string SelectedMass
        {
            get
            {
                return _selectedMass;
            }
            set
            {
                
                _selectedMass = value;
                OnPropertyChanged(nameof(SelectedMass));
            }
        }

        /// <summary>
        /// Picks the values that apply. In manual mode both come from the hand-entered fields,
        /// otherwise from the computed totals. Mass is kept as text, so the computed TotalMass is
        /// turned into a string with the current culture's number format.
        /// </summary>
        private void UpdateSelectedValue()
        {
            SelectedInertia = IsManual ? ManualInertia : TotalInertia;
            SelectedMass = IsManual ? ManualMass : TotalMass.ToString();
        }
        // Color properties for UI
        /// <summary>
        /// Gets or sets the total inertia foreground color.
        /// </summary>
        public Brush TotalInertiaForeground
        {
            get { return _totalInertiaForeground; }
            set
            {
                // The change is raised only when a different brush instance is set; setting the
                // same brush again raises nothing.
                if (_totalInertiaForeground != value)
                {
                    _totalInertiaForeground = value;
                    OnPropertyChanged(nameof(TotalInertiaForeground));
                }
            }
        }
        /// <summary>
        /// Gets or sets the total mass foreground color.
        /// </summary>
        public Brush TotalMassForeground
        {
            get { return _totalMassForeground; }
            set
            {
                if (_totalMassForeground != value)
                {
                    _totalMassForeground = value;
                    OnPropertyChanged(nameof(TotalMassForeground));
                }
            }
        }


        /// <summary>
        /// Gets the resistance load data grid.
        /// </summary>
        public ObservableCollection<object> ResiLoadDataGrid { get; }

        
        /// <summary>
        /// Initializes a new instance of the <see cref="Rotary_Selection_ViewModel"/> class.
        /// </summary>
        public Rotary_Selection_ViewModel()
        {
            // The collection initializer adds these rows before CollectionChanged is hooked up, so
            // they never reach OnResiLoadDataGridChanged and are subscribed by the loop below
            // instead.
            ResiLoadDataGrid = new ObservableCollection<object>
        {
            new ResiLoadItem { Name = Properties.Resources.ACTS_CS_00343+ "1", ExForce = 0, Dist = 0, ResiLoad = 0 },
            new ResiLoadItem { Name = Properties.Resources.ACTS_CS_00343 + "2", ExForce = 0, Dist = 0, ResiLoad = 0 },
            new ResiLoadItem { Name = Properties.Resources.ACTS_CS_00343 + "3", ExForce = 0, Dist = 0, ResiLoad = 0 },
            new TotalRow { Name = Properties.Resources.ACTS_CS_00343, Total = 0 }
        };             

            // Listen for collection changes
            this.ResiLoadDataGrid.CollectionChanged += OnResiLoadDataGridChanged;

            // Subscribe to existing rows' PropertyChanged
            foreach (var row in ResiLoadDataGrid.OfType<ResiLoadItem>())
                row.PropertyChanged += TorqueRow_PropertyChanged;

            // Brings the total row in line with the starting rows, which all carry a load of 0.
            UpdateTotal();
        }

        private void TorqueRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to any other property, such as Name, leave the total as it is.
            if (e.PropertyName == nameof(ResiLoadItem.ExForce) ||
                e.PropertyName == nameof(ResiLoadItem.Dist) ||
                e.PropertyName == nameof(ResiLoadItem.ResiLoad))
            {
                UpdateTotal();
            }
        }

        /// <summary>
        /// Sums only the ResiLoad of the data rows; OfType leaves the total row out of its own sum.
        /// For loads 1.5, 2 and 0 the total row shows 3.5. If no TotalRow is present nothing is
        /// written, and with several only the first one is updated.
        /// </summary>
        private void UpdateTotal()
        {
            double totalLoad = ResiLoadDataGrid.OfType<ResiLoadItem>().Sum(r => r.ResiLoad);
            var totalRow = ResiLoadDataGrid.OfType<TotalRow>().FirstOrDefault();
            if (totalRow != null)
                totalRow.Total = totalLoad;
        }

        /// <summary>
        /// Initializes and resets the ResiLoadDataGrid with predefined values.
        /// </summary>
        public void InitializeResiLoadDataGrid()
        {
            // Each Add raises CollectionChanged, so the new data rows get subscribed in
            // OnResiLoadDataGridChanged. The total row is added with 0, which matches the three
            // zeroed rows.
            ResiLoadDataGrid.Clear();
            ResiLoadDataGrid.Add(new ResiLoadItem { Name = Properties.Resources.ACTS_CS_00343 + "1", ExForce = 0, Dist = 0, ResiLoad = 0 });
            ResiLoadDataGrid.Add(new ResiLoadItem { Name = Properties.Resources.ACTS_CS_00343 + "2", ExForce = 0, Dist = 0, ResiLoad = 0 });
            ResiLoadDataGrid.Add(new ResiLoadItem { Name = Properties.Resources.ACTS_CS_00343 + "3", ExForce = 0, Dist = 0, ResiLoad = 0 });
            ResiLoadDataGrid.Add(new TotalRow { Name = Properties.Resources.ACTS_CS_00343, Total = 0 });
        }

        /// <summary>
        /// Keeps row subscriptions in step with the collection: rows coming in are hooked, rows
        /// going out are unhooked. TotalRow items are never hooked, so edits to them do not trigger
        /// a new total.
        /// </summary>
        private void OnResiLoadDataGridChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems.OfType<ResiLoadItem>())
                    item.PropertyChanged += TorqueRow_PropertyChanged;
            }
            if (e.OldItems != null)
            {
                foreach (var item in e.OldItems.OfType<ResiLoadItem>())
                    item.PropertyChanged -= TorqueRow_PropertyChanged;
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// These static fields let other code reach the same view model instances without passing them
    /// around.
    /// </summary>
    class ViewModelHolder
    {
        public static Rotary_Selection_ViewModel _rotary_Selection_vm;
        public static FGRC_Calc_Inertia_ViewModel _calc_Inertia_vm;
    }
}
