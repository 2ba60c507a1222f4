/*
 * Builds the main window as a tab strip: one environment is initialised from a new AppConfig, then
 * each part screen is created and added as a tab in call order. Alarm, Rod, Table, Rotary, Guide
 * and Gripper get the environment through Initialize before they are added; SydaNo, Slider and
 * Stopper are added as constructed.
 */
using System.Windows;
using System.Windows.Controls;
using Common;

namespace RXToolbox
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            // InitializeComponent creates PartTabs, so it must run before any AddTab.
            InitializeComponent();

            // The same env instance is shared by every screen that takes one.
            AppEnvironment env = new AppEnvironment();
            env.Initialize(new AppConfig());

            Alarm_Details.Alarm_Details alarm = new Alarm_Details.Alarm_Details();
            alarm.Initialize(env);
            AddTab("Alarm", alarm);
            AddTab("SydaNo", new SydaNo.SydaNo());
            ACT_Selection.Rod.Rod_Selection rod = new ACT_Selection.Rod.Rod_Selection();
            rod.Initialize(env);
            AddTab("Rod", rod);
            ACT_Selection.Table.Table_Selection table = new ACT_Selection.Table.Table_Selection();
            table.Initialize(env);
            AddTab("Table", table);
            ACT_Selection.Rotary.Rotary_Selection rotary = new ACT_Selection.Rotary.Rotary_Selection();
            rotary.Initialize(env);
            AddTab("Rotary", rotary);
            ACT_Selection.Guide1.Guide_Selection guide = new ACT_Selection.Guide1.Guide_Selection();
            guide.Initialize(env);
            AddTab("Guide", guide);
            ACT_Selection.Gripper.Gripper_Selection gripper = new ACT_Selection.Gripper.Gripper_Selection();
            gripper.Initialize(env);
            AddTab("Gripper", gripper);
            AddTab("Slider", new ACT_Selection.Slider.Slider_Selection());
            AddTab("Stopper", new ACT_Selection.Stopper.Stopper_Selection());
        }

        private void AddTab(string header, UIElement content)
        {
            PartTabs.Items.Add(new TabItem { Header = header, Content = content });
        }
    }
}
