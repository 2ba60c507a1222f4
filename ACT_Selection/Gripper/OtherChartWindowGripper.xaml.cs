/*
 * Shows two charts from the data object passed to the constructor, and builds them only after the
 * window's content first renders. One CalcChart instance makes the force chart first; then, unless
 * Act is "GCKW", it makes the distance chart and sets colored legend text. Each chart's plot view
 * is added to its grid right after that chart is made.
 */
using System;
using System.CodeDom;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ACT_Selection;
using ActLibrary.DetailSelection;

namespace ACT_Selection.Gripper
{
    /// <summary>
    /// OtherChartWindowGripper.xaml の相互作用ロジック
    /// </summary>
    public partial class OtherChartWindowGripper : Window
    {
        private OtherChartGripper _data;

        public OtherChartWindowGripper(OtherChartGripper data)
        {
            InitializeComponent();
            _data = data;
            // Chart building waits for ContentRendered, so the grids are already rendered when the
            // plot views are added.
            ContentRendered += SubWindow_ContentRendered;
        }

        private void SubWindow_ContentRendered(object sender, EventArgs e)
        {
            var c = new CalcChart();

            // 把持力測定チャート-生成
            c.CreateChartPressForce(_data.PressData, _data.Slope_Gripper, _data.Intercept_Gripper, _data.DistLen_Gripper, _data.PressRate);

            // The view is added now because the same CalcChart object is reused for the second
            // chart.
            Grid_GrippingForceChart.Children.Add(c.ChartPlotView);
            if (c.ChartPlotModel != null)
            {
                c.ChartPlotModel.InvalidatePlot(true);
            }

            // 把持点測定チャート-生成
            if (_data.Act != "GCKW")
            {
                c.CreateChartGripDist(_data.GripData, _data.PressRate, _data.Dist_L, _data.Dist_H);

                Grid_GrippingPointDistanceChart.Children.Add(c.ChartPlotView);
                if (c.ChartPlotModel != null)
                {
                    c.ChartPlotModel.InvalidatePlot(true);
                }

                // 凡例を表示
                Legends1.Text = ACT_Selection.Properties.Resources.ACTS_CS_00329 + "：40%";
                Legends2.Text = ACT_Selection.Properties.Resources.ACTS_CS_00330 + "：70%";
                Legends3.Text = ACT_Selection.Properties.Resources.ACTS_CS_00331 + "：100%";
                Legends1.Foreground = Brushes.Green;
                Legends2.Foreground = new SolidColorBrush(Color.FromRgb(139, 0, 139));
                Legends3.Foreground = Brushes.Blue;
            }
        }

        /// <summary>
        /// The back button only closes the window and leaves the data object unchanged.
        /// </summary>
        private void BottunTempSelectBack_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
