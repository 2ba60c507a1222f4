using System.Windows;
using System.Windows.Controls;
using Common;

namespace RXToolbox
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            AppEnvironment env = new AppEnvironment();
            env.Initialize(new AppConfig());

            Alarm_Details.Alarm_Details alarm = new Alarm_Details.Alarm_Details();
            alarm.Initialize(env);
            AddTab("Alarm", alarm);
            AddTab("SydaNo", new SydaNo.SydaNo());
        }

        private void AddTab(string header, UIElement content)
        {
            PartTabs.Items.Add(new TabItem { Header = header, Content = content });
        }
    }
}
