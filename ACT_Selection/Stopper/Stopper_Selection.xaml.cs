/*
 * Stopper screen: it fills the motor set and motor size combos, then each model button copies the
 * motor set into its parent data and opens a modal model window with three exchange objects. When
 * the window is accepted, the cable models it wrote are shown in a text box. The chart button
 * parses the impact velocity and mass and opens the impact chart for the chosen motor size without
 * blocking the screen.
 */
using System.Windows;
using System.Windows.Controls;
using ActLibrary.DetailSelection;

namespace ACT_Selection.Stopper
{
    /// <summary>
    /// Stopper screen: the values the stopper model windows and the impact chart read, and the
    /// buttons that open them.
    /// </summary>
    public partial class Stopper_Selection : UserControl
    {
        // 子画面(品番選定)とやり取りするデータ
        private readonly SubWinCombDataStopper_ECGA subWinCombDataStopper_ECGA = new SubWinCombDataStopper_ECGA();
        private readonly SubWinAttachDataStopper_ECGA subWinAttachDataStopper_ECGA = new SubWinAttachDataStopper_ECGA();
        private readonly SubWinParentDataStopper_ECGA subWinParentDataStopper_ECGA = new SubWinParentDataStopper_ECGA();
        private readonly SubWinCombDataStopper_ECMGA subWinCombDataStopper_ECMGA = new SubWinCombDataStopper_ECMGA();
        private readonly SubWinAttachDataStopper_ECMGA subWinAttachDataStopper_ECMGA = new SubWinAttachDataStopper_ECMGA();
        private readonly SubWinParentDataStopper_ECMGA subWinParentDataStopper_ECMGA = new SubWinParentDataStopper_ECMGA();

        public Stopper_Selection()
        {
            InitializeComponent();

            Stopper_MotSet_Combo.ItemsSource = new[] { Properties.Resources.ACTS_CS_00000 };
            // Selecting index 0 keeps the combo's Text non-empty, so the buttons always pass a
            // motor set.
            Stopper_MotSet_Combo.SelectedIndex = 0;
            // The motor sizes of the shipped impact table (ActLibrary.Stopper.ImpactMass.csv)
            Stopper_MotSize_Combo.ItemsSource = new[] { "20", "28", "42" };
            Stopper_MotSize_Combo.SelectedIndex = 0;
        }

        private void SelectFullModel_ECG_Click(object sender, RoutedEventArgs e)
        {
            // Set before the window is built, so the window sees the current motor set.
            subWinParentDataStopper_ECGA.MotSet = Stopper_MotSet_Combo.Text;

            Stopper_ECG_A_ModelWindow selectModel = new Stopper_ECG_A_ModelWindow(subWinCombDataStopper_ECGA, subWinAttachDataStopper_ECGA, subWinParentDataStopper_ECGA);
            selectModel.Owner = Window.GetWindow(this);
            // Only an accepted dialog updates the text; cancel or close keeps the previous
            // selection shown.
            if (selectModel.ShowDialog() == true)
            {
                Text_SelectModel_ECG.Text = string.Join("  ", subWinAttachDataStopper_ECGA.MotCableModel, subWinAttachDataStopper_ECGA.EncCableModel, subWinAttachDataStopper_ECGA.IoCableModel);
            }
        }

        private void SelectFullModel_FENLATIA_Click(object sender, RoutedEventArgs e)
        {
            subWinParentDataStopper_ECMGA.MotSet = Stopper_MotSet_Combo.Text;

            Stopper_FENLATIA_A_ModelWindow selectModel = new Stopper_FENLATIA_A_ModelWindow(subWinCombDataStopper_ECMGA, subWinAttachDataStopper_ECMGA, subWinParentDataStopper_ECMGA);
            selectModel.Owner = Window.GetWindow(this);
            if (selectModel.ShowDialog() == true)
            {
                // Only the motor and encoder cables are shown here; the ECMGA data gives no I/O
                // cable to this screen.
                Text_SelectModel_FENLATIA.Text = string.Join("  ", subWinAttachDataStopper_ECMGA.MotCableModel, subWinAttachDataStopper_ECMGA.EncCableModel);
            }
        }

        private void ShowOtherChart_Stopper_Click(object sender, RoutedEventArgs e)
        {
            // A failed parse leaves 0, so empty or non-numeric text reaches the chart as 0.
            double.TryParse(Stopper_ImpactVelo_Text.Text, out double velocity);
            double.TryParse(Stopper_ImpactMass_Text.Text, out double mass);

            OtherChartWindowStopper chartWindow = new OtherChartWindowStopper(Stopper_MotSize_Combo.Text, velocity, mass);
            chartWindow.Owner = Window.GetWindow(this);
            // Show rather than ShowDialog, so several charts can be open while the screen stays
            // usable.
            chartWindow.Show();
        }
    }
}
