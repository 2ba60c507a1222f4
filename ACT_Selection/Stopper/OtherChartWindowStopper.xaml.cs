/*
 * Draws a chart for one stopper size with the caller's impact velocity and mass. The constructor
 * only stores the three values. Once the window content has rendered, a CalcChart computes data
 * for the size, builds a plot from that data and the two stored values, and the plot view is
 * placed in the AbsorbedEnergyChart panel. The back button closes the window.
 */
using System;
using System.Windows;
using ActLibrary.DetailSelection;
using OxyPlot.Wpf;

namespace ACT_Selection.Stopper
{
    /// <summary>
    /// OtherChartWindowStopper.xaml の相互作用ロジック
    /// </summary>
    public partial class OtherChartWindowStopper : Window
    {
        private readonly string MotSize = "";
        private double ImpactVelo;
        private double ImpactMass;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OtherChartWindowStopper(string motSize, double impactvelo, double impactmass)
        {
            InitializeComponent();
            // The chart is built in this handler, not in the constructor, so the values stored
            // below are already set when it runs.
            this.ContentRendered += SubWindow_ContentRendered;

            MotSize = motSize;
            ImpactVelo = impactvelo;
            ImpactMass = impactmass;

        }

        /// <summary>
        /// ウィンドウコンテンツ表示後の処理です。
        /// </summary>
        private void SubWindow_ContentRendered(object sender, EventArgs e)
        {
            // The calculation has to run before CreateChartStopperImpact, because that call reads
            // x_impact_speed and y_impactmass from the same object.
            CalcChart linearRotaryChart = new CalcChart();

            //計算
            linearRotaryChart.CaliculateChartStopperImpact(MotSize);

            //グラフの描画
            linearRotaryChart.CreateChartStopperImpact(linearRotaryChart.x_impact_speed, linearRotaryChart.y_impactmass, ImpactVelo, ImpactMass);

            //Chart描画
            //Charttの表示位置の決定 
            AbsorbedEnergyChart.Children.Add(linearRotaryChart.ChartPlotView);

            //Chartの更新処理
            linearRotaryChart.ChartPlotModel?.InvalidatePlot(true);
        }

        /// <summary>
        /// 戻るボタンを押したときのイベント処理です。
        /// </summary>
        private void BottunTempSelectBack_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
