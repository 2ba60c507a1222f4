/*
 * Window whose code only loads its XAML layout through InitializeComponent; no other logic appears
 * here.
 */
using System.Windows;
using System.Windows.Controls;

namespace ACT_Selection.Gripper
{
    /// <summary>
    /// Interaction logic for Gripper_Calc_Strength.xaml
    /// </summary>
    public partial class Gripper_Calc_Strength : Window
    {
        public Gripper_Calc_Strength()
        {
            InitializeComponent();
        }
    }
}
