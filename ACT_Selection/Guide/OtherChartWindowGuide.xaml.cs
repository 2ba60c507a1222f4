/*
 * Shows an impact chart for a quick selection, built from five numbers passed by the caller. The
 * constructor only stores them. The chart is computed and built when the window's content is first
 * rendered, and the resulting plot view is added to the grid. The back button just closes the
 * window.
 */
using ActLibrary.DetailSelection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

using OxyPlot;
using ACT_Selection.Properties;

namespace ACT_Selection.Guide
{
    /// <summary>
    /// チャート表示用クラスをシミュレーションガイドの簡易選定用に作成
    /// </summary>
    public partial class OtherChartWindowGuide : Window
    {
        #region 引数の定義
        
        /// <summary>
        /// impactMax
        /// </summary>
        private double ImpactMax { get; set; }

        /// <summary>
        /// impactE
        /// </summary>
        private double ImpactE { get; set; }

        /// <summary>
        /// impactVelo
        /// </summary>
        private double ImpactVelo { get; set; }

        /// <summary>
        /// impactMass
        /// </summary>
        private double ImpactMass { get; set; }

        /// <summary>
        /// Xストローク
        /// </summary>
        private double X_max { get; set; }
        #endregion

        #region 引数の格納
        public OtherChartWindowGuide(double impactmax, double impactE, double impactvelo, double impactmass, double x_max)
        {
            InitializeComponent();

            // The chart is deferred to ContentRendered, which WPF raises once after the first
            // render, so it is built only once per window.
            this.ContentRendered += SubWindow_ContentRendered;

            //入力した値を格納
            this.ImpactMax = impactmax;
            this.ImpactE = impactE;
            this.ImpactVelo = impactvelo;
            this.ImpactMass = impactmass;
            this.X_max = x_max;


        }
        #endregion

        #region チャート作成メソッド利用開始
        private void SubWindow_ContentRendered(object sender, System.EventArgs e)
        {

            //シミュレーションガイドの簡易選定用のチャート作成
            //渡された引数を元に、チャートを作成するメソッドを利用する。

            CalcChart calcChart = new CalcChart();
            // The calculation fills x_impact_speed and y_impactmass on this instance, and the next
            // call reads them, so these two calls must stay in this order.
            calcChart.CaliculateChartGuideImpact(ImpactMax, ImpactE, ImpactVelo, ImpactMass, X_max);
            calcChart.CreateChartGuideImpact(calcChart.x_impact_speed, calcChart.y_impactmass, ImpactVelo, ImpactMass);
            //OxyPlotのPlotViewを加える。
            GridImpactChart.Children.Add(calcChart.ChartPlotView);
            // A redraw is requested only when a plot model exists; passing true makes OxyPlot
            // refresh its data before drawing.
            if (calcChart.ChartPlotModel != null)
            {
                calcChart.ChartPlotModel.InvalidatePlot(true);
            }
          
        }
        #endregion

        #region サブウィンドウを戻る！

        //サブウィンドウを閉じる
        private void BottunTempSelectBack_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
